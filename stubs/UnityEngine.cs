// Stand-in for the Unity engine: components, coroutines on a clock that the host moves, audio and file requests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
    public class GameObject
    {
        // As the engine does, sends Awake and Start to the new component, private or not.
        public T AddComponent<T>() where T : MonoBehaviour, new()
        {
            var component = new T();
            foreach (string message in new[] { "Awake", "Start" })
                typeof(T).GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, null);
            return component;
        }
    }

    public class MonoBehaviour
    {
        static readonly List<IEnumerator> routines = new();

        public void StartCoroutine(IEnumerator routine) => Resume(routine);

        // The host's per-frame update: moves the clock, then resumes each routine whose yield no longer waits.
        public static void RunFrame(float deltaTime)
        {
            Time.time += deltaTime;
            foreach (IEnumerator routine in routines.ToArray())
            {
                if (routine.Current is WaitForSeconds wait && wait.end > Time.time) continue;
                routines.Remove(routine);
                Resume(routine);
            }
        }

        static void Resume(IEnumerator routine)
        {
            if (routine.MoveNext()) routines.Add(routine);
        }
    }

    public static class Time
    {
        public static float time;
    }

    public class WaitForSeconds(float seconds)
    {
        internal readonly float end = Time.time + seconds;
    }

    public class AudioClip
    {
        public string name;
    }

    public class AudioSource
    {
        public void PlayOneShot(AudioClip clip) => Console.WriteLine($"[Audio] {clip.name}");
    }

    public enum AudioType { WAV }
}

namespace UnityEngine.Networking
{
    public class UnityWebRequest(string uri) : IDisposable
    {
        public enum Result { Success, DataProcessingError }

        public Result result;
        public string error;

        // Reads the file that the file:// URI names; only RIFF/WAVE bytes succeed.
        public UnityWebRequest SendWebRequest()
        {
            byte[] bytes = File.ReadAllBytes(new Uri(uri).LocalPath);
            bool wav = bytes.Length >= 12 && Encoding.ASCII.GetString(bytes, 0, 4) == "RIFF" && Encoding.ASCII.GetString(bytes, 8, 4) == "WAVE";
            result = wav ? Result.Success : Result.DataProcessingError;
            error = wav ? null : "not a RIFF/WAVE file";
            return this;
        }

        public void Dispose() { }
    }

    public static class UnityWebRequestMultimedia
    {
        public static UnityWebRequest GetAudioClip(string uri, AudioType audioType) => new(uri);
    }

    public static class DownloadHandlerAudioClip
    {
        public static AudioClip GetContent(UnityWebRequest www) => new();
    }
}
