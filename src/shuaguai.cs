/*
 * Spawns enemies from the guaiwu array at this object's position and rotation while
 * JiNengZTSC.shuaguaiKG is set. Each frame it parses the score in Canvas/Text, applies that band's
 * settings and publishes the speed bounds that direnjiaoben reads. Two timers run side by side:
 * one re-rolls the spawn gap every jiangeshijian seconds, and the other spawns whenever that gap
 * has passed, after an initial delay.
 */
using UnityEngine;
using UnityEngine.UI;

public class shuaguai : MonoBehaviour
{
    public GameObject[] guaiwu;
    //生成物体
    Text fenshutext;
    /// <summary>
    /// These defaults apply until the score first reaches 100. No band resets them, so a score
    /// below 100 keeps the last band's values.
    /// </summary>
    float jiangeshijian = 5;
    int suijijiangemin =40;
    int suijijiangemax =120;
    int suijishuaguaileixing = 5;
    /// <summary>
    /// Static so that each enemy can read them in Start. Bands from 2002 upward leave the lower
    /// bound at 110.
    /// </summary>
    public static int suijisudushangxiandiren=100;
    public static int suijisudushangxiandirenx = 1;
    bool chongxinsuijibool = true;
    int jinengguai = 4;
    int chushishijian;
    float duibishijian;
    float suijishijian;
    float suijishijian2;
    float shij1;
    int fenshu;
    float chongxinsuijitime;
    int fanqiechaosuiji;
    void Start()
    {
        // Int Random.Range excludes 5, so both the start delay and the first gap are 1 to 4
        // seconds.
        chushishijian = Random.Range(1, 5);
        suijishijian = Random.Range(1, 5);
        fenshutext = GameObject.Find("Canvas/Text").GetComponent<Text>();
    }
    void shuaguaihs() {
        // If the text is not a number, fenshu becomes 0, which matches no band and keeps the
        // current settings.
        int.TryParse(fenshutext.text, out fenshu);
        shij1 += Time.deltaTime;
        if (fenshu >= 100 && fenshu <= 200)
        {
            jiangeshijian = 6;
            suijijiangemin = 20;
            suijijiangemax = 100;
            suijishuaguaileixing = 15;
            suijisudushangxiandirenx = 30;
            suijisudushangxiandiren = 100;
            jinengguai = 5;
        }
        else if (fenshu >= 201 && fenshu <= 400)
        {
            jiangeshijian = 5;
            suijijiangemin = 10;
            suijijiangemax = 80;
            suijishuaguaileixing = 18;
            suijisudushangxiandirenx = 50;
            suijisudushangxiandiren = 166;
            jinengguai = 5;
        }
        else if (fenshu >= 401 && fenshu <= 701)
        {
            jiangeshijian = 4;
            suijijiangemin = 8;
            suijijiangemax = 60;
            suijishuaguaileixing = 20;
            suijisudushangxiandirenx = 70;
            suijisudushangxiandiren = 200;
            jinengguai = 5;
            JiNengZTSC.XiaoBinShangHai = 2;
        }
        else if (fenshu >= 702 && fenshu <= 1001)
        {
            jiangeshijian = 3;
            suijijiangemin = 7;
            suijijiangemax = 55;
            suijishuaguaileixing = 21;
            suijisudushangxiandirenx = 90;
            suijisudushangxiandiren = 266;
            jinengguai = 5;
            JiNengZTSC.XiaoBinShangHai = 3;
        }
        else if (fenshu >= 1002 && fenshu <= 2001)
        {
            jiangeshijian = 2;
            suijijiangemin = 6;
            suijijiangemax = 45;
            suijishuaguaileixing = 21;
            suijisudushangxiandirenx = 110;
            suijisudushangxiandiren = 300;
            jinengguai = 8;
            JiNengZTSC.XiaoBinShangHai = 4;
        }
        else if (fenshu >= 2002 && fenshu <= 3001)
        {
            jiangeshijian = 1;
            suijijiangemin = 5;
            suijijiangemax = 35;
            suijishuaguaileixing = 120;
            suijisudushangxiandiren = 366;
            jinengguai = 10;
            JiNengZTSC.XiaoBinShangHai = 5;
        }
        else if (fenshu >= 3002 && fenshu <= 4001)
        {
            jiangeshijian = 1;
            suijijiangemin = 3;
            suijijiangemax = 22;
            suijishuaguaileixing = 120;
            suijisudushangxiandiren = 366;
            jinengguai = 10;
            JiNengZTSC.XiaoBinShangHai = 6;
        }
        else if (fenshu >= 4002)
        {
            jiangeshijian = 1;
            suijijiangemin = 2;
            suijijiangemax = 16;
            suijishuaguaileixing = 120;
            suijisudushangxiandiren = 366;
            jinengguai = 10;
            JiNengZTSC.XiaoBinShangHai = 7;
        }


        // The gap is re-rolled here; with min 40 and max 120 the roll is 40 to 119, which times
        // 0.2 gives 8 to 23.8 seconds.
        if (shij1 > jiangeshijian)
        {
            suijishijian = Random.Range(suijijiangemin, suijijiangemax);
            suijishijian *= 0.2f;
            // A 1 in 10000 roll. A hit on 233 leaves shij1 unreset, so for 21 seconds the gap is
            // re-rolled every frame while chongxinsuijibool blocks any new roll.
            if (chongxinsuijibool)
            {                               
                fanqiechaosuiji = Random.Range(0, 10000);
                if (fanqiechaosuiji == 233)
                {
                    Debug.Log("番茄潮来袭！！！！！");
                }
            }
            if (fanqiechaosuiji == 233)
            {
                chongxinsuijitime += Time.deltaTime;
                chongxinsuijibool = false;
                if (chongxinsuijitime > 21)
                {
                    chongxinsuijibool = true;
                    Debug.Log("番茄潮已经关闭");
                    chongxinsuijitime = 0;
                }
            }
            else if (fanqiechaosuiji != 233)
            {
                shij1 = 0;
            }
        }
        duibishijian += Time.deltaTime;
        if (chushishijian < duibishijian)
        {
            suijishijian2 += Time.deltaTime;
            if (suijishijian < suijishijian2)
            {
                // The chance is jinengguai + 1 in 100, for example 6 percent at 5. guaiwu needs at
                // least 21 entries.
                if (Random.Range(0, 100) <= jinengguai)
                {                   
                    Instantiate(guaiwu[20], transform.position, transform.rotation);
                }
                else
                {                    
                    // suijishuaguaileixing reaches 120, so guaiwu must hold that many prefabs at
                    // high scores.
                    Instantiate(guaiwu[Random.Range(0, suijishuaguaileixing)],transform.position,transform.rotation);                    
                }                                
                suijishijian2 = 0;
            }
        }
    }
    // Update is called once per frame
    void Update()
    {
        if (JiNengZTSC.shuaguaiKG)
        {
            shuaguaihs();
        }
    }
}
