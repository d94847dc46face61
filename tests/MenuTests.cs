/*
 * Plays the menu scene, index 0 given to Play's constructor, and checks its buttons. Start plays
 * the Load animation and changes scene after 1.5 s, credits show the canvas group, quit raises the
 * host's quit flag, and the intro image slides in and out along x.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
    public MenuTests() : base(0) { }

    [Fact]
    public void StartLoadsTheGameAfterOneAndAHalfSeconds()
    {
        // The scene still has not changed after 70 frames but has changed after 6 more, which fits
        // 1.5 s at 0.02 s a frame.
        Do("send GameObject qihuanchangjing", "frames 70");
        Assert.Equal("Load", Playing("GameObject"));
        Assert.True(JiNengZTSC.YongHuKaiShiYouXi);
        Assert.Equal(0, Engine.ActiveScene);
        Do("frames 6");
        Assert.Equal(1, Engine.ActiveScene);
        Assert.NotNull(Go("Players"));
    }

    [Fact]
    public void CreditsShowTheCanvasGroup()
    {
        Do("send GameObject zhizuomingdan");
        var canvas = Get<CanvasGroup>("Canvas");
        Assert.Equal((1f, true, true), (canvas.alpha, canvas.interactable, canvas.blocksRaycasts));
        Assert.Equal("zhizuomingdan", Playing("GameObject"));
        // The second credits message switches to its own animation.
        Do("send GameObject zhizuomingdan2");
        Assert.Equal("zhizuomingdan2", Playing("GameObject"));
    }

    [Fact]
    public void QuitEndsTheHost()
    {
        Do("send GameObject tuichu");
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void IntroImageOpensAndCloses()
    {
        Do("send Canvas OpenIntro");
        Assert.Equal(new Vector3(0, -19, 0), Go("Canvas/Image").transform.localPosition);
        Do("send Canvas CloseIntro");
        Assert.Equal(new Vector3(-2850, -19, 0), Go("Canvas/Image").transform.localPosition);
    }
}
