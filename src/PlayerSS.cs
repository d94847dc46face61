/*
 * Handles whatever touches the player. An enemy tagged diren deals the shared damage value, plays
 * a sound and triggers a hit animation. On death it updates the CJSC streak counters, sets
 * PlayerCunHuo to false (PHB checks this before uploading the score) and destroys the player's
 * parent object. A diren5 clone is checked by name, separately from the tag, and turns on one of
 * three random negative effect flags in JiNengZTSC.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerSS : MonoBehaviour
{
    private AudioClip AudioClip;  //声音
    private AudioSource AudioSource;  //播放音乐
    private Text xuetiaoshuzi;  //玩家血量显示
    private Animator shoujifankuiani;  //动画

    void Start()
    {
        xuetiaoshuzi = GameObject.Find("Canvas/xuetiaobeijing/dangqianxueliang").GetComponent<Text>();
        AudioSource = GetComponent<AudioSource>();
        shoujifankuiani = GameObject.Find("Canvas/fankui1/fankui").GetComponent<Animator>();
        // Unscaled time lets the hit feedback play even while the game is paused.
        shoujifankuiani.updateMode = AnimatorUpdateMode.UnscaledTime;
    }
    //玩家受伤
    void OnTriggerEnter2D(Collider2D collider)
    {
        //判断碰到的是否是地人
        if (collider.tag == "diren")
        {
            AudioSource.Play();
            JiNengZTSC.PlayerHp -= JiNengZTSC.XiaoBinShangHai;
            shoujifankuiani.SetTrigger("fankui");
            //判断玩家是否死亡
            if (JiNengZTSC.PlayerHp <= 0)
            {
                // Counter 1 counts consecutive deaths under 66 points, and counter 2 counts those
                // from 66 to 98. Example: 70 points resets counter 1 and raises counter 2.
                if (JiNengZTSC.ZongJiFen < 66)
                {
                    //如果总积分小于66
                    CJSC.zongfenlianxujilu1++;
                }
                else
                {
                    CJSC.zongfenlianxujilu1 = 0;
                }
                if (JiNengZTSC.ZongJiFen < 99 && JiNengZTSC.ZongJiFen >= 66)
                {
                    //如果总积分在66到99之间
                    CJSC.zongfenlianxujilu2++;
                }
                else
                {
                    CJSC.zongfenlianxujilu2 = 0;
                }
                // A death caused by a diren2 clone sets that achievement state only if it is still
                // below 1, then freezes time.
                if (collider.name  == "diren2(Clone)")
                {
                    if(CJSC.cj_lmz < 1)
                    {
                        CJSC.cj_lmz = 2;
                    }
                    Time.timeScale = 0;
                }
                JiNengZTSC.PlayerCunHuo = false;
                Destroy(transform.parent.gameObject);
            }
        }
        //判断碰到的是否是反向地人
        if (collider.name == "diren5(Clone)")
        {
            //随机生成3中负面回血方式
            int jilu=Random.Range(0, 3);
            //负面回血一
            if(jilu == 0)
            {
                //反向
                JiNengZTSC.IsFanXiang = true;
                // Random.Range with int arguments excludes 3, so each of the three effects has an
                // equal chance. InfoIndex records which one fired as 3, 4 or 5.
                JiNengZTSC.InfoIndex = 3;
            }
            //负面回血二
            if (jilu == 1)
            {
                //关灯
                JiNengZTSC.IsGuanDeng = true;
                JiNengZTSC.InfoIndex = 4;
            }
            //负面回血三
            if (jilu == 2)
            {
                //旋转
                JiNengZTSC.IsXuanZhuan = true;
                JiNengZTSC.InfoIndex = 5;
            }
        }
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
