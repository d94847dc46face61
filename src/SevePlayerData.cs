/*
 * Loads the perk flags from PlayerPrefs in Awake and shows the stored best score. Start then adds
 * each owned perk's bonus to the shared stats on JiNengZTSC. Update calls Save every frame, which
 * raises the stored best score when the current total beats it and writes all flags back, so
 * CJSC's achievement flags and PlayerPrefs stay in step. Awake must run before Start, because Start reads
 * both the flags and the text that Awake finds.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SevePlayerData : MonoBehaviour {
    //这个函数是用于保存玩家数据的
    public Text u_Jifenmaxtext;//最高分数
    /// <summary>
    /// PlayerPrefs key for the best score, set in the Inspector; Start and Save both read and write
    /// it.
    /// </summary>
    public string s_PlayerJiFen;


    void Awake () {

        // PlayerPrefs.GetInt gives 0 for a key never saved, so on a first run every flag is 0 and
        // no bonus applies.
        CJSC.cj_ssss = PlayerPrefs.GetInt ("ssss");
        CJSC.cj_xyh = PlayerPrefs.GetInt ("xyh");
        CJSC.cj_sgjn = PlayerPrefs.GetInt ("sgjn");
        CJSC.cj_lth = PlayerPrefs.GetInt ("lth");
        CJSC.cj_lmz = PlayerPrefs.GetInt ("lmz");
        CJSC.cj_100 = PlayerPrefs.GetInt ("100");
        CJSC.cj_200 = PlayerPrefs.GetInt ("200");
        CJSC.cj_233 = PlayerPrefs.GetInt ("233");
        CJSC.cj_279 = PlayerPrefs.GetInt ("279");
        CJSC.cj_300 = PlayerPrefs.GetInt ("300");
        CJSC.cj_500 = PlayerPrefs.GetInt ("500");
        CJSC.cj_800 = PlayerPrefs.GetInt ("800");
        CJSC.cj_1000 = PlayerPrefs.GetInt ("1000");
        u_Jifenmaxtext = transform.Find ("Text/zuigaofentext").GetComponent<Text> ();//给最高分数赋值

    }

    void Start () {
        u_Jifenmaxtext.text = PlayerPrefs.GetInt (s_PlayerJiFen).ToString ();
        
        // Bonuses are added to the current values rather than assigned, so the base values must be
        // reset before each run or they stack. Only these flags change stats; the other flags are
        // only loaded and saved.
        if (CJSC.cj_ssss == 1) {
            JiNengZTSC.PlayerHp += 3;
            JiNengZTSC.PlayerHpMXA += 3;
        }
        if (CJSC.cj_xyh == 1) {
            JiNengZTSC.JinBiBaoLv += 1;
        }
        if (CJSC.cj_sgjn == 1) {
            JiNengZTSC.DianCiPaoGaiLv += 1;
            JiNengZTSC.DianGaiLv += 1;
            JiNengZTSC.XiXueGailv += 1;
        }
        if (CJSC.cj_lth == 1) {
            JiNengZTSC.JinBiShuLiang += 5;
        }
        if (CJSC.cj_lmz == 1) {
            JiNengZTSC.JinBiShuLiang += 2;
        }
        // These stack with each other: owning sgjn, 200, 300 and 800 raises each of the three
        // chances by 1+1+1+2 = 5.
        if (CJSC.cj_200 == 1) {
            JiNengZTSC.DianCiPaoGaiLv += 1;
            JiNengZTSC.DianGaiLv += 1;
            JiNengZTSC.XiXueGailv += 1;
        }
        if (CJSC.cj_300 == 1) {
            JiNengZTSC.DianCiPaoGaiLv += 1;
            JiNengZTSC.DianGaiLv += 1;
            JiNengZTSC.XiXueGailv += 1;
        }
        if (CJSC.cj_800 == 1) {
            JiNengZTSC.DianCiPaoGaiLv += 2;
            JiNengZTSC.DianGaiLv += 2;
            JiNengZTSC.XiXueGailv += 2;
        }
    }

    void Save () {
        // Example: a stored best of 120 and a total of 150 writes 150 and sets JiFenShangChuan; a
        // total of 100 leaves the stored score alone.
        if (JiNengZTSC.ZongJiFen > PlayerPrefs.GetInt (s_PlayerJiFen)) {
            PlayerPrefs.SetInt (s_PlayerJiFen, JiNengZTSC.ZongJiFen);
            u_Jifenmaxtext.text = JiNengZTSC.ZongJiFen.ToString ();
            JiNengZTSC.JiFenShangChuan = true;//这个变量是防止只刷新最高分数覆盖
        }
        PlayerPrefs.SetInt ("ssss", CJSC.cj_ssss);
        PlayerPrefs.SetInt ("xyh", CJSC.cj_xyh);
        PlayerPrefs.SetInt ("sgjn", CJSC.cj_sgjn);
        PlayerPrefs.SetInt ("lth", CJSC.cj_lth);
        PlayerPrefs.SetInt ("lmz", CJSC.cj_lmz);
        PlayerPrefs.SetInt ("100", CJSC.cj_100);
        PlayerPrefs.SetInt ("200", CJSC.cj_200);
        PlayerPrefs.SetInt ("233", CJSC.cj_233);
        PlayerPrefs.SetInt ("279", CJSC.cj_279);
        PlayerPrefs.SetInt ("300", CJSC.cj_300);
        PlayerPrefs.SetInt ("500", CJSC.cj_500);
        PlayerPrefs.SetInt ("800", CJSC.cj_800);
        PlayerPrefs.SetInt ("1000", CJSC.cj_1000);
        PlayerPrefs.Save ();
    }

    void Update () {
        Save ();
    }
}
