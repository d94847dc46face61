/*
 * Turns a swipe into one of four rotations about z for this object. Update tracks a press with a
 * small state machine. Once the drag passes a threshold, toAddFingerAction picks the dominant axis
 * and sets the rotation, swapping up with down and left with right while JiNengZTSC.IsFanXiang is
 * true.
 */
using UnityEngine;

public class huadong : MonoBehaviour {

    /// <summary>
    /// Swipe threshold of 5% of the screen width, for example 54 px on a 1080 px screen; Start
    /// computes it again.
    /// </summary>
    float fingerActionSensitivity = Screen.width * 0.05f;
    float fingerBeginX, fingerBeginY;
    float fingerCurrentX, fingerCurrentY;
    float fingerSegmentX, fingerSegmentY;
    /// <summary>
    /// NULL waits for a press, TOUCH measures the drag, and ADD blocks further turns until release.
    /// </summary>
    int fingerTouchState;

    const int FINGER_STATE_NULL = 0;
    const int FINGER_STATE_TOUCH = 1;
    const int FINGER_STATE_ADD = 2;

    void Start () {
        fingerActionSensitivity = Screen.width * 0.05f;
        fingerBeginX = 0f; fingerBeginY = 0f;
        fingerCurrentX = 0f; fingerCurrentY = 0f;
        fingerSegmentX = 0f; fingerSegmentY = 0f;
        fingerTouchState = FINGER_STATE_NULL;
    }

    void Update () {
        // Mouse0 also fires for touches, since Unity maps the first touch to the mouse by default.
        if (Input.GetKeyDown (KeyCode.Mouse0) && fingerTouchState == FINGER_STATE_NULL) {
            fingerTouchState = FINGER_STATE_TOUCH;
            fingerBeginX = Input.mousePosition.x;
            fingerBeginY = Input.mousePosition.y;
        }
        if (fingerTouchState == FINGER_STATE_TOUCH) {
            fingerCurrentX = Input.mousePosition.x;
            fingerCurrentY = Input.mousePosition.y;
            fingerSegmentX = fingerCurrentX - fingerBeginX;
            fingerSegmentY = fingerCurrentY - fingerBeginY;
        }
        // Compares squared lengths to skip a square root: a drag of (40, 40) gives 3200, which is
        // over 54² = 2916, so it counts.
        if ((fingerTouchState == FINGER_STATE_TOUCH) && (fingerSegmentX * fingerSegmentX + fingerSegmentY * fingerSegmentY > fingerActionSensitivity * fingerActionSensitivity)) {
            toAddFingerAction ();
        }
        if (Input.GetKeyUp (KeyCode.Mouse0)) {
            fingerTouchState = FINGER_STATE_NULL;
        }
    }

    void toAddFingerAction () {
        fingerTouchState = FINGER_STATE_ADD;
        // Ties go to vertical: when |x| equals |y|, x is zeroed.
        if (Mathf.Abs (fingerSegmentX) > Mathf.Abs (fingerSegmentY)) { fingerSegmentY = 0; } else { fingerSegmentX = 0; }
        // The timeScale check blocks turning while the game is paused at 0.
        if (fingerSegmentX == 0 && Time.timeScale >= 0.1f) {
            if (fingerSegmentY > 0) {
                if (JiNengZTSC.IsFanXiang) {
                    transform.rotation = Quaternion.Euler (0, 0, 180);
                } else {
                    transform.rotation = Quaternion.Euler (0, 0, 0);
                }
                return;
            } else {
                if (JiNengZTSC.IsFanXiang) {
                    transform.rotation = Quaternion.Euler (0, 0, 0);
                } else {
                    transform.rotation = Quaternion.Euler (0, 0, 180);
                }
                return;
            }
        }
        if (fingerSegmentY == 0 && Time.timeScale >= 0.1f) {
            if (fingerSegmentX > 0) {
                if (JiNengZTSC.IsFanXiang) {
                    transform.rotation = Quaternion.Euler (0, 0, 90);
                } else {
                    transform.rotation = Quaternion.Euler (0, 0, 270);
                }
                return;
            } else {
                if (JiNengZTSC.IsFanXiang) {
                    transform.rotation = Quaternion.Euler (0, 0, 270);
                } else {
                    transform.rotation = Quaternion.Euler (0, 0, 90);
                }
                return;
            }
        }
    }

}
