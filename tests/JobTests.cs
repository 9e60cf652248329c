/*
 * Drives the game through whole jobs, from the splash through the menu and boards to the purchase
 * service and external links. Each test starts on the fresh engine and first-run settings that the
 * Play constructor sets up. Commands go in by name through Do, and Roll and Place set up die faces
 * and token squares. Engine.Run advances virtual time. The checks then read scene indices, which
 * objects are active, sprite and clip names, the game's static settings and the printed output.
 */
using System.Linq;
using AudienceNetwork;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

/// <summary>One test for each job in JOBS.md, run as a player runs it from the host.</summary>
public class JobTests : Play
{
    [Fact]
    public void Splash_fades_in_and_out_then_loads_the_menu()
    {
        // One frame after the splash loads, the logo starts almost transparent; the Equal overload
        // with precision 1 compares rounded to one decimal.
        Engine.Load(0);
        Engine.Step();
        Assert.Equal(0, Named<Image>("logo").canvasRenderer.GetAlpha(), 1);
        // After 2.9 seconds of virtual time both images are fully opaque. After another 2.5
        // seconds the splash is still active and the logo is almost gone. Only 0.2 seconds later
        // is the menu active, so the load falls between 5.4 and 5.6 seconds.
        Engine.Run(2.9);
        Assert.Equal(1, Named<Image>("splash").canvasRenderer.GetAlpha());
        Assert.Equal(1, Named<Image>("logo").canvasRenderer.GetAlpha());
        Engine.Run(2.5);
        Assert.Equal(0, Engine.ActiveSceneIndex);
        Assert.True(Named<Image>("logo").canvasRenderer.GetAlpha() < 0.1f);
        Engine.Run(0.2);
        Assert.Equal("Menu", Engine.ActiveSceneName);
    }

    [Fact]
    public void Sound_one_music_player_survives_and_the_clips_follow_the_game()
    {
        Menu();
        var music = Find<AudioManager>();
        // Each step checks which clip the shared music player's movement source took last: a tap
        // for the count button, the die for a throw, and a move for a token step.
        Do("PanelHandler.SetPlayerCoubt 2");
        Assert.Equal("tap", music.movementsource.clip.name);
        Do("PanelHandler.SetPlayersName");
        Assert.Same(music, Find<AudioManager>());
        // Roll(1) lets player 1 enter. Place then puts player 2 on square 10 in the game, so the
        // throw of 3 moves a token and gives the "move" clip.
        Roll(1);
        Assert.Equal("dice", music.movementsource.clip.name);
        Place(2, 10);
        Roll(3);
        Assert.Equal("move", music.movementsource.clip.name);
        // Escape on a board returns to the menu, scene 1. Exactly one AudioManager object may
        // exist afterwards, and it must be the same instance that came from the menu before.
        Do("key Escape");
        Assert.Equal(1, Engine.ActiveSceneIndex);
        Assert.Single(Engine.AllObjects, o => o.GetComponent<AudioManager>() != null);
        Assert.Same(music, Find<AudioManager>());
        // The sound button toggles. The first press disables both sources and shows the "muted"
        // icon, and the second enables both and shows "soundon".
        Do("settinstart.SetActive true", "onEnableSetting.soundbuttonpressed");
        Assert.False(music.BgSource.enabled || music.movementsource.enabled);
        Assert.Equal("muted", Find<onEnableSetting>().soundimg.sprite.name);
        Do("onEnableSetting.soundbuttonpressed");
        Assert.True(music.BgSource.enabled && music.movementsource.enabled);
        Assert.Equal("soundon", Find<onEnableSetting>().soundimg.sprite.name);
    }

    [Fact]
    public void Settings_panel_sets_its_icon_and_holds_an_ad_while_open()
    {
        Menu();
        // The flag is set before the panel opens, so the icon must come from the panel's enable
        // step and not from a button press.
        InGameData.ismusicoff = true;
        Do("settinselect.SetActive true");
        Assert.Equal("muted", Find<onEnableSetting>().soundimg.sprite.name);
        Assert.NotNull(GameObject.Find("adobj(Clone)"));
        Do("settinselect.SetActive false");
        // The clone must also be gone from Engine.AllObjects, not just not found by
        // GameObject.Find.
        Assert.Null(GameObject.Find("adobj(Clone)"));
        Assert.DoesNotContain(Engine.AllObjects, o => o.name == "adobj(Clone)");
    }

    [Fact]
    public void Menu_back_key_steps_back_then_quits()
    {
        Menu();
        // Escape walks back one panel at a time: from the player detail to the player selection,
        // then to the start panel. Only an Escape on the start panel asks the driver to quit.
        Do("playerstart.SetActive false", "playerDetail.SetActive true", "key Escape");
        Assert.True(Named("playerselect").activeSelf);
        Assert.False(Named("playerDetail").activeSelf);
        Do("key Escape");
        Assert.True(Named("playerstart").activeSelf);
        Assert.False(Engine.QuitRequested);
        Do("key Escape");
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void Player_count_resets_icons_and_names_and_shows_a_row_each()
    {
        Menu();
        // Player 1's icon and player 2's name are preset to other values so that the test shows
        // the count button resets them. The icons go back to 0, 1, 2 and the name back to
        // "player2".
        InGameData.player1char = 7;
        InGameData.player2name = "Bob";
        Do("PanelHandler.SetPlayerCoubt 3", "playerDetail.SetActive true");
        Assert.Equal(3, InGameData.playercount);
        Assert.Equal(new[] { 0, 1, 2 }, new[] { InGameData.player1char, InGameData.player2char, InGameData.player3char });
        Assert.Equal("player2", InGameData.player2name);
        // With 3 players, rows 0 to 2 are shown and row 3 is hidden; row 2 shows icon2, which is
        // player 3's icon.
        Assert.Equal(new[] { true, true, true, false }, Enumerable.Range(0, 4).Select(i => Named("playerProfiles" + i).activeSelf));
        Assert.Equal("icon2", Named<Image>("playersprite2").sprite.name);
    }

    [Fact]
    public void Icon_pick_dims_the_others_stores_the_pick_and_shows_an_ad()
    {
        Menu();
        // A pick-up count of 1 opens the icon choice for player 1. Icon 1 belongs to player 2, so
        // its button is locked and its image dimmed to alpha 0.3, while icon 5 is free.
        Do("PanelHandler.SetPlayerCoubt 2", "playerDetail.SetActive true", "PanelHandler.SetPlaterPickUpCount 1", "PlayerselectionPanel.SetActive true");
        Assert.False(Named<Button>("scrollimageicon1").interactable);
        Assert.Equal(0.3f, Named<Image>("icon1").color.a);
        Assert.True(Named<Button>("scrollimageicon5").interactable);
        // Picking icon 5 stores it for player 1, shows it in row 0, closes the panel and counts
        // one interstitial.
        Do("PanelHandler.SetMyICon 5");
        Assert.Equal(5, InGameData.player1char);
        Assert.Equal("icon5", Named<Image>("playersprite0").sprite.name);
        Assert.False(Named("PlayerselectionPanel").activeSelf);
        Assert.Equal(1, InterstitialAd.shown);
    }

    [Fact]
    public void Names_are_stored_and_a_board_for_the_count_loads()
    {
        Menu();
        // Only field 0 is filled, so player 2 keeps the default name. The board must be one of the
        // five two-player indices, with background volume 0.2 and the new name in row 0.
        Do("PanelHandler.SetPlayerCoubt 2", "playerfield0.text Alice", "PanelHandler.SetPlayersName");
        Assert.Equal("Alice", InGameData.player1name);
        Assert.Equal("player2", InGameData.player2name);
        Assert.Contains(Engine.ActiveSceneIndex, new[] { 2, 6, 10, 14, 18 });
        Assert.Equal(0.2f, Find<AudioManager>().BgSource.volume);
        Assert.Equal("Alice", Named<Text>("playername0").text);
    }

    [Fact]
    public void Against_the_computer_it_throws_by_itself()
    {
        // Computer mode loads one of its own five boards, and seat 1 shows the "computer" head.
        Board(0);
        Assert.Contains(Engine.ActiveSceneIndex, new[] { 5, 9, 13, 17, 21 });
        Assert.Equal("computer", Named<SpriteRenderer>("playerhead1").sprite.name);
        // One throw by the human is followed by the computer's own throw. With the same face of 1,
        // both tokens enter and the marker is back on seat 0.
        Roll(1);
        Assert.True(Token(2).timetomyplayermove);
        Assert.Equal(0, Marker());

        // Still in computer mode, a 3-player board seats two: after the computer, seat 0 again.
        Do("key Escape", "PanelHandler.SetPlayerCoubt 3", "PanelHandler.SetPlayersName");
        // A 6 lets no one enter, and the marker is back on seat 0.
        Roll(6);
        Assert.Equal(0, Marker());
        // 94 plus 6 lands exactly on 100 and ends the game. Field 2 stays hidden, which shows that
        // only two seats were used.
        Place(1, 94);
        Roll(6);
        Assert.True(Named("winner").activeSelf);
        Assert.False(Named("playerfield2").activeSelf);
    }

    [Fact]
    public void Throw_and_move_walks_the_token_and_passes_the_turn()
    {
        Board(2);
        // Player 1 enters on a 1 and stays at count 0, and player 2's 6 does not enter. Player 1's
        // 2 then takes it to square 2 and passes the turn to seat 1.
        Roll(1);
        Assert.Equal(1, Marker());
        Roll(6);
        Roll(2);
        Assert.Equal(2, Token(1).count);
        Assert.True(Named("playerhead0").activeSelf);
        Near(Scenes.Square(2), Token(1).transform.position);
        Assert.Equal(0, Token(2).count);
        Assert.Equal(1, Marker());
    }

    [Fact]
    public void Game_end_ranks_the_finisher_and_shows_the_results()
    {
        Board(2);
        // 94 plus 6 reaches 100. With two players one finisher ends the game: player 1 ranks
        // first, player 2 is listed last, and row 1 shows icon1, player 2's default icon.
        Place(1, 94);
        Roll(6);
        Assert.Equal("1", Named<Text>("playerranktext0").text);
        Assert.True(Named("winner").activeSelf);
        Assert.Equal(new[] { "player1", "player2" }, new[] { Named<Text>("winnwetext0").text, Named<Text>("winnwetext1").text });
        Assert.Equal("icon1", Named<Image>("winnerimage1").sprite.name);
        Assert.Equal("win", Find<AudioManager>().movementsource.clip.name);
        Assert.Equal(1, Advertisement.shown);
    }

    [Fact]
    public void In_game_keys_close_the_settings_restart_and_go_back()
    {
        Board(2);
        int board = Engine.ActiveSceneIndex;
        // On a board, Escape first closes the open settings and brings the game UI back, before
        // any scene change.
        Do("SettingsStart.SetActive true", "GameUI.SetActive false", "key Escape");
        Assert.False(Named("SettingsStart").activeSelf);
        Assert.True(Named("GameUI").activeSelf);
        Roll(1);
        // Restart reloads the same board index and puts the turn marker back on seat 0, where the
        // earlier throw had moved it to seat 1.
        Do("GameManager.RestartPressed");
        Assert.Equal(board, Engine.ActiveSceneIndex);
        Assert.Equal(0, Marker());
        Do("key Escape");
        Assert.Equal(1, Engine.ActiveSceneIndex);
        // Back on the menu the background volume is 0.6, against the 0.2 checked on a board.
        Assert.Equal(0.6f, Find<AudioManager>().BgSource.volume);
    }

    [Fact]
    public void Ads_show_on_key_A()
    {
        Board(2);
        Do("key A");
        Assert.True(Advertisement.shown > 0);
    }

    [Fact]
    public void Purchases_initialise_answer_unpaid_and_restore_is_not_supported()
    {
        Menu();
        // The stub store answers each purchase with a payment failure and gives no Apple
        // extension. Each product id must therefore show both a start line and a failure line, and
        // restore reports that the platform is not supported.
        Do("Purchaser.BuyConsumable", "Purchaser.BuyNonConsumable", "Purchaser.BuySubscription", "Purchaser.RestorePurchases");
        foreach (var id in new[] { "consumable", "0", "subscription" })
        {
            Assert.Contains($"Purchasing product asychronously: '{id}'", Output);
            Assert.Contains($"OnPurchaseFailed: FAIL. Product: '{id}'", Output);
        }
        Assert.Contains("RestorePurchases FAIL. Not supported on this platform.", Output);
        // With no completed purchase, the stored "InApp" value stays at its default 0 and the ad
        // button stays visible.
        Assert.Equal(0, PlayerPrefs.GetInt("InApp"));
        Assert.True(Named("adbtn").activeSelf);
    }

    [Fact]
    public void Links_open_their_addresses()
    {
        Menu();
        Do("PanelHandler.Facebooklike", "PanelHandler.likeApp", "settinstart.SetActive true", "onEnableSetting.likeApp");
        Assert.Equal(3, Output.Split('\n').Count(l => l.StartsWith("open https://")));
        Assert.Contains("open https://www.facebook.com/", Output);
    }
}
