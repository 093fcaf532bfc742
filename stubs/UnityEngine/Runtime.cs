// Stand-in for the game engine's runtime services (UnityEngine): inspector attributes, time, input,
// logging, application and render settings, and resources. Input's touches and acceleration are set
// by the host; Time.deltaTime by EngineHost.RunFrame.
using System;
using System.IO;

namespace UnityEngine {
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class RangeAttribute : Attribute {
        public RangeAttribute(float min, float max) {
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class TooltipAttribute : Attribute {
        public TooltipAttribute(string tooltip) {
        }
    }

    public static class Time {
        public static float deltaTime { get; internal set; }
    }

    public struct Touch {
        public Vector2 position;
    }

    public class Gyroscope {
        public bool enabled;
    }

    public static class Input {
        private static Touch[] currentTouches = new Touch[0];
        private static Gyroscope gyroscope = new Gyroscope();

        public static Touch[] touches {
            get { return currentTouches; }
            set { currentTouches = value ?? new Touch[0]; }
        }

        public static int touchCount {
            get { return currentTouches.Length; }
        }

        public static Vector3 acceleration { get; set; }

        public static Gyroscope gyro {
            get { return gyroscope; }
        }
    }

    /// <summary>
    /// Writes to the console's error stream.
    /// </summary>
    public static class Debug {
        public static void Log(object message) {
            Console.Error.WriteLine(message);
        }

        public static void LogWarning(object message) {
            Console.Error.WriteLine("Warning: " + message);
        }

        public static void LogWarning(object message, Object context) {
            LogWarning(message);
        }

        public static void LogException(Exception exception) {
            Console.Error.WriteLine(exception.GetType().Name + ": " + exception.Message);
        }
    }

    public static class Application {
        public static int targetFrameRate = -1;
    }

    public static class RenderSettings {
        public static Material skybox;
    }

    public static class Resources {
        /// <summary>
        /// Finds Resources/path.* beside the program and names the asset after the file; null when
        /// there is no such file.
        /// </summary>
        public static T Load<T>(string path) where T : Object, new() {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            string directory = Path.GetDirectoryName(file);
            if (!Directory.Exists(directory) || Directory.GetFiles(directory, Path.GetFileName(file) + ".*").Length == 0) {
                return null;
            }
            T asset = new T();
            asset.name = Path.GetFileName(file);
            return asset;
        }

        public static void UnloadUnusedAssets() {
        }
    }
}
