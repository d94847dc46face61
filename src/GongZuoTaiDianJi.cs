/*
 * Clicking this object toggles the QiangHuaUI panel. At a local x of exactly 0 it plays
 * QiangHuaUIDHH, and anywhere else QiangHuaUIDHL, so the panel's exact resting position decides
 * the direction.
 */
using UnityEngine;

public class GongZuoTaiDianJi : MonoBehaviour
{
    RectTransform  QiangHuaPanl;//位置

    Animator animator;
    void Start ()
    {
        animator=GameObject.Find("Canvas/QiangHuaUI").GetComponent<Animator>();
        QiangHuaPanl =GameObject.Find("Canvas/QiangHuaUI").GetComponent<RectTransform>();
    }

    public void OnMouseUp()
    {
         if(QiangHuaPanl.localPosition.x == 0)
            {
                animator.Play("QiangHuaUIDHH");
            }
            else
            {
                animator.Play("QiangHuaUIDHL");
            }
        
    }

    void Update ()
    {

    }
}
