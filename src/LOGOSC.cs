/*
 * Title screen actions: play animator states on the object named "GameObject", show the Canvas
 * group, quit, or start the game. Starting plays "Load", sets JiNengZTSC.YongHuKaiShiYouXi and
 * loads build index 1 after 1.5 seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LOGOSC : MonoBehaviour
{

    Animator LOGO;
    public CanvasGroup canvas;

    private void Start()
    {
        LOGO = GameObject.Find("GameObject").GetComponent<Animator>();
        canvas = GameObject.Find("Canvas").GetComponent<CanvasGroup>();
    }

    public void qihuanchangjing()
    {
        LOGO.Play("Load");
        JiNengZTSC.YongHuKaiShiYouXi = true;
        // Invoke looks up Kaishi by name, so renaming that method breaks the scene change.
        Invoke("Kaishi", 1.5f);

    }

    public void zhizuomingdan()
    {
        LOGO.Play("zhizuomingdan");
        canvas.alpha = 1;
        canvas.interactable = true;
        canvas.blocksRaycasts = true;
    }
    public void zhizuomingdan2()
    {
        LOGO.Play("zhizuomingdan2");
    }

    public void tuichu()
    {
        Application.Quit();
    }
    void Kaishi()
    {
        SceneManager.LoadScene(1);
    }

}
