/*
 * Shows and hides thirteen pop-up panels, one for each named child, each driven by a matching
 * static int on CJSC. Start caches an Animator and a CanvasGroup from every child. Update then
 * polls each frame, and any flag found at 2 pauses the game with Time.timeScale = 0, plays that
 * panel's "233l" state and makes its group visible and clickable. Each public close method
 * reverses this for one panel: it plays "233h", writes 1 back to the flag and sets the time scale
 * back to 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class CJchuxian : MonoBehaviour
{
    /// <summary>
    /// One Animator per panel child, numbered in the order used by Start, tanchukp and the close
    /// methods; for example animator3 belongs to child "kp233".
    /// </summary>
    Animator animator1;
    Animator animator2;
    Animator animator3;
    Animator animator4;
    Animator animator5;
    Animator animator6;
    Animator animator7;
    Animator animator8;
    Animator animator9;
    Animator animator10;
    Animator animator11;
    Animator animator12;
    Animator animator13;
    /// <summary>
    /// CanvasGroups of the same children, named after them. Toggling alpha, interactable and
    /// blocksRaycasts shows or hides a panel without deactivating its GameObject, so its Animator
    /// stays active.
    /// </summary>
    CanvasGroup kp100;
    CanvasGroup kp200;
    CanvasGroup kp233;
    CanvasGroup kp279;
    CanvasGroup kp300;
    CanvasGroup kp500;
    CanvasGroup kp800;
    CanvasGroup kp1000;
    CanvasGroup kplmz;
    CanvasGroup kplth;
    CanvasGroup kpsgjn;
    CanvasGroup kpssss;
    CanvasGroup kpxyh;
    void Start()
    {
        // Transform.Find with a plain name searches only direct children, so each panel must be an
        // immediate child with exactly this name. If a child is missing, Find returns null and
        // GetComponent throws, which stops the rest of Start.
        animator1 = transform.Find("kp100").GetComponent<Animator>();
        animator2 = transform.Find("kp200").GetComponent<Animator>();
        animator3 = transform.Find("kp233").GetComponent<Animator>();
        animator4 = transform.Find("kp279").GetComponent<Animator>();
        animator5 = transform.Find("kp300").GetComponent<Animator>();
        animator6 = transform.Find("kp500").GetComponent<Animator>();
        animator7 = transform.Find("kp800").GetComponent<Animator>();
        animator8 = transform.Find("kp1000").GetComponent<Animator>();
        animator9 = transform.Find("kplmz").GetComponent<Animator>();
        animator10 = transform.Find("kplth").GetComponent<Animator>();
        animator11 = transform.Find("kpsgjn").GetComponent<Animator>();
        animator12 = transform.Find("kpssss").GetComponent<Animator>();
        animator13 = transform.Find("kpxyh").GetComponent<Animator>();
        // Unscaled time is needed because tanchukp sets Time.timeScale to 0 when a panel opens. In
        // the default scaled mode the open and close animations would freeze along with the game.
        animator1.updateMode = AnimatorUpdateMode.UnscaledTime;
        animator2.updateMode = AnimatorUpdateMode.UnscaledTime;
        animator3.updateMode = AnimatorUpdateMode.UnscaledTime;
        animator4.updateMode = AnimatorUpdateMode.UnscaledTime;
        animator5.updateMode = AnimatorUpdateMode.UnscaledTime;
        animator6.updateMode = AnimatorUpdateMode.UnscaledTime;
        animator7.updateMode = AnimatorUpdateMode.UnscaledTime;
        animator8.updateMode = AnimatorUpdateMode.UnscaledTime;
        animator9.updateMode = AnimatorUpdateMode.UnscaledTime;
        animator10.updateMode = AnimatorUpdateMode.UnscaledTime;
        animator11.updateMode = AnimatorUpdateMode.UnscaledTime;
        animator12.updateMode = AnimatorUpdateMode.UnscaledTime;
        animator13.updateMode = AnimatorUpdateMode.UnscaledTime;
        // The same children as above; each must carry both an Animator and a CanvasGroup.
        kp100 = transform.Find("kp100").GetComponent<CanvasGroup>();
        kp200 = transform.Find("kp200").GetComponent<CanvasGroup>();
        kp233 = transform.Find("kp233").GetComponent<CanvasGroup>();
        kp279 = transform.Find("kp279").GetComponent<CanvasGroup>();
        kp300 = transform.Find("kp300").GetComponent<CanvasGroup>();
        kp500 = transform.Find("kp500").GetComponent<CanvasGroup>();
        kp800 = transform.Find("kp800").GetComponent<CanvasGroup>();
        kp1000 = transform.Find("kp1000").GetComponent<CanvasGroup>();
        kplmz = transform.Find("kplmz").GetComponent<CanvasGroup>();
        kplth = transform.Find("kplth").GetComponent<CanvasGroup>();
        kpsgjn = transform.Find("kpsgjn").GetComponent<CanvasGroup>();
        kpssss = transform.Find("kpssss").GetComponent<CanvasGroup>();
        kpxyh = transform.Find("kpxyh").GetComponent<CanvasGroup>();
    }
    /// <summary>
    /// Runs every frame from Update, so a panel stays open and the game stays paused for as long as
    /// its flag remains 2. The checks are independent, so several flags at 2 in the same frame open
    /// several panels at once. Flags with any other value leave their panels as they are.
    /// </summary>
    void tanchukp() {
        if (CJSC.cj_100 == 2) {
            // The pause comes before the animation starts; the Animator still advances because
            // Start put it on unscaled time.
            Time.timeScale = 0;
            animator1.Play("233l");
            kp100.alpha = 1;
            kp100.interactable = true;
            kp100.blocksRaycasts = true;
        }
        if (CJSC.cj_200 == 2) {
            Time.timeScale = 0;
            animator2.Play("233l");
            kp200.alpha = 1;
            kp200.interactable = true;
            kp200.blocksRaycasts = true;
        }
        if (CJSC.cj_233 == 2) {
            Time.timeScale = 0;
            animator3.Play("233l");
            kp233.alpha = 1;
            kp233.interactable = true;
            kp233.blocksRaycasts = true;
        }
        if (CJSC.cj_279 == 2) {
            Time.timeScale = 0;
            animator4.Play("233l");
            kp279.alpha = 1;
            kp279.interactable = true;
            kp279.blocksRaycasts = true;
        }
        if (CJSC.cj_300 == 2) {
            Time.timeScale = 0;
            animator5.Play("233l");
            kp300.alpha = 1;
            kp300.interactable = true;
            kp300.blocksRaycasts = true;
        }
        if (CJSC.cj_500 == 2) {
            Time.timeScale = 0;
            animator6.Play("233l");
            kp500.alpha = 1;
            kp500.interactable = true;
            kp500.blocksRaycasts = true;
        }
        if (CJSC.cj_800 == 2) {
            Time.timeScale = 0;
            animator7.Play("233l");
            kp800.alpha = 1;
            kp800.interactable = true;
            kp800.blocksRaycasts = true;
        }
        if (CJSC.cj_1000 == 2) {
            Time.timeScale = 0;
            animator8.Play("233l");
            kp1000.alpha = 1;
            kp1000.interactable = true;
            kp1000.blocksRaycasts = true;
        }
        if (CJSC.cj_lmz == 2) {
            Time.timeScale = 0;
            animator9.Play("233l");
            kplmz.alpha = 1;
            kplmz.interactable = true;
            kplmz.blocksRaycasts = true;
        }
        if (CJSC.cj_lth == 2) {
            Time.timeScale = 0;
            animator10.Play("233l");
            kplth.alpha = 1;
            kplth.interactable = true;
            kplth.blocksRaycasts = true;
        }
        if (CJSC.cj_sgjn == 2) {
            Time.timeScale = 0;
            animator11.Play("233l");
            kpsgjn.alpha = 1;
            kpsgjn.interactable = true;
            kpsgjn.blocksRaycasts = true;
        }
        if (CJSC.cj_ssss == 2) {
            Time.timeScale = 0;
            animator12.Play("233l");
            kpssss.alpha = 1;
            kpssss.interactable = true;
            kpssss.blocksRaycasts = true;
        }
        if (CJSC.cj_xyh == 2) {
            Time.timeScale = 0;
            animator13.Play("233l");
            kpxyh.alpha = 1;
            kpxyh.interactable = true;
            kpxyh.blocksRaycasts = true;
        }
    }
    /// <summary>
    /// Closes the kp100 panel. It is public and takes no arguments, so it can be bound to a UI
    /// button event, and nothing else in this class calls it. Each close method below repeats these
    /// steps for its own animator, group and CJSC flag.
    /// </summary>
    public void tanchuguanbi100() {
        animator1.Play("233h");
        // Alpha 0 hides the panel. Turning off interactable and blocksRaycasts stops it from
        // catching clicks meant for UI behind it.
        kp100.alpha = 0;
        kp100.interactable = false;
        kp100.blocksRaycasts = false;
        // Writing 1 moves the flag off 2, so the next tanchukp pass no longer reopens this panel
        // or pauses the game, unless the flag is set back to 2.
        CJSC.cj_100 = 1;
        // Puts the game speed back to 1, the value tanchukp changed to 0.
        Time.timeScale = 1;
    }
    public void tanchuguanbi200()
    {
        animator2.Play("233h");
        kp200.alpha = 0;
        kp200.interactable = false;
        kp200.blocksRaycasts = false;
        CJSC.cj_200 = 1;
        Time.timeScale = 1;
    }
    public void tanchuguanbi233()
    {
        animator3.Play("233h");
        kp233.alpha = 0;
        kp233.interactable = false;
        kp233.blocksRaycasts = false;
        CJSC.cj_233 = 1;
        Time.timeScale = 1;
    }
    public void tanchuguanbi279()
    {
        animator4.Play("233h");
        kp279.alpha = 0;
        kp279.interactable = false;
        kp279.blocksRaycasts = false;
        CJSC.cj_279 = 1;
        Time.timeScale = 1;
    }
    public void tanchuguanbi300()
    {
        animator5.Play("233h");
        kp300.alpha = 0;
        kp300.interactable = false;
        kp300.blocksRaycasts = false;
        CJSC.cj_300 = 1;
        Time.timeScale = 1;
    }
    public void tanchuguanbi500()
    {
        animator6.Play("233h");
        kp500.alpha = 0;
        kp500.interactable = false;
        kp500.blocksRaycasts = false;
        CJSC.cj_500 = 1;
        Time.timeScale = 1;
    }
    public void tanchuguanbi800()
    {
        animator7.Play("233h");
        kp800.alpha = 0;
        kp800.interactable = false;
        kp800.blocksRaycasts = false;
        CJSC.cj_800 = 1;
        Time.timeScale = 1;
    }
    public void tanchuguanbi1000()
    {
        animator8.Play("233h");
        kp1000.alpha = 0;
        kp1000.interactable = false;
        kp1000.blocksRaycasts = false;
        CJSC.cj_1000 = 1;
        Time.timeScale = 1;
    }
    public void tanchuguanbilmz()
    {
        animator9.Play("233h");
        kplmz.alpha = 0;
        kplmz.interactable = false;
        kplmz.blocksRaycasts = false;
        CJSC.cj_lmz = 1;
        Time.timeScale = 1;
    }
    public void tanchuguanbilth()
    {
        animator10.Play("233h");
        kplth.alpha = 0;
        kplth.interactable = false;
        kplth.blocksRaycasts = false;
        CJSC.cj_lth = 1;
        Time.timeScale = 1;
    }
    public void tanchuguanbisgjn()
    {
        animator11.Play("233h");
        kpsgjn.alpha = 0;
        kpsgjn.interactable = false;
        kpsgjn.blocksRaycasts = false;
        CJSC.cj_sgjn = 1;
        Time.timeScale = 1;
    }
    public void tanchuguanbissss()
    {
        animator12.Play("233h");
        kpssss.alpha = 0;
        kpssss.interactable = false;
        kpssss.blocksRaycasts = false;
        CJSC.cj_ssss = 1;
        Time.timeScale = 1;
    }
    /// <summary>
    /// Last close method, for the kpxyh panel and animator13; it follows the same sequence as
    /// tanchuguanbi100.
    /// </summary>
    public void tanchuguanbixyh()
    {
        animator13.Play("233h");
        kpxyh.alpha = 0;
        kpxyh.interactable = false;
        kpxyh.blocksRaycasts = false;
        CJSC.cj_xyh = 1;
        Time.timeScale = 1;
    }

    // Update is called once per frame
    void Update()
    {
        // Because this polls instead of waiting for an event, another script's change to a CJSC
        // flag takes effect on the next frame.
        tanchukp();
    }
}
