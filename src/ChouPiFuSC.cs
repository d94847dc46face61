/*
 * Runs a paid random draw of appearance pieces for the shentiRES, jiaoRES and maoziRES resolvers.
 * Start writes default labels for any missing PlayerPrefs keys and applies the saved labels.
 * ChouWaiGuanKG pays 22 ZuanShi and arms the spin that Update drives through choujiang. A drawn
 * piece is only displayed until baocunwaiguan saves the current labels. guanbiwaiguanPanel
 * reapplies the saved labels, which drops an unsaved draw, and quchuwaiguan shows the default
 * labels without saving them.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Experimental.U2D.Animation;

public class ChouPiFuSC : MonoBehaviour
{
    /// <summary>
    /// Sixteen highlight slots, matched by index to the waiguan images whose sprite names become
    /// labels.
    /// </summary>
    public Image[] waiguanyanse;
    public Image[] waiguan;
    public SpriteResolver shentiRES;
    public SpriteResolver jiaoRES;
    public SpriteResolver maoziRES;

    float yc;
    float RandomTime;
    bool choupifubool;

    GameObject XinXiPlan;

    int i;
    int z;

    Color yuanshise;
    
    void Start()
    {
        XinXiPlan = GameObject.Find("Canvas/XinXiPanel");
        yuanshise = waiguanyanse[0].color;
        if (PlayerPrefs.GetString("shentiwaiguan") == "")
        {
            PlayerPrefs.SetString("shentiwaiguan", "player_moren");
        }
        if (PlayerPrefs.GetString("jiaowaiguan") == "")
        {
            PlayerPrefs.SetString("jiaowaiguan", "Kong");
        }
        if (PlayerPrefs.GetString("maoziwaiguan") == "")
        {
            PlayerPrefs.SetString("maoziwaiguan", "Kong");
        }
        shentiRES.SetCategoryAndLabel(shentiRES.GetCategory(), PlayerPrefs.GetString("shentiwaiguan"));
        jiaoRES.SetCategoryAndLabel(jiaoRES.GetCategory(), PlayerPrefs.GetString("jiaowaiguan"));
        maoziRES.SetCategoryAndLabel(maoziRES.GetCategory(), PlayerPrefs.GetString("maoziwaiguan"));
    }

    /// <summary>
    /// Ignored while a spin runs, so a second press can't charge again. With fewer than 22 ZuanShi
    /// it opens the info panel instead. The balance is saved either way.
    /// </summary>
    public void ChouWaiGuanKG()
    {
        if (choupifubool) return;
        if (JiNengZTSC.ZuanShi-22>=0)
        {
            JiNengZTSC.ZuanShi -= 22;
            for (int i=0;i<waiguanyanse.Length;i++)
            {
                waiguanyanse[i].color = yuanshise;
            }
            choupifubool = true;
        }
        else
        {
            XinXiPlan.GetComponent<InfoPanelController>().TanChuxinxiPanl();
        }
        PlayerPrefs.SetInt("SaveZuanShi", JiNengZTSC.ZuanShi);
    }

    private void choujiang()
    {
        if (choupifubool)
        {
            yc += Time.unscaledDeltaTime;
            RandomTime += Time.unscaledDeltaTime;
            // The highlight advances every 0.02 s over slots 0–15 plus one blank step, so a lap
            // takes 0.34 s. After 2 s a slot is picked.
            if (yc > 0.02f)
            {
                if (i != 16)
                {
                    waiguanyanse[i].color = Color.green;
                }
                if (i > 0)
                {
                    waiguanyanse[i - 1].color = yuanshise;
                }
                if (i == 16)
                {
                    waiguanyanse[15].color = yuanshise;
                    i = -1;
                }
                i += 1;
                yc = 0;
            }
            if (RandomTime > 2f)
            {
                RandomTime = 0;
                yc = 0;
                int suiji = Random.Range(0, 16);
                for (int i = 0; i < waiguanyanse.Length; i++)
                {
                    waiguanyanse[i].color = yuanshise;
                }
                waiguanyanse[suiji].color = Color.green;
                choupifubool = false;
                // The slot range picks the resolver: 0–3 shentiRES, 4–9 jiaoRES, 10–15 maoziRES.
                // Example: suiji 7 sets jiaoRES to the name of waiguan[7]'s sprite.
                if (suiji < 4)
                {
                    shentiRES.SetCategoryAndLabel(shentiRES.GetCategory(), waiguan[suiji].sprite.name);
                }
                if (suiji>=4&&suiji<10)
                {
                    jiaoRES.SetCategoryAndLabel(jiaoRES.GetCategory(), waiguan[suiji].sprite.name);
                }
                if (suiji >= 10 && suiji < 16)
                {
                    maoziRES.SetCategoryAndLabel(maoziRES.GetCategory(), waiguan[suiji].sprite.name);
                }
            }
        }
    }

    public void quchuwaiguan()
    {
        shentiRES.SetCategoryAndLabel(shentiRES.GetCategory(), "player_moren");
        jiaoRES.SetCategoryAndLabel(jiaoRES.GetCategory(), "Kong");
        maoziRES.SetCategoryAndLabel(maoziRES.GetCategory(), "Kong");
    }

    public void baocunwaiguan()
    {
        PlayerPrefs.SetString("shentiwaiguan", shentiRES.GetLabel());
        PlayerPrefs.SetString("jiaowaiguan", jiaoRES.GetLabel());
        PlayerPrefs.SetString("maoziwaiguan", maoziRES.GetLabel());
    }

    public void guanbiwaiguanPanel()
    {
        shentiRES.SetCategoryAndLabel(shentiRES.GetCategory(), PlayerPrefs.GetString("shentiwaiguan"));
        jiaoRES.SetCategoryAndLabel(jiaoRES.GetCategory(), PlayerPrefs.GetString("jiaowaiguan"));
        maoziRES.SetCategoryAndLabel(maoziRES.GetCategory(), PlayerPrefs.GetString("maoziwaiguan"));
    }

    void Update()
    {
        choujiang();
    }
}
