/*
 * Controls the main camera. Each frame it runs a short random shake whenever the shared
 * JiNengZTSC.zdkg flag is set. It also offers a public reset of focal length, rotation and
 * position, plus helpers that move the camera or the player to fixed positions.
 */
using UnityEngine;

public class Camer : MonoBehaviour
{
    private Camera ccamera;  //摄像机信息
    private Animator animator;  //动画
    private GameObject players;  //玩家
    private float xjzd;  //震动
    private Vector3 deltaPos;  //位置

    // Start is called before the first frame update
    void Start()
    {
        ccamera = transform.GetComponent<Camera>();
        animator = transform.GetComponent<Animator>();
        animator.updateMode = AnimatorUpdateMode.UnscaledTime;
        players = GameObject.Find("Players");
    }
    //重置摄像机的方法
    public void CamerHuiFu()
    {
        //重置摄像机的焦距
        ccamera.focalLength = 22;
        //重置摄像机的旋转
        transform.localEulerAngles = new Vector3(0, 0, 0);
        //指定摄像机重置位置
        transform.position = new Vector3(0, 0, -10);
    }
    //相机震动的方法
    private void xiangjidoudong()
    {
        //判断震动开关是否开启
        if (JiNengZTSC.zdkg == true)
        {
            // Uses scaled delta time, so while Time.timeScale is 0 the shake never ends.
            xjzd += Time.deltaTime;
            //震动公式
            ccamera.transform.localPosition -= deltaPos;
            // Removing the previous offset before adding a new one keeps the camera jittering
            // around its rest point instead of drifting. Each offset stays within 0.1 units.
            deltaPos = Random.insideUnitSphere / 10;
            ccamera.transform.localPosition += deltaPos;

            //震动时长
            if(xjzd > 0.1f)
            {
                // After more than 0.1 seconds the camera snaps back and the flag is cleared, so
                // each setting of zdkg gives one brief shake.
                ccamera.transform.localPosition = new Vector3(0, 0, -10);
                deltaPos = Vector3.zero;
                xjzd = 0;
                JiNengZTSC.zdkg = false;
            }
        }
    }
    //障眼法返回的方法
    private void huanyuan()
    {
        //指定玩家位置到场景1
        transform.position = new Vector3(0, 0, -10);
        //开启动画
        animator.Play("New State");
    }
    private void playerweizhi()
    {
        //指定玩家位置到场景2
        players.transform.position = new Vector3(0, 1.55f, 0);
    }
    // Update is called once per frame
    void Update()
    {
        xiangjidoudong();
    }
}
