/*
 * Drives one spawned enemy. At start it rolls hit points from the total score in
 * JiNengZTSC.ZongJiFen and a speed from the bounds that shuaguai publishes. Each frame it moves
 * along a direction chosen by its spawn rotation, going faster the longer it lives. While it
 * touches a collider tagged "Player" or "diancipao" it loses health on every physics step.
 * Surviving a hit knocks it back. A kill can grant a passive, heal the player, add a coin, charge
 * two buttons and start the "siwang" animation. Shared state is read and written through static
 * fields of JiNengZTSC.
 */
using UnityEngine;
using UnityEngine.UI;

public class direnjiaoben : MonoBehaviour
{
    /// <summary>
    /// suijiyinxiao picks an index from 0 to 3, so this array needs at least four clips.
    /// </summary>
    public AudioClip[] clip1;

    public GameObject BaoZhuangBeiOBJ;

    Rigidbody2D rig;

    float xx;
    float yy;

    Animator direnanimator;

    AudioSource bofangqi;

    public float suijisudu;

    int DirenHP;

    Image JiNengAN;

    CanvasGroup Jinengcaozengjiatiaojian;

    public Text jifentext;

    Button gohomean;

    /// <summary>
    /// The z rotation is captured once in Start. direntankai and BaoZhuangBei compare it with
    /// exactly 0, 90, 180 or 270, and any other angle matches none of their branches.
    /// </summary>
    float zishenz;
    void Start()
    {
        direnhpsuiji();
        bofangqi = GetComponent<AudioSource>();
        rig = GetComponent<Rigidbody2D>();
        gohomean = GameObject.Find("Canvas/GoHomeButton").GetComponent<Button>();
        jifentext = GameObject.Find("Canvas/Text").GetComponent<Text>();
        direnanimator = GetComponent<Animator>();
        // Int Random.Range excludes the maximum, so the initial bounds 1 and 100 yield 1 to 99,
        // which becomes 0.005 to 0.495 after the scaling below. The bounds are read only here, so
        // later changes in shuaguai affect only enemies spawned afterwards.
        suijisudu = Random.Range(shuaguai.suijisudushangxiandirenx, shuaguai.suijisudushangxiandiren);
        suijisudu *= 0.005f;
        JiNengAN = GameObject.Find("Canvas/JiNengButton").GetComponent<Image>();
        Jinengcaozengjiatiaojian = GameObject.Find("Canvas/JiNengButton").GetComponent<CanvasGroup>();
        zishenz = zishenZ();
        direnanimator.updateMode = AnimatorUpdateMode.UnscaledTime;
    }
    /// <summary>
    /// The roll suiji is 0 to 99. Values above 20 (79 in 100) give the first result, values below
    /// 20 (20 in 100) give the second, and exactly 20 (1 in 100) gives the high range. For example,
    /// at score 150 a roll of 20 gives Random.Range(20, 60), which is 20 to 59 HP.
    /// </summary>
    void direnhpsuiji()
    {
        int suiji = Random.Range(0, 100);
        // The score bands together cover every integer, so DirenHP is always assigned.
        if (JiNengZTSC.ZongJiFen<101)
        {
            if (suiji > 20)
            {
                DirenHP = 3;
            }
            else if (suiji < 20)
            {
                DirenHP = Random.Range(2, 6);
            }
            else
            {
                DirenHP = Random.Range(20, 60);
            }
        }
        if (JiNengZTSC.ZongJiFen > 100 && JiNengZTSC.ZongJiFen < 201)
        {
            if (suiji > 20)
            {
                DirenHP = 4;
            }
            else if (suiji < 20)
            {
                DirenHP = Random.Range(3, 8);
            }
            else
            {
                DirenHP = Random.Range(20, 60);
            }
        }
        if (JiNengZTSC.ZongJiFen > 200 && JiNengZTSC.ZongJiFen < 301)
        {
            if (suiji > 20)
            {
                DirenHP = Random.Range(4, 15);
            }
            else if (suiji < 20)
            {
                DirenHP = Random.Range(6, 15);
            }
            else
            {
                DirenHP = Random.Range(20, 60);
            }
        }
        if (JiNengZTSC.ZongJiFen > 300 && JiNengZTSC.ZongJiFen < 401)
        {
            if (suiji > 20)
            {
                DirenHP = Random.Range(7, 20);
            }
            else if (suiji < 20)
            {
                DirenHP = Random.Range(9, 20);
            }
            else
            {
                DirenHP = Random.Range(20, 60);
            }
        }
        if(JiNengZTSC.ZongJiFen>400 && JiNengZTSC.ZongJiFen < 501)
        {
            if (suiji > 20)
            {
                DirenHP = Random.Range(10, 24);
            }
            else if (suiji < 20)
            {
                DirenHP = Random.Range(12, 26);
            }
            else
            {
                DirenHP = Random.Range(33, 60);
            }
        }
        if (JiNengZTSC.ZongJiFen > 500 && JiNengZTSC.ZongJiFen < 601)
        {
            if (suiji > 20)
            {
                DirenHP = Random.Range(13, 28);
            }
            else if (suiji < 20)
            {
                DirenHP = Random.Range(15, 28);
            }
            else
            {
                DirenHP = Random.Range(33, 70);
            }
        }
        if (JiNengZTSC.ZongJiFen > 600 && JiNengZTSC.ZongJiFen < 801)
        {
            if (suiji > 20)
            {
                DirenHP = Random.Range(16, 32);
            }
            else if (suiji < 20)
            {
                DirenHP = Random.Range(18, 32);
            }
            else
            {
                DirenHP = Random.Range(43, 233);
            }
        }
        if (JiNengZTSC.ZongJiFen > 800 && JiNengZTSC.ZongJiFen < 901)
        {
            if (suiji > 20)
            {
                DirenHP = Random.Range(19, 36);
            }
            else if (suiji < 20)
            {
                DirenHP = Random.Range(20, 36);
            }
            else
            {
                DirenHP = Random.Range(43, 233);
            }
        }
        if (JiNengZTSC.ZongJiFen > 900)
        {
            if (suiji > 20)
            {
                DirenHP = Random.Range(22, 66);
            }
            else if (suiji < 20)
            {
                DirenHP = Random.Range(22, 222);
            }
            else
            {
                DirenHP = Random.Range(222, 555);
            }
        }
        // This check comes after the band above 900 and overrides it, so from 2002 upward it wins,
        // while 2001 itself stays in the previous band.
        if (JiNengZTSC.ZongJiFen > 2001)
        {
            if (suiji > 20)
            {
                DirenHP = Random.Range(1, 500);
            }
            else if (suiji < 20)
            {
                DirenHP = Random.Range(22, 388);
            }
            else
            {
                DirenHP = Random.Range(666, 1234);
            }
        }
    }
    float zishenZ() {
        return transform.localEulerAngles.z;
    }
    /// <summary>
    /// Applies an impulse of JiTuiLi + QiangHua in world space along the axis chosen by the spawn
    /// rotation. At any other angle no force is applied.
    /// </summary>
    void direntankai() {
        if (zishenz == 0) {
            rig.AddForce(Vector2.down * (JiNengZTSC.JiTuiLi + JiNengZTSC.QiangHua), ForceMode2D.Impulse);
        }
        if (zishenz == 90)
        {
            rig.AddForce(Vector2.right * (JiNengZTSC.JiTuiLi + JiNengZTSC.QiangHua), ForceMode2D.Impulse);
        }
        if (zishenz == 180)
        {
            rig.AddForce(Vector2.up * (JiNengZTSC.JiTuiLi + JiNengZTSC.QiangHua), ForceMode2D.Impulse);
        }
        if (zishenz == 270)
        {
            rig.AddForce(Vector2.left * (JiNengZTSC.JiTuiLi + JiNengZTSC.QiangHua), ForceMode2D.Impulse);
        }
    }
    void suijiyinxiao() {
        bofangqi.clip = clip1[Random.Range(0, 4)];
        bofangqi.Play();
    }
    /// <summary>
    /// Runs on every physics step while the colliders overlap. A contact lasting several steps
    /// therefore deals damage several times, and a surviving enemy is knocked back on each of those
    /// steps.
    /// </summary>
    private void OnTriggerStay2D(Collider2D collider)
    {
        if (collider.tag == "Player"|| collider.tag == "diancipao")
        {
            JiNengZTSC.zdkg = true;
            suijiyinxiao();
            DirenHP -= JiNengZTSC.GongJiLi + JiNengZTSC.QiangHua;
            if (DirenHP <= 0)
            {
                lanseguaisuiji();
                xixuepanduan();
                // Removing the BoxCollider2D ends further trigger contact once the destroy takes
                // effect. The child "playeryinying" must exist, or Find returns null and this line
                // throws.
                Destroy(transform.Find("playeryinying").gameObject);
                Destroy(GetComponent<BoxCollider2D>());
                direnanimator.SetTrigger("siwang");
                gold();
                // Charge builds only while the skill button's CanvasGroup blocks raycasts. Each
                // kill adds 0.05 to the skill fill (20 kills from empty) and 0.01 to the home fill
                // (100 kills). Image clamps fillAmount to 0..1, so the home button becomes
                // interactable once the sum reaches 1.
                if (Jinengcaozengjiatiaojian.blocksRaycasts)
                {
                    JiNengAN.fillAmount += 0.05f;
                    gohomean.image.fillAmount += 0.01f;
                    if (gohomean.image.fillAmount == 1)
                    {
                        gohomean.interactable = true;
                    }
                }
            }
            else
            {
                direntankai();
            }            
        }
        else if (collider.tag == "SW")
        {
            // An "SW" collider removes the enemy with no score, drop or reward.
            Destroy(gameObject);
        }
    }
    /// <summary>
    /// Random.Range(1, 101) yields 1 to 100, so JinBiBaoLv acts as a percent chance; at 30, a coin
    /// is added on 30 of every 100 kills.
    /// </summary>
    void gold()
    {
        if (Random.Range(1,101)<= JiNengZTSC.JinBiBaoLv)
        {
            JiNengZTSC.JinBiShuLiang += 1;
        }
    }
    /// <summary>
    /// Heals one HP with a chance of XiXueGailv percent, only while BDJN_xixuebool is set and the
    /// player is below PlayerHpMXA, so HP never passes the maximum here.
    /// </summary>
    void xixuepanduan() {
        if (Random.Range(1,101)<= JiNengZTSC.XiXueGailv && JiNengZTSC.BDJN_xixuebool)
        {
            if (JiNengZTSC.PlayerHp < JiNengZTSC.PlayerHpMXA)
            {
                JiNengZTSC.PlayerHp++;
                JiNengZTSC.InfoIndex = 0;
            }
        }
    }
    float sudu = 0.01f;
    /// <summary>
    /// sudu starts at 0.01 and gains deltaTime each frame. After about 2 seconds it is near 2.01,
    /// so with suijisudu 0.25 the enemy moves about 0.5 units per second. At any other angle xx and
    /// yy keep their last values, which are 0 until set.
    /// </summary>
    void yidong() {
        if (transform.localEulerAngles.z == 0)
        {
            xx = 0;
            yy = 1;
        }
        else if (transform.localEulerAngles.z == 90) {
            xx = -1;
            yy = 0;
        }
        else if (transform.localEulerAngles.z == 180)
        {
            xx = 0;
            yy = -1;
        }
        else if (transform.localEulerAngles.z == 270)
        {
            xx = 1;
            yy = 0;
        }
        
        Vector3 fangxiang = new Vector3(xx, yy, 0);
        sudu+=Time.deltaTime;
        fangxiang = fangxiang * sudu * suijisudu * Time.deltaTime;
        // With one argument, Translate moves relative to the object's own axes, so the vector is
        // turned by the same z angle.
        transform.Translate(fangxiang);
    }
    /// <summary>
    /// Adds a score point, writes it to the text that shuaguai parses, may drop equipment and
    /// removes the enemy.
    /// </summary>
    void xiaohui() {
        JiNengZTSC.ZongJiFen += 1;
        jifentext.text = JiNengZTSC.ZongJiFen.ToString();
        BaoZhuangBei();
        Destroy(gameObject);
    }
    /// <summary>
    /// Only an object named exactly "diren6(Clone)", the name Unity gives to a copy of "diren6",
    /// qualifies. A roll of 0 to 2 enables one of three passives, and a roll of 3 does nothing.
    /// Each branch lowers its time by 60 but caps DCTime minus Time at DCTimeMXA. For example, with
    /// XiXueDCTime 300, XiXueTime 100 and max 250, 300 - 40 = 260 exceeds 250, so XiXueTime becomes
    /// 50.
    /// </summary>
    void lanseguaisuiji()
    {
        if (name == "diren6(Clone)")
        {
            int suiji = Random.Range(0, 4);
            if (suiji == 0)
            {
                JiNengZTSC.BDJN_xixuebool = true;
                if (JiNengZTSC.XiXueDCTime-(JiNengZTSC.XiXueTime - 60) > JiNengZTSC.XiXueDCTimeMXA)
                {
                    JiNengZTSC.XiXueTime = JiNengZTSC.XiXueDCTime - JiNengZTSC.XiXueDCTimeMXA;
                }
                else
                {
                    JiNengZTSC.XiXueTime = JiNengZTSC.XiXueTime - 60;
                }
            }
            else if (suiji == 1)
            {
                JiNengZTSC.BDJN_diancipaobool = true;
                if (JiNengZTSC.DianCiPaoDCTime - (JiNengZTSC.DianCiPaoTime - 60) > JiNengZTSC.DianCiPaoDCTimeMXA)
                {
                    JiNengZTSC.DianCiPaoTime = JiNengZTSC.DianCiPaoDCTime - JiNengZTSC.DianCiPaoDCTimeMXA;
                }
                else
                {
                    JiNengZTSC.DianCiPaoTime = JiNengZTSC.DianCiPaoTime - 60;
                }
            }
            else if (suiji == 2)
            {
                JiNengZTSC.BDJN_dianbool = true;
                if (JiNengZTSC.DianDCTime - (JiNengZTSC.DianTime - 60) > JiNengZTSC.DianDCTimeMXA)
                {
                    JiNengZTSC.DianTime = JiNengZTSC.DianDCTime - JiNengZTSC.DianDCTimeMXA;
                }
                else
                {
                    JiNengZTSC.DianTime = JiNengZTSC.DianTime - 60;
                }
            }
        }
    }
    /// <summary>
    /// Drops on a roll of 11 or 27 out of 0 to 121, a 2 in 122 chance. Clearing the flag first
    /// allows at most one drop until it is set true again. At an unmatched rotation the flag is
    /// cleared but nothing is spawned.
    /// </summary>
    void BaoZhuangBei() {
        if (JiNengZTSC.shifouBaoZhuangBei)
        {
            int suiji = Random.Range(0, 122);
            if (suiji == 11 || suiji == 27)
            {              
                JiNengZTSC.shifouBaoZhuangBei = false;
                if (zishenz == 0)
                {
                    Instantiate(BaoZhuangBeiOBJ, new Vector3(transform.position.x, transform.position.y - 1, transform.position.z), Quaternion.Euler(0, 0, 0));
                }
                if (zishenz == 90)
                {
                    Instantiate(BaoZhuangBeiOBJ, new Vector3(transform.position.x + 1, transform.position.y, transform.position.z), Quaternion.Euler(0, 0, 0));
                }
                if (zishenz == 180)
                {
                    Instantiate(BaoZhuangBeiOBJ, new Vector3(transform.position.x, transform.position.y + 1, transform.position.z), Quaternion.Euler(0, 0, 0));
                }
                if (zishenz == 270)
                {
                    Instantiate(BaoZhuangBeiOBJ, new Vector3(transform.position.x - 1, transform.position.y, transform.position.z), Quaternion.Euler(0, 0, 0));
                }
            }
        }
    }
    /// <summary>
    /// Checked first in Update, so while guaiwuzishaKG is set each enemy removes itself with no
    /// score or reward.
    /// </summary>
    void guaiwuzisha() {
        if (JiNengZTSC.guaiwuzishaKG)
        {
            Destroy(gameObject);
        }
    }
    // Update is called once per frame
    void Update()
    {
        guaiwuzisha();
        yidong();
        
    }
}
