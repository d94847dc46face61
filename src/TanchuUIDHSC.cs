/*
 * Plays the drop panel's show and hide animations, and holds JiNengZTSC.BuyKaiGuanZT true while
 * the panel is open.
 */
using UnityEngine.UI;
using UnityEngine;

public class TanchuUIDHSC : MonoBehaviour {
    private GameObject diaoluowu;
    
    void Start () {

    }

    public void DiaoLuoUIDH () {
        JiNengZTSC.BuyKaiGuanZT = true;
        GetComponent<Animator> ().Play ("DiaoLuoUIDH");
    }

    public void HideRewardPanel () {
        // Acts on the first object tagged diaoluowu and restores normal time after hiding.
        diaoluowu = GameObject.FindWithTag ("diaoluowu");
        GetComponent<Animator> ().Play ("DiaoLuoUIDHh");

        JiNengZTSC.BuyKaiGuanZT = false;
        Time.timeScale = 1f;

        diaoluowu.GetComponent<DiaoLuoWu> ().XiaoHui ();
        Destroy (diaoluowu);
    }

    void Update () {

    }
}
