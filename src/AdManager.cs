/*
 * Initializes TGSDK in Start, registers the ad callbacks and preloads an ad; PlayerAD shows an ad
 * only when the SDK reports one ready. A successful show pauses the game. Closing the ad grants 66
 * gems, saves them as SaveZuanShi and raises huodezuanshi for InfoPanelController.
 */
using System.Collections;
using Together;
using UnityEngine;

public class AdManager : MonoBehaviour {

    void Start () {
        StartCoroutine (Test ());
    }
    public void PlayerAD () {
        if (TGSDK.CouldShowAd ("YOUR_TGSDK_SCENE_ID")) {
            TGSDK.ShowAd ("YOUR_TGSDK_SCENE_ID");
        }
    }
    //开始加载广告视频
    public void PreloadAd () {
        //播放视频成功执行的代码
        TGSDK.AdShowSuccessCallback = (scene, msg) => {
            Time.timeScale = 0;
        };
        //视频关闭后执行的代码
        TGSDK.AdCloseCallback = (scene, name, award) => {
            JiNengZTSC.ZuanShi += 66;
            PlayerPrefs.SetInt ("SaveZuanShi", JiNengZTSC.ZuanShi);
            JiNengZTSC.huodezuanshi = true;
        };
        TGSDK.AdClickCallback = (scene, name) => {
        };
        TGSDK.PreloadAd ();
    }

    private IEnumerator Test () {
        TGSDK.Initialize ("YOUR_TGSDK_APP_ID");
        PreloadAd ();
        yield return null;
    }
    void Update () {
    }

}
