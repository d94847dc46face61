/*
 * Covers saved progress. It tests the best score in PlayerPrefs, the perks that owned flags give
 * at scene start, the TCP upload of a new best at death, the score thresholds that earn
 * achievements and gems, the achievement popup and the album. Upload tests point the PHB component
 * at a local listener on a port the system picks by binding to 0. For the failure case, the port
 * is bound and then released, so nothing accepts the connection.
 */
using System.Net;
using System.Net.Sockets;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ProgressTests : Play
{
    [Fact]
    public void BestScoreIsShownAndRaisedAndFlagsAreSaved()
    {
        // The best is written before the reload so the scene's start code reads it.
        PlayerPrefs.SetInt("PlayerJiFen", 50);
        Do("load 1", "frames 1");
        Assert.Equal("50", Text("Canvas/Text/zuigaofentext"));
        // A lower score leaves the saved best and the upload flag alone.
        Do("set JiNengZTSC.ZongJiFen 40", "frames 1");
        Assert.Equal((50, false), (PlayerPrefs.GetInt("PlayerJiFen"), JiNengZTSC.JiFenShangChuan));
        Do("set JiNengZTSC.ZongJiFen 60", "set CJSC.cj_800 1", "frames 1");
        Assert.Equal((60, "60", true), (PlayerPrefs.GetInt("PlayerJiFen"), Text("Canvas/Text/zuigaofentext"), JiNengZTSC.JiFenShangChuan));
        // Because cj_800 is 1, the 800 flag is saved as owned.
        Assert.Equal(1, PlayerPrefs.GetInt("800"));
    }

    [Fact]
    public void OwnedAchievementsAddTheirPerksAtStart()
    {
        foreach (string flag in new[] { "ssss", "xyh", "sgjn", "lth", "lmz", "200", "300", "800" }) PlayerPrefs.SetInt(flag, 1);
        Do("load 1", "frames 1");
        // With all eight flags owned, HP and max HP start at 13, JinBiBaoLv at 36, gold at 17 and
        // each chance at 6.
        Assert.Equal((13f, 13f, 36, 17), (JiNengZTSC.PlayerHp, JiNengZTSC.PlayerHpMXA, JiNengZTSC.JinBiBaoLv, JiNengZTSC.JinBiShuLiang));
        Assert.Equal((6, 6, 6), (JiNengZTSC.DianCiPaoGaiLv, JiNengZTSC.DianGaiLv, JiNengZTSC.XiXueGailv));
    }

    [Fact]
    public void DeathWithANewBestUploadsTheScore()
    {
        var server = new TcpListener(IPAddress.Loopback, 0);
        server.Start();
        // The port must be set before death, and a score of 12 beats the fresh file's best, so the
        // death triggers an upload.
        Do("set Canvas PHB.port " + ((IPEndPoint)server.LocalEndpoint).Port, "set JiNengZTSC.ZongJiFen 12");
        Spawn(1);
        // At 1 HP, one touch of the spawned enemy kills the player within this frame.
        Do("set JiNengZTSC.PlayerHp 1", "send Players/shenti OnTriggerEnter2D diren1(Clone)", "frames 1");
        using TcpClient upload = server.AcceptTcpClient();
        var bytes = new byte[64];
        // The score arrives as one comma-separated message, read in a single Read of up to 64
        // bytes.
        Assert.Equal("XXX,12", Encoding.UTF8.GetString(bytes, 0, upload.GetStream().Read(bytes, 0, 64)));
        // The flag is cleared once the upload has been sent.
        Assert.False(JiNengZTSC.JiFenShangChuan);
        server.Stop();
    }

    [Fact]
    public void AFailedUploadClearsTheFlagAndTheGameGoesOn()
    {
        var closed = new TcpListener(IPAddress.Loopback, 0);
        closed.Start();
        int port = ((IPEndPoint)closed.LocalEndpoint).Port;
        // Stopping the listener leaves the port with nothing accepting, so the upload's connection
        // fails.
        closed.Stop();
        Do("set Canvas PHB.port " + port, "set JiNengZTSC.ZongJiFen 12", "set JiNengZTSC.PlayerCunHuo False", "frames 1");
        Assert.False(JiNengZTSC.JiFenShangChuan);
        // The game must keep running with no logged error, which Do would turn into a test
        // failure.
        Do("frames 2");
    }

    [Theory]
    [InlineData(101, "100", 6)]
    [InlineData(201, "200", 0)]
    [InlineData(234, "233", 23)]
    [InlineData(280, "279", 0)]
    [InlineData(301, "300", 0)]
    [InlineData(501, "500", 33)]
    [InlineData(801, "800", 0)]
    [InlineData(1001, "1000", 66)]
    public void ScoresEarnAchievementsAndGems(int score, string card, int gems)
    {
        // Each score just past a threshold sets that card to 2 and adds its gems. For 234 the card
        // is 233 and gems go from 1 to 1 + 23 = 24.
        Do("set JiNengZTSC.ZuanShi 1", "set JiNengZTSC.ZongJiFen " + score, "frames 1");
        Assert.Equal(2, (int)typeof(CJSC).GetField("cj_" + card).GetValue(null));
        Assert.Equal(1 + gems, JiNengZTSC.ZuanShi);
        Assert.Equal(1f, Get<CanvasGroup>("Canvas/CJ/kp" + card).alpha);
        // An earned card pauses the game while it shows.
        Assert.Equal(0, Time.timeScale);
    }

    [Theory]
    [InlineData("set JiNengZTSC.XiXueTime 1;set JiNengZTSC.DianCiPaoTime 1;set JiNengZTSC.DianTime 1", "sgjn")]
    [InlineData("set CJSC.zongfenlianxujilu1 3", "xyh")]
    [InlineData("set CJSC.zongfenlianxujilu2 3", "ssss")]
    public void PassivesAndDeathStreaksEarnAchievements(string commands, string card)
    {
        // The semicolon list becomes separate host commands.
        Do(commands.Split(';'));
        Do("frames 1");
        Assert.Equal(2, (int)typeof(CJSC).GetField("cj_" + card).GetValue(null));
    }

    [Fact]
    public void AchievementPopupClosesAsOwned()
    {
        Do("set CJSC.cj_100 2", "frames 1");
        Assert.Equal((1f, 0f, "233l"), (Get<CanvasGroup>("Canvas/CJ/kp100").alpha, Time.timeScale, Playing("Canvas/CJ/kp100")));
        Do("send Canvas/CJ tanchuguanbi100");
        // Closing the popup sets the card to 1 (owned), hides it and resumes time.
        Assert.Equal((0f, 1, 1f, "233h"), (Get<CanvasGroup>("Canvas/CJ/kp100").alpha, CJSC.cj_100, Time.timeScale, Playing("Canvas/CJ/kp100")));
    }

    [Fact]
    public void AlbumOpensPausedShowsOwnedCardsAndBringsThemForward()
    {
        Do("send Canvas/CJKK CJKKkaiguan");
        Assert.Equal((0f, "CJKKDHK"), (Time.timeScale, Playing("Canvas/CJKK")));
        Do("set CJSC.cj_100 1", "frames 1");
        var card = Get<CanvasGroup>("Canvas/CJKK/CJKK2/kp100");
        // Owned cards show at 0.8 and unowned ones at 0.
        Assert.Equal((0.8f, 0f), (card.alpha, Get<CanvasGroup>("Canvas/CJKK/CJKK2/kp200").alpha));
        Do("send Canvas/CJKK kg100");
        // kg100 moves the card under GameObject at full alpha, and a second kg100 returns it under
        // CJKK2 at 0.8.
        Assert.Equal((1f, "GameObject", "100l"), (card.alpha, card.transform.parent.gameObject.name, card.GetComponent<Animator>().playing));
        Do("send Canvas/CJKK kg100");
        Assert.Equal((0.8f, "CJKK2", "100h"), (card.alpha, card.transform.parent.gameObject.name, card.GetComponent<Animator>().playing));
        // The group is made interactable before the toggle, and in that state the album closes and
        // time resumes.
        Do("set Canvas/CJKK CanvasGroup.interactable True", "send Canvas/CJKK CJKKkaiguan");
        Assert.Equal((1f, "CJKKH"), (Time.timeScale, Playing("Canvas/CJKK")));
    }
}
