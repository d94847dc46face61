/*
 * Checks the pause and end panel. Pausing or dying fades it in while time is stopped, fast forward
 * switches only between 1 and 2, retry either resumes or resets and reloads, and quitting waits on
 * unscaled time.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PanelTests : Play
{
    [Theory]
    [InlineData("send Canvas StopAN")]
    [InlineData("set JiNengZTSC.PlayerHp 0")]
    public void PauseOrDeathFadesThePanelInOverHalfARealSecond(string cause)
    {
        // Twelve frames reach alpha 0.48 with input still off. That fits 0.24 s of a 0.5 s fade at
        // 0.02 s a frame, and it runs although timeScale is already 0.
        Do(cause, "frames 12");
        var panel = Get<CanvasGroup>("Canvas/Panel");
        Assert.Equal((0.48f, false), ((float)System.Math.Round(panel.alpha, 2), panel.interactable));
        Assert.Equal(0, Time.timeScale);
        // Fourteen more frames pass the half second and turn on input.
        Do("frames 14");
        Assert.True(panel.interactable && panel.blocksRaycasts);
    }

    [Fact]
    public void FastForwardTogglesOnlyBetweenOneAndTwo()
    {
        Do("send Canvas KuaiJianAN");
        Assert.Equal((2f, 6f), (Time.timeScale, Get<Button>("Canvas/KuaiJianButton").colors.colorMultiplier));
        Do("send Canvas KuaiJianAN");
        Assert.Equal((1f, 1f), (Time.timeScale, Get<Button>("Canvas/KuaiJianButton").colors.colorMultiplier));
        // Fast forward leaves a paused game paused.
        Do("set Time.timeScale 0", "send Canvas KuaiJianAN");
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void RetryWhileAliveResumes()
    {
        // While the player is alive, the panel's score copies Canvas/Text and the retry button
        // shows the fanhui sprite.
        Do("send Canvas StopAN", "frames 30", "set Canvas/Text Text.text 42", "frames 1");
        Assert.Equal(("42", "fanhui"), (Text("Canvas/Panel/zuihoudefen"), Get<Image>("Canvas/Panel/zailaiyiciButton").sprite.name));
        Do("send Canvas/Panel Retry");
        var panel = Get<CanvasGroup>("Canvas/Panel");
        Assert.Equal((0f, false, 1f), (panel.alpha, panel.interactable, Time.timeScale));
    }

    [Fact]
    public void RetryAfterDeathResetsAndReloads()
    {
        GameObject canvas = Go("Canvas");
        Do("set JiNengZTSC.PlayerCunHuo False", "set JiNengZTSC.ZongJiFen 50", "set JiNengZTSC.JinBiShuLiang 3", "frames 16");
        Assert.Equal("zailaiyici", Get<Image>("Canvas/Panel/zailaiyiciButton").sprite.name);
        Do("send Canvas/Panel Retry");
        // Retry after death sets score to 0, gold to 10 and JinBiBaoLv to 35 and revives the
        // player before the reload.
        Assert.Equal((0, 10, 35, true), (JiNengZTSC.ZongJiFen, JiNengZTSC.JinBiShuLiang, JiNengZTSC.JinBiBaoLv, JiNengZTSC.PlayerCunHuo));
        Do("frames 1");
        // The reload on the next frame replaces the canvas object.
        Assert.NotSame(canvas, Go("Canvas"));
        Assert.Equal(1, Engine.ActiveScene);
    }

    [Fact]
    public void QuitFromTheGameWaitsEightTenthsOfARealSecondEvenPaused()
    {
        Do("set Time.timeScale 0", "send Canvas/Panel tuichuyouxi");
        Assert.True(JiNengZTSC.YongHuTuiChu);
        // 39 frames at 0.02 s stay under 0.8 s and two more pass it, all with timeScale at 0.
        Do("frames 39");
        Assert.False(Engine.QuitRequested);
        Do("frames 2");
        Assert.True(Engine.QuitRequested);
    }
}
