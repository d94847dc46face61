/*
 * Fades in the panel under Canvas/Panel when the player's HP reaches 0 or StopAN is pressed, and
 * freezes time while it does. A button also toggles fast-forward. Update drives the fade with
 * unscaled time, because timeScale stays at 0 throughout.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UItanchu : MonoBehaviour {
    //玩家死了界面弹出脚本
    CanvasGroup PanelCanvasGroup;
    Text xuetiaoshuzi;
    bool UItanchuBool = false;
    bool zantingANbool;
    Button kuaijianAN;
    /// <summary>
    /// Fade progress; once it stays at 1 or more, the HP check stops firing again.
    /// </summary>
    float PanelAlpha = 0;
    void Start () {
        kuaijianAN = GameObject.Find ("Canvas/KuaiJianButton").GetComponent<Button> ();
        PanelCanvasGroup = GameObject.Find ("Canvas/Panel").GetComponent<CanvasGroup> ();
        xuetiaoshuzi = GameObject.Find ("Canvas/xuetiaobeijing/dangqianxueliang").GetComponent<Text> ();
    }
    void Uitanchuff () {
        // && binds before ||, so this reads (HP <= 0 and fade unfinished) or pause pressed.
        if (JiNengZTSC.PlayerHp <= 0 && PanelAlpha < 1f || zantingANbool) {
            UItanchuBool = true;
            Time.timeScale = 0;
            if (UItanchuBool) {
                // Rises by 2 per real second, so the panel reaches full alpha in 0.5 s; at 60 fps
                // each frame adds about 0.033.
                PanelAlpha += Time.unscaledDeltaTime * 2;
                PanelCanvasGroup.alpha = PanelAlpha;
                if (PanelAlpha >= 1f) {
                    PanelCanvasGroup.interactable = true;
                    PanelCanvasGroup.blocksRaycasts = true;
                    UItanchuBool = false;
                    zantingANbool = false;
                    // Resetting PanelAlpha only while PlayerCunHuo is true lets a later pause fade the
                    // panel in again.
                    if (JiNengZTSC.PlayerCunHuo == true) {
                        PanelAlpha=0;
                    }
                }
            }
        }
    }

    public void StopAN () {
        zantingANbool = true;
    }
    public void KuaiJianAN () {
        // Only the exact speeds 1 and 2 toggle; while the panel holds timeScale at 0, the button
        // does nothing.
        if (Time.timeScale == 1) {
            Time.timeScale = 2;
            // A new ColorBlock starts zeroed, so every color is copied over; only the fade time
            // and the multiplier (6 to brighten the button) change.
            ColorBlock mColorBlock = new ColorBlock ();
            mColorBlock.selectedColor = kuaijianAN.colors.selectedColor;
            mColorBlock.highlightedColor = kuaijianAN.colors.highlightedColor;
            mColorBlock.pressedColor = kuaijianAN.colors.pressedColor;
            mColorBlock.disabledColor = kuaijianAN.colors.disabledColor;
            mColorBlock.normalColor = kuaijianAN.colors.normalColor;
            mColorBlock.fadeDuration = 0.1f;
            mColorBlock.colorMultiplier = 6;
            kuaijianAN.colors = mColorBlock;
        } else if (Time.timeScale == 2) {
            Time.timeScale = 1;
            ColorBlock mColorBlock = new ColorBlock ();
            mColorBlock.selectedColor = kuaijianAN.colors.selectedColor;
            mColorBlock.highlightedColor = kuaijianAN.colors.highlightedColor;
            mColorBlock.pressedColor = kuaijianAN.colors.pressedColor;
            mColorBlock.disabledColor = kuaijianAN.colors.disabledColor;
            mColorBlock.normalColor = kuaijianAN.colors.normalColor;
            mColorBlock.fadeDuration = 0.1f;
            mColorBlock.colorMultiplier = 1;
            kuaijianAN.colors = mColorBlock;
        }

    }

    void Update () {
        Uitanchuff ();
    }
}
