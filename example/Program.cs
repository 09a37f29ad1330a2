// Plays the Unity engine's part for the scripts: see README.md.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Engine.build must be set before LoadScene, because Engine.Load calls it to fill the scene and
// then runs Awake and Start on every script it added; the first screen comes from an empty
// command, then each console line gives one more screen.
Engine.build = Game.Build;
SceneManager.LoadScene("Main");
Console.WriteLine(Game.Run(""));
for (string line; (line = Console.ReadLine()) != null;) Console.WriteLine(Game.Run(line));

public static class Game
{
    /// <summary>
    /// The MoveSc on the player object, which Run drives through its buttons and triggers and reads
    /// back for each screen.
    /// </summary>
    public static MoveSc ball;

    /// <summary>
    /// The scene name is ignored, so every load builds the same scene: a player with a white
    /// renderer, a rigidbody, a disabled Animator and MoveSc, then the UI it uses, one map and one
    /// sky script.
    /// </summary>
    public static void Build(string scene) {
        var player = new GameObject();
        player.AddComponent<MeshRenderer>().material = new() { name = "White" };
        player.AddComponent<Rigidbody>();
        player.AddComponent<Animator>().enabled = false;
        ball = player.AddComponent<MoveSc>();
        string[] colours = { "Red", "Green", "Blue" };
        // Set finds only non-public instance fields, so these names must match private fields of
        // the script's own class.
        Set(ball, "mat", colours.Select(colour => new Material { name = colour }).ToList());
        Set(ball, "tagest", colours.ToList());
        ball.camerac = New<Camera>();
        ball.camerac.enabled = false;
        ball.start = New<Button>();
        ball.replay = New<Button>();
        // The replay button starts at (0, -2000), and Run reports this position on every screen.
        ball.replay.gameObject.AddComponent<RectTransform>().anchoredPosition = new(0, -2000);
        ball.text = New<Text>();
        ball.text.text = "Tap to start";
        ball.spake = New<Text>();
        ball.spake.gameObject.AddComponent<Animator>();
        ball.score_1 = New<Text>();
        ball.score_2 = New<Text>();
        ball.score_Add = New<Text>();
        ball.posui = new GameObject();
        var map = New<MapCreat>();
        Set(map, "levelPart_Star", Part());
        Set(map, "levelPartList", new List<Transform> { Part() });
        Set(map, "player", player);
        Set(New<SkyRandom>(), "mat", new List<Material> { new() { name = "Day" }, new() { name = "Night" } });
    }

    public static string Run(string command) {
        var words = command.Split(' ');
        switch (words[0]) {
            case "tap": ball.start.onClick.Invoke(); break;
            case "replay": ball.replay.onClick.Invoke(); break;
            case "wait":
                // Time advances in 0.125-second frames until it reaches the given amount: "wait
                // 3.5" runs 28 frames, and "wait 0.2" runs 2, since 0.125 falls short.
                for (float waited = 0; waited < float.Parse(words[1]); waited += 0.125f) Engine.Frame(0.125f);
                break;
            case "fall":
                // The ball drops 10 per frame until the distance is covered or gravity is switched
                // off, so "fall 15" moves it 20.
                for (float fallen = 0; fallen < float.Parse(words[1]) && ball.GetComponent<Rigidbody>().useGravity; fallen += 10) {
                    ball.transform.localPosition.Y -= 10;
                    Engine.Frame(0.125f);
                }
                break;
            case "enter": case "stay": case "exit":
                // The method name is built from the command word: "enter Red" calls OnTriggerEnter
                // with a collider on a new object tagged Red.
                ball.Call("OnTrigger" + char.ToUpper(command[0]) + words[0][1..], new GameObject { tag = words[1] }.AddComponent<Collider>());
                break;
        }
        // Build leaves this Animator disabled, so OpenNow is called after a command only once
        // something has enabled it.
        if (ball.GetComponent<Animator>().enabled) ball.Call("OpenNow");
        var renderer = ball.GetComponent<Renderer>();
        // The screen line reports sky, height, material and tag, drag, whether the ball is shown,
        // the three texts, the scores and the replay position, in that order.
        return $"sky {RenderSettings.skybox.name} | height {ball.transform.position.Y} | {renderer.material.name} {ball.tag} | drag {ball.GetComponent<Rigidbody>().drag}"
            + $" | shown {renderer.enabled} | {ball.text.text} | {ball.spake.text} | {ball.score_1.text} {ball.score_2.text}"
            + $" {ball.score_Add.text} | replay {ball.replay.GetComponent<RectTransform>().anchoredPosition}";
    }

    /// <summary>
    /// Each call makes a new object, which gets a Transform from the GameObject constructor and
    /// then the component T.
    /// </summary>
    static T New<T>() where T : Component, new() => new GameObject().AddComponent<T>();

    /// <summary>
    /// The returned part is a parent transform whose child named EndPosition sits 100 below it.
    /// </summary>
    static Transform Part() {
        var end = new GameObject("EndPosition").transform;
        end.SetParent(new GameObject().transform);
        end.localPosition = new(0, -100, 0);
        return end.parent;
    }

    static void Set(object script, string field, object value) =>
        script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(script, value);
}
