/*
 * Toggles ChouPiFuPanel on each tap. When the panel sits at local x 0 it plays one clip, otherwise
 * it plays the other, so each tap flips its state.
 */
using UnityEngine;
using UnityEngine.UI;

public class LotteryPanelToggle : MonoBehaviour {
    RectTransform ChouJiangPanl;
    Animator animator;

    void Start () {
        animator = GameObject.Find ("Canvas/ChouPiFuPanel").GetComponent<Animator> ();
        ChouJiangPanl = GameObject.Find ("Canvas/ChouPiFuPanel").GetComponent<RectTransform> ();

    }

    public void OnMouseUp () {
        if (ChouJiangPanl.localPosition.x == 0) {
            animator.Play ("ChouPiFuDHH");
        } else {
            animator.Play ("ChouPiFuDH");
        }
    }

    void Update () {

    }
}
