/*
 * Shows the info panel with a message and hides it through Animator clips, and records that the
 * guide panel was dismissed. Update polls JiNengZTSC.huodezuanshi, which AdManager's close
 * callback sets, and clears it so the gem message shows once per ad.
 */
using UnityEngine;
using UnityEngine.UI;

public class InfoPanelController : MonoBehaviour {

    public Text xinxitext;
    void Start () {

    }

    public void GuanBixinxiPanl () {
        GetComponent<Animator> ().Play ("XinXiDHH");
    }
    public void TanChuxinxiPanl () {
        xinxitext.text = "钻石不够了\r\n\r\n点击“观看广告”来观看广告按钮增加66钻石\r\n(广告大概10-30秒)\r\n\r\n或点击OK关闭";
        GetComponent<Animator> ().Play ("XinXiDHL");
    }
    public void TanChuxinxiPanlShangXian () {
        xinxitext.text = "兑换次数达到上限/或钻石不足！";
        GetComponent<Animator> ().Play ("XinXiDHL");
    }

    public void GaunBiTiShi () {
        GameObject.Find ("Canvas/YinDaoPanel").SetActive (false);
        JiNengZTSC.ChuCi = 1;
        // Stored under the key chuci so the value persists across sessions.
        PlayerPrefs.SetInt ("chuci", JiNengZTSC.ChuCi);
    }
    void huodezuanshi () {
        if (JiNengZTSC.huodezuanshi) {
            JiNengZTSC.huodezuanshi = false;
            xinxitext.text = "恭喜！\r\n\r\n获得66钻石！";
            GetComponent<Animator> ().Play ("XinXiDHL");
        }
    }

    public void shijianfuyuan(){
        Time.timeScale=1;
    }

    void Update () {
        huodezuanshi ();
    }
}
