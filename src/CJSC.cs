/*
 * Holds achievement unlock flags as static fields. Every frame it checks score, skill timers and
 * two counters to unlock them, adding to JiNengZTSC.ZuanShi for some unlocks and saving that total
 * with PlayerPrefs.
 */
using UnityEngine.UI;
using UnityEngine;

public class CJSC : MonoBehaviour
{
    /// <summary>
    /// Static flags read by CJKKDH; huoqucj only ever writes 2 to them, and only when the flag is
    /// below 1.
    /// </summary>
    public static int cj_ssss;
    public static int cj_xyh;
    public static int cj_sgjn;
    public static int cj_lth;
    public static int cj_lmz;
    public static int cj_100;
    public static int cj_200;
    public static int cj_233;
    public static int cj_279;
    public static int cj_300;
    public static int cj_500;
    public static int cj_800;
    public static int cj_1000;

    public static string cj_mc_ssss;
    public static string cj_mc_xyh;
    public static string cj_mc_sgjn;
    public static string cj_mc_lth;
    public static string cj_mc_lmz;
    public static string cj_mc_100;
    public static string cj_mc_200;
    public static string cj_mc_233;
    public static string cj_mc_279;
    public static string cj_mc_300;
    public static string cj_mc_500;
    public static string cj_mc_800;
    public static string cj_mc_1000;


    /// <summary>
    /// Counters compared with 3 to unlock cj_xyh and cj_ssss; nothing in this class writes them.
    /// </summary>
    public static int zongfenlianxujilu1;
    public static int zongfenlianxujilu2;
  

    // Start is called before the first frame update
    void Start()
    {
    }

    void huoqucj()
    {
        // Score checks use exact equality, so an unlock happens only if JiNengZTSC.ZongJiFen holds
        // that value on some frame. For example, a score of 101 with cj_100 at 0 sets the flag to
        // 2 and adds 6 to ZuanShi, saved under SaveZuanShi. On the next frame cj_100 is 2, so the
        // reward is not paid again.
        if (JiNengZTSC.ZongJiFen == 101 && cj_100 < 1)
        {
            cj_100 = 2;
            JiNengZTSC.ZuanShi = JiNengZTSC.ZuanShi + 6;
            PlayerPrefs.SetInt("SaveZuanShi", JiNengZTSC.ZuanShi);
        }

        if (JiNengZTSC.ZongJiFen == 201 && cj_200 < 1)
        {
            cj_200 = 2;
        }

        if (JiNengZTSC.ZongJiFen == 234 && cj_233 < 1)
        {
            cj_233 = 2;
            JiNengZTSC.ZuanShi = JiNengZTSC.ZuanShi + 23;
            PlayerPrefs.SetInt("SaveZuanShi", JiNengZTSC.ZuanShi);
        }

        if (JiNengZTSC.ZongJiFen == 280 && cj_279 < 1)
        {
            cj_279 = 2;
        }
        if (JiNengZTSC.ZongJiFen == 301 && cj_300 < 1)
        {
            cj_300 = 2;
        }

        if (JiNengZTSC.ZongJiFen == 501 && cj_500 < 1)
        {
            cj_500 = 2;
            JiNengZTSC.ZuanShi = JiNengZTSC.ZuanShi + 33;
            PlayerPrefs.SetInt("SaveZuanShi", JiNengZTSC.ZuanShi);
        }
        if (JiNengZTSC.ZongJiFen == 801 && cj_800 < 1)
        {
            cj_800 = 2;
        }

        if (JiNengZTSC.ZongJiFen == 1001 && cj_1000 < 1)
        {
            cj_1000 = 2;
            JiNengZTSC.ZuanShi = JiNengZTSC.ZuanShi + 66;
            PlayerPrefs.SetInt("SaveZuanShi", JiNengZTSC.ZuanShi);
        }


        // All three skill timers must be above zero in the same frame.
        if (JiNengZTSC.XiXueTime>0f && JiNengZTSC.DianCiPaoTime>0f && JiNengZTSC.DianTime>0f && cj_sgjn < 1)
        {
            cj_sgjn = 2;
        }

        if(zongfenlianxujilu1 == 3 && cj_xyh < 1)
        {
            cj_xyh = 2;
        }

        if (zongfenlianxujilu2 == 3 && cj_ssss < 1)
        {
            cj_ssss = 2;
        }

       

    }



    // Update is called once per frame
    void Update()
    {
        huoqucj();
    }
}
