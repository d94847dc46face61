/*
 * Keeps the sword's stats, enhancement level, extra-attribute rows and blade and hilt sprites in
 * PlayerPrefs, and mirrors them onto four sets of panel texts and images prefixed DL, UI, ZZSY and
 * QH. The numbers live in static JiNengZTSC fields. DuDang reads PlayerPrefs into those fields and
 * redraws the panels. JianShuXingSave wipes the keys, writes fresh values taken from a DiaoLuoWu
 * component and the DL texts, then runs fujiaSave, tongbu and DuDang in that order, so the panels
 * show what was just stored. ShuXingSuiJi and QiangHua each cost 22 of JiNengZTSC.ZuanShi: the
 * first rerolls the attributes and the second tries to raise the enhancement level.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Experimental.U2D.Animation;

public class JianSAVE : MonoBehaviour
{
    /// <summary>
    /// The DL group is the source set: JiNengShuZhiFanHui and fujiaSave read it, and tongbu copies
    /// it to the UI, ZZSY and QH groups. The FJ label and number arrays are indexed in parallel.
    /// The fixed loops need at least five entries in each array, while fujiaSave walks
    /// DLFJtext.Length.
    /// </summary>
    public Text DLqianghuatext;
    public Text DLgongjitext;
    public Text DLjituitext;
    public Text[] DLFJtext;
    public Text[] DLFJshuzhitext;
    public Image DLJianshen;
    public Image DLJianbing;

    public Text UIqianghuatext;
    public Text UIgongjitext;
    public Text UIjituitext;
    public Text[] UIFJtext;
    public Text[] UIFJshuzhitext;
    public Image UIJianshen;
    public Image UIJianbing;

    public Text ZZSYqianghuatext;
    public Text ZZSYgongjitext;
    public Text ZZSYjituitext;
    public Text[] ZZSYFJtext;
    public Text[] ZZSYFJshuzhitext;
    public Image ZZSYJianshen;
    public Image ZZSYJianbing;

    public Text QHqianghuatext;
    public Text QHgongjitext;
    public Text QHjituitext;
    public Text[] QHFJtext;
    public Text[] QHFJshuzhitext;
    public Image QHJianshen;
    public Image QHJianbing;

    /// <summary>
    /// Their sprite names are what JianShuXingSave stores as the blade and hilt labels.
    /// </summary>
    public Image Jianshen;
    public Image Jianbing;

    public GameObject PlayerJianshen;
    public GameObject PlayerJianbing;

    /// <summary>
    /// DuDang sets these resolvers to the saved labels inside their current category. The player
    /// objects' SpriteRenderers then supply the sprites copied to the panels.
    /// </summary>
    public SpriteResolver JianshenRES;
    public SpriteResolver JianbingRES;

    /// <summary>
    /// Cached in Start and used by ShuXingSuiJi. GongJiFanHui looks the object up again by name on
    /// every call.
    /// </summary>
    private GameObject DiaoLuo2;
    /// <summary>
    /// While true, GongJiFanHui reads stats from the object named "DiaoLuo2" instead of the first
    /// object tagged "diaoluowu". It is set by shifouqianghua and cleared at the end of
    /// ShuXingSuiJi.
    /// </summary>
    private bool shifouqianghuabool;
    private GameObject XinXiPlan;

    /// <summary>
    /// Shows the message for the last enhancement attempt; a reroll empties it.
    /// </summary>
    public Text qianghuachenggongtext;

    // Start is called before the first frame update
    void Start()
    {
        DiaoLuo2 = GameObject.Find("DiaoLuo2");
        XinXiPlan = GameObject.Find("Canvas/XinXiPanel");
        // Loading in Start fills the static fields and all panels before the first frame.
        DuDang();
    }

    public void shifouqianghua()
    {
        shifouqianghuabool = true;
    }
    //-----------------------------------------------
    //丢落物和代替丢落物的剑数回返
    //-----------------------------------------------
    public int GongJiFanHui(int fanhuizhi,bool leibie)
    {
        // Returns one stat from a DiaoLuoWu. leibie true reads JianZGongjili and false reads
        // JianZJituili. fanhuizhi 0, 1 or 2 picks the element, which JianShuXingSave stores as the
        // total, base and extra value. Any other index leaves the result at -1, which the callers'
        // > 0 check treats as nothing to save. Example: leibie false with fanhuizhi 1 returns
        // JianZJituili[1], saved under "Savejichujitui".
        int jieguo=-1;
        // Each call searches the scene again. If no matching object or DiaoLuoWu component exists,
        // the field access throws.
        if (!shifouqianghuabool)
        {
            if (leibie)
            {
                if (fanhuizhi == 0)
                {
                    jieguo = GameObject.FindGameObjectWithTag("diaoluowu").GetComponent<DiaoLuoWu>().JianZGongjili[0];
                }
                else if (fanhuizhi == 1)
                {
                    jieguo = GameObject.FindGameObjectWithTag("diaoluowu").GetComponent<DiaoLuoWu>().JianZGongjili[1];
                }
                else if (fanhuizhi == 2)
                {
                    jieguo = GameObject.FindGameObjectWithTag("diaoluowu").GetComponent<DiaoLuoWu>().JianZGongjili[2];
                }

            }
            else
            {
                if (fanhuizhi == 0)
                {
                    jieguo = GameObject.FindGameObjectWithTag("diaoluowu").GetComponent<DiaoLuoWu>().JianZJituili[0];
                }
                else if (fanhuizhi == 1)
                {
                    jieguo = GameObject.FindGameObjectWithTag("diaoluowu").GetComponent<DiaoLuoWu>().JianZJituili[1];
                }
                else if (fanhuizhi == 2)
                {
                    jieguo = GameObject.FindGameObjectWithTag("diaoluowu").GetComponent<DiaoLuoWu>().JianZJituili[2];
                }
            }
        }
        else if(shifouqianghuabool)
        {
            if (leibie)
            {
                if (fanhuizhi == 0)
                {
                    jieguo = GameObject.Find("DiaoLuo2").GetComponent<DiaoLuoWu>().JianZGongjili[0];
                }
                else if (fanhuizhi == 1)
                {
                    jieguo = GameObject.Find("DiaoLuo2").GetComponent<DiaoLuoWu>().JianZGongjili[1];
                }
                else if (fanhuizhi == 2)
                {
                    jieguo = GameObject.Find("DiaoLuo2").GetComponent<DiaoLuoWu>().JianZGongjili[2];
                }

            }
            else
            {
                if (fanhuizhi == 0)
                {
                    jieguo = GameObject.Find("DiaoLuo2").GetComponent<DiaoLuoWu>().JianZJituili[0];
                }
                else if (fanhuizhi == 1)
                {
                    jieguo = GameObject.Find("DiaoLuo2").GetComponent<DiaoLuoWu>().JianZJituili[1];
                }
                else if (fanhuizhi == 2)
                {
                    jieguo = GameObject.Find("DiaoLuo2").GetComponent<DiaoLuoWu>().JianZJituili[2];
                }
            }
        }
        return jieguo;
    }

    //-----------------------------------------------
    //附加属性回返数值
    //-----------------------------------------------
    public void JiNengShuZhiFanHui()
    {
        // The three totals are rebuilt from scratch, so zeroing them first stops repeated calls
        // from adding twice. Each of the first five DL rows whose label equals one of the three
        // strings adds its number to the matching total; any other label is ignored. Example: rows
        // "吸血：" 5 and "吸血：" 3 give FuJiaXiXueGaiLv 8. int.Parse throws if a matched row's number
        // text is not an integer.
        JiNengZTSC.FuJiaDianCiPaoGaiLv = 0;
        JiNengZTSC.FuJiaXiXueGaiLv = 0;
        JiNengZTSC.FuJiaDianGaiLv = 0;

        for (int i = 0; i < 5; i++)
        {
            if (DLFJtext[i].text == "光波：")
            {
                JiNengZTSC.FuJiaDianCiPaoGaiLv = JiNengZTSC.FuJiaDianCiPaoGaiLv + int.Parse(DLFJshuzhitext[i].text);
            }
            else if (DLFJtext[i].text == "吸血：")
            {
                JiNengZTSC.FuJiaXiXueGaiLv = JiNengZTSC.FuJiaXiXueGaiLv + int.Parse(DLFJshuzhitext[i].text);
            }
            else if (DLFJtext[i].text == "电光：")
            {
                JiNengZTSC.FuJiaDianGaiLv = JiNengZTSC.FuJiaDianGaiLv + int.Parse(DLFJshuzhitext[i].text);
            }
        }
    }
    //-----------------------------------------------
    //UI同步
    //-----------------------------------------------
    public void tongbu()
    {
        //附加属性同步
        for (int i = 0; i < 5; i++)
        {
            // Only the first five rows are copied. The enhancement labels below are emptied rather
            // than copied, and DuDang refills them when QiangHua is above zero, which is why
            // JianShuXingSave calls tongbu before DuDang.
            UIFJtext[i].text = DLFJtext[i].text;
            UIFJshuzhitext[i].text = DLFJshuzhitext[i].text;

            ZZSYFJtext[i].text = DLFJtext[i].text;
            ZZSYFJshuzhitext[i].text = DLFJshuzhitext[i].text;

            QHFJtext[i].text = DLFJtext[i].text;
            QHFJshuzhitext[i].text = DLFJshuzhitext[i].text;
        }
        //强化，UI第一
        UIqianghuatext.text = "";
        ZZSYqianghuatext.text = "";
        QHqianghuatext.text = "";
        //剑身，剑柄同步
        UIJianshen.sprite = DLJianshen.sprite;
        UIJianbing.sprite = DLJianbing.sprite;

        ZZSYJianshen.sprite = DLJianshen.sprite;
        ZZSYJianbing.sprite = DLJianbing.sprite;

        QHJianshen.sprite = DLJianshen.sprite;
        QHJianbing.sprite = DLJianbing.sprite;

    }
    //-----------------------------------------------
    //删除存档
    //-----------------------------------------------
    public void ShanChuCunDang()
    {
        // Removes every stat and sprite key that JianShuXingSave writes, so any stat it skips for
        // being zero or less falls back to DuDang's default. The per-slot "FuJiaTextSave" and
        // "FuJiaShuZhiTextSave" keys and "SaveZuanShi" are left alone; fujiaSave manages the
        // slots.
        PlayerPrefs.DeleteKey("Savefujiaxixue");
        PlayerPrefs.DeleteKey("Savefujiadiancipao");
        PlayerPrefs.DeleteKey("Savefujiadian");

        PlayerPrefs.DeleteKey("Saveqianghua");
        PlayerPrefs.DeleteKey("Savezonggongji");
        PlayerPrefs.DeleteKey("Savejichugongji");
        PlayerPrefs.DeleteKey("Savefujiagongji");
        PlayerPrefs.DeleteKey("Savezongjitui");
        PlayerPrefs.DeleteKey("Savejichujitui");
        PlayerPrefs.DeleteKey("Savefujiajitui");

        PlayerPrefs.DeleteKey("Savejianshenim");
        PlayerPrefs.DeleteKey("Savejianbingim");
    }

    //-----------------------------------------------
    //读档,将任务脚本内的数值进行覆盖
    //-----------------------------------------------
    public void DuDang()
    {

        //1_强化
        if (PlayerPrefs.GetInt("Saveqianghua") > 0)
        {
            // GetInt yields 0 for a missing key, so an absent or zero level leaves
            // JiNengZTSC.QiangHua unchanged rather than resetting it.
            JiNengZTSC.QiangHua = PlayerPrefs.GetInt("Saveqianghua");
        }

        //2_攻击
        if (PlayerPrefs.GetInt("Savezonggongji") > 0)
        {
            // A missing or non-positive saved total falls back to 1 for attack and 5 for
            // knockback. The base and extra parts below fall back to 0.
            JiNengZTSC.GongJiLi = PlayerPrefs.GetInt("Savezonggongji");
        }
        else
        {
            JiNengZTSC.GongJiLi = 1;
        }
        if (PlayerPrefs.GetInt("Savezongjitui") > 0)
        {
            JiNengZTSC.JiTuiLi = PlayerPrefs.GetInt("Savezongjitui");
        }
        else
        {
            JiNengZTSC.JiTuiLi = 5;
        }
        //基础攻击
        if (PlayerPrefs.GetInt("Savejichugongji") > 0)
        {
            JiNengZTSC.JiChuGongJiLi = PlayerPrefs.GetInt("Savejichugongji");
        }
        else
        {
            JiNengZTSC.JiChuGongJiLi = 0;
        }

        if (PlayerPrefs.GetInt("Savefujiagongji") > 0)
        {
            JiNengZTSC.FuJiaGongJiLi = PlayerPrefs.GetInt("Savefujiagongji");
        }
        else
        {
            JiNengZTSC.FuJiaGongJiLi = 0;
        }
        //基础击退
        if (PlayerPrefs.GetInt("Savejichujitui") > 0)
        {
            JiNengZTSC.JiChuJiTuiLi = PlayerPrefs.GetInt("Savejichujitui");
        }
        else
        {
            JiNengZTSC.JiChuJiTuiLi = 0;
        }

        if (PlayerPrefs.GetInt("Savefujiajitui") > 0)
        {
            JiNengZTSC.FuJiaJiTuiLi = PlayerPrefs.GetInt("Savefujiajitui");
        }
        else
        {
            JiNengZTSC.FuJiaJiTuiLi = 0;
        }
        //3_剑身+剑柄读档
        JianshenRES.SetCategoryAndLabel(JianshenRES.GetCategory(), PlayerPrefs.GetString("Savejianshenim"));
        JianbingRES.SetCategoryAndLabel(JianbingRES.GetCategory(), PlayerPrefs.GetString("Savejianbingim"));
        //UI剑身剑柄＋剑身剑柄同步
        UIJianshen.sprite = PlayerJianshen.GetComponent<SpriteRenderer>().sprite;
        // The panel sprites are taken from the player's SpriteRenderers, not from the saved names
        // directly.
        UIJianbing.sprite = PlayerJianbing.GetComponent<SpriteRenderer>().sprite;

        ZZSYJianshen.sprite = PlayerJianshen.GetComponent<SpriteRenderer>().sprite;
        ZZSYJianbing.sprite = PlayerJianbing.GetComponent<SpriteRenderer>().sprite;

        QHJianshen.sprite = PlayerJianshen.GetComponent<SpriteRenderer>().sprite;
        QHJianbing.sprite = PlayerJianbing.GetComponent<SpriteRenderer>().sprite;
        //UI属性面板刷新代码(不含附加属性，不这几步的话会重复刷新)
        UIgongjitext.text = (JiNengZTSC.GongJiLi+ JiNengZTSC.QiangHua).ToString()+" ("+JiNengZTSC.JiChuGongJiLi;
        // Each stat text is built in pieces: the total plus QiangHua, then " (" and the base
        // value, a green extra part if positive, a magenta enhancement part if QiangHua is
        // positive, and a closing bracket. Example: GongJiLi 10, QiangHua 2, JiChuGongJiLi 8 and
        // FuJiaGongJiLi 3 give "12 (8+<color=#21FF38>3</color>+<color=#E662D8>2</color>)". Each
        // text starts from a fresh assignment, so calling DuDang again does not pile up suffixes.
        UIjituitext.text = (JiNengZTSC.JiTuiLi + JiNengZTSC.QiangHua).ToString() + " (" + JiNengZTSC.JiChuJiTuiLi;

        ZZSYgongjitext.text = (JiNengZTSC.GongJiLi + JiNengZTSC.QiangHua).ToString() + " (" + JiNengZTSC.JiChuGongJiLi;
        ZZSYjituitext.text = (JiNengZTSC.JiTuiLi + JiNengZTSC.QiangHua).ToString() + " (" + JiNengZTSC.JiChuJiTuiLi;

        QHgongjitext.text = (JiNengZTSC.GongJiLi + JiNengZTSC.QiangHua).ToString() + " (" + JiNengZTSC.JiChuGongJiLi;
        QHjituitext.text = (JiNengZTSC.JiTuiLi + JiNengZTSC.QiangHua).ToString() + " (" + JiNengZTSC.JiChuJiTuiLi;
        if (JiNengZTSC.FuJiaGongJiLi > 0)
        {
            UIgongjitext.text += "+<color=#21FF38>" + JiNengZTSC.FuJiaGongJiLi+ "</color>";
            ZZSYgongjitext.text += "+<color=#21FF38>" + JiNengZTSC.FuJiaGongJiLi + "</color>";
            QHgongjitext.text += "+<color=#21FF38>" + JiNengZTSC.FuJiaGongJiLi + "</color>";
        }
        if (JiNengZTSC.FuJiaJiTuiLi > 0)
        {
            UIjituitext.text += "+<color=#21FF38>" + JiNengZTSC.FuJiaJiTuiLi + "</color>";
            ZZSYjituitext.text += "+<color=#21FF38>" + JiNengZTSC.FuJiaJiTuiLi + "</color>";
            QHjituitext.text += "+<color=#21FF38>" + JiNengZTSC.FuJiaJiTuiLi + "</color>";
        }
        // The enhancement labels are written only when the level is positive. At zero they keep
        // their old text, which tongbu, ShuXingSuiJi and QiangHua clear on their own paths.
        if (JiNengZTSC.QiangHua > 0)
        {
            //强化数值+刷新

            UIqianghuatext.text = "强化：+<color=#E662D8>" + JiNengZTSC.QiangHua + "</color>";
            ZZSYqianghuatext.text = "强化：+<color=#E662D8>" + JiNengZTSC.QiangHua + "</color>";
            QHqianghuatext.text = "强化：+<color=#E662D8>" + JiNengZTSC.QiangHua + "</color>";

            UIgongjitext.text += "+<color=#E662D8>" + JiNengZTSC.QiangHua + "</color>";
            ZZSYgongjitext.text += "+<color=#E662D8>" + JiNengZTSC.QiangHua + "</color>";
            QHgongjitext.text += "+<color=#E662D8>" + JiNengZTSC.QiangHua + "</color>";

            UIjituitext.text += "+<color=#E662D8>" + JiNengZTSC.QiangHua + "</color>";
            ZZSYjituitext.text += "+<color=#E662D8>" + JiNengZTSC.QiangHua + "</color>";
            QHjituitext.text += "+<color=#E662D8>" + JiNengZTSC.QiangHua + "</color>";
        }
        //加括号
        UIgongjitext.text += ")";
        ZZSYgongjitext.text += ")";
        QHgongjitext.text += ")";

        UIjituitext.text += ")";
        ZZSYjituitext.text += ")";
        QHjituitext.text += ")";
        //附加属性刷新
        for (int i = 0; i < 5; i++)
        {
            // Slots are read in order from 1 to 5. Loading stops at the first slot whose number
            // reads 0, which GetInt also returns for a missing key, and later slots keep their
            // previous texts. fujiaSave deletes the number key of a "无附加属性" row, so loading stops
            // at such a row.
            if (PlayerPrefs.GetInt("FuJiaShuZhiTextSave" + (i + 1)).ToString() == "")
            {
                break;
            }
            if (PlayerPrefs.GetInt("FuJiaShuZhiTextSave" + (i + 1)).ToString() == "0")
            {
                break;
            }
            if (PlayerPrefs.GetInt("FuJiaShuZhiTextSave" + (i + 1)).ToString() == null)
            {
                break;
            }
            // Only the UI, ZZSY and QH rows are refreshed here; the DL rows are not touched.
            UIFJtext[i].text = PlayerPrefs.GetString("FuJiaTextSave" + (i + 1));
            UIFJshuzhitext[i].text = PlayerPrefs.GetInt("FuJiaShuZhiTextSave" + (i + 1)).ToString();

            ZZSYFJtext[i].text = PlayerPrefs.GetString("FuJiaTextSave" + (i + 1));
            ZZSYFJshuzhitext[i].text = PlayerPrefs.GetInt("FuJiaShuZhiTextSave" + (i + 1)).ToString();

            QHFJtext[i].text = PlayerPrefs.GetString("FuJiaTextSave" + (i + 1));
            QHFJshuzhitext[i].text = PlayerPrefs.GetInt("FuJiaShuZhiTextSave" + (i + 1)).ToString();
        }
        //钻石数量读档
        JiNengZTSC.ZuanShi = PlayerPrefs.GetInt("SaveZuanShi");
        //附加加成读档
        JiNengZTSC.FuJiaXiXueGaiLv = PlayerPrefs.GetInt("Savefujiaxixue");
        JiNengZTSC.FuJiaDianCiPaoGaiLv = PlayerPrefs.GetInt("Savefujiadiancipao");
        JiNengZTSC.FuJiaDianGaiLv = PlayerPrefs.GetInt("Savefujiadian");
    }

    //-----------------------------------------------
    //附加属性存档(和读档分开)
    //-----------------------------------------------
    public void fujiaSave()
    {

        // Assumes DLFJshuzhitext is at least as long as DLFJtext. Because && binds tighter than
        // ||, a row is saved when its number text is non-empty and not "0", or when its label is
        // "无附加属性". Example: label "吸血：" with number "0" meets neither condition, so both keys for
        // that slot are deleted.
        for (int i = 0; DLFJtext.Length > i; i++)
        {
            if (DLFJshuzhitext[i].text != null && DLFJshuzhitext[i].text != "" && DLFJshuzhitext[i].text != "0" || DLFJtext[i].text == "无附加属性")
            {

                PlayerPrefs.SetString("FuJiaTextSave" + (i + 1), DLFJtext[i].text);

                if (DLFJtext[i].text != "无附加属性")
                {

                    // A non-numeric number text makes int.Parse throw here, after earlier slots
                    // have already been written.
                    PlayerPrefs.SetInt("FuJiaShuZhiTextSave" + (i + 1), int.Parse(DLFJshuzhitext[i].text));
                }
                else
                {
                    // A "无附加属性" row keeps its label key but loses its number key, so DuDang's loop
                    // stops at this slot.
                    PlayerPrefs.DeleteKey("FuJiaShuZhiTextSave" + (i + 1));
                }
            }

            else
            {
                PlayerPrefs.DeleteKey("FuJiaTextSave" + (i + 1));
                PlayerPrefs.DeleteKey("FuJiaShuZhiTextSave" + (i + 1));
            }
        }

    }
    //-----------------------------------------------
    //剑身存档
    //-----------------------------------------------
    public void JianShuXingSave()
    {
        // Order matters. Clearing first lets skipped stats take their defaults on the next load,
        // and JiNengShuZhiFanHui must run before the three totals are written below.
        ShanChuCunDang();

        JiNengShuZhiFanHui();

        if (JiNengZTSC.QiangHua > 0)
        {
            PlayerPrefs.SetInt("Saveqianghua", JiNengZTSC.QiangHua);
        }
        // Each stat is saved only if positive, so a result of zero or -1 leaves the key deleted
        // and DuDang supplies the default. GongJiFanHui runs twice per stat, searching the scene
        // each time.
        if (GongJiFanHui(0,true) > 0)
        {
            PlayerPrefs.SetInt("Savezonggongji", GongJiFanHui(0, true));
        }
        if (GongJiFanHui(1, true) > 0)
        {
            PlayerPrefs.SetInt("Savejichugongji", GongJiFanHui(1, true) );
        }
        if (GongJiFanHui(2, true) > 0)
        {
            PlayerPrefs.SetInt("Savefujiagongji", GongJiFanHui(2,true));
        }
        if (GongJiFanHui(0, false) > 0)
        {
            PlayerPrefs.SetInt("Savezongjitui", GongJiFanHui(0, false));
        }
        if (GongJiFanHui(1, false) > 0)
        {
            PlayerPrefs.SetInt("Savejichujitui", GongJiFanHui(1, false));
        }
        if (GongJiFanHui(2, false) > 0)
        {
            PlayerPrefs.SetInt("Savefujiajitui", GongJiFanHui(2, false));
        }

        // These three totals are written even when they are zero.
        PlayerPrefs.SetInt("Savefujiaxixue", JiNengZTSC.FuJiaXiXueGaiLv);
        PlayerPrefs.SetInt("Savefujiadiancipao", JiNengZTSC.FuJiaDianCiPaoGaiLv);
        PlayerPrefs.SetInt("Savefujiadian", JiNengZTSC.FuJiaDianGaiLv);

        // DuDang later passes these names to the SpriteResolvers as labels.
        PlayerPrefs.SetString("Savejianshenim", Jianshen.sprite.name);
        PlayerPrefs.SetString("Savejianbingim", Jianbing.sprite.name);

        // fujiaSave writes the slots, tongbu copies the DL state onto the panels, and DuDang
        // reloads from PlayerPrefs so the static fields and texts match what was stored.
        fujiaSave();
        tongbu();
        DuDang();
    }
    //-----------------------------------------------
    //属性随机
    //-----------------------------------------------
    public void ShuXingSuiJi()
    {
        // A reroll needs at least 22 diamonds. With fewer, only the info panel is shown; nothing
        // is charged, changed or saved.
        if (JiNengZTSC.ZuanShi - 22 >= 0)
        {
            Debug.Log("qh" + JiNengZTSC.ZuanShi);
            for (int i = 0; i < 5; i++)
            {
                // The QH rows are blanked before new values arrive through the tongbu and DuDang
                // calls inside JianShuXingSave.
                QHFJtext[i].text = "";
                QHFJshuzhitext[i].text = "";
            }
            //减去22个钻石
            JiNengZTSC.ZuanShi -= 22;

            qianghuachenggongtext.text = "";
            
            // ChuShiHua runs on the cached DiaoLuo2 object before saving. GongJiFanHui reads from
            // that object only while shifouqianghuabool is true, and the flag is cleared only
            // after the save.
            DiaoLuo2.GetComponent<DiaoLuoWu>().ChuShiHua();
            Jianshen.sprite = ZZSYJianshen.sprite;
            Jianbing.sprite = ZZSYJianbing.sprite;
            // Diamonds are saved here because JianShuXingSave does not write "SaveZuanShi", and
            // its closing DuDang reads that key back.
            PlayerPrefs.SetInt("SaveZuanShi", JiNengZTSC.ZuanShi);
            // With the level at zero, JianShuXingSave does not write "Saveqianghua" again after
            // ShanChuCunDang deletes it.
            JiNengZTSC.QiangHua = 0;
            JianShuXingSave();
            UIqianghuatext.text = "";
            QHqianghuatext.text = "";
            ZZSYqianghuatext.text = "";
            // Later GongJiFanHui calls go back to the object tagged "diaoluowu" until
            // shifouqianghua is called again.
            shifouqianghuabool = false;
        }
        else
        {
            XinXiPlan.GetComponent<InfoPanelController>().TanChuxinxiPanl();
        }

    }
    //-----------------------------------------------
    //强化
    //-----------------------------------------------
    public void QiangHua()
    {
        // An attempt needs at least 22 diamonds, charged only while the level is below 10. At 10
        // or above no branch below matches, so nothing is charged and the level stays where it is.
        // Level 0 always moves to 1.
        if (0 <= JiNengZTSC.ZuanShi - 22)
        {
            Debug.Log("qh" + JiNengZTSC.ZuanShi);
            if (JiNengZTSC.QiangHua < 10) JiNengZTSC.ZuanShi -= 22;
            if (JiNengZTSC.QiangHua == 0)
            {

                JiNengZTSC.QiangHua++;
                qianghuachenggongtext.text = "强化成功了！";
            }
            else if (JiNengZTSC.QiangHua == 1)
            {
                // Random.Range with int arguments returns 0 to 99, so "< 66" succeeds for 66 of
                // 100 values. Higher levels use 60, 55, 52, 50, 45, 40, 35 and 33 percent. A
                // failure lowers the level by one, here to 0, so the three enhancement labels are
                // cleared, because DuDang leaves them alone at zero.
                if (Random.Range(0, 100) < 66)
                {
                    JiNengZTSC.QiangHua++;
                    qianghuachenggongtext.text = "强化成功了！";
                }
                else
                {
                    JiNengZTSC.QiangHua--;
                    UIqianghuatext.text = "";
                    QHqianghuatext.text = "";
                    ZZSYqianghuatext.text = "";
                    qianghuachenggongtext.text = "强化归零了...";
                }

            }
            else if (JiNengZTSC.QiangHua == 2)
            {
                if (Random.Range(0, 100) < 60)
                {
                    JiNengZTSC.QiangHua++;
                    qianghuachenggongtext.text = "强化成功了！";
                }
                else
                {
                    // From level 2 up, a failure drops one level without clearing labels, because
                    // DuDang rewrites them while the level stays positive.
                    JiNengZTSC.QiangHua--;
                    qianghuachenggongtext.text = "emmm本次强化失败了-。-";
                }
            }
            else if (JiNengZTSC.QiangHua == 3)
            {
                if (Random.Range(0, 100) < 55)
                {
                    JiNengZTSC.QiangHua++;
                    qianghuachenggongtext.text = "强化成功了！";
                }
                else
                {
                    JiNengZTSC.QiangHua--;
                    qianghuachenggongtext.text = "emmm本次强化失败了-。-";
                }

            }
            else if (JiNengZTSC.QiangHua == 4)
            {
                if (Random.Range(0, 100) < 52)
                {
                    JiNengZTSC.QiangHua++;
                    qianghuachenggongtext.text = "强化成功了！";
                }
                else
                {
                    JiNengZTSC.QiangHua--;
                    qianghuachenggongtext.text = "emmm本次强化失败了-。-";
                }
            }
            else if (JiNengZTSC.QiangHua == 5)
            {
                if (Random.Range(0, 100) < 50)
                {
                    JiNengZTSC.QiangHua++;
                    qianghuachenggongtext.text = "强化成功了！";
                }
                else
                {
                    JiNengZTSC.QiangHua--;
                    qianghuachenggongtext.text = "emmm本次强化失败了-。-";
                }
            }
            else if (JiNengZTSC.QiangHua == 6)
            {
                if (Random.Range(0, 100) < 45)
                {
                    JiNengZTSC.QiangHua++;
                    qianghuachenggongtext.text = "强化成功了！";
                }
                else
                {
                    JiNengZTSC.QiangHua--;
                    qianghuachenggongtext.text = "emmm本次强化失败了-。-";
                }

            }
            else if (JiNengZTSC.QiangHua == 7)
            {
                if (Random.Range(0, 100) < 40)
                {
                    JiNengZTSC.QiangHua++;
                    qianghuachenggongtext.text = "强化成功了！";
                }
                else
                {
                    JiNengZTSC.QiangHua--;
                    qianghuachenggongtext.text = "emmm本次强化失败了-。-";
                }

            }
            else if (JiNengZTSC.QiangHua == 8)
            {
                if (Random.Range(0, 100) < 35)
                {
                    JiNengZTSC.QiangHua++;
                    qianghuachenggongtext.text = "强化成功了！";
                }
                else
                {
                    JiNengZTSC.QiangHua--;
                    qianghuachenggongtext.text = "emmm本次强化失败了-。-";
                }

            }
            else if (JiNengZTSC.QiangHua == 9)
            {
                if (Random.Range(0, 100) < 33)
                {
                    JiNengZTSC.QiangHua++;
                    qianghuachenggongtext.text = "强化成功了！";
                }
                else
                {
                    JiNengZTSC.QiangHua--;
                    qianghuachenggongtext.text = "emmm本次强化失败了-。-";
                }
            }

            // A level of 0 is stored here too, but DuDang ignores a stored 0 and keeps the
            // in-memory value.
            PlayerPrefs.SetInt("Saveqianghua", JiNengZTSC.QiangHua);
        }
        else
        {
            XinXiPlan.GetComponent<InfoPanelController>().TanChuxinxiPanl();
        }
        // Diamonds are saved and DuDang redraws the panels on both paths, including a refused
        // attempt.
        PlayerPrefs.SetInt("SaveZuanShi", JiNengZTSC.ZuanShi);
        DuDang();

    }

     public void qianghuaShuzhiGuiling()
    {
        // The level is reset in memory as well as in PlayerPrefs because DuDang skips a stored 0
        // and would otherwise keep the old in-memory value.
        JiNengZTSC.QiangHua = 0;
        PlayerPrefs.SetInt("Saveqianghua", 0);
    }
    public void qianghuatextguiling()
    {
        qianghuachenggongtext.text = "";
    }

     void Update()
    {

    }
}
