/*
 * Builds the scene with Example.Build, drives the shared static Scene frame by frame, and checks
 * the outcome through public fields, the cubes found by name and the lines written to the console.
 * The constructor redirects Console output before building, so every "play ..." and logged line of
 * a test lands in its own StringWriter, which Lines reads back. Private arrays and counters of the
 * player are read by reflection through Field. Tests must not run in parallel, because the scene,
 * Input and Time are static.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The stand-in's scene is one per process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test builds the scene with the example's own code and plays it frame by frame, at 60 a second.
public class SceneTests
{
    /// <summary>
    /// One frame at 60 a second, the same rate as Example.Main.
    /// </summary>
    const float Frame = 1f / 60;
    readonly StringWriter output = new StringWriter();
    readonly granular_synthesis_cloudy player;

    public SceneTests()
    {
        // Redirected before Build and before any frame, so Lines sees every line that the test's
        // frames print.
        Console.SetOut(output);
        player = Example.Build();
    }

    string[] Lines()
    {
        // TrimEntries also strips a trailing '\r', so exact lines such as "Sound1 Off" match
        // whatever newline the platform writes.
        return output.ToString().Split('\n', StringSplitOptions.TrimEntries);
    }

    static T Field<T>(object o, string name)
    {
        // Only non-public instance fields are searched; a public field name makes GetField return
        // null and the call throw.
        return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
    }

    // Plays frames until done holds, and gives how many it took.
    static int PlayUntil(Func<bool> done)
    {
        int frames = 0;
        // done is checked before each frame, so the count is 0 when it already holds.
        for (; !done(); frames++)
        {
            // The cap of 6000 frames is 100 seconds at 60 a second.
            Assert.True(frames < 6000, "not done within 100 s of play");
            Scene.Play(Frame);
        }
        return frames;
    }

    static float Hue(Color c)
    {
        float max = Math.Max(c.r, Math.Max(c.g, c.b)), range = max - Math.Min(c.r, Math.Min(c.g, c.b));
        // A grey colour has a range of 0, so the division gives NaN. For yellow (1, 1, 0), max
        // matches r first and h = (1 - 0) / 1 = 1.
        float h = max == c.r ? (c.g - c.b) / range : max == c.g ? 2 + (c.b - c.r) / range : 4 + (c.r - c.g) / range;
        // Maps h from sixths onto 0 to 1, wrapping negatives: yellow gives 1/6, about 0.1667, and
        // magenta (1, 0, 1) gives (-1/6 + 1) % 1, about 0.833.
        return (h / 6 + 1) % 1;
    }

    [Fact]
    public void RoundsPlayTheSevenVoicesAndReplaceTheirCubes()
    {
        // Voice 5 is left out; its grain voice has its own test.
        int[] voices = { 1, 2, 3, 4, 6, 7, 8 };
        Scene.Play(Frame);
        AudioSource[] sources = { player.aud1, player.aud2, player.aud3, player.aud4, player.aud6, player.aud7, player.aud8 };
        Vector3 first = player.playPointInSpace;
        for (int i = 0; i < voices.Length; i++)
        {
            Assert.True(sources[i].isPlaying);
            Assert.Equal(1f, sources[i].pitch);
            Assert.Equal(first, GameObject.Find("spawned" + voices[i] + "-1").transform.position);
        }

        // The second round of cubes comes about two seconds after the first; the one-frame range
        // allows for rounding in the summed frame times.
        Assert.InRange(PlayUntil(() => GameObject.Find("spawned6-2")), 119, 120);
        Assert.NotEqual(first, player.playPointInSpace);
        float[] pitches = Field<float[]>(player, "pitches"), roots = Field<float[]>(player, "onlyRootPitches");
        // roots[..5] is indices 0 to 4, pitches[11..15] is indices 11 to 14, and pitches[4..] runs
        // from 4 to the end.
        float[][] sets = { roots[..5], roots[..5], roots[..5], roots[..5], pitches[11..15], pitches[4..], pitches[4..] };
        for (int i = 0; i < voices.Length; i++)
        {
            Assert.Contains(sources[i].pitch, sets[i]);
            Assert.Null(GameObject.Find("spawned" + voices[i] + "-1"));
            Assert.NotNull(GameObject.Find("spawned" + voices[i] + "-2"));
        }

        // Voice 5 must stay silent until the sixth round of voice 6 appears.
        for (int round = 3; round <= 6; round++)
        {
            Assert.False(player.aud5.isPlaying);
            PlayUntil(() => GameObject.Find("spawned6-" + round));
        }
        Assert.True(player.aud5.isPlaying);
    }

    [Fact]
    public void KeysTurnAVoiceOffAndOn()
    {
        Input.Release(KeyCode.Alpha1);
        Scene.Play(Frame);
        Assert.Contains("Sound1 Off", Lines());
        Assert.False(player.aud1.isPlaying);
        Assert.Null(GameObject.Find("spawned1-1"));
        Assert.NotNull(GameObject.Find("spawned2-1"));

        // Input is cleared at the end of each Play, so this second release counts as a new key
        // press, not a held one.
        Input.Release(KeyCode.Alpha1);
        Scene.Play(Frame);
        Assert.Contains("Sound1 On", Lines());
        PlayUntil(() => GameObject.Find("spawned6-2"));
        Assert.NotNull(GameObject.Find("spawned1-1"));
    }

    [Fact]
    public void GrainVoiceFadesInAndOutAndWalksThroughItsClip()
    {
        Input.Release(KeyCode.Alpha5);
        Scene.Play(Frame);
        AudioSource grain = player.aud5;
        Assert.Contains("Sound5 On", Lines());
        Assert.Contains(grain.pitch, Field<float[]>(player, "pitches")[8..16]);
        Assert.NotNull(GameObject.Find("spawned5-1"));
        // The grain starts at sample 1, checked below, so end is its first sample past playTime5.
        int end = 1 + Field<int>(player, "playTime5");
        List<float> volumes = new List<float>();
        List<int> samples = new List<int>();
        // Each volume and position is recorded before the frame is played, so the last entries are
        // the final frame in which the grain was still playing.
        while (grain.isPlaying)
        {
            volumes.Add(grain.volume);
            samples.Add(grain.timeSamples);
            Scene.Play(Frame);
        }
        Assert.Equal(0.01f, volumes[0], 0.0001f);
        Assert.True(volumes[1] > volumes[0] && volumes[^1] < volumes.Max());
        Assert.InRange(volumes.Max(), 0.01f, 0.76f);
        // The grain stops in the frame after its position first reaches end.
        Assert.True(samples[^2] < end && samples[^1] >= end);
        Assert.Null(GameObject.Find("spawned5-1"));

        Scene.Play(Frame);
        // Collects the start sample from every "play" line of the grain's clip, in order.
        int[] starts = Regex.Matches(output.ToString(), @"play shorrtwave_2020-11-24 .* from (\d+) ").Select(m => int.Parse(m.Groups[1].Value)).ToArray();
        Assert.Equal(1, starts[0]);
        Assert.InRange(starts[1] - starts[0], 4410, 44099);
        Assert.NotNull(GameObject.Find("spawned5-2"));
    }

    [Fact]
    public void BeatEveryEightTenthsOfASecondDrivesTheBeatVoices()
    {
        float[] pitches = Field<float[]>(player, "pitches");
        PlayUntil(() => Lines().Contains("beat1"));
        for (int beat = 2; beat <= 21; beat++)
        {
            // 0.8 s at 60 frames a second is 48 frames between beats.
            Assert.Equal(48, PlayUntil(() => Lines().Contains("beat" + beat)));
            if (beat == 15)
            {
                Assert.True(player.aud12.isPlaying);
                Assert.Equal(pitches[1], player.aud12.pitch);
                Assert.NotNull(GameObject.Find("spawned12-1"));
            }
        }
        Assert.True(player.aud9.isPlaying);
        Assert.Equal(pitches[19], player.aud9.pitch);
        Assert.NotNull(GameObject.Find("spawned9-1"));
    }

    [Fact]
    public void BeatGoesOnPastBeat4590()
    {
        float[] pitches = Field<float[]>(player, "pitches");
        // With 0.8 s frames each Play carries exactly one beat, so the beat count follows the
        // frame count.
        for (int frame = 0; frame <= 4590; frame++)
            Scene.Play(0.8f);
        Assert.Equal("beat4590", Lines().Last(l => l.StartsWith("beat")));
        Assert.Equal(pitches[1], player.aud12.pitch);
        for (int frame = 0; frame < 10; frame++)
            Scene.Play(0.8f);
        Assert.Contains("beat4600", Lines());
    }

    [Fact]
    public void CubesGrowTurnAndMoveUnderTheContainer()
    {
        Scene.Play(Frame);
        Scene.Play(Frame);
        GameObject cube = GameObject.Find("spawned6-1");
        Color colour = cube.GetComponent<Renderer>().material.color;
        Assert.NotEqual(colour, GameObject.Find("spawned7-1").GetComponent<Renderer>().material.color);
        // With the hue formula above, 0.16 to 0.17 lies around yellow, which is 1/6.
        Assert.InRange(Hue(colour), 0.16f - 1e-4f, 0.17f + 1e-4f);
        Assert.InRange(colour.a, 0.1f, 0.5f);
        Transform t = cube.transform;
        Assert.Same(GameObject.Find("container").transform, t.parent);
        for (int i = 0; i < 10; i++)
        {
            Vector3 scale = t.localScale, position = t.position;
            Quaternion rotation = t.localRotation;
            Scene.Play(Frame);
            Assert.True(t.localScale.x > scale.x && t.localScale.y > scale.y);
            Assert.Equal(0, t.localScale.z);
            Assert.NotEqual(rotation, t.localRotation);
            // The Vector3 stub has no minus operator, so the old position is added negated.
            Vector3 moved = t.position + position * -1;
            // Each cube moves 10 units a second, whatever its rotation.
            Assert.Equal(10 * Frame, Math.Sqrt(moved.x * moved.x + moved.y * moved.y + moved.z * moved.z), 0.0001);
        }
    }

    [Fact]
    public void MouseTurnsTheCameraEasedAndClamped()
    {
        MouseLookNew look = GameObject.Find("Main Camera").GetComponent<MouseLookNew>();
        look.maximumY = 10;
        // The movement lasts only this one frame, because Input.Clear runs at its end.
        Input.Move(60, 60);
        Scene.Play(Frame);
        // After one frame the camera has eased only Damping * Frame of the way towards 60.
        Assert.Equal(60 * look.Damping * Frame, look.rotationX, 0.0001);
        for (int i = 0; i < 600; i++)
            Scene.Play(Frame);
        Assert.InRange(look.rotationX, 59.9f, 60);
        // maximumY, set to 10 above, holds rotationY at 10 even though the mouse asked for 60.
        Assert.Equal(10, look.rotationY);
        Vector3 forward = look.transform.localRotation * Vector3.forward;
        Assert.True(forward.x > 0 && forward.y > 0, "looks right and up");

        Assert.Equal(10, MouseLookNew.ClampAngle(370, -360, 360));
        Assert.Equal(360, MouseLookNew.ClampAngle(800, -360, 360));
    }

    [Fact]
    public void ReverbZoneSweepsEachValueBetweenItsBounds()
    {
        AudioReverbZone zone = GameObject.Find("Reverb Zone").GetComponent<AudioReverbZone>();
        List<float[]> frames = new List<float[]>();
        // decayTime climbs from 0.5 to 15 in steps of 0.001, which takes 14500 frames; the extra
        // 100 leave room for the ten falling steps checked below.
        for (int i = 0; i < 14600; i++)
        {
            Scene.Play(Frame);
            frames.Add(new[] { zone.decayHFRatio, zone.decayTime, zone.reverb, zone.reflections, zone.reflectionsDelay });
        }
        Assert.True(zone.enabled);
        Assert.Equal(AudioReverbPreset.User, zone.reverbPreset);
        Assert.Equal(100000, zone.minDistance);
        Assert.Equal(200000, zone.maxDistance);

        float[] start = { 0.1f, 0.5f, 10, 0, 0 }, step = { 0.01f, 0.001f, 1, 9, 0.0001f }, bound = { 2, 15, 1000, 1000, 0.3f };
        for (int v = 0; v < start.Length; v++)
        {
            float[] values = frames.Select(f => f[v]).ToArray();
            // top is the last index before a value first falls.
            int top = Enumerable.Range(1, values.Length - 1).First(i => values[i] < values[i - 1]) - 1;
            Assert.InRange(values[top], bound[v], bound[v] + step[v]);
            // Sweeping starts in the first frame, so the first recorded value is already start
            // plus one step.
            Assert.Equal(start[v] + step[v], values[0], step[v] / 10);
            // Each value rises by exactly one step per frame up to top, then falls by one step per
            // frame, checked up to top + 9.
            for (int i = 1; i < top + 10; i++)
                Assert.Equal(i <= top ? step[v] : -step[v], values[i] - values[i - 1], step[v] / 10);
        }
    }
}
