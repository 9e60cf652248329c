using System;
using System.IO;
using System.Linq;
using AudienceNetwork;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;
using N = System.Numerics;

// The engine stand-in and the game keep their state in statics, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on a fresh engine with the host's scenes and the game's first-run settings, and
/// drives the game as the host does: commands by name, keys and frames. A script's exception fails
/// the test.
/// </summary>
public abstract class Play : IDisposable
{
    static readonly N.Quaternion[] faceUp =
    {
        N.Quaternion.Identity,
        N.Quaternion.CreateFromAxisAngle(N.Vector3.UnitZ, MathF.PI / 2),
        N.Quaternion.CreateFromAxisAngle(N.Vector3.UnitX, -MathF.PI / 2),
        N.Quaternion.CreateFromAxisAngle(N.Vector3.UnitX, MathF.PI / 2),
        N.Quaternion.CreateFromAxisAngle(N.Vector3.UnitZ, -MathF.PI / 2),
        N.Quaternion.CreateFromAxisAngle(N.Vector3.UnitX, MathF.PI),
    };
    readonly TextWriter console = Console.Out;
    readonly StringWriter output = new StringWriter();

    protected Play()
    {
        InGameData.playercount = 2;
        InGameData.player1char = 0;
        InGameData.player2char = 1;
        InGameData.player3char = 2;
        InGameData.player4char = 3;
        InGameData.player1name = "player1";
        InGameData.player2name = "player2";
        InGameData.currentactiveplayerpickup = 0;
        InGameData.iscomputermode = false;
        InGameData.ismusicoff = false;
        Advertisement.shown = 0;
        InterstitialAd.shown = 0;
        Console.SetOut(output);
        Engine.Reset();
        Scenes.Register();
    }

    public void Dispose()
    {
        Console.SetOut(console);
        Assert.Empty(Engine.Errors);
    }

    /// <summary>What the game and the host printed so far.</summary>
    protected string Output => output.ToString();

    protected static void Do(params string[] commands)
    {
        foreach (var command in commands) Host.Run(command);
    }

    protected static void Menu()
    {
        Engine.Load(1);
        Engine.RunUntilIdle();
    }

    /// <summary>From the menu to a board for that many players (0: against the computer).</summary>
    protected static void Board(int players)
    {
        Menu();
        if (players == 0) Do("PanelHandler.setcomputermodeon true", "PanelHandler.LoadLevelcomputer");
        else Do($"PanelHandler.SetPlayerCoubt {players}", "PanelHandler.SetPlayersName");
    }

    /// <summary>Throws the die so that it comes to rest with that face up.</summary>
    protected static void Roll(int face)
    {
        var game = Find<GameManager>();
        game.startforce = game.endforce = 0;
        Find<Dice>().transform.rotation = faceUp[face - 1];
        Do("GameManager.ThrowButtonPressed");
    }

    /// <summary>Puts a player's token on a square, already in the game.</summary>
    protected static void Place(int player, int square)
    {
        var token = Token(player);
        token.count = square;
        token.timetomyplayermove = true;
        token.transform.position = Scenes.Square(square);
    }

    protected static T Find<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectOfType<T>();

    protected static GameObject Named(string name) => Engine.AllObjects.First(o => o.name == name);

    protected static T Named<T>(string name) => Named(name).GetComponent<T>();

    protected static PlayerMovement Token(int player) => Named<PlayerMovement>("Player" + player);

    /// <summary>The seat whose turn marker is lit.</summary>
    protected static int Marker() => Find<GameManager>().playerturnImage.Select(i => i.sprite.name).ToList().IndexOf("turn");

    protected static void Near(Vector3 expected, Vector3 actual) =>
        Assert.True((expected - actual).magnitude < 0.01f, $"expected {expected}, got {actual}");
}
