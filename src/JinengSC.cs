/*
 * One class runs two different buttons and picks its behaviour by the GameObject's name.
 * "JiNengButton" drives a timed skill that enlarges the player's BoxCollider2D and sets an
 * animator flag. "ShiJianHuanDongButton" spends charges to slow game time. Start caches only the
 * references the named button uses, so the others stay null on that object.
 */
using UnityEngine;
using UnityEngine.UI;

public class JinengSC : MonoBehaviour
{
    private Animator PlayerJNobject;
    private CanvasGroup BR;
    private CanvasGroup ShiJianHuanDongBR;
    private Text shijianhuandongcishuText;

    private BoxCollider2D PlayerBox;
    private Image jinengcao;
    private bool jinengKG;


    void Start()
    {
        BR = GetComponent<CanvasGroup>();

        if (gameObject.name == "JiNengButton")
        {
            jinengcao = GetComponent<Image>();
             PlayerJNobject = GameObject.Find("Players/jineng").GetComponent<Animator>();
             PlayerBox = GameObject.Find("Players").GetComponent<BoxCollider2D>();
        }
        else if(gameObject.name == "ShiJianHuanDongButton")
        {
            shijianhuandongcishuText = transform.Find("Text").GetComponent<Text>();
        }
    }


    private void jinengguanli()
    {
        

       // The button becomes clickable once the fill is full; this class never raises the fill.
       if (jinengcao.fillAmount >= 1)
        {
            BR.interactable = true; 
        }
    }
    public void shifangjinengKG()
    {
        // The collider grows to 1.2 by 1.2 at zero offset, and clicks are blocked until
        // jinengshifang ends the skill.
        PlayerBox.size = new Vector2(1.2f, 1.2f);
        PlayerBox.offset = new Vector2(0, 0);
        jinengcao.fillAmount = 0;
        BR.blocksRaycasts = false;
        jinengKG = true;
    }

    public void ShiJianHuanDongKG()
    {
        // Each press uses one charge and sets timeScale to 0.3. ShiJianHuanDongTime is lowered by
        // 3 unless it is already 0.
        if (JiNengZTSC.ShiJianHuanDongCiShu > 0)
        {
            JiNengZTSC.ShiJianHuanDongCiShu = JiNengZTSC.ShiJianHuanDongCiShu - 1;
            Time.timeScale = 0.3f;
            BR.alpha = 1;
            JiNengZTSC.ShiJianHuanDongBool = true;
            if (JiNengZTSC.ShiJianHuanDongTime == 0)
            {
                JiNengZTSC.ShiJianHuanDongTime = 0;
            }
            else
            {
                JiNengZTSC.ShiJianHuanDongTime = JiNengZTSC.ShiJianHuanDongTime - 3;
            }
        }
    }
    private void shijianhuandongxianshi()
    {
        shijianhuandongcishuText.text = JiNengZTSC.ShiJianHuanDongCiShu.ToString();
        
        // With no charges left, the button is invisible and ignores clicks.
        if (JiNengZTSC.ShiJianHuanDongCiShu > 0)
        {
            BR.blocksRaycasts = true;
            BR.alpha = 1;
        }
        else
        {
            BR.blocksRaycasts = false;
            BR.alpha = 0;
        }
    }

    private void jinengshifang()
    {
        if (jinengKG)
        {
            // Time.deltaTime is scaled, so under a 0.3 time scale the skill lasts longer in real
            // time. When DunTime reaches DunDcTime, the timer resets and the collider returns to
            // 0.3 by 0.3 at offset 0.58.
            JiNengZTSC.DunTime += Time.deltaTime;
           
            PlayerJNobject.SetBool("jineng", true);
      
            if (JiNengZTSC.DunTime >= JiNengZTSC.DunDcTime)
            {
               
              JiNengZTSC.DunTime = 0;
              PlayerBox.size = new Vector2(0.3f, 0.3f);
              PlayerBox.offset = new Vector2(0, 0.58f);
              jinengKG = false;
              PlayerJNobject.SetBool("jineng", false);
              BR.interactable = false;
              jinengcao.fillAmount = 0;
              BR.blocksRaycasts = true;
              
            }
        }
    }
    void Update()
    {
        if (this.gameObject.name == "JiNengButton")
        {
            jinengguanli();
            jinengshifang();
        }
        else if (this.gameObject.name == "ShiJianHuanDongButton")
        {
            shijianhuandongxianshi();
        }
    }
}
