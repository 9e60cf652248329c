/*
 * Runs a splash sequence: both images start fully transparent and fade in over 2.5 seconds, the
 * fade-out begins at 3 seconds and takes 2.5 seconds, and the scene named by loadlevel loads as it
 * ends, 5.5 seconds after start.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SplashFade : MonoBehaviour
{
    public Image splash;
    public Image logo;
    public string loadlevel;

    IEnumerator Start()
    {
        splash.canvasRenderer.SetAlpha(0.0f);
        logo.canvasRenderer.SetAlpha(0.0f);

        FadeIn();

        yield return new WaitForSeconds(3f);
        FadeOut();

        yield return new WaitForSeconds(2.5f);
        SceneManager.LoadScene(loadlevel);
    }

    void FadeIn()
    {
        //fade in group1
        splash.CrossFadeAlpha(1, 2.5f, false);
        logo.CrossFadeAlpha(1, 2.5f, false);

    }

    void FadeOut()
    {
        //fade out group1
        splash.CrossFadeAlpha(0, 2.5f, false);
        logo.CrossFadeAlpha(0, 2.5f, false);
    }

}
