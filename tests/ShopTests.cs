/*
 * Checks the shop and the info panel. Opening the shop pauses and closing resumes, and the stats
 * panel mirrors the statics. Each purchase costs 30 gold up to its cap, spending enough gold earns
 * an achievement, and gems and gold exchange both ways with a limit on gem-to-gold. The ad reward
 * adds gems and shows a message.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests : Play
{
    [Fact]
    public void ShopOpensPausedClosesAndMirrorsTheStats()
    {
        Do("send Canvas/Buy OnBuy", "frames 1");
        Assert.Equal((0f, true, "buyDHl"), (Time.timeScale, JiNengZTSC.BuyKaiGuanZT, Playing("Canvas/Buy")));
        // Closing needs HFzanting as well to restore timeScale 1.
        Do("send Canvas/Buy OnBuy", "send Canvas/Buy HFzanting");
        Assert.Equal((1f, false, "buyDHh"), (Time.timeScale, JiNengZTSC.BuyKaiGuanZT, Playing("Canvas/Buy")));
        Do("set JiNengZTSC.XiXueGailv 5", "set JiNengZTSC.FuJiaXiXueGaiLv 2", "frames 1");
        // The xixue line shows base plus extra chance: 5 + 2 = 7.
        Assert.Equal(("10", "35", "7", "1", "1"), (Text("Canvas/Buy/PlayershuxingPanel/hpmax"), Text("Canvas/Buy/PlayershuxingPanel/jinbimax"),
            Text("Canvas/Buy/PlayershuxingPanel/xixuemax"), Text("Canvas/Buy/PlayershuxingPanel/diancipaomax"), Text("Canvas/Buy/PlayershuxingPanel/dianmax")));
    }

    /// <summary>
    /// These are the six purchase messages in a fixed order, and the cap test skips BuyHp by
    /// slicing from index 1.
    /// </summary>
    static readonly string[] buys = { "BuyHp", "BuyJinBi", "BuyXiXue", "BuyDianCiPao", "BuyDian", "BuyShiJianHuanDong" };

    [Fact]
    public void EachPurchaseCosts30Gold()
    {
        Do("set JiNengZTSC.JinBiShuLiang 300");
        foreach (string buy in buys) Do("send Canvas/Buy " + buy);
        // Six buys of 30 take gold from 300 to 120. From the baseline below, max HP goes from 10
        // to 12, JinBiBaoLv from 35 to 37, each chance from 1 to 2 and time-slow charges from 0 to
        // 3, with one sound per buy.
        Assert.Equal((120, 12f, 37), (JiNengZTSC.JinBiShuLiang, JiNengZTSC.PlayerHpMXA, JiNengZTSC.JinBiBaoLv));
        Assert.Equal((2, 2, 2, 3f), (JiNengZTSC.XiXueGailv, JiNengZTSC.DianCiPaoGaiLv, JiNengZTSC.DianGaiLv, JiNengZTSC.ShiJianHuanDongCiShu));
        Assert.Equal(6, Get<AudioSource>("Canvas/Buy").playCount);
    }

    [Fact]
    public void PurchasesStopAtTooLittleGoldAndAtTheirCaps()
    {
        // 29 gold is one short of any purchase, so nothing changes.
        Do("set JiNengZTSC.JinBiShuLiang 29");
        foreach (string buy in buys) Do("send Canvas/Buy " + buy);
        Assert.Equal((29, 10f, 35, 1, 0f), (JiNengZTSC.JinBiShuLiang, JiNengZTSC.PlayerHpMXA, JiNengZTSC.JinBiBaoLv, JiNengZTSC.XiXueGailv, JiNengZTSC.ShiJianHuanDongCiShu));
        // Every stat is put at or near its cap. JinBiBaoLv at 65 still takes one buy to 66 for 30
        // gold, and after that each remaining purchase is refused, leaving gold at 270.
        Do("set JiNengZTSC.JinBiShuLiang 300", "set JiNengZTSC.JinBiBaoLv 65", "set JiNengZTSC.XiXueGailv 66", "set JiNengZTSC.DianCiPaoGaiLv 66",
            "set JiNengZTSC.DianGaiLv 66", "set JiNengZTSC.ShiJianHuanDongCiShu 3", "send Canvas/Buy BuyJinBi");
        Assert.Equal((66, 270), (JiNengZTSC.JinBiBaoLv, JiNengZTSC.JinBiShuLiang));
        foreach (string buy in buys[1..]) Do("send Canvas/Buy " + buy);
        Assert.Equal(270, JiNengZTSC.JinBiShuLiang);
    }

    [Theory]
    [InlineData(7, 0)]
    [InlineData(8, 2)]
    public void SpendingOver233GoldEarnsAnAchievement(int purchases, int lth)
    {
        Do("set JiNengZTSC.JinBiShuLiang 300");
        // Seven BuyHp spend 210, which is not over 233. Eight spend 240, which sets cj_lth to 2.
        for (int i = 0; i < purchases; i++) Do("send Canvas/Buy BuyHp");
        Do("frames 1");
        Assert.Equal(lth, CJSC.cj_lth);
    }

    [Fact]
    public void GemsAndGoldExchange()
    {
        // Each gem adds 22 gold to the starting 10, giving 32, and the saved gem count follows.
        Do("set JiNengZTSC.ZuanShi 1", "send Canvas/Buy ZuanShiHuanJinBi");
        Assert.Equal((0, 32, 0), (JiNengZTSC.ZuanShi, JiNengZTSC.JinBiShuLiang, PlayerPrefs.GetInt("SaveZuanShi")));
        // One gem costs 66 gold: 70 leaves 4, and with only 4 left the second try changes nothing.
        Do("set JiNengZTSC.JinBiShuLiang 70", "send Canvas/Buy JinBiHuanZuanShi");
        Assert.Equal((1, 4, 1), (JiNengZTSC.ZuanShi, JiNengZTSC.JinBiShuLiang, PlayerPrefs.GetInt("SaveZuanShi")));
        Do("send Canvas/Buy JinBiHuanZuanShi");
        Assert.Equal((1, 4), (JiNengZTSC.ZuanShi, JiNengZTSC.JinBiShuLiang));
    }

    [Fact]
    public void GemsBuyGoldTenTimesAtMost()
    {
        Do("set JiNengZTSC.ZuanShi 20");
        // Ten exchanges take gems from 20 to 10 and gold to 10 + 10 × 22 = 230, with no message
        // shown.
        for (int i = 0; i < 10; i++) Do("send Canvas/Buy ZuanShiHuanJinBi");
        Assert.Equal(("", 230), (Get<InfoPanelController>("Canvas/XinXiPanel").xinxitext.text, JiNengZTSC.JinBiShuLiang));
        // The eleventh exchange is refused and the limit message plays.
        Do("send Canvas/Buy ZuanShiHuanJinBi");
        Assert.Equal((10, 230), (JiNengZTSC.ZuanShi, JiNengZTSC.JinBiShuLiang));
        Assert.Equal(("兑换次数达到上限/或钻石不足！", "XinXiDHL"), (Text("Canvas/XinXiPanel/Text"), Playing("Canvas/XinXiPanel")));
    }

    [Fact]
    public void InfoPanelShowsMessagesHidesAndResumes()
    {
        Do("send Canvas/XinXiPanel TanChuxinxiPanl");
        Assert.StartsWith("钻石不够了", Text("Canvas/XinXiPanel/Text"));
        Assert.Equal("XinXiDHL", Playing("Canvas/XinXiPanel"));
        Do("send Canvas/XinXiPanel TanChuxinxiPanlShangXian");
        Assert.Equal("兑换次数达到上限/或钻石不足！", Text("Canvas/XinXiPanel/Text"));
        Do("send Canvas/XinXiPanel GuanBixinxiPanl");
        Assert.Equal("XinXiDHH", Playing("Canvas/XinXiPanel"));
        // shijianfuyuan sets timeScale back to 1 from 0.
        Do("set Time.timeScale 0", "send Canvas/XinXiPanel shijianfuyuan");
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void AdGivesGemsOnceWithTheRewardMessage()
    {
        Do("set JiNengZTSC.ZuanShi 4", "send Canvas PlayerAD");
        // The ad adds 66 gems to the 4, saves 70 and pauses the game.
        Assert.Equal((70, 70, 0f), (JiNengZTSC.ZuanShi, PlayerPrefs.GetInt("SaveZuanShi"), Time.timeScale));
        // The reward message appears on the next frame, and huodezuanshi is cleared so it shows
        // only once.
        Do("frames 1");
        Assert.Equal(("恭喜！\r\n\r\n获得66钻石！", "XinXiDHL"), (Text("Canvas/XinXiPanel/Text"), Playing("Canvas/XinXiPanel")));
        Assert.False(JiNengZTSC.huodezuanshi);
        Do("send Canvas/XinXiPanel GuanBixinxiPanl", "frames 1");
        Assert.Equal("XinXiDHH", Playing("Canvas/XinXiPanel"));
    }
}
