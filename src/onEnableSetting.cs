/*
 * Drives a settings panel: each time it is shown it matches the sound icon to
 * InGameData.ismusicoff and spawns an adobjprefab copy, destroyed again when hidden.
 */
using UnityEngine;
using UnityEngine.UI;

public class onEnableSetting : MonoBehaviour
{
    public GameObject adobjprefab;
    public GameObject adobj;
    public Image soundimg;
    public Sprite[] onoff;

    AudioManager ad;
    private void OnEnable()
    {
        ad = FindObjectOfType<AudioManager>();
        // The panel's second child must hold the icon Image; this replaces any inspector value.
        soundimg = this.transform.GetChild(1).GetComponent<Image>();
        setup();
        adobj = Instantiate(adobjprefab);
    }

    private void OnDisable()
    {
        if (adobj != null)
        {
            Destroy(adobj.gameObject);
        }
    }
    void setup()
    {
        if (InGameData.ismusicoff)
        {
            // onoff[0] is the muted icon, onoff[1] the sound-on icon.
            soundimg.sprite = onoff[0];
        }
        else
        {
            soundimg.sprite = onoff[1];
        }
    }

    public void soundbuttonpressed()
    {
        if (InGameData.ismusicoff)
        {
            InGameData.ismusicoff = false;
        }
        else
        {
            InGameData.ismusicoff = true;
        }
        // The flag is flipped first so the icon and AudioManager both read the new value.
        setup();
        FindObjectOfType<AudioManager>().soundbtnpressed();
    }

    public void likeApp()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.dratetec.SnakeLadder");
        FindObjectOfType<AudioManager>().playtap();
    }
}
