/*
 * Makes a UI element follow the pointer while it is dragged, by turning the screen point into a
 * world point on the element's plane. When that conversion fails, the element stays where it was.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class fangxiangjianYDSC : MonoBehaviour, IDragHandler {

    RectTransform curRecTran;
    private void Awake () {
        curRecTran = transform.GetComponent<RectTransform> ();
    }
    public void OnDrag (PointerEventData eventData) {
        Vector3 worldPos;
        if (RectTransformUtility.ScreenPointToWorldPointInRectangle (curRecTran, eventData.position, eventData.pressEventCamera, out worldPos)) {
            curRecTran.position = worldPos;
        }
    }
}
