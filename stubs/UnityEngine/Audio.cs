// Stand-in for the Unity engine: sound clips, sources and reverb zones, with only the members that
// the scripts in src/ call. It is not the engine and makes no sound: each Play writes a line to
// standard output, and a playing source only moves through its clip.
using System;
using System.IO;
using NAudio.Wave;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public int samples;
        internal int frequency;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool playOnAwake, loop;
        public float minDistance, maxDistance, dopplerLevel, spatialBlend, pitch = 1;
        float level = 1;
        double position;

        public float volume
        {
            get { return level; }
            set { level = Mathf.Clamp(value, 0, 1); }
        }

        public int timeSamples
        {
            get { return (int)position; }
            set { position = value; }
        }

        public bool isPlaying { get; private set; }

        // Starts from timeSamples, or from the start when the source is still playing.
        public void Play()
        {
            if (isPlaying)
                position = 0;
            isPlaying = true;
            Console.WriteLine(FormattableString.Invariant(
                $"play {clip.name} pitch {pitch} volume {volume} from {timeSamples} at {transform.position}"));
        }

        public void Stop()
        {
            isPlaying = false;
            position = 0;
        }

        internal void Advance(float deltaTime)
        {
            if (!isPlaying)
                return;
            position += deltaTime * clip.frequency * pitch;
            if (position < clip.samples)
                return;
            if (loop)
                position %= clip.samples;
            else
                Stop();
        }
    }

    public enum AudioReverbPreset { Off, User }

    public class AudioReverbZone : Behaviour
    {
        public AudioReverbPreset reverbPreset;
        public float minDistance, maxDistance, decayHFRatio, decayTime, reflectionsDelay;
        public int reverb, reflections;
    }

    public static class Resources
    {
        // Reads Resources/<path>.wav beside the running program, or gives null where there is none.
        public static Object Load(string path)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".wav");
            if (!File.Exists(file))
                return null;
            using (WaveFileReader reader = new WaveFileReader(file))
                return new AudioClip { name = Path.GetFileName(path), samples = (int)reader.SampleCount, frequency = reader.WaveFormat.SampleRate };
        }
    }
}
