/*
 * Covers combat between the player and the enemies: hits, knockback, kill rewards and passives,
 * the railgun and the boundary, scoring at the end of the death clip, damage to the player, death
 * records, debuffs, and the passives that the player's attack fires. Kill effects are checked
 * through statics such as JiNengZTSC.PlayerHp and CJSC counters, and through the Animator triggers
 * and AudioSource play counts that the scene scripts leave behind.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FightTests : Play
{
    [Fact]
    public void HittingAnEnemyShakesKnocksBackAndKillsIt()
    {
        GameObject enemy = Enemy();
        float facing = enemy.transform.localEulerAngles.z;
        Do("send " + enemy.name + " OnTriggerStay2D Players");
        Assert.True(JiNengZTSC.zdkg);
        Assert.Equal(1, enemy.GetComponent<AudioSource>().playCount);
        Vector2 knock = enemy.GetComponent<Rigidbody2D>().velocity;
        // Knockback of 5 runs against the walking direction: facing 0 walks up and is pushed to y
        // -5, facing 90 walks left and is pushed to x +5.
        Assert.Equal(facing == 0 ? -5 : facing == 180 ? 5 : 0, knock.y);
        Assert.Equal(facing == 90 ? 5 : facing == 270 ? -5 : 0, knock.x);
        Kill(enemy);
        Assert.Equal(0.05f, Get<Image>("Canvas/JiNengButton").fillAmount);
        Do("frames 1");
        // A frame after the kill, the body loses its playeryinying child and its BoxCollider2D.
        Assert.Null(enemy.transform.Find("playeryinying"));
        Assert.Null(enemy.GetComponent<BoxCollider2D>());
        Do("set JiNengZTSC.ZongJiFen 650");
        GameObject later = Spawn(1);
        later.SendMessage("OnTriggerStay2D", Get<Collider2D>("Players"));
        // Once ZongJiFen is 650, a single hit no longer triggers siwang on the new enemy.
        Assert.DoesNotContain("siwang", later.GetComponent<Animator>().triggers);
    }

    [Fact]
    public void KillRewardsFollowTheirChances()
    {
        // A coin chance of 100 and a drain chance of 101 make both rewards certain: coins read 11,
        // hp rises from 5 to 6, and no popup index is set.
        Do("set JiNengZTSC.JinBiBaoLv 100", "set JiNengZTSC.BDJN_xixuebool True", "set JiNengZTSC.XiXueGailv 101", "set JiNengZTSC.PlayerHp 5");
        Kill(Spawn(1));
        Assert.Equal((11, 6f, 0), (JiNengZTSC.JinBiShuLiang, JiNengZTSC.PlayerHp, JiNengZTSC.InfoIndex));
        Do("set JiNengZTSC.JinBiBaoLv 0", "set JiNengZTSC.PlayerHp 10");
        Kill(Spawn(1));
        // With the drain still certain, hp stays at 10, so the drain stops at 10; a coin chance of
        // 0 leaves the coins at 11.
        Assert.Equal((11, 10f), (JiNengZTSC.JinBiShuLiang, JiNengZTSC.PlayerHp));
    }

    [Fact]
    public void TheSkillMonsterGrantsAPassive()
    {
        GameObject monster = Spawn(6);
        Do("set diren6(Clone) direnjiaoben.DirenHP 1");
        // The lambda asks for the second of two Range(0, 4) draws to be 1, and with that draw the
        // kill grants the railgun passive and neither other one.
        Seed(() => { Random.Range(0, 4); return Random.Range(0, 4) == 1; });
        Kill(monster);
        Assert.True(JiNengZTSC.BDJN_diancipaobool);
        Assert.False(JiNengZTSC.BDJN_xixuebool || JiNengZTSC.BDJN_dianbool);
    }

    [Fact]
    public void RailgunHitsAndTheBoundaryDestroys()
    {
        GameObject enemy = Spawn(1);
        Do("send diren1(Clone) OnTriggerStay2D Grid/DiancipaoFangXiang/JnY");
        Assert.Equal(1, enemy.GetComponent<AudioSource>().playCount);
        // SW acts as the boundary: touching it destroys the enemy within one frame.
        Do("send diren1(Clone) OnTriggerStay2D SW", "frames 1");
        Assert.Null(Go("diren1(Clone)"));
    }

    [Fact]
    public void DeathClipEndScoresMayDropASwordAndDestroys()
    {
        GameObject enemy = Spawn(1);
        // The seed makes Range(0, 122) give 11 or 27, which drops a sword one unit below the enemy
        // without setting shifouBaoZhuangBei.
        Seed(() => Random.Range(0, 122) is 11 or 27);
        Do("send diren1(Clone) xiaohui");
        Assert.Equal((1, "1"), (JiNengZTSC.ZongJiFen, Text("Canvas/Text")));
        Assert.Equal(enemy.transform.position + new Vector3(0, -1, 0), Go("DiaoLuo(Clone)").transform.position);
        Assert.False(JiNengZTSC.shifouBaoZhuangBei);
        Do("frames 1");
        Assert.Null(Go("diren1(Clone)"));
    }

    [Fact]
    public void PlayerIsHurtByEnemies()
    {
        GameObject enemy = Spawn(1);
        Do("send Players/shenti OnTriggerEnter2D diren1(Clone)");
        Assert.Equal(9f, JiNengZTSC.PlayerHp);
        Assert.Equal(1, Get<AudioSource>("Players/shenti").playCount);
        Assert.Contains("fankui", Get<Animator>("Canvas/fankui1/fankui").triggers);
    }

    [Theory]
    [InlineData(1, 10, 1, 0, 0)]
    [InlineData(1, 70, 0, 1, 0)]
    [InlineData(2, 80, 0, 1, 2)]
    public void PlayerDiesAtZeroHp(int enemy, int score, int under66, int from66to99, int lmz)
    {
        Spawn(enemy);
        Do("set JiNengZTSC.PlayerHp 1", "set JiNengZTSC.ZongJiFen " + score, "send Players/shenti OnTriggerEnter2D diren" + enemy + "(Clone)");
        // Rows: a score of 10 counts under 66, 70 counts in 66 to 99, and enemy 2 at 80 sets
        // cj_lmz to 2 and pauses time, where the other rows leave timeScale at 1.
        Assert.Equal((under66, from66to99, lmz), (CJSC.zongfenlianxujilu1, CJSC.zongfenlianxujilu2, CJSC.cj_lmz));
        Assert.Equal(lmz == 2 ? 0 : 1, Time.timeScale);
        Assert.False(JiNengZTSC.PlayerCunHuo);
        Do("frames 1");
        Assert.Null(Go("Players"));
    }

    [Theory]
    [InlineData(0, 3)]
    [InlineData(1, 4)]
    [InlineData(2, 5)]
    public void TheDebuffEnemyGivesARandomDebuff(int draw, int popup)
    {
        Spawn(5);
        Seed(() => Random.Range(0, 3) == draw);
        Do("send Players/shenti OnTriggerEnter2D diren5(Clone)");
        Assert.Equal((draw == 0, draw == 1, draw == 2), (JiNengZTSC.IsFanXiang, JiNengZTSC.IsGuanDeng, JiNengZTSC.IsXuanZhuan));
        // The popup index is the draw plus 3: 0 gives 3, 1 gives 4, 2 gives 5.
        Assert.Equal(popup, JiNengZTSC.InfoIndex);
    }

    [Fact]
    public void PlayerAttackPlaysAClipAndFiresThePassives()
    {
        Spawn(1);
        Do("set JiNengZTSC.BDJN_diancipaobool True", "set JiNengZTSC.DianCiPaoGaiLv 101", "set JiNengZTSC.BDJN_dianbool True",
            "set JiNengZTSC.DianGaiLv 101", "send Canvas/FangXiangJian FXzuo", "send Players OnTriggerEnter2D diren1(Clone)");
        Assert.Contains(Playing("Players"), new[] { "PlayerDH_GJ1", "PlayerDH_GJ2", "PlayerDH_GJ3" });
        Assert.Contains("diancipaotrg", Get<Animator>("Grid/DiancipaoFangXiang/JnY").triggers);
        // FXzuo turns the railgun to z 90, and chances of 101 make both passives fire, clear their
        // switches and set InfoIndex to 2.
        Assert.Equal(90, Go("Grid/DiancipaoFangXiang").transform.localEulerAngles.z);
        Assert.Contains("diantrg", Get<Animator>("Grid/DianJN").triggers);
        Assert.Equal((2, false, false), (JiNengZTSC.InfoIndex, JiNengZTSC.DianCiPaoKaiGuan, JiNengZTSC.DianKaiGuan));
        Do("set JiNengZTSC.QiangHua 3", "frames 1");
        // QiangHua 3 gives both player lights an intensity of 0.3.
        Assert.Equal(0.3f, Get<PlayerSX>("Players").dengguang1.intensity, 5);
        Assert.Equal(0.3f, Get<PlayerSX>("Players").dengguang2.intensity, 5);
    }

    [Fact]
    public void PassivesWaitForTheirSwitchesAndTheLightningCooldown()
    {
        Spawn(1);
        Do("set JiNengZTSC.BDJN_dianbool True", "set JiNengZTSC.DianGaiLv 101", "set JiNengZTSC.BDJN_dianlengque 4",
            "set JiNengZTSC.DianCiPaoGaiLv 101", "send Players OnTriggerEnter2D diren1(Clone)");
        Assert.Empty(Get<Animator>("Grid/DianJN").triggers);
        Assert.Empty(Get<Animator>("Grid/DiancipaoFangXiang/JnY").triggers);
        Assert.True(JiNengZTSC.DianKaiGuan && JiNengZTSC.DianCiPaoKaiGuan);
    }
}
