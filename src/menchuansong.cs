/*
 * Moves the player between two areas behind a transition animation. Clicking the portal or the
 * home button plays CJguodu1. CJguodu2 picks the destination from the player's height and toggles
 * the second camera. The home button also switches spawning off and disables itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class menchuansong : MonoBehaviour
{
    private Button gohomean;  //回城按钮
    private GameObject player; //玩家
    private Camera zhuxiangji; //主摄像机
    private Camera fuxiangji; //副摄像机
    private Animator animator; //遮罩动画
    // Start is called before the first frame update
    void Start()
    {
        //获取回城按钮的组件
        gohomean = GameObject.Find("Canvas/GoHomeButton").GetComponent<Button>();
        //获取玩家信息
        player = GameObject.Find("Players");
        //获取两个像机的信息
        zhuxiangji = GameObject.Find("Main Camera").GetComponent<Camera>();
        fuxiangji = GameObject.Find("Main Camera2").GetComponent<Camera>();
        //获取动画组件
        animator = GameObject.Find("Canvas/GuoDuCJ").GetComponent<Animator>();
    }
    public void OnMouseUp()
    {
        //点击传送门播放动画
        animator.Play("CJguodu1");
    }
    //切换场景2的方法
    private void CJguodu2()
    {
        //判断玩家y轴变量是否为正
        if(player.transform.position.y > 0)
        {
            //将玩家传送至场景1
            player.transform.position = new Vector3(0, -68.5f, 0);
            // Of the two drop points, only 1.55 lies above 0. A positive height therefore sends
            // the player to -68.5 with the second camera on; otherwise the player returns to 1.55
            // with spawning re-enabled.
            fuxiangji.enabled = true;
            JiNengZTSC.guaiwuzishaKG = false;
        }
        else
        {
            JiNengZTSC.shuaguaiKG = true;
            //将玩家传送至场景2
            player.transform.position = new Vector3(0, 1.55f, 0);
            fuxiangji.enabled = false;
        }
    }

    //返回基地
    public void GohomeAN()
    {
        JiNengZTSC.shuaguaiKG = false;
        JiNengZTSC.guaiwuzishaKG = true;
        animator.Play("CJguodu1");
        gohomean.interactable = false;
        // A fill amount of 0 empties the button image. This script never restores the fill or
        // interactable.
        gohomean.image.fillAmount = 0;
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
