/*
 * Drives the arena scene through the Play base: Do runs command strings such as send, set and
 * frames, Go and Get fetch objects and components by path, and Playing reads an animator's current
 * clip. Statics such as JiNengZTSC.shuaguaiKG carry state between the scene scripts, so the tests
 * set or assert them directly. The tests cover the portal trip, going home, refills of the two
 * bars, the portal glow, spawner placement, score tiers and enemy walking.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ArenaTests : Play
{
    [Fact]
    public void PortalMovesThePlayerToTheArenaAndBack()
    {
        Do("send men OnMouseUp");
        Assert.Equal("CJguodu1", Playing("Canvas/GuoDuCJ"));
        Do("send Canvas/GuoDuCJ CJguodu2");
        Assert.Equal(new Vector3(0, 1.55f, 0), Go("Players").transform.position);
        Assert.True(JiNengZTSC.shuaguaiKG);
        Assert.False(Get<Camera>("Main Camera2").enabled);
        // A second CJguodu2 reverses the first: the player goes back to y -68.5 and Main Camera2
        // is enabled again, so the event toggles between arena and home.
        Do("send Canvas/GuoDuCJ CJguodu2");
        Assert.Equal(new Vector3(0, -68.5f, 0), Go("Players").transform.position);
        Assert.True(Get<Camera>("Main Camera2").enabled);
    }

    [Fact]
    public void GoHomeStopsSpawningAndEnemiesDestroyThemselves()
    {
        GameObject enemy = Enemy();
        // Spawning is switched on first so the assertion proves that GohomeAN turns it off, along
        // with emptying and locking the home button.
        Do("set JiNengZTSC.shuaguaiKG True", "send Canvas/GuoDuCJ GohomeAN");
        var home = Get<Button>("Canvas/GoHomeButton");
        Assert.Equal((0f, false), (home.image.fillAmount, home.interactable));
        Assert.Equal("CJguodu1", Playing("Canvas/GuoDuCJ"));
        Assert.False(JiNengZTSC.shuaguaiKG);
        // One frame is enough for every live enemy to remove itself once spawning stops.
        Do("frames 1");
        Assert.Null(Go(enemy.name));
    }

    [Fact]
    public void KillsRefillTheBarsOnlyWhileTheSkillButtonTakesClicks()
    {
        GameObject enemy = Enemy();
        var home = Get<Button>("Canvas/GoHomeButton");
        (home.image.fillAmount, home.interactable) = (0.995f, false);
        Kill(enemy);
        Assert.Equal((1f, true), (home.image.fillAmount, home.interactable));
        Assert.Equal(0.05f, Get<Image>("Canvas/JiNengButton").fillAmount);
        // After shifangjinengKG a kill changes neither bar: home stays at 0.5 and the skill bar
        // reads 0.
        Do("send Canvas/JiNengButton shifangjinengKG");
        home.image.fillAmount = 0.5f;
        Kill(Spawn(1));
        Assert.Equal(0.5f, home.image.fillAmount);
        Assert.Equal(0f, Get<Image>("Canvas/JiNengButton").fillAmount);
    }

    [Fact]
    public void PortalGlowPulsesTheRedChannel()
    {
        Color before = Get<SpriteRenderer>("men").color;
        Do("frames 1");
        Color after = Get<SpriteRenderer>("men").color;
        Assert.NotEqual(before.r, after.r);
        // Only red changes between frames; green, blue and alpha stay at 1.
        Assert.Equal((1f, 1f, 1f), (after.g, after.b, after.a));
    }

    [Fact]
    public void SpawnersSendEnemiesFromTheirPlaceAndFacing()
    {
        GameObject enemy = Enemy();
        Assert.Matches(@"^diren[1-6]\(Clone\)$", enemy.name);
        // Spawners are named shuaguai plus their z angle, so an enemy facing 90 is matched to
        // shuaguai90 and must share its rotation.
        var spawner = Engine.Roots().Single(o => o.name == "shuaguai" + enemy.transform.localEulerAngles.z).transform;
        Assert.Equal(spawner.localEulerAngles, enemy.transform.localEulerAngles);
        Assert.Equal("diren6", Get<shuaguai>("shuaguai0").guaiwu[20].name);
    }

    [Theory]
    [InlineData("150", 30, 100, 1f)]
    [InlineData("450", 70, 200, 2f)]
    [InlineData("800", 90, 266, 3f)]
    [InlineData("1500", 110, 300, 4f)]
    [InlineData("2500", 1, 366, 5f)]
    public void SpawnTierFollowsTheScore(string score, int slowest, int fastest, float damage)
    {
        // Each row sets the score text and expects the speed bounds and the damage one frame
        // later; for example "800" gives 90, 266 and 3.
        Do("send men OnMouseUp", "send Canvas/GuoDuCJ CJguodu2", "set Canvas/Text Text.text " + score, "frames 1");
        Assert.Equal((slowest, fastest, damage), (shuaguai.suijisudushangxiandirenx, shuaguai.suijisudushangxiandiren, JiNengZTSC.XiaoBinShangHai));
        Do("frames 400 0.05");
        Assert.True(Engine.Roots().Count(o => o.tag == "diren") >= 4);
    }

    [Fact]
    public void EnemiesWalkAlongTheirFacingAndDestroyThemselvesOnTheSignal()
    {
        GameObject enemy = Enemy();
        Vector3 start = enemy.transform.position;
        double angle = enemy.transform.localEulerAngles.z * System.Math.PI / 180;
        Do("frames 20");
        Vector3 moved = enemy.transform.position - start;
        // The walking direction for z angle θ is (-sin θ, cos θ), so an enemy at 90 walks left;
        // the second assertion requires the sideways part to be zero to four places.
        Assert.True(-moved.x * System.Math.Sin(angle) + moved.y * System.Math.Cos(angle) > 0);
        Assert.Equal(0, moved.x * System.Math.Cos(angle) + moved.y * System.Math.Sin(angle), 4);
        Do("set JiNengZTSC.guaiwuzishaKG True", "frames 1");
        Assert.Null(Go(enemy.name));
    }
}
