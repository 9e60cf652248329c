// The scenes the engine's editor would hold, built as code on the engine stand-in: 0 Splash,
// 1 Menu, 2 to 21 the boards, four a board (2, 3 and 4 players, then the computer game), all on
// one layout. Objects are named after the fields that hold them, array items numbered from 0.
// Sprites and clips are blank placeholders with names.
using System;
using System.Linq;
using CompleteProject;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Heads pair with SnakeTails by index, so a token on square 17 goes down to 7 and one on 98 to
    /// 78; both arrays hold 15 squares and must stay the same length and order.
    /// </summary>
    public static readonly int[] SnakeHeads = { 17, 27, 33, 46, 52, 57, 62, 64, 72, 79, 87, 89, 93, 95, 98 };
    public static readonly int[] SnakeTails = { 7, 5, 12, 25, 29, 38, 19, 44, 51, 58, 36, 68, 73, 75, 78 };
    /// <summary>
    /// Feet pair with LadderTops by index, so square 3 climbs to 22 and square 71 to 92; both
    /// arrays hold 6 squares.
    /// </summary>
    public static readonly int[] LadderFeet = { 3, 8, 20, 28, 50, 71 };
    public static readonly int[] LadderTops = { 22, 30, 41, 55, 67, 92 };
    /// <summary>
    /// Indexed by (index - 2) % 4, so every run of four board scenes goes 2P, 3P, 4P, CPU.
    /// </summary>
    static readonly string[] modes = { "2P", "3P", "4P", "CPU" };

    public static void Register()
    {
        Engine.RegisterScene(0, "Splash", Splash);
        Engine.RegisterScene(1, "Menu", Menu);
        for (int i = 2; i <= 21; i++)
        {
            // A copy is needed because the lambda would otherwise capture the shared loop variable
            // and every board would be built with its final value of 22.
            int index = i;
            // Index 7 gives Board2-3P: (7 - 2) / 4 + 1 = 2 and modes[5 % 4] = "3P". Index 21 gives
            // Board5-CPU.
            Engine.RegisterScene(index, $"Board{(index - 2) / 4 + 1}-{modes[(index - 2) % 4]}", () => Board(index));
        }
    }

    /// <summary>Where a token stands on square n (0 is beside square 1), as MoveRight1, MoveLeft1
    /// and MoveUp1 walk it: rows of ten, turning at each end.</summary>
    public static Vector3 Square(int n)
    {
        // Square 0 is off the board, one unit left of square 1.
        if (n == 0) return new Vector3(-1, 0, 0);
        int row = (n - 1) / 10, column = (n - 1) % 10;
        // Even rows run left to right and odd rows right to left. Square 10 is row 0, column 9,
        // giving x 9. Square 11 is row 1, column 0, which also gives x 9 at z 1.4, so the path
        // turns up at the end of the row. Square 100 lands at x 0, z 12.6.
        return new Vector3(row % 2 == 0 ? column : 9 - column, 0, 1.4f * row);
    }

    static void Splash()
    {
        var fade = Obj("SplashFade").AddComponent<SplashFade>();
        fade.splash = Add<Image>("splash");
        fade.splash.sprite = Sprite("splash");
        fade.logo = Add<Image>("logo");
        fade.logo.sprite = Sprite("logo");
        // The load resolves this by scene name, so it must match a name given to
        // Engine.RegisterScene; an unknown name makes the scene lookup throw.
        fade.loadlevel = "Menu";
    }

    static void Menu()
    {
        var music = Obj("AudioManager");
        // The Music tag is what GameObject.FindGameObjectsWithTag matches this object by.
        music.tag = "Music";
        var audio = music.AddComponent<AudioManager>();
        audio.BgSource = Add<AudioSource>("BgSource", music);
        audio.BgSource.clip = new AudioClip { name = "music" };
        audio.movementsource = Add<AudioSource>("movementsource", music);
        // The order of these names fixes each clip's index in Clips.
        audio.Clips = new[] { "move", "snake", "ladder", "tap", "win", "dice" }.Select(n => new AudioClip { name = n }).ToArray();

        var canvas = Obj("Canvas");
        var menu = canvas.AddComponent<PanelHandler>();
        menu.playerstart = Obj("playerstart", canvas);
        menu.adbtn = Add<Button>("adbtn", menu.playerstart).gameObject;
        // playerselect, playerDetail and PlayerselectionPanel are built inactive, so only
        // playerstart is up when the menu opens.
        menu.playerselect = Obj("playerselect", canvas, false);
        menu.playerDetail = Obj("playerDetail", canvas, false);
        var details = menu.playerDetail.AddComponent<OnEnablePlayerDetails>();
        details.AllIcon = Icons();
        details.playerProfiles = new GameObject[4];
        details.playersprite = new Image[4];
        menu.playerfield = new InputField[4];
        for (int i = 0; i < 4; i++)
        {
            // Profile i holds playersprite i and playerfield i, so index i means the same seat in
            // all three arrays.
            details.playerProfiles[i] = Obj("playerProfiles" + i, menu.playerDetail);
            details.playersprite[i] = Add<Image>("playersprite" + i, details.playerProfiles[i]);
            menu.playerfield[i] = Add<InputField>("playerfield" + i, details.playerProfiles[i]);
        }
        menu.PlayerselectionPanel = Obj("PlayerselectionPanel", canvas, false);
        menu.scrollimageicon = new Image[10];
        for (int i = 0; i < 10; i++)
        {
            menu.scrollimageicon[i] = Add<Image>("scrollimageicon" + i, menu.PlayerselectionPanel);
            // The Button sits on the same object as the scroll Image, and a child Image shows icon
            // i. The loop's 10 must not exceed the 10 sprites from Icons().
            menu.scrollimageicon[i].gameObject.AddComponent<Button>();
            Add<Image>("icon" + i, menu.scrollimageicon[i].gameObject).sprite = details.AllIcon[i];
        }
        menu.settinstart = Settings("settinstart", canvas);
        menu.settinselect = Settings("settinselect", canvas);
        menu.settingdetail = Settings("settingdetail", canvas);
        Obj("Purchaser").AddComponent<Purchaser>();
        Obj("InterstitialAdTest").AddComponent<InterstitialAdTest>();
    }

    static void Board(int index)
    {
        // Mode 3 is the computer game and seats two; the other modes seat mode + 2. For example,
        // index 9 gives mode 3 and 2 seats, and index 4 gives mode 2 and 4 seats.
        int mode = (index - 2) % 4, seats = mode == 3 ? 2 : mode + 2;
        // Ten player icons, followed by the computer sprite at index 10.
        var icons = Icons().Append(Sprite("computer")).ToArray();
        var ui = Obj("GameUI");
        var game = Obj("GameManager").AddComponent<GameManager>();
        game.GameUI = ui;
        game.SettingsStart = Settings("SettingsStart", null);
        game.Character = icons;
        game.img = new[] { Sprite("idle"), Sprite("turn") };
        game.throwdice = Add<Button>("throwdice", ui);
        game.startforce = 2000;
        game.endforce = 6000;
        // Each seat gets its own row object, and seat i's head image, turn image, name and rank
        // text are all children of row i.
        var rows = Seats(seats, i => Obj("seat" + i, ui));
        game.playerheadimg = Seats(seats, i => Add<Image>("playerheadimg" + i, rows[i]));
        game.playerturnImage = Seats(seats, i => Add<Image>("playerturnImage" + i, rows[i]));
        game.playername = Seats(seats, i => Add<Text>("playername" + i, rows[i]));
        for (int i = 0; i < seats; i++)
        {
            game.playerheadimg[i].sprite = icons[i];
            // In the computer game the second seat is named "computer"; all other seats are named
            // player1, player2 and so on.
            game.playername[i].text = mode == 3 && i == 1 ? "computer" : "player" + (i + 1);
        }
        var ranks = Seats(seats, i => Add<Text>("playerranktext" + i, rows[i]));

        game.winner = Obj("winner", null, false);
        // The winner panel always gets four fields, whatever the number of seats.
        game.playerfield = Seats(4, i => Obj("playerfield" + i, game.winner));
        game.winnwetext = Seats(4, i => Add<Text>("winnwetext" + i, game.playerfield[i]));
        game.winnerimage = Seats(4, i => Add<Image>("winnerimage" + i, game.playerfield[i]));

        game.Dice = Obj("Dice");
        game.Dice.transform.position = new Vector3(4.5f, 1, -2);
        game.DiceStartPos = Obj("DiceStartPos").transform;
        // The start marker takes a copy of the dice position at build time, so it stays put when
        // the dice moves. The dice starts at x 4.5, midway between columns 0 and 9, and two units
        // in front of row 0.
        game.DiceStartPos.position = game.Dice.transform.position;
        game.Dice.AddComponent<Rigidbody>().isKinematic = true;
        var dice = game.Dice.AddComponent<Dice>();
        dice.vectorPoints = new[] { Vector3.up, new Vector3(0, -1, 0), Vector3.right, Vector3.left, Vector3.forward, new Vector3(0, 0, -1) };
        // vectorPoints and vectorValues are paired by index: up goes with G1, down with G6, right
        // with G2, left with G5, forward with G3 and back with G4.
        dice.vectorValues = new[] { SideResults.G1, SideResults.G6, SideResults.G2, SideResults.G5, SideResults.G3, SideResults.G4 };
        dice.scalesize = 0.5f;
        dice.positivex = new Vector3(0.3f, 0, 0);
        dice.negativex = new Vector3(-0.3f, 0, 0);
        dice.positiveY = new Vector3(0, 0.3f, 0);
        dice.negativeY = new Vector3(0, -0.3f, 0);
        dice.playerranktext = ranks;

        // Where the snakes and ladders put a token down: markers only, nothing to draw.
        var markers = Obj("markers", null, false);
        // Marker k sits on SnakeTails[k] or LadderTops[k]; for example, aftereat0 is on square 7.
        var eat = SnakeTails.Select((n, k) => Marker("aftereat" + k, markers, n)).ToArray();
        var take = LadderTops.Select((n, k) => Marker("aftertake" + k, markers, n)).ToArray();
        // GameManager and Dice share the same array of tokens.
        game.pm = dice.pm = Seats(seats, i => Token(i, icons[i], eat, take));
        // Relies on the playerhead renderer being the first and only child that Token adds to each
        // token.
        game.playerhead = game.pm.Select(p => p.transform.GetChild(0).GetComponent<SpriteRenderer>()).ToArray();
        Obj("AdsManager").AddComponent<AdsManager>();
    }

    static PlayerMovement Token(int seat, Sprite icon, Transform[] eat, Transform[] take)
    {
        var token = Obj("Player" + (seat + 1));
        // Every token starts on square 0, at (-1, 0, 0).
        token.transform.position = Square(0);
        var walker = token.AddComponent<PlayerMovement>();
        walker.myplayer = seat + 1;
        walker.snakepos = SnakeHeads;
        walker.FinalCount = SnakeTails;
        walker.aftereat = eat;
        walker.ladderpos = LadderFeet;
        walker.FinalCountld = LadderTops;
        walker.aftertake = take;
        var clips = token.AddComponent<Animator>();
        clips.Bind("R", "MoveRight1");
        clips.Bind("L", "MoveLeft1");
        clips.Bind("U", "MoveUp1");
        // Each snake head's square number, such as "17", is bound to snakeanimover, and each
        // ladder foot's, such as "3", to Ladderanimover.
        foreach (var head in SnakeHeads) clips.Bind(head.ToString(), "snakeanimover");
        foreach (var foot in LadderFeet) clips.Bind(foot.ToString(), "Ladderanimover");
        Add<SpriteRenderer>("playerhead" + seat, token, false).sprite = icon;
        return walker;
    }

    static GameObject Settings(string name, GameObject parent)
    {
        // Each settings panel is built inactive.
        var panel = Obj(name, parent, false);
        var settings = panel.AddComponent<onEnableSetting>();
        Add<Text>("title", panel).text = "Settings";
        Add<Image>("soundimg", panel);
        // The order is muted first, then sound on.
        settings.onoff = new[] { Sprite("muted"), Sprite("soundon") };
        // The prefab is kept out of the scene list, so no search finds it and unloading a scene
        // doesn't destroy it.
        settings.adobjprefab = GameObject.Prefab("adobj");
        return panel;
    }

    static Transform Marker(string name, GameObject parent, int square)
    {
        var marker = Obj(name, parent).transform;
        marker.position = Square(square);
        return marker;
    }

    /// <summary>
    /// make is called with 0 to count - 1 in order; a count of 0 gives an empty array.
    /// </summary>
    static T[] Seats<T>(int count, Func<int, T> make) => Enumerable.Range(0, count).Select(make).ToArray();

    static Sprite[] Icons() => Seats(10, i => Sprite("icon" + i));

    static Sprite Sprite(string name) => new Sprite { name = name };

    static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        var go = new GameObject(name);
        // The parent is set before SetActive. During a scene build SetActive only stores the flag,
        // and after the build the loader runs Awake and OnEnable for the active roots and, through
        // them, their active children.
        go.transform.parent = parent?.transform;
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// Each component gets a new object of its own, named after it.
    /// </summary>
    static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component, new() =>
        Obj(name, parent, active).AddComponent<T>();
}
