/*
 * Drives a card gallery panel. It opens and closes the panel while pausing or resuming game time,
 * toggles each of thirteen cards between a resting and a raised state, and decides every frame
 * which cards are visible from the static flags in CJSC. Start must run before any toggle method,
 * because it caches each card's Animator and CanvasGroup from children of CJKK2. It also switches
 * every animator to unscaled time so they still play while Time.timeScale is 0. Each card's
 * CanvasGroup alpha doubles as its state: 0 hidden, 0.8 resting, 1 raised.
 */
using UnityEngine.UI;
using UnityEngine;


public class CJKKDH : MonoBehaviour
{
    /// <summary>
    /// Animators of the five named cards, found in Start under CJKK2 with a kp prefix; their Play
    /// calls use state names that must exist in each card's controller.
    /// </summary>
    Animator ssss;
    Animator xyh;
    Animator sgjn;
    Animator lth;
    Animator lmz;

    /// <summary>
    /// Animators of the eight numbered cards, kp100 to kp1000; the number in each name matches the
    /// CJSC flag that decides that card's visibility.
    /// </summary>
    Animator kp100;
    Animator kp200;
    Animator kp233;
    Animator kp279;
    Animator kp300;
    Animator kp500;
    Animator kp800;
    Animator kp1000;

    /// <summary>
    /// CanvasGroups on the same thirteen card objects. Besides fading and click blocking, the
    /// toggle methods read their alpha as the card's state: exactly 0.8 counts as resting, and any
    /// other value counts as raised.
    /// </summary>
    CanvasGroup cgssss;
    CanvasGroup cgxyh;
    CanvasGroup cgsgjn;
    CanvasGroup cglth;
    CanvasGroup cglmz;

    CanvasGroup cgkp100;
    CanvasGroup cgkp200;
    CanvasGroup cgkp233;
    CanvasGroup cgkp279;
    CanvasGroup cgkp300;
    CanvasGroup cgkp500;
    CanvasGroup cgkp800;
    CanvasGroup cgkp1000;

    /// <summary>
    /// Animator and CanvasGroup on this object itself. cg.interactable picks the branch in
    /// CJKKkaiguan, and cg.alpha gates the per-frame visibility pass.
    /// </summary>
    CanvasGroup cg;
    Animator animator;

    /// <summary>
    /// The two parents a card is moved between. zuiqianogj is the child named GameObject and
    /// zuihouogj is the CJKK2 container; UI children draw in hierarchy order, so the move changes
    /// what the card is drawn over.
    /// </summary>
    GameObject zuiqianogj;
    GameObject zuihouogj;

    /// <summary>
    /// CanvasGroup on the zhedang child. Its blocksRaycasts is one flag shared by all thirteen
    /// toggles, so whichever toggle ran last decides whether it intercepts pointer clicks.
    /// </summary>
    CanvasGroup zhedangogj;

    /// <summary>
    /// Card objects reparented by the toggles, assigned in the Inspector. Indices 0 to 4 are ssss,
    /// xyh, sgjn, lth and lmz; 5 to 12 are 100, 200, 233, 279, 300, 500, 800 and 1000. The array
    /// needs at least 13 elements, or a toggle throws IndexOutOfRangeException.
    /// </summary>
    public GameObject[] kapaiogj;

    // Start is called before the first frame update
    void Start()
    {
        // Transform.Find returns null for a missing path, so every path under CJKK2 must exist and
        // carry both an Animator and a CanvasGroup, or Start throws a NullReferenceException.
        ssss = this.transform.Find("CJKK2/kpssss").GetComponent<Animator>();
        xyh = this.transform.Find("CJKK2/kpxyh").GetComponent<Animator>();
        sgjn = this.transform.Find("CJKK2/kpsgjn").GetComponent<Animator>();
        lth = this.transform.Find("CJKK2/kplth").GetComponent<Animator>();
        lmz = this.transform.Find("CJKK2/kplmz").GetComponent<Animator>();
        kp100 = this.transform.Find("CJKK2/kp100").GetComponent<Animator>();
        kp200 = this.transform.Find("CJKK2/kp200").GetComponent<Animator>();
        kp233 = this.transform.Find("CJKK2/kp233").GetComponent <Animator>();
        kp279 = this.transform.Find("CJKK2/kp279").GetComponent<Animator>();
        kp300 = this.transform.Find("CJKK2/kp300").GetComponent<Animator>();
        kp500 = this.transform.Find("CJKK2/kp500").GetComponent<Animator>();
        kp800 = this.transform.Find("CJKK2/kp800").GetComponent<Animator>();
        kp1000 = this.transform.Find("CJKK2/kp1000").GetComponent<Animator>();

        cgssss = this.transform.Find("CJKK2/kpssss").GetComponent<CanvasGroup>();
        cgxyh = this.transform.Find("CJKK2/kpxyh").GetComponent<CanvasGroup>();
        cgsgjn = this.transform.Find("CJKK2/kpsgjn").GetComponent<CanvasGroup>();
        cglth = this.transform.Find("CJKK2/kplth").GetComponent<CanvasGroup>();
        cglmz = this.transform.Find("CJKK2/kplmz").GetComponent<CanvasGroup>();
        cgkp100 = this.transform.Find("CJKK2/kp100").GetComponent<CanvasGroup>();
        cgkp200 = this.transform.Find("CJKK2/kp200").GetComponent<CanvasGroup>();
        cgkp233 = this.transform.Find("CJKK2/kp233").GetComponent<CanvasGroup>();
        cgkp279 = this.transform.Find("CJKK2/kp279").GetComponent<CanvasGroup>();
        cgkp300 = this.transform.Find("CJKK2/kp300").GetComponent<CanvasGroup>();
        cgkp500 = this.transform.Find("CJKK2/kp500").GetComponent<CanvasGroup>();
        cgkp800 = this.transform.Find("CJKK2/kp800").GetComponent<CanvasGroup>();
        cgkp1000 = this.transform.Find("CJKK2/kp1000").GetComponent<CanvasGroup>();


        animator = GetComponent<Animator>();
        cg = GetComponent<CanvasGroup>();

        // Unscaled time matters because CJKKkaiguan can set Time.timeScale to 0; in the normal
        // update mode these animators would not advance while it stays 0.
        animator.updateMode = AnimatorUpdateMode.UnscaledTime;


        ssss.updateMode = AnimatorUpdateMode.UnscaledTime;
        xyh.updateMode = AnimatorUpdateMode.UnscaledTime;
        sgjn.updateMode = AnimatorUpdateMode.UnscaledTime;
        lth.updateMode = AnimatorUpdateMode.UnscaledTime;
        lmz.updateMode = AnimatorUpdateMode.UnscaledTime;

        kp100.updateMode = AnimatorUpdateMode.UnscaledTime;
        kp200.updateMode = AnimatorUpdateMode.UnscaledTime;
        kp233.updateMode = AnimatorUpdateMode.UnscaledTime;
        kp279.updateMode = AnimatorUpdateMode.UnscaledTime;
        kp300.updateMode = AnimatorUpdateMode.UnscaledTime;
        kp500.updateMode = AnimatorUpdateMode.UnscaledTime;
        kp800.updateMode = AnimatorUpdateMode.UnscaledTime;
        kp1000.updateMode = AnimatorUpdateMode.UnscaledTime;

        // Both children are looked up by name, so renaming GameObject or CJKK2 in the scene breaks
        // every card toggle.
        zuiqianogj = this.transform.Find("GameObject").gameObject;
        zuihouogj = this.transform.Find("CJKK2").gameObject;

        zhedangogj = this.transform.Find("zhedang").GetComponent<CanvasGroup>();
    }

    /// <summary>
    /// Uses cg.interactable as the current state. When it is true, the method resumes time at scale
    /// 1 and plays CJKKH; otherwise it pauses time at 0 and plays CJKKDHK. This method never
    /// changes interactable itself, so something else must change it for the next call to take the
    /// other branch.
    /// </summary>
    public void CJKKkaiguan()
    {
        if(cg.interactable == true )
        {
            Time.timeScale = 1f;
            animator.Play("CJKKH");
           
        }
        else
        {
            Time.timeScale = 0f;
            animator.Play("CJKKDHK");
           
        }
    }
    /// <summary>
    /// Toggles the first card. At exactly 0.8 it plays ssssl, moves kapaiogj[0] under zuiqianogj,
    /// turns the zhedang blocker on and sets alpha to 1. Any other alpha, including 1, runs the
    /// reverse: ssssh, back under CJKK2, blocker off, alpha 0.8. The exact float comparison matches
    /// because the value compared is the same 0.8f literal this class stores; an animation that
    /// writes a nearby value would send the call down the else branch.
    /// </summary>
    public void sssskg()
    {
        if(cgssss.alpha == 0.8f)
        {
            ssss.Play("ssssl");
            kapaiogj[0].transform.SetParent(zuiqianogj.transform);
            zhedangogj.blocksRaycasts = true;
            cgssss.alpha = 1f;
        }
        else
        {
            ssss.Play("ssssh");
            kapaiogj[0].transform.SetParent(zuihouogj.transform);
            zhedangogj.blocksRaycasts = false;
            cgssss.alpha = 0.8f;
        }
    }
    /// <summary>
    /// Same toggle pattern as sssskg, for the xyh card at kapaiogj[1]. The toggles below repeat it,
    /// changing only the Animator, clip names, CanvasGroup and index.
    /// </summary>
    public void xyhkg()
    {
        if (cgxyh.alpha == 0.8f)
        {
            xyh.Play("xyhl");
            kapaiogj[1].transform.SetParent(zuiqianogj.transform);
            zhedangogj.blocksRaycasts = true;
            cgxyh.alpha = 1f;
        }
        else
        {
            xyh.Play("xyhh");
            kapaiogj[1].transform.SetParent(zuihouogj.transform);
            zhedangogj.blocksRaycasts = false;
            cgxyh.alpha = 0.8f;
        }
    }
    /// <summary>
    /// Index 2. Its clips are named sjsl and sjsh rather than after the field, so any clip renamed
    /// in the controller must be matched in these strings.
    /// </summary>
    public void sgjnkg()
    {
        if (cgsgjn.alpha == 0.8f)
        {
            sgjn.Play("sjsl");
            kapaiogj[2].transform.SetParent(zuiqianogj.transform);
            zhedangogj.blocksRaycasts = true;
            cgsgjn.alpha = 1f;
        }
        else
        {
            sgjn.Play("sjsh");
            kapaiogj[2].transform.SetParent(zuihouogj.transform);
            zhedangogj.blocksRaycasts = false;
            cgsgjn.alpha = 0.8f;
        }
    }
    public void lthkg()
    {
        if (cglth.alpha == 0.8f)
        {
            lth.Play("lthl");
            kapaiogj[3].transform.SetParent(zuiqianogj.transform);
            zhedangogj.blocksRaycasts = true;
            cglth.alpha = 1f;
        }
        else
        {
            lth.Play("lthh");
            kapaiogj[3].transform.SetParent(zuihouogj.transform);
            zhedangogj.blocksRaycasts = false;
            cglth.alpha = 0.8f;
        }
    }
    public void lmzkg()
    {
        if (cglmz.alpha == 0.8f)
        {
            lmz.Play("lmzl");
            kapaiogj[4].transform.SetParent(zuiqianogj.transform);
            zhedangogj.blocksRaycasts = true;
            cglmz.alpha = 1f;
        }
        else
        {
            lmz.Play("lmzh");
            kapaiogj[4].transform.SetParent(zuihouogj.transform);
            zhedangogj.blocksRaycasts = false;
            cglmz.alpha = 0.8f;
        }
    }
    /// <summary>
    /// First of the numbered cards, at index 5; each following kg method moves one index up, ending
    /// with kg1000 at 12.
    /// </summary>
    public void kg100()
    {
        if (cgkp100.alpha == 0.8f)
        {
            kp100.Play("100l");
            kapaiogj[5].transform.SetParent(zuiqianogj.transform);
            zhedangogj.blocksRaycasts = true;
            cgkp100.alpha = 1f;
        }
        else
        {
            kp100.Play("100h");
            kapaiogj[5].transform.SetParent(zuihouogj.transform);
            zhedangogj.blocksRaycasts = false;
            cgkp100.alpha = 0.8f;
        }
    }
    public void kg200()
    {
        if (cgkp200.alpha == 0.8f)
        {
            kp200.Play("200l");
            kapaiogj[6].transform.SetParent(zuiqianogj.transform);
            zhedangogj.blocksRaycasts = true;
            cgkp200.alpha = 1f;
        }
        else
        {
            kp200.Play("200h");
            kapaiogj[6].transform.SetParent(zuihouogj.transform);
            zhedangogj.blocksRaycasts = false;
            cgkp200.alpha = 0.8f;
        }
    }
    public void kg233()
    {
        if (cgkp233.alpha == 0.8f)
        {
            kp233.Play("233l");
            kapaiogj[7].transform.SetParent(zuiqianogj.transform);
            zhedangogj.blocksRaycasts = true;
            cgkp233.alpha = 1f;
            
        }
        else
        {
            kp233.Play("233h");
            kapaiogj[7].transform.SetParent(zuihouogj.transform);
            zhedangogj.blocksRaycasts = false;
            cgkp233.alpha = 0.8f;
        }
    }
    public void kg279()
    {
        if (cgkp279.alpha == 0.8f)
        {
            kp279.Play("279l");
            kapaiogj[8].transform.SetParent(zuiqianogj.transform);
            zhedangogj.blocksRaycasts = true;
            cgkp279.alpha = 1f;
        }
        else
        {
            kp279.Play("279h");
            kapaiogj[8].transform.SetParent(zuihouogj.transform);
            zhedangogj.blocksRaycasts = false;
            cgkp279.alpha = 0.8f;
        }
    }
    public void kg300()
    {
        if (cgkp300.alpha == 0.8f)
        {
            kp300.Play("300l");
            kapaiogj[9].transform.SetParent(zuiqianogj.transform);
            zhedangogj.blocksRaycasts = true;
            cgkp300.alpha = 1f;
        }
        else
        {
            kp300.Play("300h");
            kapaiogj[9].transform.SetParent(zuihouogj.transform);
            zhedangogj.blocksRaycasts = false;
            cgkp300.alpha = 0.8f;
        }
    }
    public void kg500()
    {
        if (cgkp500.alpha == 0.8f)
        {
            kp500.Play("500l");
            kapaiogj[10].transform.SetParent(zuiqianogj.transform);
            zhedangogj.blocksRaycasts = true;
            cgkp500.alpha = 1f;
        }
        else
        {
            kp500.Play("500h");
            kapaiogj[10].transform.SetParent(zuihouogj.transform);
            zhedangogj.blocksRaycasts = false;
            cgkp500.alpha = 0.8f;
        }
    }
    public void kg800()
    {
        if (cgkp800.alpha == 0.8f)
        {
            kp800.Play("800l");
            kapaiogj[11].transform.SetParent(zuiqianogj.transform);
            zhedangogj.blocksRaycasts = true;
            cgkp800.alpha = 1f;
        }
        else
        {
            kp800.Play("800h");
            kapaiogj[11].transform.SetParent(zuihouogj.transform);
            zhedangogj.blocksRaycasts = false;
            cgkp800.alpha = 0.8f;
        }
    }
    public void kg1000()
    {
        if (cgkp1000.alpha == 0.8f)
        {
            kp1000.Play("1000l");
            kapaiogj[12].transform.SetParent(zuiqianogj.transform);
            zhedangogj.blocksRaycasts = true;
            cgkp1000.alpha = 1f;
        }
        else
        {
            kp1000.Play("1000h");
            kapaiogj[12].transform.SetParent(zuihouogj.transform);
            zhedangogj.blocksRaycasts = false;
            cgkp1000.alpha = 0.8f;
        }
    }

    /// <summary>
    /// Syncs card visibility with the CJSC flags. It runs only while the panel alpha is below 1.
    /// While the panel is fully opaque, the alphas set by the toggles are left alone; on each frame
    /// below 1, every card is reset to 0.8 or 0.
    /// </summary>
    void kapaixianshi()
    {
        if(cg.alpha < 1f)
        {
            // Only a flag value of exactly 1 shows a card, at the resting 0.8 alpha and clickable;
            // 0 or any other value hides it and stops it taking clicks.
            if (CJSC.cj_ssss == 1)
            {
                cgssss.alpha = 0.8f;
                cgssss.blocksRaycasts = true;
            }
            else
            {
                cgssss.alpha = 0f;
                cgssss.blocksRaycasts = false;
            }
            if (CJSC.cj_xyh == 1)
            {
                cgxyh.alpha = 0.8f;
                cgxyh.blocksRaycasts = true;
            }
            else
            {
                cgxyh.alpha = 0f;
                cgxyh.blocksRaycasts = false;
            }
            if (CJSC.cj_sgjn == 1)
            {
                cgsgjn.alpha = 0.8f;
                cgsgjn.blocksRaycasts = true;
            }
            else
            {
                cgsgjn.alpha = 0f;
                cgsgjn.blocksRaycasts = false;
            }
            if (CJSC.cj_lth == 1)
            {
                cglth.alpha = 0.8f;
                cglth.blocksRaycasts = true;
            }
            else
            {
                cglth.alpha = 0f;
                cglth.blocksRaycasts = false;
            }
            if (CJSC.cj_lmz == 1)
            {
                cglmz.alpha = 0.8f;
                cglmz.blocksRaycasts = true;
            }
            else
            {
                cglmz.alpha = 0f;
                cglmz.blocksRaycasts = false;
            }
            if (CJSC.cj_100 == 1)
            {
                cgkp100.alpha = 0.8f;
                cgkp100.blocksRaycasts = true;
            }
            else
            {
                cgkp100.alpha = 0f;
                cgkp100.blocksRaycasts = false;
            }
            if (CJSC.cj_200 == 1)
            {
                cgkp200.alpha = 0.8f;
                cgkp200.blocksRaycasts = true;
            }
            else
            {
                cgkp200.alpha = 0f;
                cgkp200.blocksRaycasts = false;
            }
            if (CJSC.cj_233 == 1)
            {
                cgkp233.alpha = 0.8f;
                cgkp233.blocksRaycasts = true;
            }
            else
            {
                cgkp233.alpha = 0f;
                cgkp233.blocksRaycasts = false;
            }
            if (CJSC.cj_279 == 1)
            {
                cgkp279.alpha = 0.8f;
                cgkp279.blocksRaycasts = true;
            }
            else
            {
                cgkp279.alpha = 0f;
                cgkp279.blocksRaycasts = false;
            }
            if (CJSC.cj_300 == 1)
            {
                cgkp300.alpha = 0.8f;
                cgkp300.blocksRaycasts = true;
            }
            else
            {
                cgkp300.alpha = 0f;
                cgkp300.blocksRaycasts = false;
            }
            if (CJSC.cj_500 == 1)
            {
                cgkp500.alpha = 0.8f;
                cgkp500.blocksRaycasts = true;
            }
            else
            {
                cgkp500.alpha = 0f;
                cgkp500.blocksRaycasts = false;
            }
            if (CJSC.cj_800 == 1)
            {
                cgkp800.alpha = 0.8f;
                cgkp800.blocksRaycasts = true;
            }
            else
            {
                cgkp800.alpha = 0f;
                cgkp800.blocksRaycasts = false;
            }
            if (CJSC.cj_1000 == 1)
            {
                cgkp1000.alpha = 0.8f;
                cgkp1000.blocksRaycasts = true;
            }
            else
            {
                cgkp1000.alpha = 0f;
                cgkp1000.blocksRaycasts = false;
            }



        }
      
    }

    // Update is called once per frame
    void Update()
    {
        // Visibility is recomputed every frame rather than on change, so new flag values take
        // effect on the next frame in which the panel alpha is below 1.
        kapaixianshi();
    }
}
