/*
 * Drives the game through Program.Command as a player would, then checks component fields, UI
 * sprites and texts, and captured console output. Each test starts at the menu, most enter the
 * two-player arena, and then they steer with axes and key presses, move players directly or call
 * StatusBar methods, and let time pass with wait. Expected numbers follow from values that Program
 * sets, such as 3-second durations and speed boosts of 5 and 4.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Power = PowerUpPickUp.PowerUp;

// One class: the engine stand-in keeps static state, so these tests run one after another, each from the start's menu.
public class Jobs
{
    /// <summary>
    /// xUnit builds a new instance for each test, so every Fact begins from a freshly opened menu.
    /// </summary>
    public Jobs() { Program.Open(); }

    static void Play(params string[] lines) { foreach (var line in lines) Program.Command(line); }
    /// <summary>
    /// A scene requested through SceneManager.LoadScene is built only at the end of a frame, and
    /// its scripts get Awake and Start in the next frame, hence two frames.
    /// </summary>
    static void TwoPlayers() { Play("click MenuManager OpenPlayerSelection", "click MenuManager TwoPlayerGame", "wait 0.04"); }
    static GameObject Find(string name) => GameObject.Find(name);
    static PlayerInfo Info(string player) => Find(player).GetComponent<PlayerBehaviour>().info;
    static void MoveTo(string name, float x, float y) { Find(name).transform.position = new Vector3(x, y, 0); }

    /// <summary>
    /// The key stays down for a single frame, and the following 5 frames give the power time to act
    /// before the emptied inventory is checked.
    /// </summary>
    static void Use(string player, Power power, string key)
    {
        Find(player).GetComponent<Inventory>().SetPowerUp(power);
        Play("press " + key, "wait 0.1");
        Assert.Equal(Power.None, Find(player).GetComponent<Inventory>().currentPower);
    }

    [Fact]
    public void PlayHidesTheButtonAndLowersTheSelectionPanel()
    {
        Play("click MenuManager OpenPlayerSelection");
        // Null means the button is inactive or destroyed, since Find returns only active objects.
        Assert.Null(Find("PlayButton"));
        Assert.Equal("SelectionPanelDown", Find("PlayerSelectionPanel").GetComponent<Animator>().state);
    }

    [Fact]
    public void MenuStartsTwoOrOnePlayersAndExits()
    {
        TwoPlayers();
        Assert.NotNull(Find("Player2"));
        Program.Open();
        Play("click MenuManager OnePlayerGame", "wait 0.04");
        Assert.NotNull(Find("Player1"));
        Assert.Null(Find("Player2"));
        Program.Open();
        Play("click MenuManager ExitGame");
        Assert.True(Application.isQuitting);
    }

    [Fact]
    public void KeyboardAxesMoveElseJoystickInvertedAndDrunkDrift()
    {
        TwoPlayers();
        // Player1 has keyboard 1 and joystick -1 and is expected at 0.5, i.e. 2.5 units right of
        // -2 in 0.5 s. The keyboard wins at 5 units a second. Player2's joystick up is expected to
        // take it down.
        Play("axis Horizontal 1", "axis Joystick1Horizontal -1", "axis Joystick2Vertical 1", "wait 0.5");
        Assert.Equal(0.5, Find("Player1").transform.position.x, 1);
        // The third argument rounds both values to one decimal place before comparing them.
        Assert.Equal(-2.5, Find("Player2").transform.position.y, 1);
        var still = Find("Player1").transform.position;
        Play("axis Horizontal 0", "axis Joystick1Horizontal 0", "wait 3");
        Assert.NotEqual(still, Find("Player1").transform.position);
    }

    [Fact]
    public void PickupGivesARandomPowerShownOnThatPlayersSide()
    {
        TwoPlayers();
        Play("axis Vertical2 1", "wait 0.5");
        Assert.Null(Find("PowerUpPickUp2"));
        var ui = Find("GameManager").GetComponent<GameUI>();
        var sprites = new Dictionary<Power, Sprite> { [Power.Inmunity] = ui.immunityPowerUp, [Power.SpeedBoost] = ui.speedPowerUp, [Power.Stun] = ui.stunPowerUp, [Power.Throw] = ui.huascaPowerUp };
        // The expected sprite is looked up from whichever random power Player2 received.
        Assert.Same(sprites[Find("Player2").GetComponent<Inventory>().currentPower], Find("RightPowerUp").GetComponent<Image>().sprite);
        Assert.Same(ui.nullPowerUp, Find("LeftPowerUp").GetComponent<Image>().sprite);
    }

    [Fact]
    public void EachPowerWorksOnceAndSparesItsUser()
    {
        TwoPlayers();
        Use("Player1", Power.Inmunity, "LeftShift");
        Assert.True(Info("Player1").GetIsInmune());
        MoveTo("Player1", 1, 0);
        Use("Player2", Power.Stun, "RightShift");
        Assert.True(Info("Player1").GetCanMove());
        Use("Player2", Power.SpeedBoost, "Joystick2Button0");
        // Expected 10 is the base speed of 5 plus extraSpeed 5 from Program.Player.
        Assert.Equal(10, Info("Player2").GetSpeed());
        Use("Player2", Power.Throw, "RightShift");
        Play("wait 0.5");
        // Expected 6 is the base drunk speed of 2, which the thrower keeps, plus extraHuascaSpeed
        // 4.
        Assert.Equal(6, Info("Player1").GetDrunkSpeed());
        Assert.Equal(2, Info("Player2").GetDrunkSpeed());
        Assert.Null(Find("HuascaBottle(Clone)"));
        Use("Player1", Power.Stun, "LeftShift");
        // 1.5 seconds matches the explosionDuration that Program.Open gives the StunObject prefab.
        Play("wait 1.5");
        Assert.False(Info("Player2").GetCanMove());
        Assert.True(Info("Player1").GetCanMove());
        Assert.Null(Find("StunObject(Clone)"));
        // Console output is captured around one frame, then restored, to catch the message for
        // using an empty inventory.
        var console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        Play("press LeftShift", "wait 0.02");
        Console.SetOut(console);
        Assert.Contains("There is no PowerUp", output.ToString());
    }

    [Fact]
    public void StunImmunityHasteAndHuascaWearOff()
    {
        TwoPlayers();
        var status = Find("Player1").GetComponent<StatusBar>();
        status.StunActor();
        status.InmuneActor();
        status.HasteActor();
        status.HuascarActor();
        // 3.1 seconds outlasts every duration set in Program.Player, the longest of which is 3.
        Play("wait 3.1");
        Assert.True(Info("Player1").GetCanMove());
        Assert.False(Info("Player1").GetIsInmune());
        Assert.Equal(5, Info("Player1").GetSpeed());
        Assert.Equal(2, Info("Player1").GetDrunkSpeed());
    }

    [Fact]
    public void TrapsStunAndMakeDrunker()
    {
        TwoPlayers();
        // At 5 units a second, Player1 reaches x -4.5 in 0.5 s, overlapping the StunTrap at -5.
        // Player2 reaches 4.5, overlapping the HuascaTrap at 5.
        Play("axis Horizontal -1", "axis Horizontal2 1", "wait 0.5");
        var stunned = Find("Player1").transform.position;
        Play("wait 1");
        Assert.Equal(stunned, Find("Player1").transform.position);
        Assert.Equal(6, Info("Player2").GetDrunkSpeed());
    }

    [Fact]
    public void HazardsTakeALifeAndThePlayerComesBackImmune()
    {
        TwoPlayers();
        var rock = Find("Rock");
        Assert.False(rock.GetComponent<SpriteRenderer>().enabled);
        // Just past the Rock's timeToStart of 5.
        Play("wait 5.1");
        Assert.True(rock.GetComponent<SpriteRenderer>().enabled);
        MoveTo("Player1", 0, 7);
        Play("wait 0.1");
        Assert.Null(Find("Player1"));
        Assert.Null(Find("P1Life3"));
        Play("wait 1");
        Assert.InRange(Find("Player1").transform.position.y - Camera.main.transform.position.y, -0.5, 0.5);
        MoveTo("Player1", 0, 7);
        Play("wait 0.1");
        // The second hit comes within the 3 seconds of immunity after respawn, so P1Life2 and the
        // count of 2 remain.
        Assert.NotNull(Find("P1Life2"));
        Assert.Equal(2, Find("GameManager").GetComponent<GameManagerScript>().p1Lives);
        // By now about 16.4 s have passed. The Car covers its 16 units at speed 2 in 8 s, and
        // MoveTowards returns the exact target, so x equals 8.
        Play("wait 10");
        Assert.False(rock.GetComponent<BoxCollider2D>().enabled);
        Assert.Equal(8, Find("Car").transform.position.x);
    }

    [Fact]
    public void ThePlayerLeftWinsTheCameraFollowsItAndRestartPlaysAgain()
    {
        TwoPlayers();
        Find("GameManager").GetComponent<GameManagerScript>().p1Lives = 1;
        MoveTo("Player1", -8, 11);
        Play("wait 0.1");
        Assert.Equal("Player 2 Wins", Find("WinText").GetComponent<Text>().text);
        MoveTo("Player2", 2, -10);
        Play("wait 2.5");
        Assert.InRange(Camera.main.transform.position.y, -10, -8);
        // restartButton is a GameManager method name, called through SendMessage.
        Play("click GameManager restartButton", "wait 0.02");
        Assert.Null(Find("WinPanel"));
        Assert.NotNull(Find("P1Life3"));
    }

    [Fact]
    public void CameraFollowsTheMidpointOrTheOnePlayer()
    {
        TwoPlayers();
        MoveTo("Player1", -2, -6);
        MoveTo("Player2", 2, -10);
        Play("wait 2.5");
        // The midpoint of y -6 and -10 is -8; the range allows for the camera still catching up.
        Assert.InRange(Camera.main.transform.position.y, -8, -7);
        Program.Open();
        Play("click MenuManager OnePlayerGame", "wait 0.04");
        MoveTo("Player1", 0, -8);
        Play("wait 2.5");
        Assert.InRange(Camera.main.transform.position.y, -8, -7);
    }

    [Fact]
    public void BridgeGivesAPlayerOnItItsSortingOrder()
    {
        TwoPlayers();
        // At 5 units a second, 0.8 s brings Player1 from y 0 to -4, inside the Bridge's box from x
        // -2 to 2. Player2 at x 2 never moves.
        Play("axis Vertical -1", "wait 0.8");
        Assert.Equal(5, Find("Player1").GetComponent<SpriteRenderer>().sortingOrder);
        Assert.Equal(5, Find("Player1Body").GetComponent<SpriteRenderer>().sortingOrder);
        Assert.Equal(0, Find("Player2").GetComponent<SpriteRenderer>().sortingOrder);
    }

    [Fact]
    public void SignGetsANewColourEveryTimeToChange()
    {
        TwoPlayers();
        var sign = Find("Sign").GetComponent<SpriteRenderer>();
        var white = sign.color;
        // With timeToChange 2, the colour has changed at 2.1 s, is unchanged at 3.8 s and has
        // changed again at 4.1 s.
        Play("wait 2.1");
        var first = sign.color;
        Assert.NotEqual(white, first);
        Play("wait 1.7");
        Assert.Equal(first, sign.color);
        Play("wait 0.3");
        Assert.NotEqual(first, sign.color);
    }
}
