/*
 * Runs the in-game shop. OnBuy opens and closes the shop panel with an animation and pauses the
 * game when it opens. The Buy and exchange methods spend gold or diamonds held in the static
 * JiNengZTSC fields to raise player stats. Every frame Update copies those shared stats into the
 * attribute panel texts. It also checks the total gold spent on purchases, which sets a CJSC
 * achievement state once the total passes 233. Closing the panel does not restore Time.timeScale;
 * HFzanting must set it back to 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuySC : MonoBehaviour
{
    /// <summary>
    /// Counts only gold paid for stat and skill purchases, 30 per successful purchase, and not gold
    /// spent on diamond exchanges. It lives on this instance and is not saved.
    /// </summary>
    private int leijihuadiaojinbi; //累计花掉金币
    private AudioSource ansheng;  //按钮声音
    private Animator animator;  //动画

    private Text sx_hpmax;  //血量上限显示
    private Text sx_jinbimax;  //暴击率上限显示
    private Text sx_xixuemax;  //吸血上限显示
    private Text sx_diancipaomax;  //电磁炮上限显示
    private Text sx_dianmax;  //电上限显示

    private GameObject XinXiPlan; //消息面板
    // Start is called before the first frame update
    void Start()
    {
        XinXiPlan = GameObject.Find("Canvas/XinXiPanel");
        animator = GameObject.Find("Canvas/Buy").GetComponent<Animator>();
        // Unscaled time lets the panel animation play while OnBuy holds Time.timeScale at 0.
        animator.updateMode = AnimatorUpdateMode.UnscaledTime;
        sx_hpmax = transform.Find("PlayershuxingPanel/hpmax").GetComponent<Text>();
        sx_jinbimax = transform.Find("PlayershuxingPanel/jinbimax").GetComponent<Text>();
        sx_xixuemax = transform.Find("PlayershuxingPanel/xixuemax").GetComponent<Text>();
        sx_diancipaomax = transform.Find("PlayershuxingPanel/diancipaomax").GetComponent<Text>();
        sx_dianmax = transform.Find("PlayershuxingPanel/dianmax").GetComponent<Text>();
        ansheng = GetComponent<AudioSource>();
    }
    //加载购买面板动画
    public void OnBuy()
    {
        // The Buybool parameter also stores whether the panel is open, so each call flips the
        // panel.
        if (animator.GetBool("Buybool") == false)
        {
            // Only the opening branch pauses gameplay; the closing branch leaves the time scale as
            // it is.
            Time.timeScale = 0;
            JiNengZTSC.BuyKaiGuanZT = true;
            animator.SetBool("Buybool", true);
            animator.Play("buyDHl");
        }
        else
        {
            JiNengZTSC.BuyKaiGuanZT = false;
            animator.SetBool("Buybool", false);
            animator.Play("buyDHh");
        }
    }
    //关闭游戏暂停状态
    public void HFzanting()
    {
        Time.timeScale = 1;
    }
    //属性面板同步数据
    private void Shuxingmianbantongbu()
    {
        sx_hpmax.text = JiNengZTSC.PlayerHpMXA.ToString();  //获取并输出血量上限
        sx_jinbimax.text = (JiNengZTSC.JinBiBaoLv).ToString();  //获取并输出金币暴击率上限
        // Lifesteal, cannon and lightning each show the base chance plus the FuJia extra, while HP
        // and gold crit each show a single field.
        sx_xixuemax.text = (JiNengZTSC.FuJiaXiXueGaiLv + JiNengZTSC.XiXueGailv).ToString();  //获取并输出吸血上限
        sx_diancipaomax.text = (JiNengZTSC.FuJiaDianCiPaoGaiLv + JiNengZTSC.DianCiPaoGaiLv).ToString();  //获取并输出电磁炮上限
        sx_dianmax.text = (JiNengZTSC.FuJiaDianGaiLv + JiNengZTSC.DianGaiLv).ToString();  //获取并输出电上限
        //如果累计花掉金币大于233判断闯关状态为特别专注
        if (leijihuadiaojinbi>233 && CJSC.cj_lth<1)
        {
            // Example: eight purchases make 240 and set the state, while seven make only 210. The
            // below-1 check keeps an already set state from being overwritten.
            CJSC.cj_lth = 2 ;
        }
    }

    //钻石换金币的方法
    public void ZuanShiHuanJinBi()
    {
        ansheng.Play();
        // One diamond buys 22 gold, up to 10 exchanges counted in JiNengZTSC, and this class never
        // resets that count. Failing either test opens the limit message instead.
        if (JiNengZTSC.ZuanShi - 1 >= 0 && JiNengZTSC.ZuanShiHuanJinBiCiShu < 10)
        {
            JiNengZTSC.ZuanShi--;
            JiNengZTSC.ZuanShiHuanJinBiCiShu++;
            JiNengZTSC.JinBiShuLiang += 22;
        }
        else
        {
            XinXiPlan.GetComponent<InfoPanelController>().TanChuxinxiPanlShangXian();
        }
        // Saves the diamond count after every press, even when nothing changed.
        PlayerPrefs.SetInt("SaveZuanShi", JiNengZTSC.ZuanShi);
    }
    //金币换钻石的方法
    public void JinBiHuanZuanShi()
    {
        ansheng.Play();
        // 66 gold buys one diamond. With less gold the press only plays the sound and shows no
        // message.
        if (JiNengZTSC.JinBiShuLiang - 66 >= 0)
        {
            JiNengZTSC.JinBiShuLiang -= 66;
            JiNengZTSC.ZuanShi++;
        }
        PlayerPrefs.SetInt("SaveZuanShi", JiNengZTSC.ZuanShi);
    }
    //加载血量上限的方法
    public void BuyHp()
    {
        ansheng.Play();
        if (JiNengZTSC.JinBiShuLiang - 30 >= 0)
        {
            JiNengZTSC.JinBiShuLiang -= 30;
            // Max HP has no cap: each 30 gold adds 2.
            JiNengZTSC.PlayerHpMXA += 2;
            leijihuadiaojinbi += 30;
        }
    }
    //加载金币暴击率上限的方法
    public void BuyJinBi()
    {
        ansheng.Play();
        // Gold crit rises by 2 while it is below 66. The clamp keeps a value such as 65 from
        // ending at 67.
        if (JiNengZTSC.JinBiShuLiang - 30 >= 0 && JiNengZTSC.JinBiBaoLv < 66)
        {
            JiNengZTSC.JinBiShuLiang -= 30;
            JiNengZTSC.JinBiBaoLv += 2;
            if(JiNengZTSC.JinBiBaoLv > 66)
            {
                JiNengZTSC.JinBiBaoLv = 66;
            }
            leijihuadiaojinbi += 30;
        }
    }
    //加载吸血上限的方法
    public void BuyXiXue()
    {
        ansheng.Play();
        // Lifesteal rises by 1 per 30 gold and stops at 66.
        if (JiNengZTSC.JinBiShuLiang - 30 >= 0 && JiNengZTSC.XiXueGailv < 66)
        {
            JiNengZTSC.JinBiShuLiang -= 30;
            JiNengZTSC.XiXueGailv ++;
            if (JiNengZTSC.XiXueGailv > 66)
            {
                JiNengZTSC.XiXueGailv = 66;
            }
            leijihuadiaojinbi += 30;
        }
    }
    //加载电磁炮上限的方法
    public void BuyDianCiPao()
    {
        ansheng.Play();
        // Cannon and lightning chances also stop at 66. PlayerSX compares these values against a
        // roll from 0 to 100.
        if (JiNengZTSC.JinBiShuLiang - 30 >= 0 && JiNengZTSC.DianCiPaoGaiLv < 66)
        {
            JiNengZTSC.JinBiShuLiang -= 30;
            JiNengZTSC.DianCiPaoGaiLv ++;
            if (JiNengZTSC.DianCiPaoGaiLv > 66)
            {
                JiNengZTSC.DianCiPaoGaiLv = 66;
            }
            leijihuadiaojinbi += 30;
        }
    }
    //加载电上限的方法
    public void BuyDian()
    {
        ansheng.Play();
        if (JiNengZTSC.JinBiShuLiang - 30 >= 0 && JiNengZTSC.DianGaiLv < 66)
        {
            JiNengZTSC.JinBiShuLiang -= 30;
            JiNengZTSC.DianGaiLv ++;
            if (JiNengZTSC.DianGaiLv > 66)
            {
                JiNengZTSC.DianGaiLv = 66;
            }
            leijihuadiaojinbi += 30;
        }
    }
    //发动时间幻涡的方法
    public void BuyShiJianHuanDong()
    {
        ansheng.Play();
        // Refills the time charges to 3 rather than adding to them, and only when fewer than 3
        // remain, so a full stock cannot be bought.
        if (JiNengZTSC.JinBiShuLiang - 30 >= 0 && JiNengZTSC.ShiJianHuanDongCiShu <3)
        {
            JiNengZTSC.JinBiShuLiang -= 30;
            JiNengZTSC.ShiJianHuanDongCiShu = 3;
            leijihuadiaojinbi += 30;
        }
    }
    // Update is called once per frame
    void Update()
    {
        // Refreshing every frame keeps the panel in step with stat changes made by the purchase
        // methods and by other scripts.
        Shuxingmianbantongbu();
    }
}
