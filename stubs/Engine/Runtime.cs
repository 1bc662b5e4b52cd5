// Stand-in for the game engine (UnityEngine): time, input, preferences, application, JSON, log,
// inspector attributes, coroutine waits, assets (sprites, sounds), audio and 2D colliders.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        internal static double now;

        public static float deltaTime { get; internal set; }
        public static float time { get { return (float)now; } }
        public static int frameCount { get; internal set; }
    }

    public static class Input
    {
        public static float GetAxis(string axisName)
        {
            float value;
            // An axis name the host never set reads as 0 in this stub, whereas Unity throws an
            // ArgumentException for an axis that is not set up in its input settings.
            return EngineHost.axes.TryGetValue(axisName, out value) ? value : 0f;
        }

        public static int touchCount
        {
            get { return EngineHost.touchCount; }
        }
    }

    // Kept in prefs.json under Application.persistentDataPath and written at every change.
    public static class PlayerPrefs
    {
        static Dictionary<string, JsonElement> values;

        static string FilePath
        {
            get { return Path.Combine(Application.persistentDataPath, "prefs.json"); }
        }

        static Dictionary<string, JsonElement> Values
        {
            get
            {
                if (values == null)
                {
                    values = File.Exists(FilePath)
                        ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(FilePath))
                        : new Dictionary<string, JsonElement>();
                }
                return values;
            }
        }

        internal static void Forget()
        {
            values = null;
        }

        static void Write(string key, object value)
        {
            Values[key] = JsonSerializer.SerializeToElement(value);
            File.WriteAllText(FilePath, JsonSerializer.Serialize(Values));
        }

        public static void SetInt(string key, int value) { Write(key, value); }
        public static void SetFloat(string key, float value) { Write(key, value); }
        public static void SetString(string key, string value) { Write(key, value); }

        public static int GetInt(string key)
        {
            JsonElement e;
            return Values.TryGetValue(key, out e) && e.ValueKind == JsonValueKind.Number && e.TryGetInt32(out int i) ? i : 0;
        }

        public static float GetFloat(string key)
        {
            JsonElement e;
            return Values.TryGetValue(key, out e) && e.ValueKind == JsonValueKind.Number ? e.GetSingle() : 0f;
        }

        public static string GetString(string key)
        {
            JsonElement e;
            return Values.TryGetValue(key, out e) && e.ValueKind == JsonValueKind.String ? e.GetString() : "";
        }

        public static void DeleteAll()
        {
            Values.Clear();
            File.WriteAllText(FilePath, "{}");
        }
    }

    public static class Application
    {
        // GAME_DATA names the folder for saves and preferences; without it, a folder in the home.
        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("GAME_DATA");
                if (string.IsNullOrEmpty(path))
                    path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".game-data");
                Directory.CreateDirectory(path);
                return path;
            }
        }

        /// <summary>
        /// This stub only prints the address, while Unity hands it to the system to open.
        /// </summary>
        public static void OpenURL(string url)
        {
            EngineHost.Print("open url: " + url);
        }

        /// <summary>
        /// This stub only prints and raises the host's flag. Unity ends the player, and ignores the
        /// call in the editor.
        /// </summary>
        public static void Quit()
        {
            EngineHost.Print("application quit");
            EngineHost.QuitRequested = true;
        }
    }

    public static class JsonUtility
    {
        /// <summary>
        /// IncludeFields adds public fields, but System.Text.Json also writes public properties and
        /// skips private fields. Unity's JsonUtility writes public and [SerializeField] fields only
        /// and ignores properties.
        /// </summary>
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        public static string ToJson(object obj)
        {
            return JsonSerializer.Serialize(obj, obj.GetType(), options);
        }

        public static T FromJson<T>(string json)
        {
            return JsonSerializer.Deserialize<T>(json, options);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            EngineHost.Print("log: " + message);
        }
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute
    {
        public readonly string header;

        public HeaderAttribute(string header)
        {
            this.header = header;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class TextAreaAttribute : Attribute
    {
        public TextAreaAttribute()
        {
        }

        public TextAreaAttribute(int minLines, int maxLines)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal System.Collections.IEnumerator routine;
        internal double resumeAt;
        internal int resumeFrame;
        internal bool done;
    }

    // Art is a blank placeholder: a sprite is only its name.
    public class Sprite : Object
    {
        public Sprite(string name)
        {
            this.name = name;
        }
    }

    // Sound is a blank placeholder: a clip is its name and its length in seconds.
    public class AudioClip : Object
    {
        public readonly float length;

        public AudioClip(string name, float length)
        {
            this.name = name;
            this.length = length;
        }
    }

    // Prints what it starts, so a run can hear it; isPlaying holds for the clip's length.
    public class AudioSource : Behaviour
    {
        public float volume = 1f;
        double playingUntil;

        public bool isPlaying
        {
            get { return Time.now < playingUntil; }
        }

        public void PlayOneShot(AudioClip clip)
        {
            if (clip == null)
            {
                EngineHost.Print("sound: " + name + " was given no clip");
                return;
            }
            EngineHost.Print("sound: " + name + " plays " + clip.name);
            playingUntil = Math.Max(playingUntil, Time.now + clip.length);
        }

        public void Stop()
        {
            playingUntil = 0;
        }
    }

    public class Collider2D : Behaviour
    {
        internal virtual float WorldRadius
        {
            get { return 0; }
        }
    }

    // Two enabled, active circles touch when their centres are closer than the sum of their
    // radii, each scaled by its object's world scale.
    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;

        internal override float WorldRadius
        {
            get
            {
                Vector3 s = transform.lossyScale;
                return radius * Math.Max(Math.Abs(s.x), Math.Abs(s.y));
            }
        }
    }
}
