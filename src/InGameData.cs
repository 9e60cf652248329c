using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Static settings carried across scene loads, from the menu into each board scene. The defaults
/// apply until the menu changes them.
/// </summary>
public class InGameData : MonoBehaviour {

    /// <summary>
    /// The number of seats. In computer mode it is forced to 2.
    /// </summary>
    public static int playercount =2;//creates first time
    public static int player1char;//creates first time
    public static int player2char =1 ;//creates first time
    public static int player3char =2 ;//creates first time
    public static int player4char =3 ;//creates first time
    public static string player1name = "player1";//creates first time
    public static string player2name = "player2";//creates first time
    public  static string player3name = "player3";//creates first time
    public static string player4name = "player4";//creates first time
    /// <summary>
    /// The 1-based player whose icon is currently being picked in the menu.
    /// </summary>
    public static int currentactiveplayerpickup;//creates first time
    public static bool iscomputermode;//creates first time
    public static bool ismusicoff;//creates first time

   


}
