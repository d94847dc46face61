/*
 * Holds game state as static fields that other scripts read and write, and each frame turns timed
 * flags into countdowns on cached UI. Start reads the saved chuci value, which PlayerPrefs reports
 * as 0 when unset. At 0 it adds diamonds for each CJSC achievement flag, at 1 it hides the guide
 * panel, and in either case it then caches the status UI. In Update, each timer advances only
 * while its flag is set and shows the whole seconds left. On expiry the timer resets to 0 and
 * hides its group.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.U2D;

public class JiNengZTSC : MonoBehaviour
{
    

    /// <summary>
    /// Mirrors the saved chuci PlayerPrefs value; Start uses it to decide the first-run rewards and
    /// whether the guide panel shows.
    /// </summary>
    public static int ChuCi=0;
    //积分上传
    public static bool JiFenShangChuan=false;
    public static bool YongHuKaiShiYouXi=false;
    public static bool YongHuTuiChu=false;
    public static int ZuanShi = 0;
    public static int ZuanShiHuanJinBiCiShu = 0;
    public static int ZongJiFen=0;
    //强化
    public static int QiangHua=0;
    //击退力
    public static int JiTuiLi=5;
    //攻击力
    public static int GongJiLi=1;
    //附加属性击退力
    public static int FuJiaJiTuiLi=0;
    //附加属性攻击力
    public static int FuJiaGongJiLi=0;
    //剑的基础数据
    public static int JiChuJiTuiLi=0;
    public static int JiChuGongJiLi=0;
    //附加电磁盾概率
    public static int FuJiaDianCiPaoGaiLv=0; 
    //附加吸血概率
    public static int FuJiaXiXueGaiLv=0; 
    //附加电概率
    public static int FuJiaDianGaiLv=0; 
    //玩家属性
    public static float PlayerHpMXA=10;
    public static float PlayerHp=10;
    //金币暴击
    public static int JinBiBaoLv=35;
    //总金币
    public static int JinBiShuLiang=10;
    //玩家存活状态
    public static bool PlayerCunHuo=true;

 
    
    //开关
    public static int XiXueGailv=1;
    public static int DianGaiLv=1;
    public static int DianCiPaoGaiLv=1;
    public static bool DianKaiGuan=true;
    public static bool DianCiPaoKaiGuan=true;

    //特殊技能判定
    //主动技能（持续）
    //吸血
    public static bool BDJN_xixuebool=false;
    //电磁盾
    public static bool BDJN_diancipaobool=false;
    //电
    public static bool BDJN_dianbool=false;
    /// <summary>
    /// Grows while BDJN_dianbool is set and snaps back to 6 whenever it is not; see jinenglengque.
    /// </summary>
    public static float BDJN_dianlengque=6;
    //主动技能（持续）计时器
    //吸血
    public static float XiXueTime=0;
    //电磁盾
    public static float DianCiPaoTime=0;
    //电
    public static float DianTime=0;
    //主动技能持续时间
    public static float XiXueDCTime=60;
    public static float DianCiPaoDCTime=60;
    public static float DianDCTime=60;
    //攻击状态持续时间上限
    public static float XiXueDCTimeMXA=60;
    public static float DianCiPaoDCTimeMXA=60;
    public static float DianDCTimeMXA=60;

    //被动技能（持续）
    //盾牌（最大持续时间6秒，间断6秒）
    public static float DunTime=0;
    /// <summary>
    /// DunSkie only reads DunTime against this value; nothing in this class advances DunTime.
    /// </summary>
    public static float DunDcTime=6f;
    //时间回流（时打两下NPC（些就减生命） 4秒）
    public static bool ShiJianHuanDongBool=false;
    public static float ShiJianHuanDongCiShu=0;
    public static float ShiJianHuanDongTime=0;
    /// <summary>
    /// Counted in unscaled time by ShiJianHuanDongDaoJiShi, so it runs even while the game is
    /// paused by timeScale.
    /// </summary>
    public static float ShiJianHuanDongDcTime=4f;
    
    //反向
    public static bool IsFanXiang=false;
    public static float FanXiangDeBuffTime=0;
    public static float FanXiangDeBuffDcTime=7;

    //开关灯
    public static bool IsGuanDeng=false;
    public static float KaiGuanDengDeBuffTime=0;
    public static float KaiGuanDengDeBuffDcTime=11;
    //XuanZhuan状态状态
    public static bool IsXuanZhuan=false;
    public static float XuanZhuanDeBuffTime=0;
    public static float XuanZhuanDeBuffDcTime=22;

    //小怪伤害倍数
    public static float XiaoBinShangHai=1f;

    //动画状态机
    Animator PlayerLight;
    Animator MapsLight;
    Animator XiangJianim;
    //状态UI
    //盾牌状态UI
    CanvasGroup DunJNZT;
    Text DunJNTEXT;
    //反向状态UI
    CanvasGroup FanXiangJNZT;
    Text FanXiangJNTEXT;
    //开关灯状态UI
    CanvasGroup OffLightJNZT;
    Text OffLightJNTEXT;
    //吸血状态UI
    CanvasGroup XiXueUI;
    Text XiXueText;
    //电磁盾状态UI
    CanvasGroup DianCiPaoUI;
    Text DianCiPaoText;
    //电状态UI
    CanvasGroup DianUI;
    Text DianText;
    //旋转状态UI
    CanvasGroup XuanZhuanUI;
    Text XuanZhuanText;
    //金币UI
    Text JinBiText;
    //血条UI
    Image xuetiao;
    //最大血量UI
    Text hpmax;
    //当前血量UI
    Text hp;
    
    //时间还原状态UI
    CanvasGroup ShiJianHuanDongUI;
    Text ShiJianHuanDongText;
    //钻石UI
    Text ZuanShiText;

    //diancipao 盾
    // dian 电



    public static bool BuyKaiGuanZT=false;
    public static int InfoIndex=-2;
    public static bool zdkg=false;
    public static bool shuaguaiKG=false;
    public static bool guaiwuzishaKG=false;
    /// <summary>
    /// Set true by DiaoLuoWu.XiaoHui when a drop is removed.
    /// </summary>
    public static bool shifouBaoZhuangBei=true;
    public static bool huodezuanshi=false;
    
    void Start ()
    {
        ChuCi = PlayerPrefs.GetInt("chuci");
        if(ChuCi==0)
        {
            // Each reward is added on top of the current static ZuanShi, which Start does not
            // reset.
            if(CJSC.cj_100==1)
            {
                ZuanShi+=6;
            }
            if(CJSC.cj_233==1)
            {
                ZuanShi+=23;
            }
            if(CJSC.cj_500==1)
            {
                ZuanShi+=33;
            }
            if(CJSC.cj_1000==1)
            {
                ZuanShi+=66;
            }
        }

        if(ChuCi==1)
        {
            // GameObject.Find returns only active objects, so the guide panel must be active in
            // the scene when Start runs.
            GameObject.Find("Canvas/YinDaoPanel").SetActive(false);
        }
        
        // Every lookup below goes by name or child path; a renamed object makes Find return null,
        // and GetComponent then throws at startup.
        ZuanShiText=GameObject.Find("Canvas/zuanshitext").GetComponent<Text>();
        JinBiText=GameObject.Find("Canvas/goldtext").GetComponent<Text>();
        //动画状态机
        //灯光状态机
        XiangJianim=GameObject.Find("Main Camera").GetComponent<Animator>();
        XuanZhuanUI=transform.Find("XuanZhuanTime").GetComponent<CanvasGroup>();
        XuanZhuanText=transform.Find("XuanZhuanTime").GetComponent<Text>();
        //点灯光状态机
        PlayerLight=GameObject.Find("GlobalLight2Dplayer").GetComponent<Animator>();
        MapsLight=GameObject.Find("GlobalLight2D").GetComponent<Animator>();
        //状态UI
        //盾牌状态UI
        DunJNZT=transform.Find("JiNengTime").GetComponent<CanvasGroup>();
        DunJNTEXT=transform.Find("JiNengTime").GetComponent<Text>();
        //反向状态UI
        FanXiangJNZT=transform.Find("FanXiangTime").GetComponent<CanvasGroup>();
        FanXiangJNTEXT=transform.Find("FanXiangTime").GetComponent<Text>();
        //开关灯状态UI
        OffLightJNZT=transform.Find("GuanDengTime").GetComponent<CanvasGroup>();
        OffLightJNTEXT=transform.Find("GuanDengTime").GetComponent<Text>();
        //吸血状态UI
        XiXueUI=transform.Find("BeiDongUI/xixueUI").GetComponent<CanvasGroup>();
        XiXueText=transform.Find("BeiDongUI/xixueUI/xixuetime").GetComponent<Text>();
        //电磁盾状态UI
        DianCiPaoUI=transform.Find("BeiDongUI/diancipaoUI").GetComponent<CanvasGroup>();
        DianCiPaoText=transform.Find("BeiDongUI/diancipaoUI/diancipaotime").GetComponent<Text>();
        //电状态UI
        DianUI=transform.Find("BeiDongUI/dianUI").GetComponent<CanvasGroup>();
        DianText=transform.Find("BeiDongUI/dianUI/diantime").GetComponent<Text>();
        //血条UI
        xuetiao = transform.Find("xuetiaobeijing/xuetiao").GetComponent<Image>();
        //最大血量UI
        hpmax=transform.Find("xuetiaobeijing/xueliangzongshu").GetComponent<Text>();
        //当前血量UI
        hp=transform.Find("xuetiaobeijing/dangqianxueliang").GetComponent<Text>();
        //时间还原状态UI
        ShiJianHuanDongUI=transform.Find("BeiDongUI/shijianhuandongUI").GetComponent<CanvasGroup>();
        ShiJianHuanDongText=transform.Find("BeiDongUI/shijianhuandongUI/shijianhuandongtime").GetComponent<Text>();

    }

    /// <summary>
    /// Counts the BDJN_xixuebool effect up to XiXueDCTime with scaled time. Using &lt;= keeps the
    /// group visible through the frame that reaches the limit exactly, and the next frame clears
    /// the flag.
    /// </summary>
    void XiXueJiNnengDaoJiShi()
    {
        //吸血
        //***********************
        if(BDJN_xixuebool){
            XiXueTime+=Time.deltaTime;
          //当时间小于持续时间,执行状态
          if(XiXueTime<=XiXueDCTime){
            XiXueUI.alpha=1;
           // The int cast truncates; for example, 12.7 seconds elapsed of 60 shows 47.
           XiXueText.text=((int)(XiXueDCTime-XiXueTime)).ToString();
          }else{//否则停止状态
              XiXueTime=0;
            XiXueUI.alpha=0;
            BDJN_xixuebool=false;

          }
        }
        //****************

    }
    /// <summary>
    /// Same countdown for BDJN_diancipaobool against DianCiPaoDCTime, using scaled time, so it
    /// stops advancing while timeScale is 0.
    /// </summary>
    void DianCiPaoJiNnengDaoJiShi()
    {
        //电磁炮
        //*****************
        if(BDJN_diancipaobool){
          DianCiPaoTime+=Time.deltaTime;
          //当时间小于持续时间,执行状态
          if(DianCiPaoTime<=DianCiPaoDCTime){
            DianCiPaoUI.alpha=1;
            DianCiPaoText.text=((int)(DianCiPaoDCTime-DianCiPaoTime)).ToString();
          }else{//否则停止状态
              DianCiPaoTime=0;
            DianCiPaoUI.alpha=0;
            BDJN_diancipaobool=false;

          }
        }
      //********************

    }
    /// <summary>
    /// Same countdown for BDJN_dianbool against DianDCTime; jinenglengque reads the same flag in
    /// the same frame.
    /// </summary>
    void DianJiNnengDaoJiShi()
    {
      //电
        //********************
        if(BDJN_dianbool){
            DianTime+=Time.deltaTime;
          //当时间小于持续时间,执行状态
          if(DianTime<=DianDCTime){
            DianUI.alpha=1;
            DianText.text=((int)(DianDCTime-DianTime)).ToString();
          }else{//否则停止状态
              DianTime=0;
            DianUI.alpha=0;
            BDJN_dianbool=false;

          }
        }
        //************************
    }
    /// <summary>
    /// Uses unscaled time so the countdown keeps going while timeScale is 0. On expiry it sets
    /// timeScale back to 1, though ZhuangTaiJC can set it to 0 again later in the same frame.
    /// </summary>
    void ShiJianHuanDongDaoJiShi()
    {
        //时间回溯
        //********************
        if(ShiJianHuanDongBool){
          ShiJianHuanDongTime+=Time.unscaledDeltaTime;
          //当时间小于持续时间,执行状态
          if(ShiJianHuanDongTime<=ShiJianHuanDongDcTime){
            ShiJianHuanDongUI.alpha=1;
            ShiJianHuanDongText.text=((int)(ShiJianHuanDongDcTime-ShiJianHuanDongTime)).ToString();

          }else{//否则停止状态
              ShiJianHuanDongTime=0;
            ShiJianHuanDongUI.alpha=0;
            ShiJianHuanDongBool=false;
            //解除屏幕锁定
              Time.timeScale=1;

          }
        }
        //*********************
    }
    /// <summary>
    /// Display only: the group shows while DunTime is above 0, with DunDcTime minus DunTime as
    /// whole seconds left.
    /// </summary>
    void DunSkie()
    {
        //盾牌
        //*********************
        //当持续时间大于0执行状态
        if(DunTime>0){
            DunJNZT.alpha=1;
            DunJNTEXT.text=((int)(DunDcTime-DunTime)).ToString();
        }else
        {
            DunJNZT.alpha=0;
        }
        //********************
    }
    /// <summary>
    /// On expiry the time resets to 0 before the display check, so the same call hides the group.
    /// The group is updated only while the flag is set, and the else branch hides it once the time
    /// has been reset.
    /// </summary>
    void FanXiangDeBuff()
    {
        //反向
        //******************
        if(IsFanXiang){
            FanXiangDeBuffTime+=Time.deltaTime;
            //到达时间后停止反向
            if(FanXiangDeBuffTime>FanXiangDeBuffDcTime){
                IsFanXiang=false;
                FanXiangDeBuffTime=0;
            }
            if(FanXiangDeBuffTime>0){
             FanXiangJNZT.alpha=1;
             FanXiangJNTEXT.text=((int)(FanXiangDeBuffDcTime-FanXiangDeBuffTime)).ToString();
            }else
            {
            FanXiangJNZT.alpha=0;
            }
            
        }
        //*********************

    }
    /// <summary>
    /// While the flag is set, both light animators get their bool cleared every frame. After
    /// KaiGuanDengDeBuffDcTime (11 s by default) the bools are set true again, the flag clears and
    /// the timer resets.
    /// </summary>
    void GuanDeng(){
        //开关灯
        //**********************
        if(IsGuanDeng)
        {
            PlayerLight.SetBool("kaiguandengPlayer",false);
            MapsLight.SetBool("kaiguandengCJ",false);
            KaiGuanDengDeBuffTime+=Time.deltaTime;
            if(KaiGuanDengDeBuffTime>=KaiGuanDengDeBuffDcTime){
                PlayerLight.SetBool("kaiguandengPlayer",true);
                MapsLight.SetBool("kaiguandengCJ",true);
                IsGuanDeng=false;
                KaiGuanDengDeBuffTime=0;
            }
            if(KaiGuanDengDeBuffTime>0)
            {
              OffLightJNZT.alpha=1;
              OffLightJNTEXT.text=((int)(KaiGuanDengDeBuffDcTime-KaiGuanDengDeBuffTime)).ToString();
            }else
            {
              OffLightJNZT.alpha=0;
            }

            
        }
        //***************************
    }

    /// <summary>
    /// Holds the camera animator's rotation bool on for XuanZhuanDeBuffDcTime (22 s by default),
    /// then turns it off and resets the timer. The group is hidden by the same call, as in
    /// FanXiangDeBuff.
    /// </summary>
    void XuanZhuan()
    {
        //旋转xiangji
        //***********************
        if(IsXuanZhuan){
          XiangJianim.SetBool("xiangjixuanzhuanBool",true);
            XuanZhuanDeBuffTime+=Time.deltaTime;
            if(XuanZhuanDeBuffTime>=XuanZhuanDeBuffDcTime){
              XiangJianim.SetBool("xiangjixuanzhuanBool",false);
            
            IsXuanZhuan=false;
            XuanZhuanDeBuffTime=0;
            }
            if(XuanZhuanDeBuffTime>0)
            {
              XuanZhuanUI.alpha=1;
              XuanZhuanText.text=((int)(XuanZhuanDeBuffDcTime-XuanZhuanDeBuffTime)).ToString();
            }else
            {
              XuanZhuanUI.alpha=0;
            }
            
        }
        //******************************

    }
    //金币钻石
    //钻石UI
    void JinBiGengXin()
    {
        
        //钻石/金币
        //*************************
        JinBiText.text=JinBiShuLiang.ToString();
        // Coins, diamonds and health are redrawn every frame from the static fields, so other
        // scripts only change the values.
        ZuanShiText.text=ZuanShi.ToString();
        //当前血量/最大血量
        hpmax.text=PlayerHpMXA.ToString();
        // Both operands are float, so there is no integer truncation; 3 of 10 fills 0.3.
        xuetiao.fillAmount = PlayerHp/PlayerHpMXA;
        hp.text=PlayerHp.ToString();
        //*************************
    }

    /// <summary>
    /// Grows BDJN_dianlengque by scaled time while the electric flag is set, and otherwise holds it
    /// at 6.
    /// </summary>
    void jinenglengque()
    {
        if(BDJN_dianbool)
        {
            BDJN_dianlengque+=Time.deltaTime;
        }else
        {
            BDJN_dianlengque=6;
        }
    }

    /// <summary>
    /// Only ever sets timeScale to 0; clearing BuyKaiGuanZT does not restore the time scale here.
    /// </summary>
    void ZhuangTaiJC(){
        if(BuyKaiGuanZT){
            Time.timeScale=0;
        }
    }

    
    void Update ()
    {
        //计时器功能
        XuanZhuan();
        DianJiNnengDaoJiShi();
        DianCiPaoJiNnengDaoJiShi();
        XiXueJiNnengDaoJiShi();
        DunSkie();
        FanXiangDeBuff();
        GuanDeng();
        JinBiGengXin();
        ShiJianHuanDongDaoJiShi();
        jinenglengque();
        // Runs last, so while BuyKaiGuanZT is set the frame ends with timeScale 0 even if
        // ShiJianHuanDongDaoJiShi has just restored it to 1.
        ZhuangTaiJC();
		
    }
}
