/*
 * Shows one profile for each player counted in InGameData.playercount and hides the rest, then
 * sets all four profile images from the stored character numbers; SetUpIcon refreshes just the
 * images after PanelHandler stores a new pick.
 */
using UnityEngine;
using UnityEngine.UI;

public class OnEnablePlayerDetails : MonoBehaviour {
    public GameObject[] playerProfiles;
    public Image[] playersprite;
    public Sprite[] AllIcon;


  

    private void OnEnable()
    {

        // Hiding every profile first means a smaller count leaves no extra profiles showing.
        for (int i = 0; i < playerProfiles.Length; i++)
        {
            playerProfiles[i].SetActive(false);
        }
        for (int i = 0; i <InGameData.playercount; i++)
        {
            playerProfiles[i].SetActive(true);
        }
        playersprite[0].sprite = AllIcon[InGameData.player1char];
        playersprite[1].sprite = AllIcon[InGameData.player2char];
        playersprite[2].sprite = AllIcon[InGameData.player3char];
        playersprite[3].sprite = AllIcon[InGameData.player4char];
    }

    public void SetUpIcon()
    {
        playersprite[0].sprite = AllIcon[InGameData.player1char];
        playersprite[1].sprite = AllIcon[InGameData.player2char];
        playersprite[2].sprite = AllIcon[InGameData.player3char];
        playersprite[3].sprite = AllIcon[InGameData.player4char];
    }
}
