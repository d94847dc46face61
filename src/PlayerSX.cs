/*
 * Reacts when an enemy touches the player. Each diren hit plays one of three attack animations at
 * random. When their shared switches are on, it also rolls for the cannon and lightning skills
 * using the chances bought in BuySC. Every frame it sets both 2D lights' intensity from
 * JiNengZTSC.QiangHua.
 */
using UnityEngine;
using UnityEngine.Experimental.Rendering.Universal;

public class PlayerSX : MonoBehaviour
{
    private Animator playerDH;  //玩家动画
    private Animator diancipao;  //电磁炮动画
    private Animator dian;  //电动画
    private GameObject diancipaofangxiang;  //电磁炮方向
    public Light2D dengguang1;  //灯光1
    public Light2D dengguang2;  //灯光2

    // Start is called before the first frame update
    void Start()
    {
        playerDH = GetComponent<Animator>();
        diancipaofangxiang = GameObject.Find("Grid/DiancipaoFangXiang");
        diancipao = GameObject.Find("Grid/DiancipaoFangXiang/JnY").GetComponent<Animator>();
        dian = GameObject.Find("Grid/DianJN").GetComponent<Animator>();
        playerDH.updateMode = AnimatorUpdateMode.UnscaledTime;
    }

    //碰到敌人的方法
    void OnTriggerEnter2D(Collider2D collider)
    {
        //如果碰到的是敌人
        if (collider.tag == "diren")
        {
            //随机生成三个攻击动画
            int jilu = Random.Range(0, 3);
            // Random.Range(0, 3) gives 0, 1 or 2, so exactly one branch runs.
            if (jilu == 0)
            {
                playerDH.Play("PlayerDH_GJ1");
            }
            else if (jilu == 1)
            {
                playerDH.Play("PlayerDH_GJ2");
            }
            else if (jilu == 2)
            {
                playerDH.Play("PlayerDH_GJ3");
            }


            //判断是否开启电磁炮
            if(JiNengZTSC.DianCiPaoKaiGuan==true)
            {
                diancipaopanduan();
            }
            //判断是否开启电
            if (JiNengZTSC.DianKaiGuan == true)
            {
                dianpanduan();
            }
        }
    }
    //电磁炮判断的方法
    private void diancipaopanduan()
    {
        //判断是否开启电磁炮
        if (Random.Range(0, 101) <= JiNengZTSC.DianCiPaoGaiLv && JiNengZTSC.BDJN_diancipaobool == true)
        {
            // Random.Range(0, 101) yields 0 to 100, so a chance of 10 fires on 11 of 101 outcomes.
            // Firing clears DianCiPaoKaiGuan, so there is no further shot until the switch is set
            // again.
            JiNengZTSC.InfoIndex = 1;
            JiNengZTSC.DianCiPaoKaiGuan = false;
            // The cannon pivot copies the player's current z rotation, so the shot points where
            // the player faces.
            diancipaofangxiang.transform.localEulerAngles = new Vector3(0, 0, transform.localEulerAngles.z);
            diancipao.SetTrigger("diancipaotrg");
        }
    }
    //电判断的方法
    private void dianpanduan()
    {
        //判断是否开启电
        if (Random.Range(0, 101) <= JiNengZTSC.DianGaiLv && JiNengZTSC.BDJN_dianbool == true && JiNengZTSC.BDJN_dianlengque > 4)
        {
            // Lightning also needs its cooldown above 4, and firing resets the cooldown to 0.
            JiNengZTSC.BDJN_dianlengque = 0;
            JiNengZTSC.InfoIndex = 2;
            JiNengZTSC.DianKaiGuan = false;
            dian.SetTrigger("diantrg");
        }
    }
    //打开灯光的方法
    private void DaoGuang()
    {
        //调整灯光亮的高低
        dengguang1.intensity = JiNengZTSC.QiangHua * 0.1f;
        // Example: QiangHua 10 gives both lights an intensity of 1.0.
        dengguang2.intensity = JiNengZTSC.QiangHua * 0.1f;
    }
    // Update is called once per frame
    void Update()
    {
        DaoGuang();
    }
}
