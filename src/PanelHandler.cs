/*
 * Drives the menu canvas before a game. Escape walks back through the open panels, the count and
 * name buttons fill InGameData, and the load methods pick a random board scene for that count or
 * for computer mode. Icon picking takes two steps: SetPlaterPickUpCount records which player is
 * choosing and locks the icons other players hold, then SetMyICon stores the chosen icon for that
 * player and refreshes the profile images. An InApp value of 2 in PlayerPrefs hides the ad button.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PanelHandler : MonoBehaviour {

    // Canvas where we can set panels active and unActive according to situation
    public GameObject playerselect;
    public GameObject playerDetail;
    public GameObject playerstart;
    public GameObject settinstart;
    public GameObject settinselect;
    public GameObject settingdetail;
    /// <summary>
    /// Hidden once PlayerPrefs holds 2 under InApp.
    /// </summary>
    public GameObject adbtn;
   /// <summary>
   /// Icon images indexed by character number; each one has a Button and a child Image that shows
   /// whether it can be picked.
   /// </summary>
   public Image [] scrollimageicon;
    /// <summary>
    /// Name inputs for players 1 to 4, in order.
    /// </summary>
    public InputField [] playerfield;
    public GameObject PlayerselectionPanel;
    public AudioManager ad;

    public void Start()
    {
        ad = FindObjectOfType<AudioManager>();

        // GetInt returns 0 when the key is missing, so the button stays visible until the value 2
        // is saved.
        if (PlayerPrefs.GetInt("InApp") == 2)
        {
            adbtn.SetActive(false);
        }
    }

    /// <summary>
    /// Same check as Start, for when the value changes while this menu is open.
    /// </summary>
    public void AfterPurchase()
    {
        if (PlayerPrefs.GetInt("InApp") == 2)
        {
            adbtn.SetActive(false);
        }
    }

    private void Update()
    {
        // Panels are checked from the settings panels down to the player screens; the first active
        // one found is closed and its parent panel shown, and when none of them is active Escape
        // quits the app.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (settingdetail.activeSelf)
            {
                settingdetail.SetActive(false);
                playerDetail.SetActive(true);
            }
            else if(settinselect.activeSelf)
            {

                settinselect.SetActive(false);
                playerselect.SetActive(true);
            }
            else if(settinstart.activeSelf)
            {
                
                settinstart.SetActive(false);
                playerstart.SetActive(true);
            }

            else if (playerDetail.activeSelf)
            {
                playerDetail.SetActive(false);
                playerselect.SetActive(true);
            }
            else if (playerselect.activeSelf)
            {
                playerselect.SetActive(false);
                playerstart.SetActive(true);
            }
            else
            {
                Application.Quit();
            }
        }
    }

    /// <summary>
    /// Resets the characters to the distinct defaults 0 to count-1, so no two players begin with
    /// the same icon, and sets every name back to its default. A count other than 2 to 4 changes
    /// only playercount and the names.
    /// </summary>
    public void SetPlayerCoubt(int _Count)
    {
        ad.playtap();
        InGameData.playercount = _Count;

        if(_Count==2)
        {
            InGameData.player1char = 0;
            InGameData.player2char = 1;
          
        }
        else if (_Count == 3)
        {
            InGameData.player1char = 0;
            InGameData.player2char = 1;
            InGameData.player3char = 2;
            
        }
        else if (_Count == 4)
        {
            InGameData.player1char = 0;
            InGameData.player2char = 1;
            InGameData.player3char = 2;
            InGameData.player4char = 3;
            
        }

        InGameData.player1name = "player1";
        InGameData.player2name = "player2";
        InGameData.player3name = "player3";
        InGameData.player4name = "player4";
    }

    public void TapSound()
    {
        ad.playtap();
    }
    public void Facebooklike()
    {
        // Using web page link facebook page. 
        Application.OpenURL("https://www.facebook.com/boardgamesfanpage/");
    }
    public void likeApp()
    {
        // Using the store link to open the app page.
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.boardgame");
    }



    public void SetPlayersName()
    {
        ad.playtap();
        // A blank field keeps the current name, which SetPlayerCoubt set to the default; all four
        // fields are read whatever the player count.
        if(playerfield[0].text != null && playerfield[0].text != string.Empty)
        {
            InGameData.player1name = playerfield[0].text;
        }
        if (playerfield[1].text != null && playerfield[1].text != string.Empty)
        {
            InGameData.player2name = playerfield[1].text;
        }
        if (playerfield[2].text != null && playerfield[2].text != string.Empty)
        {
            InGameData.player3name = playerfield[2].text;
        }
        if (playerfield[3].text != null && playerfield[3].text != string.Empty)
        {
            InGameData.player4name = playerfield[3].text;
        }

        // Checking number of playet player selct and navigete to right loading level
        if (InGameData.playercount == 2)
        {
       
          loadlevelswitch(2);
        }
        else if (InGameData.playercount == 3)
        {
   
            loadlevelswitch(3);
        }
        else if (InGameData.playercount == 4)
        {
            loadlevelswitch(4);
        }
    }


    /// <summary>
    /// Each count has five boards at build indices count + 4 × k, for k from 0 to 4; for example,
    /// three players with random 3 load scene 15. The background music is lowered to 0.2 first.
    /// </summary>
    public void loadlevelswitch(int _playercount)
    {
        // Fixed 5 board each board have different obsticle
        ad.BgSource.volume = 0.2f;
        if (_playercount==2)
        {
            // The int Range excludes 5, so random is 0 to 4 and every branch can be taken.
            int random = Random.Range(0, 5);
            if (random==0)
            {
                LoadLevel(2);
            }
            else if(random==1)
            {
                LoadLevel(6);
            }
            else if (random == 2)
            {
                LoadLevel(10);
            }
            else if (random == 3)
            {
                LoadLevel(14);
            }
            else if (random == 4)
            {
                LoadLevel(18);
            }
        }
        else if (_playercount == 3)
        {
            int random = Random.Range(0, 5);
            if (random == 0)
            {
                LoadLevel(3);
            }
            else if (random == 1)
            {
                LoadLevel(7);
            }
            else if (random == 2)
            {
                LoadLevel(11);
            }
            else if (random == 3)
            {
                LoadLevel(15);
            }
            else if (random == 4)
            {
                LoadLevel(19);
            }
        }
        else if (_playercount == 4)
        {
            int random = Random.Range(0, 5);
            if(random==0)
            {
            LoadLevel(4);

            }
            else if(random==1)
            {

                LoadLevel(8);
            }
            else if (random == 2)
            {
                LoadLevel(12);
            }
            else if (random == 3)
            {
                LoadLevel(16);
            }
            else if (random == 4)
            {
                LoadLevel(20);
            }
        }
    }





    //below method is to set computer mode on and go to load type
    public void setcomputermodeon(bool _on)
    {
        // Always forces two players; passing false turns computer mode off again.
        InterstitialAdTest.instance.ShowInterstitial();
        ad.playtap();
        InGameData.playercount = 2;
        InGameData.iscomputermode = _on;
    }
    /// <summary>
    /// Loads with no sound or volume change, unlike GameManager.LoadLevel.
    /// </summary>
    public void LoadLevel(int _SceneIndex)
    {
        SceneManager.LoadScene(_SceneIndex);

    }

    /// <summary>
    /// Computer boards follow the same pattern, starting at 5: 5, 9, 13, 17 and 21.
    /// </summary>
    public void LoadLevelcomputer()
    {
        InterstitialAdTest.instance.ShowInterstitial();
        ad.BgSource.volume = 0.2f;
        int random = Random.Range(0, 5);
        if (random == 0)
        {
            LoadLevel(5);
        }
        else if (random == 1)
        {

            LoadLevel(9);
        }
        else if (random == 2)
        {
            LoadLevel(13);
        }
        else if (random == 3)
        {
            LoadLevel(17);
        }
        else if (random == 4)
        {
            LoadLevel(21);
        }
    }

    /// <summary>
    /// Relies on SetPlaterPickUpCount having stored the choosing player; a value outside 1 to 4
    /// highlights the icon but gives it to nobody. The picker then closes and the profile images
    /// refresh from the new value.
    /// </summary>
    public void SetMyICon( int _iconno)
    {
        InterstitialAdTest.instance.ShowInterstitial();
        SetAlphaOfButtonstoZero();
        Color color = scrollimageicon[_iconno].color;
        color.a =1;
        scrollimageicon[_iconno].color = color;
  

       

        if(InGameData.currentactiveplayerpickup==1)
        {
            InGameData.player1char = _iconno;
        }
        else if (InGameData.currentactiveplayerpickup == 2)
        {
            InGameData.player2char =_iconno ;
        }
        else if (InGameData.currentactiveplayerpickup == 3)
        {
            InGameData.player3char = _iconno;
        }
        else if (InGameData.currentactiveplayerpickup == 4)
        {
            InGameData.player4char = _iconno;
        }
        PlayerselectionPanel.SetActive(false);
        FindObjectOfType<OnEnablePlayerDetails>().SetUpIcon();
    }


    /// <summary>
    /// _count is a 1-based player number. That player's own icon is highlighted.
    /// </summary>
    public void SetPlaterPickUpCount(int _count)
    {

        ad.playtap();
        SetAlphaOfButtonstoZero();
        InGameData.currentactiveplayerpickup = _count;
        // Reads the chooser's current character; for example, _count 2 reads player2char at index
        // 1.
        int mychar = new[] { InGameData.player1char, InGameData.player2char, InGameData.player3char, InGameData.player4char }[_count-1];
        Color color = scrollimageicon[mychar].color;
        color.a = 1;
        scrollimageicon[mychar].color = color;
        OfftheInteraction(_count);
    }

    /// <summary>
    /// Dims every icon to alpha 0.3, so only the one set back to 1 afterwards stands out.
    /// </summary>
    public void SetAlphaOfButtonstoZero()
    {
        for (int i = 0; i < scrollimageicon.Length; i++)
        {
            Color dimColor = scrollimageicon[i].color;
            dimColor.a = 0.3f;
            scrollimageicon[i].color = dimColor;

        }
    }

    /// <summary>
    /// First makes every icon pickable, then disables and dims the icon of each other player in
    /// play, so two players cannot share a character. For example, with three players holding 0, 1
    /// and 2, choosing for player 2 locks icons 0 and 2 and leaves 1 open.
    /// </summary>
    public void OfftheInteraction(int _count)
    {
        for (int i = 0; i < scrollimageicon.Length; i++)
        {
            scrollimageicon[i].gameObject.GetComponent<Button>().interactable = true;
            Color color = scrollimageicon[i].transform.GetChild(0).GetComponent<Image>().color;
            color.a = 1;
            scrollimageicon[i].transform.GetChild(0).GetComponent<Image>().color = color;
        }


        if (_count != 1)
        {
            scrollimageicon[InGameData.player1char].gameObject.GetComponent<Button>().interactable =false;
            Color dimColor = scrollimageicon[InGameData.player1char].transform.GetChild(0).GetComponent<Image>().color;
            dimColor.a =0.3f ;
            scrollimageicon[InGameData.player1char].transform.GetChild(0).GetComponent<Image>().color = dimColor;
        }

        if (_count != 2)
        {
            scrollimageicon[InGameData.player2char].gameObject.GetComponent<Button>().interactable = false;
            Color dimColor = scrollimageicon[InGameData.player2char].transform.GetChild(0).GetComponent<Image>().color;
            dimColor.a = 0.3f;
            scrollimageicon[InGameData.player2char].transform.GetChild(0).GetComponent<Image>().color = dimColor;
        }
        // Players 3 and 4 lock their icons only when that many players are in the game.
        if (_count != 3 && InGameData.playercount>2)
        {
            scrollimageicon[InGameData.player3char].gameObject.GetComponent<Button>().interactable = false;
            Color dimColor = scrollimageicon[InGameData.player3char].transform.GetChild(0).GetComponent<Image>().color;
            dimColor.a = 0.3f;
            scrollimageicon[InGameData.player3char].transform.GetChild(0).GetComponent<Image>().color = dimColor;
        }
        if (_count != 4 && InGameData.playercount > 3)
        {
            scrollimageicon[InGameData.player4char].gameObject.GetComponent<Button>().interactable = false;
            Color dimColor = scrollimageicon[InGameData.player4char].transform.GetChild(0).GetComponent<Image>().color;
            dimColor.a = 0.3f;
            scrollimageicon[InGameData.player4char].transform.GetChild(0).GetComponent<Image>().color = dimColor;
        }
    }
}
