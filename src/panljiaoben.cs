/*
 * Drives the in-game menu panel. It mirrors the live score into the panel while the panel is
 * interactive, swaps the retry button's sprite every 0.3 s by whether the player is alive, and
 * handles retry and quit. Retry either resumes the run or resets all shared state and reloads
 * scene 1, chosen by the sprite's name. Update runs the quit timer, score sync and sprite swap
 * each frame.
 */
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine;

public class panljiaoben : MonoBehaviour {
    //游戏菜单按钮快速和退出和分数同步的脚本
    Text zongfen, zongfen2;
    CanvasGroup PanelCanvasGroup;
    public Sprite[] UItupian;
    Button zailaiyicibtn;
    float yanchituichutime;
    bool tuichutimebool;
    float genghuantime;
    void Start () {
        zongfen = transform.Find ("zuihoudefen").GetComponent<Text> ();
        PanelCanvasGroup = GetComponent<CanvasGroup> ();
        zailaiyicibtn = transform.Find ("zailaiyiciButton").GetComponent<Button> ();
    }

    void jifentongbu () {
        if (PanelCanvasGroup.interactable) {
            zongfen2 = GameObject.Find ("Canvas/Text").GetComponent<Text> ();
            zongfen.text = zongfen2.text;
        }
    }
    void genghuantupian () {
        // Unscaled time keeps the swap going while the panel holds timeScale at 0.
        genghuantime += Time.unscaledDeltaTime;
        if (genghuantime > 0.3f) {
            // UItupian[1] shows while PlayerCunHuo is true and UItupian[0] otherwise, so the array
            // needs at least two sprites.
            if (JiNengZTSC.PlayerCunHuo) {
                zailaiyicibtn.image.sprite = UItupian[1];
            } else {
                zailaiyicibtn.image.sprite = UItupian[0];
            }
            genghuantime = 0.0f;
        }
    }
    //这个函数是重新开始游戏调用的
    public void Retry () {
        // The path depends only on the current sprite's name; a fanhui sprite just hides the panel
        // and restores speed without reloading.
        if (zailaiyicibtn.image.sprite.name=="fanhui") {
            PanelCanvasGroup.alpha = 0;
            Time.timeScale = 1;
            PanelCanvasGroup.interactable = false;
            PanelCanvasGroup.blocksRaycasts = false;
            return;
        }
        // timeScale and static fields keep their values across LoadScene, so everything a run
        // changes is set back to its starting value before loading. A new shared field that
        // changes during play needs a line here too.
        Time.timeScale = 1;
        JiNengZTSC.YongHuKaiShiYouXi = false;
        JiNengZTSC.JiFenShangChuan = false;
        JiNengZTSC.YongHuTuiChu = false;
        JiNengZTSC.ZongJiFen = 0;
        JiNengZTSC.PlayerHpMXA = 10;
        JiNengZTSC.PlayerHp = 10;
        JiNengZTSC.JinBiBaoLv = 35;
        JiNengZTSC.JinBiShuLiang = 10;
        JiNengZTSC.ZuanShiHuanJinBiCiShu = 0;
        JiNengZTSC.PlayerCunHuo = true;

        JiNengZTSC.DunTime = 0;
        JiNengZTSC.DunDcTime = 6;

        JiNengZTSC.IsFanXiang = false;
        JiNengZTSC.FanXiangDeBuffTime = 0;
        JiNengZTSC.FanXiangDeBuffDcTime = 7;

        JiNengZTSC.IsGuanDeng = false;
        JiNengZTSC.KaiGuanDengDeBuffTime = 0;
        JiNengZTSC.KaiGuanDengDeBuffDcTime = 11;

        JiNengZTSC.IsXuanZhuan = false;
        JiNengZTSC.XuanZhuanDeBuffTime = 0;
        JiNengZTSC.XuanZhuanDeBuffDcTime = 22;

        JiNengZTSC.BDJN_xixuebool = false;
        JiNengZTSC.BDJN_diancipaobool = false;
        JiNengZTSC.BDJN_dianbool = false;
        JiNengZTSC.XiXueTime = 0;
        JiNengZTSC.DianCiPaoTime = 0;
        JiNengZTSC.DianTime = 0;
        JiNengZTSC.XiXueDCTime = 60;
        JiNengZTSC.DianCiPaoDCTime = 60;
        JiNengZTSC.DianDCTime = 60;
        JiNengZTSC.XiXueDCTimeMXA = 60;
        JiNengZTSC.DianCiPaoDCTimeMXA = 60;
        JiNengZTSC.DianDCTimeMXA = 60;

        JiNengZTSC.ShiJianHuanDongBool = false;
        JiNengZTSC.ShiJianHuanDongCiShu = 0;
        JiNengZTSC.ShiJianHuanDongTime=0;
        JiNengZTSC.ShiJianHuanDongDcTime = 4;
        JiNengZTSC.XiaoBinShangHai=1;
        JiNengZTSC.BuyKaiGuanZT=false;
        JiNengZTSC.InfoIndex=-1;
        shuaguai.suijisudushangxiandiren=100;
        shuaguai.suijisudushangxiandirenx=1;
        JiNengZTSC.BDJN_dianlengque=6;

        JiNengZTSC.QiangHua = 0;

        JiNengZTSC.GongJiLi = 1;
        JiNengZTSC.FuJiaGongJiLi = 0;
        JiNengZTSC.JiTuiLi = 5;
        JiNengZTSC.FuJiaJiTuiLi = 0;
        JiNengZTSC.DianCiPaoGaiLv = 1;
        JiNengZTSC.DianCiPaoKaiGuan = true;
        JiNengZTSC.DianGaiLv = 1;
        JiNengZTSC.DianKaiGuan = true;
        JiNengZTSC.FuJiaDianCiPaoGaiLv = 0;
        JiNengZTSC.FuJiaXiXueGaiLv = 0;
        JiNengZTSC.FuJiaDianGaiLv = 0;
        JiNengZTSC.JiChuJiTuiLi = 0;
        JiNengZTSC.JiChuGongJiLi = 0;
        JiNengZTSC.XiXueGailv = 1;
        JiNengZTSC.zdkg = false;

        JiNengZTSC.shuaguaiKG=false;
        JiNengZTSC.guaiwuzishaKG=false;
        JiNengZTSC.shifouBaoZhuangBei=true;

        JiNengZTSC.huodezuanshi=false;

        // Reloading happens last, so the new scene starts from the reset values.
        SceneManager.LoadScene (1);
    }
    public void tuichuyouxi () {
        JiNengZTSC.YongHuTuiChu = true;
        // Quitting waits 0.8 s of real time, counted in tuichutime, so it works even at timeScale
        // 0; YongHuTuiChu is raised at once.
        tuichutimebool = true;
    }
    void tuichutime () {
        if (tuichutimebool) {
            yanchituichutime += Time.unscaledDeltaTime;
            if (yanchituichutime > 0.8f) {
                Application.Quit ();
            }
        }
    }

    void Update () {
        tuichutime ();
        jifentongbu ();
        genghuantupian ();
    }
}
