/*
 * Runs a two-stage slot-style roll for the JianBing and JianShen parts and their bonus stats, and
 * saves and loads the result through PlayerPrefs. The roll button calls ChouJiangAN, which arms
 * the first stage. Update then drives JianBingSuiJi, whose end arms JianShenSuiJi, whose end calls
 * FuJiaShuXingSuiJi, which turns the button back on. Each stage moves a green highlight around
 * eight slot images for three seconds of unscaled time, then picks a slot, a preview sprite and a
 * number. JianTongBu applies and saves the roll; chushihuashuxing, run from Start, reads the saved
 * values back and adds them to JiNengZTSC's static stats.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Experimental.U2D.Animation;

public class ChouJiang_Jian : MonoBehaviour
{
    /// <summary>
    /// Resolvers whose label is switched, inside their current category, to the name of the chosen
    /// sprite when a roll is applied or a save is loaded.
    /// </summary>
    public SpriteResolver JianshenRES;
    public SpriteResolver JianbingRES;

    /// <summary>
    /// Candidate sprites indexed by saved slot number. A roll stores slot j as j + 1, so rolls give
    /// indices 1 to 8, and index 0 is what a missing save key loads, since GetInt returns 0.
    /// </summary>
    public Sprite[] JianBingsp;
    public Sprite[] JianShensp;

    /// <summary>
    /// Eight slot images per row; the spin code uses indices 0 to 7.
    /// </summary>
    public Image[] JianBing;
    public Image[] JianShen;

    /// <summary>
    /// Preview images showing the saved sprites; only chushihuashuxing sets them.
    /// </summary>
    public Image[] BuyYuLanJian;

    /// <summary>
    /// Index 0 holds the JianBing number (saved as J_JT) and index 1 the JianShen number (saved as
    /// J_GJ). SaveJian parses both with int.Parse, so they must hold integer text.
    /// </summary>
    public Text[] Shuzhitext;
    public Image[] yulanJian;
    /// <summary>
    /// Bonus slots, filled from index 0 upward: FuJiaText holds a label and FuJiashuzhiText at the
    /// same index holds its value.
    /// </summary>
    public Text[] FuJiaText;
    public Text[] FuJiashuzhiText;
    public Button ChouJiangANKG;
    public Text[] RenWuShuXingTextMZ;
    public Text[] RenWuShuXingTextSZ;
    public Text[] RenWuShuXingGongJIJItui;
    /// <summary>
    /// Bonus labels. chushihuashuxing compares saved labels with these exact strings, colon
    /// included, to choose which JiNengZTSC stat to raise.
    /// </summary>
    string[] FujiashuxingText = { "攻击：", "击退：", "吸血：", "光波：", "电光：" };

    /// <summary>
    /// Step timers move the highlight once they pass 0.05 s, and spin timers end a stage after 3 s;
    /// one pair serves each row.
    /// </summary>
    float yc;
    float yc2;
    float RandomTime;
    float RandomTime2;
    /// <summary>
    /// The first stage's end clears jianbingbool and sets jianshenbool, chaining the two spins.
    /// </summary>
    bool jianbingbool;
    bool jianshenbool;

    /// <summary>
    /// Highlight cursors for the two rows. They are never reset between spins, so a new spin
    /// resumes from where the last cursor stopped.
    /// </summary>
    int i;
    int z;

    /// <summary>
    /// Taken from JianBing[1] in Start and written back to every slot in both rows that the
    /// highlight leaves.
    /// </summary>
    Color yuanshise;
    /// <summary>
    /// Sprite indices from the last roll. Only the spins set them, so before any spin they are 0.
    /// </summary>
    int JSindxsave, JBindxsave;
    
    void Start()
    {
        yuanshise = JianBing[1].color;
        chushihuashuxing();
    }

    /// <summary>
    /// Button handler that starts a roll. The button stays disabled until FuJiaShuXingSuiJi
    /// re-enables it at the end of the second stage, so a roll can't be restarted mid-spin. Old
    /// bonus text is cleared so slots a smaller bonus roll leaves empty don't keep earlier values,
    /// and both numbers read "0" until their stage ends.
    /// </summary>
    public void ChouJiangAN()
    {
        ChouJiangANKG.interactable = false;
        jianbingbool = true;
        for (int i=0;i<FuJiaText.Length;i++)
        {
            FuJiaText[i].text = null;
            FuJiashuzhiText[i].text = null;
        }
        Shuzhitext[0].text = "0";
        Shuzhitext[1].text = "0";
    }

    /// <summary>
    /// First stage. It steps a green highlight every 0.05 s, and after 3 s it picks slot j, shows
    /// JianBingsp[j + 1] in yulanJian[1], starts the second stage and rolls the Shuzhitext[0]
    /// number. Unscaled time keeps it moving even when Time.timeScale is 0.
    /// </summary>
    void JianBingSuiJi()
    {
        if(jianbingbool)
        {
            yc += Time.unscaledDeltaTime;
            RandomTime += Time.unscaledDeltaTime;
            if (yc > 0.05f)
            {
                // Cursor walk: for i = 0 to 7, slot i turns green and slot i − 1 reverts. At i =
                // 8, slot 7 reverts and i wraps to 0, so one lap is nine steps (0.45 s), one of
                // them with no highlight.
                if (i != 8)
                {
                    JianBing[i].color = Color.green;
                }
                if (i > 0)
                {
                    JianBing[i - 1].color = yuanshise;
                }
                if (i == 8)
                {
                    JianBing[7].color = yuanshise;
                    i = -1;
                }
                i += 1;
                yc = 0;
            }
            if(RandomTime>3f)
            {
                RandomTime = 0;
                yc = 0;
                // Integer Random.Range excludes its upper bound, so j is 0 to 7.
                int j = Random.Range(0, 8);
                // Resetting every slot before lighting j removes whatever the cursor last lit.
                for (int i = 0; i < JianBing.Length; i++)
                {
                    JianBing[i].color = yuanshise;
                }
                JianBing[j].color = Color.green;
                jianbingbool = false;
                jianshenbool = true;
                yulanJian[1].sprite = JianBingsp[j+1];
                JBindxsave = j + 1;
                // sjshuzhi (0–99) scales a JianBingShuZhiSuiJi result: 0–19 gives ×1 (20%), 20–69
                // ×2 (50%), 70–87 ×3 (18%), 88–94 ×4 (7%), 95–97 ×5 (3%), and 98–99 gives +40
                // (2%). Example: sjshuzhi 75 with a base of 2 shows 6.
                int sjshuzhi = Random.Range(0, 100);
                if(sjshuzhi<70&& sjshuzhi >=20)
                {
                    Shuzhitext[0].text =  (JianBingShuZhiSuiJi() * 2).ToString();
                }
                if (sjshuzhi < 88 && sjshuzhi >= 70)
                {
                    Shuzhitext[0].text = (JianBingShuZhiSuiJi() * 3).ToString();
                }
                if (sjshuzhi < 95 && sjshuzhi >= 88)
                {
                    Shuzhitext[0].text = (JianBingShuZhiSuiJi() * 4).ToString();
                }
                if (sjshuzhi < 98 && sjshuzhi >= 95)
                {
                    Shuzhitext[0].text = (JianBingShuZhiSuiJi() * 5).ToString();
                }
                if (sjshuzhi >= 98)
                {
                    Shuzhitext[0].text = (JianBingShuZhiSuiJi() + 40).ToString();
                }
                if (sjshuzhi < 20)
                {
                    Shuzhitext[0].text = (JianBingShuZhiSuiJi()).ToString();
                }
            }
        }
    }

    /// <summary>
    /// Second stage, with the same walk and timing on the JianShen row and the z cursor. When it
    /// ends it sets yulanJian[0] and JSindxsave, writes an unscaled JianBingShuZhiSuiJi value to
    /// Shuzhitext[1], and rolls the bonus stats, which re-enables the roll button.
    /// </summary>
    void JianShenSuiJi()
    {
        if (jianshenbool)
        {
            yc2 += Time.unscaledDeltaTime;
            RandomTime2 += Time.unscaledDeltaTime;
            if (yc2 > 0.05f)
            {
                if (z != 8)
                {
                    JianShen[z].color = Color.green;
                }
                if (z > 0)
                {
                    JianShen[z - 1].color = yuanshise;
                }
                if (z == 8)
                {
                    JianShen[7].color = yuanshise;
                    z = -1;
                }
                z += 1;
                yc2 = 0;
            }
            if (RandomTime2 > 3f)
            {
                RandomTime2 = 0;
                yc2 = 0;
                int j = Random.Range(0, 8);
                for (int i = 0; i < JianBing.Length; i++)
                {
                    JianShen[i].color = yuanshise;
                }
                JianShen[j].color = Color.green;
                jianshenbool = false;
                yulanJian[0].sprite = JianShensp[j + 1];
                JSindxsave = j + 1;
                Shuzhitext[1].text = (JianBingShuZhiSuiJi()).ToString();
                FuJiaShuXingSuiJi();
            }
        }
    }

    /// <summary>
    /// Returns a weighted value from 1 to 10 based on a 0–99 roll; integer Random.Range excludes
    /// its maximum. Rolls 31–99 give 1 (69%), 16–30 give 2 (15%), 9–15 give 3 (7%), 4–8 give 4
    /// (5%), 1–3 give 5 to 8 (3%), and 0 gives 6 to 10 (1%). Example: a roll of 12 returns 3.
    /// </summary>
    int JianBingShuZhiSuiJi()
    {
        int jianbingsuijishuzhi = 1;
        int jibingshuzhi = Random.Range(0, 100);
        if (jibingshuzhi > 30)
        {
            jianbingsuijishuzhi = Random.Range(1, 2);
        }
        else if (jibingshuzhi > 15 && jibingshuzhi <= 30)
        {
            jianbingsuijishuzhi = Random.Range(2, 3);
        }
        else if (jibingshuzhi > 8 && jibingshuzhi <= 15)
        {
            jianbingsuijishuzhi = Random.Range(3, 4);
        }
        else if (jibingshuzhi > 3 && jibingshuzhi <= 8)
        {
            jianbingsuijishuzhi = Random.Range(4, 5);
        }
        else if (jibingshuzhi > 0 && jibingshuzhi <= 3)
        {
            jianbingsuijishuzhi = Random.Range(5, 9);
        }
        else if(jibingshuzhi == 0)
        {
            jianbingsuijishuzhi = Random.Range(6, 11);
        }
        return jianbingsuijishuzhi;
    }

    /// <summary>
    /// A first roll above 66 (33 of 100 values) fills bonus slots from index 0; otherwise slot 0
    /// gets the no-bonus marker. fujiashuxingchushi sets how many slots: below 2 fills every slot,
    /// 2–5 all but one, 6–11 all but two, 12–21 all but three, 22 and up all but four. Each slot
    /// gets a random label, and labels can repeat. One shared fujiashuxinggailv sets every value:
    /// below 2 gives 3–10, 2–7 gives 1–5, 8–17 gives 1–3, 18–31 gives 1–2, anything else gives 1.
    /// </summary>
    void FuJiaShuXingSuiJi()
    {
        if (Random.Range(0,100) > 66)
        {
            int fujiashuxingchushi = Random.Range(0, 100);
            int fujiashuxinggailv = Random.Range(0, 100);
            if (fujiashuxingchushi < 2)
            {
                for (int i = 0; i < FuJiaText.Length; i++)
                {
                    FuJiaText[i].text = FujiashuxingText[Random.Range(0, 5)];
                    if ((fujiashuxinggailv < 2))
                    {
                        FuJiashuzhiText[i].text = Random.Range(3, 11).ToString();
                    }
                    else if ((fujiashuxinggailv >= 2) && (fujiashuxinggailv < 8))
                    {
                        FuJiashuzhiText[i].text = Random.Range(1, 6).ToString();
                    }
                    else if ((fujiashuxinggailv >= 8) && (fujiashuxinggailv < 18))
                    {
                        FuJiashuzhiText[i].text = Random.Range(1, 4).ToString();
                    }
                    else if ((fujiashuxinggailv >= 18) && (fujiashuxinggailv < 32))
                    {
                        FuJiashuzhiText[i].text = Random.Range(1, 3).ToString();
                    }
                    else FuJiashuzhiText[i].text = 1.ToString();
                }
            }
            if (fujiashuxingchushi >= 2 && fujiashuxingchushi < 6)
            {
                // Starting i at 1 and writing to i − 1 keeps the filled slots packed from index 0.
                // The loader depends on this, because it stops at the first empty slot.
                for (int i = 1; i < FuJiaText.Length; i++)
                {
                    FuJiaText[i - 1].text = FujiashuxingText[Random.Range(0, 5)];
                    if ((fujiashuxinggailv < 2))
                    {
                        FuJiashuzhiText[i - 1].text = Random.Range(3, 11).ToString();
                    }
                    else if ((fujiashuxinggailv >= 2) && (fujiashuxinggailv < 8))
                    {
                        FuJiashuzhiText[i - 1].text = Random.Range(1, 6).ToString();
                    }
                    else if ((fujiashuxinggailv >= 8) && (fujiashuxinggailv < 18))
                    {
                        FuJiashuzhiText[i - 1].text = Random.Range(1, 4).ToString();
                    }
                    else if ((fujiashuxinggailv >= 18) && (fujiashuxinggailv < 32))
                    {
                        FuJiashuzhiText[i - 1].text = Random.Range(1, 3).ToString();
                    }
                    else FuJiashuzhiText[i - 1].text = 1.ToString();
                }
            }
            if (fujiashuxingchushi >= 6 && fujiashuxingchushi < 12)
            {
                for (int i = 2; i < FuJiaText.Length; i++)
                {
                    FuJiaText[i - 2].text = FujiashuxingText[Random.Range(0, 5)];
                    if ((fujiashuxinggailv < 2))
                    {
                        FuJiashuzhiText[i - 2].text = Random.Range(3, 11).ToString();
                    }
                    else if ((fujiashuxinggailv >= 2) && (fujiashuxinggailv < 8))
                    {
                        FuJiashuzhiText[i - 2].text = Random.Range(1, 6).ToString();
                    }
                    else if ((fujiashuxinggailv >= 8) && (fujiashuxinggailv < 18))
                    {
                        FuJiashuzhiText[i - 2].text = Random.Range(1, 4).ToString();
                    }
                    else if ((fujiashuxinggailv >= 18) && (fujiashuxinggailv < 32))
                    {
                        FuJiashuzhiText[i - 2].text = Random.Range(1, 3).ToString();
                    }
                    else FuJiashuzhiText[i - 2].text = 1.ToString();
                }
            }
            // Example with five bonus slots: fujiashuxingchushi 15 lands here and fills slots 0
            // and 1 only.
            if (fujiashuxingchushi >= 12 && fujiashuxingchushi < 22)
            {
                for (int i = 3; i < FuJiaText.Length; i++)
                {
                    FuJiaText[i-3].text = FujiashuxingText[Random.Range(0, 5)];
                    if ((fujiashuxinggailv < 2))
                    {
                        FuJiashuzhiText[i-3].text = Random.Range(3, 11).ToString();
                    }
                    else if ((fujiashuxinggailv >= 2) && (fujiashuxinggailv < 8))
                    {
                        FuJiashuzhiText[i-3].text = Random.Range(1, 6).ToString();
                    }
                    else if ((fujiashuxinggailv >= 8) && (fujiashuxinggailv < 18))
                    {
                        FuJiashuzhiText[i-3].text = Random.Range(1, 4).ToString();
                    }
                    else if ((fujiashuxinggailv >= 18) && (fujiashuxinggailv < 32))
                    {
                        FuJiashuzhiText[i-3].text = Random.Range(1, 3).ToString();
                    }
                    else FuJiashuzhiText[i-3].text = 1.ToString();
                }
            }
            if (fujiashuxingchushi >= 22)
            {
                for (int i = 4; i < FuJiaText.Length; i++)
                {
                    FuJiaText[i - 4].text = FujiashuxingText[Random.Range(0, 5)];
                    if ((fujiashuxinggailv < 2))
                    {
                        FuJiashuzhiText[i - 4].text = Random.Range(3, 11).ToString();
                    }
                    else if ((fujiashuxinggailv >= 2) && (fujiashuxinggailv < 8))
                    {
                        FuJiashuzhiText[i - 4].text = Random.Range(1, 6).ToString();
                    }
                    else if ((fujiashuxinggailv >= 8) && (fujiashuxinggailv < 18))
                    {
                        FuJiashuzhiText[i - 4].text = Random.Range(1, 4).ToString();
                    }
                    else if ((fujiashuxinggailv >= 18) && (fujiashuxinggailv < 32))
                    {
                        FuJiashuzhiText[i - 4].text = Random.Range(1, 3).ToString();
                    }
                    else FuJiashuzhiText[i - 4].text = 1.ToString();
                }
            }
        }
        else
        {
            // Only slot 0 gets the marker; the other slots stay blank from ChouJiangAN. SaveJian
            // stores the marker so the loader can recognize it and drop it.
            FuJiaText[0].text = "无附加属性";
        }
        
        // Both branches reach this line, which ends the roll that ChouJiangAN started.
        ChouJiangANKG.interactable = true;
    }

    /// <summary>
    /// Applies the last rolled sprites to the resolvers by sprite name, then saves the numbers and
    /// bonus slots as currently shown.
    /// </summary>
    public void JianTongBu()
    {
        JianshenRES.SetCategoryAndLabel(JianshenRES.GetCategory(), JianShensp[JSindxsave].name);
        JianbingRES.SetCategoryAndLabel(JianbingRES.GetCategory(), JianBingsp[JBindxsave].name);
        SaveJian();
    }

    /// <summary>
    /// Writes the shown roll to PlayerPrefs: J_GJ takes Shuzhitext[1] and J_JT takes Shuzhitext[0].
    /// int.Parse throws on text that is not an integer.
    /// </summary>
    public void SaveJian()
    {
        PlayerPrefs.SetInt("J_GJ", int.Parse(Shuzhitext[1].text));
        PlayerPrefs.SetInt("J_JT", int.Parse(Shuzhitext[0].text));
        PlayerPrefs.SetInt("J_JB", JBindxsave);
        PlayerPrefs.SetInt("J_JS", JSindxsave);
        // Keys are 1-based (FuJiaTextSave1, FuJiaShuZhiTextSave1). A slot is kept when its value
        // text is non-empty and not "0", or when its label is the no-bonus marker, since && binds
        // before ||. A kept marker slot drops its value key. Every other slot loses both keys, so
        // slots this roll left unused don't reload an earlier roll's bonus.
        for (int i = 0; i < FuJiashuzhiText.Length; i++)
        {
            if (FuJiashuzhiText[i].text != null && FuJiashuzhiText[i].text != "" && FuJiashuzhiText[i].text != "0" || FuJiaText[i].text == "无附加属性")
            {
                PlayerPrefs.SetString("FuJiaTextSave" + (i + 1).ToString(), FuJiaText[i].text);
                if (FuJiaText[i].text != "无附加属性")
                {
                    PlayerPrefs.SetInt("FuJiaShuZhiTextSave" + (i + 1).ToString(), int.Parse(FuJiashuzhiText[i].text));
                }
                else
                {
                    PlayerPrefs.DeleteKey("FuJiaShuZhiTextSave" + (i + 1).ToString());
                }
            }
            else
            {
                PlayerPrefs.DeleteKey("FuJiaTextSave" + (i + 1).ToString());
                PlayerPrefs.DeleteKey("FuJiaShuZhiTextSave" + (i + 1).ToString());
            }
        }
    }

    /// <summary>
    /// Loads the saved roll at Start. Missing keys read as 0, so a first run shows the index-0
    /// sprites and zero numbers. GongJiLi is set to J_GJ, while J_JT is added onto JiTuiLi. The
    /// loops below then add each saved bonus onto its matching JiNengZTSC stat.
    /// </summary>
    void chushihuashuxing()
    {
        JianshenRES.SetCategoryAndLabel(JianshenRES.GetCategory(), JianShensp[PlayerPrefs.GetInt("J_JS")].name);
        JianbingRES.SetCategoryAndLabel(JianbingRES.GetCategory(), JianBingsp[PlayerPrefs.GetInt("J_JB")].name);
        yulanJian[0].sprite = JianShensp[PlayerPrefs.GetInt("J_JS")];
        yulanJian[1].sprite = JianBingsp[PlayerPrefs.GetInt("J_JB")];
        BuyYuLanJian[0].sprite = JianShensp[PlayerPrefs.GetInt("J_JS")];
        BuyYuLanJian[1].sprite = JianBingsp[PlayerPrefs.GetInt("J_JB")];
        JiNengZTSC.GongJiLi = PlayerPrefs.GetInt("J_GJ");
        JiNengZTSC.JiTuiLi += PlayerPrefs.GetInt("J_JT");
        Shuzhitext[0].text = PlayerPrefs.GetInt("J_JT").ToString();
        Shuzhitext[1].text = PlayerPrefs.GetInt("J_GJ").ToString();
        RenWuShuXingGongJIJItui[0].text = PlayerPrefs.GetInt("J_GJ").ToString();
        RenWuShuXingGongJIJItui[1].text = PlayerPrefs.GetInt("J_JT").ToString();
        // Deletes a marker slot's keys so the no-bonus marker is never reloaded. Also deletes any
        // slot whose value reads 0, which is how a missing value key reads.
        for (int i = 0; i < FuJiashuzhiText.Length; i++)
        {
            if (PlayerPrefs.GetString("FuJiaTextSave" + (i + 1).ToString()) == "无附加属性")
            {
                PlayerPrefs.DeleteKey("FuJiaTextSave" + (i + 1).ToString());
                PlayerPrefs.DeleteKey("FuJiaShuZhiTextSave" + (i + 1).ToString());
            }
            else if (PlayerPrefs.GetInt("FuJiaShuZhiTextSave" + (i + 1).ToString()).ToString()==null || PlayerPrefs.GetInt("FuJiaShuZhiTextSave" + (i + 1).ToString()).ToString()=="" || PlayerPrefs.GetInt("FuJiaShuZhiTextSave" + (i + 1).ToString()).ToString()== "0")
            {
                PlayerPrefs.DeleteKey("FuJiaTextSave" + (i + 1).ToString());
                PlayerPrefs.DeleteKey("FuJiaShuZhiTextSave" + (i + 1).ToString());
            }
        }
        // Copies saved slots into the roll panel texts and the character stat texts, stopping at
        // the first slot whose value reads 0. This only works because saved slots are packed from
        // index 0.
        for (int i = 0; i < FuJiashuzhiText.Length; i++)
        {
            if (PlayerPrefs.GetInt("FuJiaShuZhiTextSave" + (i + 1).ToString()).ToString() == "")
            {
                break;
            }
            else if (PlayerPrefs.GetInt("FuJiaShuZhiTextSave" + (i + 1).ToString()).ToString() == "0")
            {
                break;
            }
            else if (PlayerPrefs.GetInt("FuJiaShuZhiTextSave" + (i + 1).ToString()).ToString() == null)
            {
                break;
            }
            else
            {
                FuJiaText[i].text = PlayerPrefs.GetString("FuJiaTextSave" + (i + 1).ToString());
                FuJiashuzhiText[i].text = PlayerPrefs.GetInt("FuJiaShuZhiTextSave" + (i + 1).ToString()).ToString();
                RenWuShuXingTextMZ[i].text = PlayerPrefs.GetString("FuJiaTextSave" + (i + 1).ToString());
                RenWuShuXingTextSZ[i].text = PlayerPrefs.GetInt("FuJiaShuZhiTextSave" + (i + 1).ToString()).ToString();
            }
        }

        // Adds each shown bonus to the JiNengZTSC field its label names. A label outside
        // FujiashuxingText adds nothing, and text that fails TryParse gives 0.
        for (int i = 0; i < FuJiashuzhiText.Length; i++)
        {
            if (RenWuShuXingTextSZ[i].text!="")
            {
                int.TryParse(RenWuShuXingTextSZ[i].text, out int shuzhizhuanhuan);

                if (RenWuShuXingTextMZ[i].text=="攻击：")
                {
                    JiNengZTSC.GongJiLi += shuzhizhuanhuan;
                }
                if (RenWuShuXingTextMZ[i].text == "击退：")
                {
                    JiNengZTSC.JiTuiLi += shuzhizhuanhuan;
                }
                if (RenWuShuXingTextMZ[i].text == "吸血：")
                {
                    JiNengZTSC.XiXueGailv += shuzhizhuanhuan;
                }
                if (RenWuShuXingTextMZ[i].text == "光波：")
                {
                    JiNengZTSC.DianCiPaoGaiLv += shuzhizhuanhuan;
                }
                if (RenWuShuXingTextMZ[i].text == "电光：")
                {
                    JiNengZTSC.DianGaiLv += shuzhizhuanhuan;
                }
            }
        }
    }

    /// <summary>
    /// Both stages are polled every frame, and each does nothing unless its flag is set.
    /// </summary>
    void Update()
    {
        JianBingSuiJi();
        JianShenSuiJi();
    }
}
