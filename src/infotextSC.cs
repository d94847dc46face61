/*
 * Spawns one buff UI prefab under this object when JiNengZTSC.InfoIndex holds an index of 0 or
 * more. It then sets the index to -2, so the same prefab is not spawned again next frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class infotextSC : MonoBehaviour {
    //BUFF出现的UI
    public GameObject[] infoTextogj;
    RectTransform transformrect;

     Image buffOne;
     Image buffTwo;
    // Use this for initialization
    void Start () {
    }


    void CloneInfoText () {
        if (JiNengZTSC.InfoIndex > -1) {
            GameObject a = Instantiate (infoTextogj[JiNengZTSC.InfoIndex], new Vector3 (0, 0, 0), transform.rotation);
            a.transform.SetParent (transform);
            // Reset after SetParent, which keeps the world position and scale by default.
            a.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (0, 0);
            a.GetComponent<RectTransform> ().localScale = new Vector3 (1f, 1f, 1f);
            JiNengZTSC.InfoIndex = -2;
        }
    }

    void Update () {
        CloneInfoText ();
    }
}
