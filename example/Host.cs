// Example host: does the Unity engine's part for the scripts in src/. It lays out each scene in code,
// runs the frames and takes clicks typed on standard input.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// All state is static, so Load must run before Run: Status reads the objects that Load sets.
/// </summary>
public static class Host
{
    private static string scene;
    /// <summary>
    /// Never reset by Load, so Time.fixedTime keeps rising across scene changes.
    /// </summary>
    private static int steps;
    private static GameObject player, dialog, ship;
    /// <summary>
    /// Trigger pairs overlapping at the end of the last frame, so OnTriggerEnter2D fires only when
    /// a pair starts to overlap.
    /// </summary>
    private static List<(BoxCollider2D, BoxCollider2D)> touching = new List<(BoxCollider2D, BoxCollider2D)>();

    public static void Main()
    {
        Load("Flur");
        for (string line; (line = Console.ReadLine()) != null;)
            Console.WriteLine(Run(line));
    }

    // "click X Y" presses the left button at screen pixel X, Y for one frame; "wait SECONDS" runs
    // frames with no input. Returns what the player would see.
    public static string Run(string line)
    {
        // Repeated spaces are allowed; "wait 1" runs Math.Round(1 / 0.02) = 50 frames, and zero or
        // negative times run none.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 3 && words[0] == "click")
        {
            Input.mousePosition = new Vector3(float.Parse(words[1]), float.Parse(words[2]));
            // The press lasts one frame, so GetMouseButtonDown is true only during that frame's
            // Update.
            Input.pressed = true;
            Frame();
            Input.pressed = false;
        }
        else if (words.Length == 2 && words[0] == "wait")
            for (var i = Math.Round(float.Parse(words[1]) / 0.02); i > 0; i--)
                Frame();
        return Status();
    }

    // Replaces all objects with the scene's, and starts their scripts.
    public static void Load(string name)
    {
        GameObject.all.Clear();
        touching.Clear();
        // Frame loads whatever is requested, so a stale name here would reload the scene every
        // frame.
        SceneManager.requested = null;
        scene = name;
        player = dialog = ship = null;
        if (name == "Raumschiff")
        {
            ship = new GameObject("Raumschiff");
            ship.AddComponent<WeltallScript>().SpeedMultiplier = 0.1f;
        }
        else
        {
            // In Flur the door at x 5.5 leads to Kantine and the NPC stands at x -3; Kantine
            // mirrors both.
            var flur = name == "Flur";
            var camera = new GameObject("Main Camera", "MainCamera").AddComponent<Camera>();
            Box(new GameObject("Boden", "Ground"), 0, -3, 14, 4);
            player = Box(new GameObject("Player", "Player"), 0, -2, 1, 2);
            player.AddComponent<Animator>();
            player.AddComponent<SpriteRenderer>().bounds.size = new Vector3(1, 2);
            player.AddComponent<Player>().MainCamera = camera;
            // The only trigger laid out, hence the only collider Frame reports to
            // OnTriggerEnter2D.
            Box(new GameObject("Tuer", flur ? "PortalKantine" : "PortalFlur"), flur ? 5.5f : -5.5f, -2.5f, 1, 2)
                .GetComponent<BoxCollider2D>().isTrigger = true;
            Box(new GameObject("Fenster", "FensterRaumschiff"), 0, 2, 3, 2);
            dialog = new GameObject("Dialog");
            dialog.AddComponent<Dialog>().MainCamera = camera;
            var canvas = new GameObject("Canvas", parent: dialog);
            canvas.AddComponent<Canvas>();
            new GameObject("Text", parent: canvas).AddComponent<Text>();
            // Made after the ground, so the raycast, which takes the last overlapping collider,
            // hits the NPC there.
            var npc = Box(new GameObject(flur ? "Hausmeister" : "Koechin", "NPC"), flur ? -3 : 3, -2, 1, 2)
                .AddComponent<Npc>();
            npc.DialogObject = dialog;
            npc.Lines = flur
                ? new[] { "Nicht ueber den nassen Boden laufen!", "Die Kantine ist rechts." }
                : new[] { "Heute gibt es Suppe.", "Der Flur ist links." };
            var game = new GameObject("Game").AddComponent<Game>();
            game.MainCamera = camera;
            game.PlayerObject = player;
        }
        foreach (var script in Scripts())
            script.Send("Start");
    }

    private static GameObject Box(GameObject o, float x, float y, float width, float height)
    {
        o.transform.position = new Vector3(x, y);
        o.AddComponent<BoxCollider2D>().size = new Vector2(width, height);
        return o;
    }

    /// <summary>
    /// A copy per pass: an object deactivated during Update gets no FixedUpdate in the same frame.
    /// </summary>
    private static List<MonoBehaviour> Scripts() => GameObject.Active<MonoBehaviour>().ToList();

    private static void Frame()
    {
        foreach (var script in Scripts())
            script.Send("Update");
        Time.fixedTime = ++steps * 0.02f;
        foreach (var script in Scripts())
            script.Send("FixedUpdate");
        var boxes = GameObject.Active<BoxCollider2D>().ToList();
        // Only trigger boxes count as b; a's box is tested against b's centre and size.
        var now = (from a in boxes from b in boxes
            where a != b && b.isTrigger && a.Overlaps(b.transform.position, b.size) select (a, b)).ToList();
        // Except compares colliders by reference, so leaving and overlapping again sends a new
        // enter; scripts on a's object receive the trigger b.
        foreach (var (a, b) in now.Except(touching))
            foreach (var script in a.gameObject.components.OfType<MonoBehaviour>())
                script.Send("OnTriggerEnter2D", b);
        touching = now;
        // The scene changes only after the whole frame, so all of this frame's messages reach the
        // old scene.
        if (SceneManager.requested != null)
            Load(SceneManager.requested);
    }

    private static string Status()
    {
        if (ship != null)
            return $"{scene} space {Position(ship)}";
        var text = dialog.activeSelf ? " dialog " + dialog.GetComponentInChildren<Text>().text.Replace("\n", " ") : "";
        var facing = player.GetComponent<SpriteRenderer>().flipX ? "right" : "left";
        // An unset trigger prints as nothing, leaving a trailing space, as in "Kantine player 0,-2
        // scale 6.67 facing left ".
        return $"{scene} player {Position(player)} scale {player.transform.localScale.x:0.##} facing {facing} "
            + player.GetComponent<Animator>().trigger + text;
    }

    private static string Position(GameObject o) => $"{o.transform.position.x:0.###},{o.transform.position.y:0.###}";
}
