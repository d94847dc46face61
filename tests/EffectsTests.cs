/*
 * Checks the short-lived effects: the buff popup, the camera shake and its clip events, the clip
 * events on the two skill effects, and the debug values that Space copies into JiNengZTSC. Each
 * test starts one effect through a static or a sent event, then steps frames until the effect
 * settles back.
 */
using UnityEngine;
using Xunit;

public class EffectsTests : Play
{
    /// <summary>
    /// The main camera's resting position, which every shake must return to.
    /// </summary>
    static readonly Vector3 rest = new Vector3(0, 0, -10);

    [Fact]
    public void BuffPopupAppearsAndItsClipRemovesIt()
    {
        Do("set JiNengZTSC.InfoIndex 2", "frames 1");
        GameObject popup = Go("Canvas/InfoText/info2(Clone)");
        // The popup sits at its anchor origin, and InfoIndex reads -2 after the frame that created
        // it.
        Assert.Equal((new Vector2(0, 0), -2), (popup.GetComponent<RectTransform>().anchoredPosition, JiNengZTSC.InfoIndex));
        Do("send Canvas/InfoText/info2(Clone) KillInfoText", "frames 1");
        Assert.Null(Go("Canvas/InfoText/info2(Clone)"));
    }

    [Fact]
    public void CameraShakesBrieflyAndItsClipEventsMoveIt()
    {
        Do("set JiNengZTSC.zdkg True", "frames 1");
        Assert.NotEqual(rest, Go("Main Camera").transform.position);
        Do("frames 5");
        // The shake is visible after one frame and is over five frames later, with zdkg cleared
        // again.
        Assert.Equal((rest, false), (Go("Main Camera").transform.position, JiNengZTSC.zdkg));
        Do("set \"Main Camera\" Transform.localPosition 3,3,3", "send \"Main Camera\" CamerHuiFu");
        Assert.Equal((rest, 22f), (Go("Main Camera").transform.position, Get<Camera>("Main Camera").focalLength));
        Do("set \"Main Camera\" Transform.localPosition 3,3,3", "send \"Main Camera\" huanyuan", "send \"Main Camera\" playerweizhi");
        // playerweizhi also moves the player to the arena spot (0, 1.55, 0) that the portal uses.
        Assert.Equal((rest, "New State"), (Go("Main Camera").transform.position, Playing("Main Camera")));
        Assert.Equal(new Vector3(0, 1.55f, 0), Go("Players").transform.position);
    }

    [Theory]
    [InlineData("Grid/DianJN", 18)]
    [InlineData("Grid/DiancipaoFangXiang/JnY", 13)]
    public void SkillEffectClipEventsSwitchPlaySoundAndShake(string effect, int shaking)
    {
        // Both switches are cleared first so that the assertion proves the two clip events set
        // them.
        Do("set JiNengZTSC.DianCiPaoKaiGuan False", "set JiNengZTSC.DianKaiGuan False", "send " + effect + " diancipaoBOOLdakai", "send " + effect + " dianBOOLdakai");
        Assert.True(JiNengZTSC.DianCiPaoKaiGuan && JiNengZTSC.DianKaiGuan);
        Do("send " + effect + " bofangyinxiaoDCP");
        Assert.Equal(1, Get<AudioSource>(effect).playCount);
        // DianJN is still shaking after 18 frames and JnY after 13, and both are back at rest 4
        // frames later.
        Do("send " + effect + " zhengdongBOOLdakai", "frames " + shaking);
        Assert.NotEqual(rest, Go("Main Camera").transform.position);
        Do("frames 4");
        Assert.Equal(rest, Go("Main Camera").transform.position);
    }

    [Fact]
    public void SpaceCopiesTheDebugValues()
    {
        Do("set Canvas DeBugSC.总分数 500", "set Canvas DeBugSC.小兵伤害 3", "set Canvas DeBugSC.被动_电 True", "frames 1");
        // Setting the debug fields alone changes nothing; only the frame after Space copies them,
        // and PlayerHp reads 10.
        Assert.Equal(0, JiNengZTSC.ZongJiFen);
        Do("down Space", "frames 1");
        Assert.Equal((500, 3f, true, 10f), (JiNengZTSC.ZongJiFen, JiNengZTSC.XiaoBinShangHai, JiNengZTSC.BDJN_dianbool, JiNengZTSC.PlayerHp));
    }
}
