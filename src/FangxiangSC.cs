/*
 * Turns the player by setting its z rotation, and shows or hides the movement buttons. The four
 * direction handlers write absolute angles to the object named Players (up 0, down 180, left 90,
 * right 270), replacing any earlier rotation. FXkg checks this object's own CanvasGroup: while it
 * is interactable, the AnJianIM group stops taking input and fangxiangjianDHl plays; otherwise
 * input returns and fangxiangjianDHh plays.
 */
using UnityEngine;

public class FangxiangSC : MonoBehaviour
{
    // Start is called before the first frame update
    private Animator fangxiangjian;
    private CanvasGroup yidonganjian;
    private CanvasGroup cg;
    private GameObject Player;
    void Start()
    {
        Player = GameObject.Find("Players");
        fangxiangjian = GetComponent<Animator>();
        cg =GetComponent<CanvasGroup>();
        yidonganjian=GameObject.Find("Canvas/AnJianIM").GetComponent<CanvasGroup>();
    }
    public void FXshang()
    {
        Player.transform.localEulerAngles = new Vector3(0,0,0);
    }
    public void FXxia()
    {
        Player.transform.localEulerAngles = new Vector3(0,0,180);
    }
    public void FXzuo()
    {
        Player.transform.localEulerAngles = new Vector3(0,0,90);
    }
    public void FXyou()
    {
        Player.transform.localEulerAngles = new Vector3(0,0,270);
    }

    public void FXkg(){
        if(cg.interactable){
            yidonganjian.interactable=false;
            yidonganjian.blocksRaycasts=false;
            fangxiangjian.Play("fangxiangjianDHl");
        }else{
          yidonganjian.interactable=true;
          yidonganjian.blocksRaycasts=true;
          fangxiangjian.Play("fangxiangjianDHh");
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
