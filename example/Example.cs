// The host's part, which the engine and a scene do for the scripts: builds the scene that they
// expect, plays it at 60 frames a second with typed input, and lists what is in it at the end.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using static System.FormattableString;

public static class Example
{
    const int FramesPerSecond = 60;

    // Empties the scene and builds it anew: the cubes' container, the camera, the reverb zone and
    // the player, whose cube and particle are prefabs.
    public static granular_synthesis_cloudy Build()
    {
        Scene.Clear();
        new GameObject("container");
        new GameObject("Main Camera").AddComponent<MouseLookNew>();
        GameObject reverb = new GameObject("Reverb Zone");
        reverb.AddComponent<AudioReverbZone>();
        reverb.AddComponent<ReverbAnimator>();
        GameObject cube = Scene.Prefab("cube");
        cube.AddComponent<Renderer>();
        cube.AddComponent<GrainCube_Cloudy>();
        granular_synthesis_cloudy player = new GameObject("player").AddComponent<granular_synthesis_cloudy>();
        player.cube = cube;
        player.particle = Scene.Prefab("particle");
        return player;
    }

    // example [SECONDS]; typed input on standard input, a line "TIME WORD..." each.
    public static void Main(string[] args)
    {
        float seconds = args.Length > 0 ? float.Parse(args[0], CultureInfo.InvariantCulture) : 60;
        List<(double time, string[] words)> input = new List<(double, string[])>();
        if (Console.IsInputRedirected)
            foreach (string line in Console.In.ReadToEnd().Split('\n', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries))
            {
                string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                if (double.TryParse(words[0], NumberStyles.Float, CultureInfo.InvariantCulture, out double time))
                    input.Add((time, words.Skip(1).ToArray()));
                else
                    Console.Error.WriteLine("skipped, no time: " + line);
            }
        input = input.OrderBy(i => i.time).ToList();

        granular_synthesis_cloudy player = Build();
        int next = 0;
        for (int frame = 0; frame < Math.Round(seconds * FramesPerSecond); frame++)
        {
            for (; next < input.Count && input[next].time <= (double)frame / FramesPerSecond; next++)
                foreach (string word in input[next].words)
                    Apply(word);
            Scene.Play(1f / FramesPerSecond);
        }
        List(player);
    }

    // A key released, as KeyCode names it, or the mouse's movement: x=DX or y=DY.
    static void Apply(string word)
    {
        string[] parts = word.Split('=');
        if (Enum.IsDefined(typeof(KeyCode), word))
            Input.Release(Enum.Parse<KeyCode>(word));
        else if (parts.Length == 2 && (parts[0] == "x" || parts[0] == "y")
            && float.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float delta))
            Input.Move(parts[0] == "x" ? delta : 0, parts[0] == "y" ? delta : 0);
        else
            Console.Error.WriteLine("skipped: " + word);
    }

    static void List(granular_synthesis_cloudy player)
    {
        foreach (GameObject o in Scene.Objects)
        {
            Transform t = o.transform;
            Renderer renderer = o.GetComponent<Renderer>();
            Console.WriteLine($"{o.name} parent {t.parent?.gameObject.name ?? "-"} position {t.position} rotation {t.localRotation} scale {t.localScale}"
                + (renderer != null ? " colour " + renderer.material.color : ""));
        }
        MouseLookNew look = GameObject.Find("Main Camera").GetComponent<MouseLookNew>();
        Console.WriteLine(Invariant($"camera rotationX {look.rotationX} rotationY {look.rotationY}"));
        AudioReverbZone zone = GameObject.Find("Reverb Zone").GetComponent<AudioReverbZone>();
        Console.WriteLine(Invariant($"reverb decayHFRatio {zone.decayHFRatio} decayTime {zone.decayTime} reverb {zone.reverb} reflections {zone.reflections} reflectionsDelay {zone.reflectionsDelay}"));
        AudioSource[] sources = { player.aud1, player.aud2, player.aud3, player.aud4, player.aud5, player.aud6, player.aud7,
            player.aud8, player.aud9, player.aud10, player.aud11, player.aud12, player.aud13 };
        for (int i = 0; i < sources.Length; i++)
            Console.WriteLine(Invariant($"aud{i + 1} {sources[i].clip.name} playing {sources[i].isPlaying} pitch {sources[i].pitch} volume {sources[i].volume} timeSamples {sources[i].timeSamples}"));
    }
}
