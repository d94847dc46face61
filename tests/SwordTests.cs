/*
 * Covers the workshop and lottery panels. It tests opening and closing the panels by their
 * position, the skin lottery and its saved look, the gem checks, and the sword lottery that
 * settles the hilt and then the blade. It also tests the dropped sword panel, equipping,
 * rerolling, enhancing at falling odds and loading the saved sword after a restart. Random results
 * are fixed with Play.Seed, which finds the first seed whose next draw passes a check and then
 * reseeds with it, so the game code makes that same draw.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Experimental.U2D.Animation;
using Xunit;

public class SwordTests : Play
{
    [Fact]
    public void PanelsToggleByTheirPlace()
    {
        Do("send ChouJiangJi OnMouseUp", "send GongZuoTai OnMouseUp");
        Assert.Equal(("ChouPiFuDH", "QiangHuaUIDHL"), (Playing("Canvas/ChouPiFuPanel"), Playing("Canvas/QiangHuaUI")));
        // Panels moved to the origin count as open, so the same clicks close them.
        Do("set Canvas/ChouPiFuPanel RectTransform.localPosition 0,0,0", "set Canvas/QiangHuaUI RectTransform.localPosition 0,0,0");
        Do("send ChouJiangJi OnMouseUp", "send GongZuoTai OnMouseUp");
        Assert.Equal(("ChouPiFuDHH", "QiangHuaUIDHH"), (Playing("Canvas/ChouPiFuPanel"), Playing("Canvas/QiangHuaUI")));
    }

    [Fact]
    public void SkinLotteryDressesSavesUndressesAndRestores()
    {
        // The draws take gems from 52 to 30, and the saved count matches.
        Do("set JiNengZTSC.ZuanShi 52", "send Canvas/ChouPiFuPanel ChouWaiGuanKG", "frames 1", "send Canvas/ChouPiFuPanel ChouWaiGuanKG", "frames 3 1");
        Assert.Equal((30, 30), (JiNengZTSC.ZuanShi, PlayerPrefs.GetInt("SaveZuanShi")));
        var panel = Get<ChouPiFuSC>("Canvas/ChouPiFuPanel");
        // The won slot is the one coloured green. Slots below 4 dress shenti, below 10 dress jiao,
        // and the rest dress maozi.
        int won = System.Array.FindIndex(panel.waiguanyanse, slot => slot.color.Equals(Color.green));
        string part = won < 4 ? "shenti" : won < 10 ? "jiao" : "maozi", skin = panel.waiguan[won].sprite.name;
        Assert.Equal((skin, skin), (Get<SpriteResolver>("Players/" + part).GetLabel(), Get<SpriteRenderer>("Players/" + part).sprite.name));
        // After saving, quchuwaiguan strips all three parts back to their default labels.
        Do("send Canvas/ChouPiFuPanel baocunwaiguan", "send Canvas/ChouPiFuPanel quchuwaiguan");
        Assert.Equal(("player_moren", "Kong", "Kong"), Look());
        Do("send Canvas/ChouPiFuPanel guanbiwaiguanPanel");
        // Closing the panel puts the saved skin back on.
        Assert.Equal(skin, Get<SpriteResolver>("Players/" + part).GetLabel());
        // Even after stripping, the reload restores the saved skin from PlayerPrefs.
        Do("send Canvas/ChouPiFuPanel quchuwaiguan", "load 1", "frames 1");
        Assert.Equal(skin, Get<SpriteResolver>("Players/" + part).GetLabel());
    }

    static (string, string, string) Look() =>
        (Get<SpriteResolver>("Players/shenti").GetLabel(), Get<SpriteResolver>("Players/jiao").GetLabel(), Get<SpriteResolver>("Players/maozi").GetLabel());

    [Theory]
    [InlineData("Canvas/ChouPiFuPanel ChouWaiGuanKG")]
    [InlineData("Canvas/QiangHuaUI QiangHua")]
    [InlineData("Canvas/QiangHuaUI ShuXingSuiJi")]
    public void TooFewGemsShowTheGemsMessage(string button)
    {
        // 21 gems is below each button's cost, so the count stays and the gems message plays.
        Do("set JiNengZTSC.ZuanShi 21", "send Canvas/QiangHuaUI shifouqianghua", "send " + button);
        Assert.Equal((21, "XinXiDHL"), (JiNengZTSC.ZuanShi, Playing("Canvas/XinXiPanel")));
        Assert.StartsWith("钻石不够了", Text("Canvas/XinXiPanel/Text"));
    }

    [Fact]
    public void SwordLotterySpinsHiltThenBladeAndDressesTheSword()
    {
        Do("send Canvas/ChouJiangUI ChouJiangAN");
        // The lottery button stays locked while the spin runs.
        Assert.False(Get<Button>("Canvas/ChouJiangUI/ChouJiangButton").interactable);
        Do("frames 3 1");
        // After three one-second frames, the seed makes the next Range(0, 8) return 7, which picks
        // jianbing8 as the hilt.
        Seed(() => Random.Range(0, 8) == 7);
        Do("frames 1 1");
        string hilt = Get<Image>("Canvas/ChouJiangUI/YuLanJian1").sprite.name;
        Assert.Equal("jianbing8", hilt);
        Assert.NotEqual("0", Text("Canvas/ChouJiangUI/Shuzhi0"));
        // Four more seconds settle the blade, unlock the button and fill the extra line.
        Do("frames 4 1");
        string blade = Get<Image>("Canvas/ChouJiangUI/YuLanJian0").sprite.name;
        Assert.Matches("^jianshen[1-8]$", blade);
        Assert.True(Get<Button>("Canvas/ChouJiangUI/ChouJiangButton").interactable);
        Assert.NotEqual("", Text("Canvas/ChouJiangUI/FuJia0"));
        Do("send Canvas/ChouJiangUI JianTongBu");
        Assert.Equal((blade, hilt), (Get<SpriteResolver>("Players/jianshen").GetLabel(), Get<SpriteResolver>("Players/jianbing").GetLabel()));
        // J_JS keeps the blade's last digit, 1 to 8, and J_GJ keeps the number shown in Shuzhi1.
        Assert.Equal((int.Parse(blade[^1..]), int.Parse(Text("Canvas/ChouJiangUI/Shuzhi1"))), (PlayerPrefs.GetInt("J_JS"), PlayerPrefs.GetInt("J_GJ")));
    }

    [Fact]
    public void SwordLotteryStartLoadsTheSavedSwordAndItsExtras()
    {
        PlayerPrefs.SetInt("J_JS", 3);
        PlayerPrefs.SetInt("J_GJ", 4);
        PlayerPrefs.SetString("FuJiaTextSave1", "吸血：");
        PlayerPrefs.SetInt("FuJiaShuZhiTextSave1", 3);
        Do("load 1", "frames 1");
        Assert.Equal(("jianshen3", "jianshen3"), (Get<Image>("Canvas/ChouJiangUI/YuLanJian0").sprite.name, Get<Image>("Canvas/Buy/YuLan/Jian0").sprite.name));
        Assert.Equal(("吸血：", "3", "4"), (Text("Canvas/Buy/PlayershuxingPanel/FuJia0"), Text("Canvas/Buy/PlayershuxingPanel/FuJiashuzhi0"), Text("Canvas/Buy/PlayershuxingPanel/GongJiJiTui0")));
        // The saved extra of 3 is added to the base XiXueGailv of 1, giving 4.
        Assert.Equal(4, JiNengZTSC.XiXueGailv);
    }

    [Fact]
    public void SwordDropFillsThePanelOpensPausedAndIsDiscarded()
    {
        // Drop seeds a Range(0, 122) draw of 11 or 27 so that the killed enemy leaves a sword.
        GameObject drop = Drop();
        var stats = drop.GetComponent<DiaoLuoWu>();
        Assert.StartsWith(stats.JianZGongjili[0].ToString(), Text("Canvas/DiaoLuoTanChu/SXText/ZGJshuzhi"));
        string blade = Get<SpriteRenderer>("DiaoLuo(Clone)/DiaoLuoJS").sprite.name;
        // The drop's blade sprite must be one of its own Jianshen sprites, and the panel image
        // must match it.
        Assert.Equal((blade, true), (Get<Image>("Canvas/DiaoLuoTanChu/JianShenIM").sprite.name, stats.Jianshen.Any(s => s.name == blade)));
        // Clicking the drop opens its panel and pauses the game.
        Do("send DiaoLuo(Clone) OnMouseUp", "frames 1");
        Assert.Equal(("DiaoLuoUIDH", 0f), (Playing("Canvas/DiaoLuoTanChu"), Time.timeScale));
        Do("send Canvas/DiaoLuoTanChu HideRewardPanel", "frames 1");
        // HideRewardPanel resumes time, sets shifouBaoZhuangBei and destroys the drop.
        Assert.Equal(("DiaoLuoUIDHh", 1f, true), (Playing("Canvas/DiaoLuoTanChu"), Time.timeScale, JiNengZTSC.shifouBaoZhuangBei));
        Assert.Null(Go("DiaoLuo(Clone)"));
    }

    [Fact]
    public void EquippingTheDropSavesItAndSyncsThePanels()
    {
        var stats = Drop().GetComponent<DiaoLuoWu>();
        string blade = Get<Image>("Canvas/DiaoLuoTanChu/JianShenIM").sprite.name;
        // JianShuXingSave writes the attack, knockback and blade name of the shown drop and
        // applies them to the player.
        Do("send Canvas/QiangHuaUI JianShuXingSave");
        Assert.Equal((stats.JianZGongjili[0], stats.JianZJituili[0], blade), (PlayerPrefs.GetInt("Savezonggongji"), PlayerPrefs.GetInt("Savezongjitui"), PlayerPrefs.GetString("Savejianshenim")));
        Assert.Equal((stats.JianZGongjili[0], blade), (JiNengZTSC.GongJiLi, Get<SpriteResolver>("Players/jianshen").GetLabel()));
        // Each of the three sword panels must show the blade, an attack line that starts with the
        // value and a bracket, and the drop panel's extra line.
        foreach (string panel in new[] { "JianUI", "ZZSY", "QiangHuaUI" })
        {
            Assert.Equal(blade, Get<Image>("Canvas/" + panel + "/Jianshen0").sprite.name);
            Assert.StartsWith(stats.JianZGongjili[0] + " (", Text("Canvas/" + panel + "/gongji0"));
            Assert.Equal(Text("Canvas/DiaoLuoTanChu/SXText/FJText1"), Text("Canvas/" + panel + "/FJ0"));
        }
    }

    [Fact]
    public void RerollSpendsGemsForNewStats()
    {
        // The reroll costs 22 gems, taking 30 to 8. It sets the enhance level from 3 to 0, saves
        // the DiaoLuo2 attack and logs qh30.
        Do("set JiNengZTSC.ZuanShi 30", "set JiNengZTSC.QiangHua 3", "send Canvas/QiangHuaUI shifouqianghua", "send Canvas/QiangHuaUI ShuXingSuiJi");
        var stats = Get<DiaoLuoWu>("DiaoLuo2");
        Assert.Equal((8, 8, 0, 0), (JiNengZTSC.ZuanShi, PlayerPrefs.GetInt("SaveZuanShi"), JiNengZTSC.QiangHua, PlayerPrefs.GetInt("Saveqianghua")));
        Assert.Equal((stats.JianZGongjili[0], stats.JianZGongjili[0]), (PlayerPrefs.GetInt("Savezonggongji"), JiNengZTSC.GongJiLi));
        Assert.Contains("qh30", log);
    }

    /// <summary>
    /// Level 0 with draw 0 rises to 1. At level 1, draw 65 rises to 2 but 66 drops to 0. Level 5
    /// with draw 50 steps back to 4, level 9 with draw 32 reaches 10, and level 10 spends nothing
    /// and shows no message.
    /// </summary>
    [Theory]
    [InlineData(0, 0, 1, "强化成功了！")]
    [InlineData(1, 66, 0, "强化归零了...")]
    [InlineData(1, 65, 2, "强化成功了！")]
    [InlineData(5, 50, 4, "emmm本次强化失败了-。-")]
    [InlineData(9, 32, 10, "强化成功了！")]
    [InlineData(10, 0, 10, "")]
    public void EnhanceSucceedsAtFallingOddsAndStepsBackOnFailure(int level, int draw, int after, string message)
    {
        Do("set JiNengZTSC.ZuanShi 22", "set JiNengZTSC.QiangHua " + level);
        // The seed makes the next Range(0, 100) equal the draw that the enhance roll reads.
        Seed(() => Random.Range(0, 100) == draw);
        Do("send Canvas/QiangHuaUI QiangHua");
        // Below level 10 all 22 gems are spent, and at level 10 none are.
        Assert.Equal((level < 10 ? 0 : 22, after, message), (JiNengZTSC.ZuanShi, JiNengZTSC.QiangHua, Text("Canvas/QiangHuaUI/chenggongtext")));
        Assert.Equal(after, PlayerPrefs.GetInt("Saveqianghua"));
        // Both reset messages zero the level, its saved copy and the result text.
        Do("send Canvas/QiangHuaUI qianghuaShuzhiGuiling", "send Canvas/QiangHuaUI qianghuatextguiling");
        Assert.Equal((0, 0, ""), (JiNengZTSC.QiangHua, PlayerPrefs.GetInt("Saveqianghua"), Text("Canvas/QiangHuaUI/chenggongtext")));
    }

    [Fact]
    public void TheSavedSwordIsLoadedAfterARestart()
    {
        foreach (var (key, value) in new[] { ("Savezonggongji", 7), ("Savezongjitui", 9), ("Saveqianghua", 2), ("Savejichugongji", 3),
            ("Savefujiagongji", 4), ("SaveZuanShi", 40), ("FuJiaShuZhiTextSave1", 2), ("Savefujiadiancipao", 2) }) PlayerPrefs.SetInt(key, value);
        PlayerPrefs.SetString("Savejianshenim", "jianshen5");
        PlayerPrefs.SetString("FuJiaTextSave1", "光波：");
        // The values are written to the file before Restart so the start code loads them from
        // there.
        PlayerPrefs.Save();
        Restart();
        Assert.Equal((7, 9, 2, 40, 2), (JiNengZTSC.GongJiLi, JiNengZTSC.JiTuiLi, JiNengZTSC.QiangHua, JiNengZTSC.ZuanShi, JiNengZTSC.FuJiaDianCiPaoGaiLv));
        Assert.Equal(("jianshen5", "jianshen5"), (Get<SpriteRenderer>("Players/jianshen").sprite.name, Get<Image>("Canvas/JianUI/Jianshen0").sprite.name));
        // The shown total is saved base 3 plus extra 4 plus enhance 2, giving 9, not
        // Savezonggongji's 7, which goes to GongJiLi.
        Assert.Equal("9 (3+<color=#21FF38>4</color>+<color=#E662D8>2</color>)", Text("Canvas/ZZSY/gongji0"));
        Assert.Equal(("光波：", "2", "强化：+<color=#E662D8>2</color>"), (Text("Canvas/QiangHuaUI/FJ0"), Text("Canvas/QiangHuaUI/FJshuzhi0"), Text("Canvas/QiangHuaUI/qianghua0")));
    }
}
