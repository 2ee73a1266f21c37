// Stand-in for the Unity engine: animation, sprite and sound state with nothing drawn or played,
// a keyboard that the host sets, time, quitting and scenes.
namespace UnityEngine
{
    public class Animator : Component
    {
        private readonly Dictionary<string, bool> parameters = new();

        public void SetBool(string name, bool value) => parameters[name] = value;
        // Nothing consumes a trigger here, so it reads true once set.
        public void SetTrigger(string name) => parameters[name] = true;
        public bool GetBool(string name) => parameters.GetValueOrDefault(name);
    }

    public class SpriteRenderer : Component
    {
        public bool flipX;
    }

    public class AudioSource : Component
    {
        public bool isPlaying;

        public void Play() => isPlaying = true;
    }

    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max) { }
    }

    public enum KeyCode { W, UpArrow }

    // The host sets the axes and presses keys; a press counts for the next frame only.
    public static class Input
    {
        public static readonly Dictionary<string, float> axes = new() { ["Horizontal"] = 0 };
        internal static readonly HashSet<KeyCode> pressed = new();

        public static void Press(KeyCode key) => pressed.Add(key);
        public static float GetAxisRaw(string axisName) => axes[axisName];
        public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);
    }

    // One fixed step a frame, so deltaTime is the same in Update and FixedUpdate.
    public static class Time
    {
        public static float deltaTime => 0.02f;
        public static float time { get; internal set; }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public static class Application
    {
        public static void Quit() => Host.quit = true;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    // Scenes are built by the code that the host registers in Host.scenes.
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Host.next = Host.scenes.ContainsKey(sceneName)
            ? sceneName : throw new ArgumentException($"Scene '{sceneName}' is not registered");

        public static Scene GetActiveScene() => new Scene { name = Host.active };
    }
}
