/*
 * Drives the game scene through host commands and checks what the player sees on the HUD. It
 * covers the first-run guide, the gold, gem and HP readouts, the skill and passive timers, swipe
 * and button steering, the draggable pad, the shield and the time-slow charges. Statics set with
 * "set" last only for one test, because Play restores their starting values before each one.
 * Facing is read from localEulerAngles.z of Players. The direction buttons show that 0 is up, 90
 * left, 180 down and 270 right.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HudTests : Play
{
    [Fact]
    public void GuideClosesAndStaysClosedOnTheNextLoad()
    {
        // The guide shows at the start because each test gets a fresh PlayerPrefs file with no
        // chuci flag.
        Assert.True(Go("Canvas/YinDaoPanel").activeSelf);
        Do("send Canvas/XinXiPanel GaunBiTiShi");
        Assert.False(Go("Canvas/YinDaoPanel").activeSelf);
        // Closing the guide stores chuci as 1, and the reload below must read that flag and keep
        // the panel hidden.
        Assert.Equal(1, PlayerPrefs.GetInt("chuci"));
        Do("load 1", "frames 1");
        Assert.False(Go("Canvas/YinDaoPanel").activeSelf);
    }

    [Fact]
    public void HudShowsGoldGemsAndHp()
    {
        // The readouts only reflect the statics after a frame has run, so the texts are checked
        // after frames 1.
        Do("set JiNengZTSC.JinBiShuLiang 42", "set JiNengZTSC.ZuanShi 7", "set JiNengZTSC.PlayerHp 5", "frames 1");
        Assert.Equal(("42", "7"), (Text("Canvas/goldtext"), Text("Canvas/zuanshitext")));
        Assert.Equal(("5", "10"), (Text("Canvas/xuetiaobeijing/dangqianxueliang"), Text("Canvas/xuetiaobeijing/xueliangzongshu")));
        // The bar fill is current HP over the maximum shown in xueliangzongshu: 5 / 10 = 0.5.
        Assert.Equal(0.5f, Get<Image>("Canvas/xuetiaobeijing/xuetiao").fillAmount);
    }

    [Fact]
    public void TimersCountDownAndEndTheirStates()
    {
        // The second number of frames is the step in seconds, so this runs one frame of one second
        // with every timer flag already on.
        Do("set CJSC.cj_sgjn 1", "set JiNengZTSC.BDJN_xixuebool True", "set JiNengZTSC.BDJN_diancipaobool True", "set JiNengZTSC.BDJN_dianbool True",
            "set JiNengZTSC.IsFanXiang True", "set JiNengZTSC.IsGuanDeng True", "set JiNengZTSC.IsXuanZhuan True", "set JiNengZTSC.DunTime 1", "frames 1 1");
        // Each passive display drops by one to 59 after that first second.
        Assert.Equal(("59", "59", "59"), (Text("Canvas/BeiDongUI/xixueUI/xixuetime"), Text("Canvas/BeiDongUI/diancipaoUI/diancipaotime"), Text("Canvas/BeiDongUI/dianUI/diantime")));
        // These are the other displays after the same one-second frame, and the shield display is
        // driven by DunTime.
        Assert.Equal(("6", "10", "21", "5"), (Text("Canvas/FanXiangTime"), Text("Canvas/GuanDengTime"), Text("Canvas/XuanZhuanTime"), Text("Canvas/JiNengTime")));
        Assert.False(Get<Animator>("GlobalLight2D").GetBool("kaiguandengCJ"));
        Assert.True(Get<Animator>("Main Camera").GetBool("xiangjixuanzhuanBool"));
        // Sixty more one-second frames carry every timer past zero, which must clear all six flags
        // and undo their effects.
        Do("frames 60 1");
        Assert.False(JiNengZTSC.BDJN_xixuebool || JiNengZTSC.BDJN_diancipaobool || JiNengZTSC.BDJN_dianbool);
        Assert.False(JiNengZTSC.IsFanXiang || JiNengZTSC.IsGuanDeng || JiNengZTSC.IsXuanZhuan);
        // An ended passive hides its icon through alpha 0, and the player light and camera
        // animator bools flip back.
        Assert.Equal(0, Get<CanvasGroup>("Canvas/BeiDongUI/xixueUI").alpha);
        Assert.True(Get<Animator>("GlobalLight2Dplayer").GetBool("kaiguandengPlayer"));
        Assert.False(Get<Animator>("Main Camera").GetBool("xiangjixuanzhuanBool"));
    }

    [Fact]
    public void OpenShopHoldsTimeStill()
    {
        // With the shop flag set, the HUD must force timeScale back to 0 on its next frame, even
        // though the test has just set it to 1.
        Do("set JiNengZTSC.BuyKaiGuanZT True", "set Time.timeScale 1", "frames 1");
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void SwipesTurnThePlayer()
    {
        // Screen y grows upward, so a 300-pixel drag downward faces the player at 180.
        Swipe(0, -300);
        Assert.Equal(180, Go("Players").transform.localEulerAngles.z);
        Swipe(300, 0);
        Assert.Equal(270, Go("Players").transform.localEulerAngles.z);
        Swipe(-300, 0);
        Assert.Equal(90, Go("Players").transform.localEulerAngles.z);
        // A 40 by 40 diagonal still counts as a swipe and turns the player up, while the straight
        // 50-pixel drag in the next test is ignored.
        Swipe(40, 40);
        Assert.Equal(0, Go("Players").transform.localEulerAngles.z);
    }

    [Fact]
    public void SwipesAreReversedIgnoredWhenShortAndWhenPaused()
    {
        Do("set JiNengZTSC.IsFanXiang True");
        // In reversed mode a right swipe gives 90, which is the left angle.
        Swipe(300, 0);
        Assert.Equal(90, Go("Players").transform.localEulerAngles.z);
        // A 50-pixel drag is too short and leaves the angle at 90.
        Swipe(0, -50);
        Assert.Equal(90, Go("Players").transform.localEulerAngles.z);
        // At timeScale 0 even a long swipe is dropped.
        Do("set Time.timeScale 0");
        Swipe(0, 300);
        Assert.Equal(90, Go("Players").transform.localEulerAngles.z);
    }

    void Swipe(int dx, int dy)
    {
        // Press, move and release each come on a separate frame, so the input code sees the start,
        // the drag and the end one at a time.
        Do("mouse 500 500", "down Mouse0", "frames 1", $"mouse {500 + dx} {500 + dy}", "frames 1", "up Mouse0", "frames 1");
    }

    [Fact]
    public void DirectionButtonsTurnThePlayerAndTogglePad()
    {
        Do("send Canvas/FangXiangJian FXxia");
        Assert.Equal(180, Go("Players").transform.localEulerAngles.z);
        Do("send Canvas/FangXiangJian FXzuo");
        Assert.Equal(90, Go("Players").transform.localEulerAngles.z);
        Do("send Canvas/FangXiangJian FXyou");
        Assert.Equal(270, Go("Players").transform.localEulerAngles.z);
        Do("send Canvas/FangXiangJian FXshang");
        Assert.Equal(0, Go("Players").transform.localEulerAngles.z);
        // The first FXkg hides the key pad and plays the low animation. The test clears
        // FangXiangJian's interactable flag before the second FXkg, and that state brings the pad
        // back.
        Do("send Canvas/FangXiangJian FXkg");
        Assert.False(Get<CanvasGroup>("Canvas/AnJianIM").interactable || Get<CanvasGroup>("Canvas/AnJianIM").blocksRaycasts);
        Assert.Equal("fangxiangjianDHl", Playing("Canvas/FangXiangJian"));
        Do("set Canvas/FangXiangJian CanvasGroup.interactable False", "send Canvas/FangXiangJian FXkg");
        Assert.True(Get<CanvasGroup>("Canvas/AnJianIM").interactable && Get<CanvasGroup>("Canvas/AnJianIM").blocksRaycasts);
        Assert.Equal("fangxiangjianDHh", Playing("Canvas/FangXiangJian"));
    }

    [Fact]
    public void DraggingMovesThePad()
    {
        // The drag leaves the pad's world position at the pointer, with z at 0.
        Do("drag Canvas/AnJianIM 300 400");
        Assert.Equal(new Vector3(300, 400, 0), Go("Canvas/AnJianIM").transform.position);
    }

    [Fact]
    public void ShieldWidensThePlayerBoxForItsTime()
    {
        // A full cooldown fill is what makes the skill button interactable.
        Do("set Canvas/JiNengButton Image.fillAmount 1", "frames 1");
        Assert.True(Get<CanvasGroup>("Canvas/JiNengButton").interactable);
        Do("send Canvas/JiNengButton shifangjinengKG", "frames 1");
        var box = Get<BoxCollider2D>("Players");
        // While the shield runs, the player box grows to 1.2 by 1.2 and is centred.
        Assert.Equal((new Vector2(1.2f, 1.2f), new Vector2(0, 0)), (box.size, box.offset));
        Assert.True(Get<Animator>("Players/jineng").GetBool("jineng"));
        // Six one-second frames end the shield. The box goes back to 0.3 by 0.3 with offset 0.58,
        // and the button is no longer interactable.
        Do("frames 6 1");
        Assert.Equal((new Vector2(0.3f, 0.3f), new Vector2(0, 0.58f)), (box.size, box.offset));
        Assert.False(Get<Animator>("Players/jineng").GetBool("jineng"));
        Assert.False(Get<CanvasGroup>("Canvas/JiNengButton").interactable);
    }

    [Fact]
    public void TimeSlowSpendsAChargeForFourRealSeconds()
    {
        // With no charges, the button does nothing and time stays at 1.
        Do("send Canvas/ShiJianHuanDongButton ShiJianHuanDongKG");
        Assert.Equal(1, Time.timeScale);
        Do("set JiNengZTSC.ShiJianHuanDongCiShu 2", "frames 1");
        Assert.Equal(("2", 1f), (Text("Canvas/ShiJianHuanDongButton/Text"), Get<CanvasGroup>("Canvas/ShiJianHuanDongButton").alpha));
        Do("send Canvas/ShiJianHuanDongButton ShiJianHuanDongKG", "frames 1");
        // One use spends a charge (2 to 1), slows time to 0.3 and starts a display at 3.
        Assert.Equal((1f, 0.3f), (JiNengZTSC.ShiJianHuanDongCiShu, Time.timeScale));
        Assert.Equal("3", Text("Canvas/BeiDongUI/shijianhuandongUI/shijianhuandongtime"));
        // Four one-second frames bring timeScale back to 1.
        Do("frames 4 1");
        Assert.Equal(1, Time.timeScale);
        // At zero charges the button fades out to alpha 0.
        Do("set JiNengZTSC.ShiJianHuanDongCiShu 0", "frames 1");
        Assert.Equal(0, Get<CanvasGroup>("Canvas/ShiJianHuanDongButton").alpha);
    }
}
