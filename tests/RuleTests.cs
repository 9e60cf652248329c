/*
 * Checks the game rules that the jobs rely on, each from a fresh engine. Covered are turn order
 * with and without the computer, entering on a 1, the exact finish on 100, snakes and ladders,
 * token spreading on a shared square, skipping finished players, ranking and the final results. It
 * also covers the Escape chain, icon locking, the no-ads purchase and muting. Most tests set
 * squares with Place, throw with Roll and read counts, the turn marker and the results panel.
 */
using System.Linq;
using CompleteProject;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

/// <summary>The rules, branches and error paths that the jobs rest on.</summary>
public class RuleTests : Play
{
    [Theory]
    [InlineData(2)]
    [InlineData(3)]
    [InlineData(4)]
    public void Turns_step_through_the_players_and_wrap_to_the_first(int players)
    {
        // Every seat throws a 1 in turn, and each must be in the game while every later seat is
        // not yet. For 3 players, seat 1 checks seats 2 and 3, and seat 2 checks seat 3. The
        // marker then wraps to seat 0, and a 2 takes player 1 to square 2 and moves the marker to
        // seat 1.
        Board(players);
        for (int seat = 1; seat <= players; seat++)
        {
            Assert.Equal(seat - 1, Marker());
            Roll(1);
            Assert.True(Token(seat).timetomyplayermove);
            Assert.All(Enumerable.Range(seat + 1, players - seat), later => Assert.False(Token(later).timetomyplayermove));
        }
        Assert.Equal(0, Marker());
        Roll(2);
        Assert.Equal(2, Token(1).count);
        Assert.Equal(1, Marker());
    }

    [Fact]
    public void Turns_against_the_computer_wait_for_the_human_only()
    {
        Board(0);
        // Two "sound dice" lines show the human's and the computer's throws. Neither enters on a
        // 6, the marker is back on seat 0, and the engine has nothing pending.
        Roll(6);
        Assert.Equal(2, Output.Split('\n').Count(l => l == "sound dice"));
        Assert.Equal(0, Marker());
        Assert.False(Engine.Busy);
        // Both tokens enter on the same 1 and both reach square 2 on the same 2. The computer's
        // throw is expected to show the face set for the human's.
        Roll(1);
        Assert.True(Token(1).timetomyplayermove && Token(2).timetomyplayermove);
        Roll(2);
        Assert.Equal(new[] { 2, 2 }, new[] { Token(1).count, Token(2).count });
        Assert.Equal(0, Marker());
    }

    [Fact]
    public void Entering_takes_a_one_and_a_throw_past_100_keeps_the_square()
    {
        Board(2);
        // Neither player enters on a 6: player 1 stays at count 0, out of the game, with its head
        // hidden.
        Roll(6);
        Roll(6);
        Assert.Equal(0, Token(1).count);
        Assert.False(Token(1).timetomyplayermove);
        Assert.False(Named("playerhead0").activeSelf);
        // Player 1 enters at count 0 and player 2 enters next, so player 1's 5 takes it from 0 to
        // square 5.
        Roll(1);
        Assert.Equal(0, Token(1).count);
        Roll(1);
        Roll(5);
        Assert.Equal(5, Token(1).count);
        Near(Scenes.Square(5), Token(1).transform.position);
        // 97 plus 4 would be 101, past 100, so the token keeps square 97, no one is ranked and the
        // results stay hidden.
        Place(2, 97);
        Roll(4);
        Assert.Equal(97, Token(2).count);
        Assert.False(Named("winner").activeSelf);
        Assert.Empty(Find<GameManager>().winnerlist);
    }

    [Fact]
    public void Landing_exactly_on_100_ranks_in_finishing_order()
    {
        Board(3);
        // Player 1 throws 3 from 97 and player 2 throws 6 from 94, so both land on exactly 100 in
        // that order. Player 3 is unranked, and the winner list holds just the finishers, 1 then
        // 2.
        Place(1, 97);
        Place(2, 94);
        Roll(3);
        Roll(6);
        Assert.Equal(new[] { "1", "2", "" }, Enumerable.Range(0, 3).Select(i => Named<Text>("playerranktext" + i).text));
        Assert.Equal(new[] { 1, 2 }, Find<GameManager>().winnerlist);
    }

    [Fact]
    public void Snakes_and_ladders_move_the_token_to_their_other_end()
    {
        Board(2);
        // By the test's numbers, square 17 (15 plus 2) is a snake's head that ends on 7. Square 3
        // (1 plus 2) is a ladder's foot that ends on 22, and each move plays its own clip.
        Place(1, 15);
        Place(2, 1);
        Roll(2);
        Assert.Equal(7, Token(1).count);
        Near(Scenes.Square(7), Token(1).transform.position);
        Assert.Contains("sound snake", Output);
        Roll(2);
        Assert.Equal(22, Token(2).count);
        Near(Scenes.Square(22), Token(2).transform.position);
        Assert.Equal("ladder", Find<AudioManager>().movementsource.clip.name);
    }

    [Theory]
    [InlineData(2)]
    [InlineData(3)]
    [InlineData(4)]
    public void Tokens_on_one_square_are_shrunk_to_distinct_slots(int players)
    {
        Board(players);
        // A 6 lets no one enter, so every token shares the start square. Each token's first child
        // is shrunk to half size and placed at a distinct local position.
        Roll(6);
        var tokens = Enumerable.Range(1, players).Select(p => Named("Player" + p).transform.GetChild(0)).ToList();
        Assert.All(tokens, t => Assert.Equal(0.5f, t.localScale.x));
        Assert.Equal(players, tokens.Select(t => t.localPosition.ToString()).Distinct().Count());
    }

    [Fact]
    public void A_token_that_leaves_is_reset_and_the_others_stay_spread()
    {
        Board(4);
        // Player 1 enters and players 2 to 4 throw sixes, so player 1's 2 moves it off the start.
        // Its child goes back to full scale at the local origin, while the three left behind stay
        // halved in distinct spots.
        Roll(1);
        Roll(6);
        Roll(6);
        Roll(6);
        Roll(2);
        var leaver = Named("Player1").transform.GetChild(0);
        Assert.Equal(1f, leaver.localScale.x);
        Near(Vector3.zero, leaver.localPosition);
        var stayers = Enumerable.Range(2, 3).Select(p => Named("Player" + p).transform.GetChild(0)).ToList();
        Assert.All(stayers, t => Assert.Equal(0.5f, t.localScale.x));
        Assert.Equal(3, stayers.Select(t => t.localPosition.ToString()).Distinct().Count());
    }

    [Fact]
    public void A_finished_player_is_skipped()
    {
        Board(3);
        // Player 1 throws 1 to reach 11 and player 2 throws 6 to finish on 100. Player 3 reaches
        // 11, and player 1 then reaches 12. The marker is then on seat 2, so finished player 2 is
        // skipped. Player 3's 1 gives 12, and with two players still playing the game goes on.
        Place(1, 10);
        Place(2, 94);
        Place(3, 10);
        Roll(1);
        Roll(6);
        Roll(1);
        Roll(1);
        Assert.Equal(2, Marker());
        Roll(1);
        Assert.Equal(new[] { 12, 100, 12 }, new[] { Token(1).count, Token(2).count, Token(3).count });
        Assert.False(Named("winner").activeSelf);
    }

    [Theory]
    [InlineData(2, new[] { 10, 94 }, new[] { 1, 6 }, new[] { 2, 1 })]
    [InlineData(3, new[] { 96, 94, 10 }, new[] { 1, 6, 1, 3 }, new[] { 2, 1, 3 })]
    [InlineData(4, new[] { 96, 96, 94, 10 }, new[] { 1, 1, 6, 1, 3, 3 }, new[] { 3, 1, 2, 4 })]
    public void The_game_ends_with_finishers_in_order_and_the_last_player_last(int players, int[] squares, int[] rolls, int[] rows)
    {
        Board(players);
        for (int p = 0; p < players; p++) Place(p + 1, squares[p]);
        for (int r = 0; r < rolls.Length; r++)
        {
            // The results must still be hidden before every throw, so the game ends on exactly the
            // last throw of each case.
            Assert.False(Named("winner").activeSelf);
            Roll(rolls[r]);
        }
        Assert.True(Named("winner").activeSelf);
        Assert.Equal(rows.Select(p => "player" + p), Enumerable.Range(0, players).Select(i => Named<Text>("winnwetext" + i).text));
        // Each player keeps its default icon, one less than its number, so each results row must
        // show the icon that matches its name.
        Assert.Equal(rows.Select(p => "icon" + (p - 1)), Enumerable.Range(0, players).Select(i => Named<Image>("winnerimage" + i).sprite.name));
        Assert.Equal(Enumerable.Range(0, 4).Select(i => i < players), Enumerable.Range(0, 4).Select(i => Named("playerfield" + i).activeSelf));
    }

    [Fact]
    public void Escape_closes_the_deepest_open_panel_first()
    {
        Menu();
        Do("playerselect.SetActive true", "playerDetail.SetActive true", "settingdetail.SetActive true", "settinselect.SetActive true", "settinstart.SetActive true");
        // Escape closes these panels in this order. After each key the just-closed panel is
        // hidden, and every panel after it in the list is still open.
        var chain = new[] { "settingdetail", "settinselect", "settinstart", "playerDetail", "playerselect" };
        foreach (var panel in chain)
        {
            Do("key Escape");
            Assert.False(Named(panel).activeSelf, panel);
            Assert.True(chain.SkipWhile(p => p != panel).Skip(1).All(p => Named(p).activeSelf));
        }
        Assert.True(Named("playerstart").activeSelf);
        Assert.False(Engine.QuitRequested);
    }

    [Fact]
    public void Only_icons_of_the_players_in_the_game_are_held()
    {
        Menu();
        // The pick-up count is a 1-based player number. With 4 players and player 3 picking, the
        // icons held by players 1, 2 and 4 are locked, and icon 4 is free.
        Do("PanelHandler.SetPlayerCoubt 4", "PanelHandler.SetPlaterPickUpCount 3");
        Assert.Equal(new[] { false, false, true, false, true }, Enumerable.Range(0, 5).Select(i => Named<Button>("scrollimageicon" + i).interactable));
        // With 2 players and player 2 picking, only player 1's icon 0 is locked and dimmed. Icons
        // 2 and 3 are free, because players 3 and 4 are not in the game.
        Do("PanelHandler.SetPlayerCoubt 2", "PanelHandler.SetPlaterPickUpCount 2");
        Assert.Equal(new[] { false, true, true, true }, Enumerable.Range(0, 4).Select(i => Named<Button>("scrollimageicon" + i).interactable));
        Assert.Equal(new[] { 0.3f, 1, 1, 1 }, Enumerable.Range(0, 4).Select(i => Named<Image>("icon" + i).color.a));
    }

    [Fact]
    public void A_completed_no_ads_purchase_hides_the_button_and_stops_ads()
    {
        Menu();
        // The stub answers the purchase as unpaid, so the ad button stays. Only the test's own
        // ProcessPurchase call with the no-ads id completes it.
        Do("Purchaser.BuyNonConsumable");
        Assert.True(Named("adbtn").activeSelf);
        Find<Purchaser>().ProcessPurchase(new PurchaseEventArgs(new Product(new ProductDefinition(Purchaser.NoAds, ProductType.NonConsumable), true)));
        // The completed purchase stores 2 under "InApp" and hides the button. On a board, neither
        // PlayAd nor key A then shows an ad.
        Assert.Equal(2, PlayerPrefs.GetInt("InApp"));
        Assert.False(Named("adbtn").activeSelf);
        Do("PanelHandler.SetPlayerCoubt 2", "PanelHandler.SetPlayersName", "AdsManager.PlayAd", "key A");
        Assert.Equal(0, Advertisement.shown);
        // The button stays hidden after the menu is built again.
        Do("key Escape");
        Assert.False(Named("adbtn").activeSelf);
    }

    [Fact]
    public void Muted_sound_plays_no_clip_until_unmuted()
    {
        Board(2);
        var music = Find<AudioManager>();
        // Muting on a board disables both sources. A disabled AudioSource in the stub neither
        // plays nor prints, so a throw leaves no "sound dice" line.
        Do("SettingsStart.SetActive true", "onEnableSetting.soundbuttonpressed", "SettingsStart.SetActive false");
        Roll(1);
        Assert.False(music.movementsource.isPlaying || music.BgSource.enabled);
        Assert.DoesNotContain("sound dice", Output);
        // Unmuting enables both sources again and plays the tap clip at once.
        Do("SettingsStart.SetActive true", "onEnableSetting.soundbuttonpressed");
        Assert.True(music.movementsource.isPlaying && music.BgSource.enabled);
        Assert.Equal("tap", music.movementsource.clip.name);
    }
}
