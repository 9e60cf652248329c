/*
 * Plays background music and game sound effects from one object kept alive across scene loads.
 * Every effect is skipped while InGameData.ismusicoff is set, and soundbtnpressed applies that
 * flag to both audio sources.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour
{
    public AudioSource BgSource, movementsource;
    public AudioClip[] Clips;
    public static AudioManager instance = null;
    private void Awake()
    {
        // More than one Music-tagged object means a copy already exists, so this one is destroyed.
        GameObject[] objs = GameObject.FindGameObjectsWithTag("Music");
        if (objs.Length > 1)
        {
            Destroy(this.gameObject);
        }
        DontDestroyOnLoad(this.gameObject);
    }
    public void soundbtnpressed()
    {
        if (InGameData.ismusicoff)
        {
            BgSource.enabled =false;
            movementsource.enabled=false;
        }
        else
        {
            BgSource.enabled = true;
            movementsource.enabled = true;
            // Only reached when sound is on, so the tap sounds just when sound is turned back on.
            playtap();
        }

    }
    void Update()
    {
    }
    public void playtap()
    {
        if (InGameData.ismusicoff)
        {
            return;
        }
        // Every effect shares movementsource, so starting one cuts off any effect still playing;
        // Clips needs at least six entries, since indices 0 to 5 are used.
        movementsource.clip = Clips[3];
        movementsource.Play();
    }
    public void PlayMove()
    {
        if (InGameData.ismusicoff)
        {
            return;
        }
        movementsource.clip = Clips[0];
        movementsource.Play();
    }

    public void PlayLadder()
    {
        if (InGameData.ismusicoff)
        {
            return;
        }
        movementsource.clip = Clips[2];
        movementsource.Play();
    }

    public void PlaySnake()
    {
        if (InGameData.ismusicoff)
        {
            return;
        }
        movementsource.clip = Clips[1];
        movementsource.Play();
    }
    public void PlayWin()
    {
        if (InGameData.ismusicoff)
        {
            return;
        }
        movementsource.clip = Clips[4];
        movementsource.Play();
    }
    public void PlayDice()
    {
        if (InGameData.ismusicoff)
        {
            return;
        }
        movementsource.clip = Clips[5];
        movementsource.Play();
    }
}
