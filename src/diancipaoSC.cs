/*
 * Holds small hooks that switch on JiNengZTSC.DianCiPaoKaiGuan or DianKaiGuan, play this object's
 * AudioSource, or start a camera shake; Update runs the shake. The shake only moves the camera for
 * objects named DianJN (over 0.4 s) or JnY (over 0.3 s). It ends by putting the camera back at (0,
 * 0, -10).
 */
using UnityEngine;

public class diancipaoSC : MonoBehaviour {
    //测试代码
    public Camera mainCamera;
    Vector3 deltaPos = Vector3.zero;

    float xjzd;
    bool zdkg=false;
    AudioSource audioSource;
    // Use this for initialization
    void Start () {
        mainCamera = GameObject.Find("Main Camera").GetComponent<Camera>();
        audioSource = GetComponent<AudioSource>();
    }
    void diancipaoBOOLdakai () {
        JiNengZTSC.DianCiPaoKaiGuan = true;
    }
    void dianBOOLdakai () {
        JiNengZTSC.DianKaiGuan = true;
    }
    void zhengdongBOOLdakai () {
        zdkg = true;
    }
    void bofangyinxiaoDCP () {
        audioSource.Play ();
    }


    void xiangjidoudong () {
        if (zdkg) {
            xjzd += Time.deltaTime;
            // Removing last frame's offset before adding a new one keeps the camera near its rest
            // point instead of drifting; each offset is at most 1/6 unit long.
            mainCamera.transform.localPosition -= deltaPos;
            if (this.name == "DianJN") {
                deltaPos = Random.insideUnitSphere / 6;
                mainCamera.transform.localPosition += deltaPos;
                if (xjzd > 0.4f) {
                    mainCamera.transform.localPosition = new Vector3 (0, 0, -10f);
                    xjzd = 0;
                    zdkg = false;
                }
            } else if (this.name == "JnY") {
                deltaPos = Random.insideUnitSphere / 6;
                mainCamera.transform.localPosition += deltaPos;
                if (xjzd > 0.3f) {
                    mainCamera.transform.localPosition = new Vector3 (0, 0, -10f);
                    xjzd = 0;
                    zdkg = false;
                }
            }
        }

    }

    void Update () {
        xiangjidoudong ();
    }
}
