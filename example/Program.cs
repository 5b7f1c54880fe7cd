// The start: does Unity's part for this game. It builds the scenes and prefabs in code, runs frames,
// takes the devices' input as typed commands and prints the screen as text.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Simulated seconds per frame; the wait command divides its seconds by this, so "wait 0.5"
    /// runs 25 frames.
    /// </summary>
    const float FrameLength = 0.02f;

    public static void Main()
    {
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
        Open();
        string line;
        // Reading stops at the end of input, or once a script has called Application.Quit.
        while (!Application.isQuitting && (line = Console.ReadLine()) != null)
        {
            // A failing command is reported and the loop goes on. Script methods run through
            // reflection, which wraps their exceptions, so the inner exception carries the useful
            // message.
            try { Command(line); }
            catch (Exception e) { Console.WriteLine("error: " + (e.InnerException ?? e).Message); }
        }
    }

    // Opens the menu, with the arenas in the build (0: two players, 1: one player) and the prefabs in Resources.
    public static void Open()
    {
        // Axis values persist until they are overwritten, so a fresh start clears them. Pressed
        // keys need no clearing here because every frame empties Input.down.
        Input.axes.Clear();
        // The array order is the build index that LoadScene takes. The menu is not in it, so only
        // Open returns to the menu.
        SceneManager.scenesInBuild = new Action[] { TwoPlayerArena, OnePlayerArena };
        // Each prefab is built like a scene object, then Register takes it out of the scene, so it
        // never runs and serves only as a copy source. A later Open replaces it under the same
        // path, such as "Prefabs/StunObject".
        var shockwave = Prefab<Shockwave>("StunObject");
        shockwave.explosionDuration = 1.5f;
        shockwave.explosionSpeed = 6;
        var throwable = Prefab<Throwable>("HuascaBottle");
        throwable.speed = 8;
        throwable.lifeTime = 2;
        Engine.Open(Menu);
    }

    static T Prefab<T>(string name) where T : MonoBehaviour, new()
    {
        var script = Trigger<T>(name, 0, 0);
        Resources.Register("Prefabs/" + name, script.gameObject);
        return script;
    }

    public static void Command(string line)
    {
        // An empty line falls to case null. A missing argument throws IndexOutOfRangeException,
        // which Main reports.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words.FirstOrDefault())
        {
            case "axis": Input.axes[words[1]] = float.Parse(words[2], CultureInfo.InvariantCulture); break;
            // The key counts as down only during the next frame, because Frame clears Input.down
            // at its end. An unknown key name throws from Enum.Parse.
            case "press": Input.down.Add(Enum.Parse<KeyCode>(words[1])); break;
            case "wait":
                // Rounded to whole frames, with halves going to even: "wait 0.04" runs 2 frames,
                // while "wait 0.01" gives 0.5 and runs none.
                for (int frames = (int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) / FrameLength); frames > 0; frames--)
                    Engine.Frame(FrameLength);
                break;
            // Calls the method on every script of the first active object with that name. An
            // unknown name gives null and a NullReferenceException.
            case "click": GameObject.Find(words[1]).SendMessage(words[2]); break;
            case "show": Show(); break;
            case null: break;
            default: Console.WriteLine("commands: axis NAME VALUE, press KEY, wait SECONDS, click OBJECT METHOD, show"); break;
        }
    }

    static void Show()
    {
        // Prints one line per active object, in creation order. Registered prefabs and children of
        // an inactive parent, such as WinText under WinPanel, are not listed.
        foreach (var shown in Engine.objects.Where(o => o.activeInHierarchy))
        {
            var position = shown.transform.position;
            var line = $"{shown.name} at ({position.x:0.00}, {position.y:0.00})";
            // Scale is printed only when it differs from 1, for example the Bridge's "scale 4.00".
            if (shown.transform.localScale.x != 1)
                line += $" scale {shown.transform.localScale.x:0.00}";
            var renderer = shown.GetComponent<SpriteRenderer>();
            if (renderer != null)
                line += renderer.enabled ? $" sprite {renderer.sprite?.name} colour {renderer.color} order {renderer.sortingOrder}" : " hidden";
            if (renderer != null && renderer.material.floats.GetValueOrDefault("_FlashAmount") > 0)
                line += " flashing";
            line += shown.GetComponent<Image>() is Image image ? " image " + image.sprite?.name : "";
            line += shown.GetComponent<Text>() is Text text ? $" text \"{text.text}\"" : "";
            line += shown.GetComponent<Animator>()?.state is string state ? " animator " + state : "";
            Console.WriteLine(line);
        }
    }

    static void Menu()
    {
        var menu = new GameObject("MenuManager").AddComponent<MenuManager>();
        menu.playButton = Put("PlayButton", 0, 0, "PlayButton");
        menu.playerSelectionPanel = Put("PlayerSelectionPanel", 0, 5, "PlayerSelectionPanel");
        // The Animator records the last state passed to Play, which Show and the tests read.
        menu.playerSelectionPanel.AddComponent<Animator>();
    }

    static void TwoPlayerArena()
    {
        MainCamera();
        var player1 = Player(1);
        var player2 = Player(2);
        var gameManager = new GameObject("GameManager");
        var manager = gameManager.AddComponent<GameManagerScript>();
        manager.Player1 = player1;
        manager.Player2 = player2;
        var ui = gameManager.AddComponent<GameUI>();
        ui.GameGUIPanel = new GameObject("GameGUIPanel");
        // Three icons per player: P1Life1 to P1Life3 at x -7, -6 and -5, and P2Life1 to P2Life3 at
        // x 7, 8 and 9, all at y 9.
        manager.p1LivesUI = Lives("P1Life", -8, ui.GameGUIPanel);
        manager.p2LivesUI = Lives("P2Life", 6, ui.GameGUIPanel);
        ui.leftPowerUpImage = Icon("LeftPowerUp", -4, ui.GameGUIPanel, null);
        ui.rightPowerUpImage = Icon("RightPowerUp", 4, ui.GameGUIPanel, null);
        ui.immunityPowerUp = new Sprite { name = "ImmunityPowerUp" };
        ui.speedPowerUp = new Sprite { name = "SpeedPowerUp" };
        ui.stunPowerUp = new Sprite { name = "StunPowerUp" };
        ui.huascaPowerUp = new Sprite { name = "HuascaPowerUp" };
        ui.nullPowerUp = new Sprite { name = "NoPowerUp" };
        ui.winPanel = new GameObject("WinPanel");
        ui.winText = new GameObject("WinText");
        ui.winText.AddComponent<Text>();
        ui.winText.transform.SetParent(ui.winPanel.transform);
        // WinText is a child of WinPanel, so while the panel is inactive neither is found by
        // GameObject.Find nor printed by Show.
        ui.winPanel.SetActive(false);
        Map(2);

        // The Rock starts with its renderer and collider disabled, so it neither shows nor takes
        // part in Triggers until both are enabled again.
        var crash = Trigger<CrashAndDestroy>("Rock", 0, 7);
        var rock = crash.gameObject;
        rock.GetComponent<SpriteRenderer>().enabled = false;
        rock.GetComponent<BoxCollider2D>().enabled = false;
        crash.timeToStart = 5;
        crash.timeToDestroy = 10;
        rock.AddComponent<DamagePlayer>().gameManager = gameManager;

        var move = Trigger<MoveToPos>("Car", -8, 11);
        // The destination is a bare object used only for its position, 16 units right of the Car's
        // start at (-8, 11).
        move.destination = new GameObject("CarDestination").transform;
        move.destination.position = new Vector3(8, 11, 0);
        move.speed = 2;
        move.gameObject.AddComponent<DamagePlayer>().gameManager = gameManager;
    }

    static void OnePlayerArena()
    {
        MainCamera();
        // This arena has no GameManager, UI, Rock or Car, and Map places only the first pickup.
        Player(1);
        Map(1);
    }

    // The map pieces that need no GameManager, with a power-up pickup for each player.
    static void Map(int players)
    {
        for (int i = 1; i <= players; i++)
            Trigger<PowerUpPickUp>("PowerUpPickUp" + i, i == 1 ? -2 : 2, 3);
        Trigger<StunTarget>("StunTrap", -5, 0);
        Trigger<ActivateHuasca>("HuascaTrap", 5, 0);
        var bridge = Trigger<ChangeOrderInLayer>("Bridge", 0, -4);
        // Engine's overlap test takes the box size from localScale, so this makes the bridge's
        // trigger 4 units wide, from x -2 to 2.
        bridge.transform.localScale = new Vector3(4, 1, 1);
        bridge.orderInLayer = 5;
        Put("Sign", 6, -4, "Sign").AddComponent<ColorMadness>().timeToChange = 2;
    }

    static void MainCamera()
    {
        var camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.transform.position = new Vector3(0, 0, -10);
        camera.AddComponent<Camera>();
        camera.AddComponent<CameraScript>();
    }

    // Player1 starts at (-2, 0) on the axes Horizontal and Vertical; Player2 at (2, 0) on Horizontal2 and Vertical2.
    static GameObject Player(int number)
    {
        var name = "Player" + number;
        // Any number other than 1 gets the second keyboard's axes and the right-hand start.
        var keyboard = number == 1 ? "" : "2";
        float x = number == 1 ? -2 : 2;
        var behaviour = Trigger<PlayerBehaviour>(name, x, 0);
        var player = behaviour.gameObject;
        player.tag = "Player";
        behaviour.pcHorizontalAxis = "Horizontal" + keyboard;
        behaviour.pcVerticalAxis = "Vertical" + keyboard;
        behaviour.horizontalAxis = $"Joystick{number}Horizontal";
        behaviour.verticalAxis = $"Joystick{number}Vertical";
        player.AddComponent<Inventory>();
        var status = player.AddComponent<StatusBar>();
        status.stunDuration = 2;
        status.inmuneDuration = 3;
        status.hasteDuration = 3;
        status.extraSpeed = 5;
        status.huascaDuration = 3;
        status.extraHuascaSpeed = 4;
        // The body is placed at the player's position before SetParent, which keeps world
        // position. Its local offset is therefore zero, so it moves with the player. It has no
        // collider of its own.
        Put(name + "Body", x, 0, name + "Body").transform.SetParent(player.transform);
        return player;
    }

    static GameObject[] Lives(string name, float x, GameObject panel) =>
        Enumerable.Range(1, 3).Select(i => Icon(name + i, x + i, panel, new Sprite { name = "Life" })).ToArray();

    static GameObject Icon(string name, float x, GameObject panel, Sprite sprite)
    {
        var icon = new GameObject(name);
        icon.AddComponent<Image>().sprite = sprite;
        icon.transform.position = new Vector3(x, 9, 0);
        icon.transform.SetParent(panel.transform);
        return icon;
    }

    // An object with a sprite, a collider and the script that takes its trigger messages.
    static T Trigger<T>(string name, float x, float y) where T : MonoBehaviour, new()
    {
        var trigger = Put(name, x, y, name);
        // A unit box that Engine's overlap test scales by the object's localScale.
        trigger.AddComponent<BoxCollider2D>();
        return trigger.AddComponent<T>();
    }

    static GameObject Put(string name, float x, float y, string sprite)
    {
        var put = new GameObject(name);
        put.transform.position = new Vector3(x, y, 0);
        put.AddComponent<SpriteRenderer>().sprite = new Sprite { name = sprite };
        return put;
    }
}
