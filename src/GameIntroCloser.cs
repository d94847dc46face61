/*
 * Shows or hides the intro image under Canvas/Image by moving it between local x 0 and x -2850,
 * keeping y at -19.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.EventSystems;
public class GameIntroCloser : MonoBehaviour {
    //游戏开始界面提示介绍小游戏纵版横放界面
     RectTransform youxijieshao;
    void Start () {
        youxijieshao = GameObject.Find("Canvas/Image").GetComponent<RectTransform>();
    }
    public void OpenIntro(){
        youxijieshao.localPosition=new Vector3(0,-19,0);
    }
    public void CloseIntro(){
      youxijieshao.localPosition=new Vector3(-2850,-19,0);  
    }

      void Update()
    {

    }
}
