// The start. It does the engine's part (builds, in code, the scene the engine would load, and runs
// its frames) and the phone's part (the settings screen and the launcher), reading host events from
// standard input, one a line, and after each run of frames prints what the screen would show.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using DigitalRuby.LightningBolt;
using LostPolygon.uLiveWallpaper;
using PelsaLio.Common;
using PelsaLio.Spawner;
using PelsaLio.ULWP.Behaviours;
using PelsaLio.ULWP.Camera;
using PelsaLio.ULWP.Settings;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// All the run's state lives in static fields. BuildScene resets the settings, the pending list
/// request and the frame count, and empties roots, before building again.
/// </summary>
public static class Example {
    /// <summary>
    /// Printed at start, for an unknown command, and after the message of any command that throws.
    /// </summary>
    public const string USAGE = "commands: touch X Y [X2 Y2] | release | tilt X Y Z | set KEY VALUE | size WIDTH HEIGHT | frames N [SECONDS]";

    /// <summary>
    /// The settings the phone's settings screen holds, by key, with their first values.
    /// </summary>
    public static readonly Dictionary<string, string> PhoneSettings = new Dictionary<string, string>();

    /// <summary>
    /// Set by the MessageSent handler and cleared by RunFrames when it answers, so several requests
    /// between two frames get one answer.
    /// </summary>
    private static bool listRequested;
    /// <summary>
    /// Frames run since the last BuildScene; Describe shows it in its heading.
    /// </summary>
    private static int frame;
    /// <summary>
    /// Top-level objects that Make created inactive; BuildScene activates each of them once the
    /// whole scene is built.
    /// </summary>
    private static List<GameObject> roots = new List<GameObject>();

    /// <summary>
    /// The static constructor runs before Main, so the handler is subscribed before the scene
    /// exists. It checks only the message id, so listSettings on any channel counts.
    /// </summary>
    static Example() {
        // The phone side hears what the wallpaper sends and answers listSettings on the next frame.
        EventsProxy.MessageSent += delegate(string handlerId, string messageId, string data) {
            if (messageId == "listSettings") {
                listRequested = true;
            }
        };
    }

    public static void Main() {
        // Making the invariant culture the thread default keeps float.Parse and the printed
        // numbers using '.' as the decimal point, whatever the machine's locale.
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
        // A fixed seed makes every draw from UnityEngine.Random repeat from run to run for the
        // same input.
        UnityEngine.Random.InitState(1);
        BuildScene();
        Console.WriteLine(USAGE);
        string line;
        // Reads one command per line until standard input ends.
        while ((line = Console.ReadLine()) != null) {
            string[] words = line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            // Words are split at spaces with empties dropped; blank lines and lines whose first
            // word starts with '#' are skipped.
            if (words.Length == 0 || words[0].StartsWith("#")) {
                continue;
            }
            // An exception from Handle, such as a missing word or a number that will not parse, is
            // printed with the usage, and the loop goes on to the next line.
            try {
                Handle(words);
            } catch (Exception e) {
                Console.WriteLine(e.Message + "; " + USAGE);
            }
        }
    }

    private static void Handle(string[] words) {
        switch (words[0]) {
            case "touch":
                List<Touch> touches = new List<Touch>();
                // Words after "touch" are taken in pairs as x and y, and an odd last word is
                // ignored. So "touch 10 20 30" gives one touch at (10, 20), and a bare "touch"
                // gives an empty array.
                for (int i = 1; i + 1 < words.Length; i += 2) {
                    touches.Add(new Touch { position = new Vector2(float.Parse(words[i]), float.Parse(words[i + 1])) });
                }
                // The touches stay in place for every following frame until another touch or
                // release replaces them.
                Input.touches = touches.ToArray();
                break;
            case "release":
                // Release stores null, whereas a touch command with no coordinates stores an empty
                // array.
                Input.touches = null;
                break;
            case "tilt":
                // The tilt also stays in place for later frames; fewer than three numbers throw.
                Input.acceleration = new Vector3(float.Parse(words[1]), float.Parse(words[2]), float.Parse(words[3]));
                break;
            case "set":
                // The value is every word after the key, joined by single spaces. "set Title Hello
                // World" sends "Hello World", and "set Title" sends an empty text.
                ChangeSetting(words[1], string.Join(" ", words, 2, words.Length - 2));
                break;
            case "size":
                // Plays the host's part, raising the launcher's desired-size event for whatever is
                // subscribed.
                LiveWallpaper.RaiseDesiredSizeChanged(int.Parse(words[1]), int.Parse(words[2]));
                break;
            case "frames":
                // Without a second number each frame lasts 1/30 s; "frames 60 0.5" runs 60 frames
                // of half a second. The screen is printed only after the whole run.
                RunFrames(int.Parse(words[1]), words.Length > 2 ? float.Parse(words[2]) : 1 / 30f);
                Console.Write(Describe());
                break;
            default:
                Console.WriteLine(USAGE);
                break;
        }
    }

    /// <summary>
    /// The settings screen changes a setting and sends it to the wallpaper.
    /// </summary>
    public static void ChangeSetting(string key, string value) {
        // Recording the value first means a later listSettings answer carries it too.
        PhoneSettings[key] = value;
        SendSetting(key, value);
    }

    private static void SendSetting(string key, string value) {
        // The message goes on channel "ulwp.settings". Key and value are percent-encoded, so '&'
        // and '=' inside them survive EventsProxyMessage.GetDataParameters: value "A&B" travels as
        // "value=A%26B". With no listener on the channel, HandleMessage drops the message.
        EventsProxy.HandleMessage("ulwp.settings", "onSettingChange", "key=" + Uri.EscapeDataString(key) + "&value=" + Uri.EscapeDataString(value));
    }

    /// <summary>
    /// Before each frame, a pending listSettings request is answered by sending every phone
    /// setting, so the wallpaper gets them before the frame that follows the request. Then the
    /// engine runs one frame of deltaTime seconds.
    /// </summary>
    public static void RunFrames(int count, float deltaTime) {
        for (int i = 0; i < count; i++) {
            if (listRequested) {
                listRequested = false;
                foreach (KeyValuePair<string, string> setting in PhoneSettings) {
                    SendSetting(setting.Key, setting.Value);
                }
            }
            EngineHost.RunFrame(deltaTime);
            frame++;
        }
    }

    /// <summary>
    /// What the screen would show: every active object with its pose and the visible state of its
    /// components, the skybox and the frame rate.
    /// </summary>
    public static string Describe() {
        StringBuilder screen = new StringBuilder();
        screen.AppendLine("--- frame " + frame + ": skybox " + (RenderSettings.skybox == null ? "none" : RenderSettings.skybox.name) + ", target frame rate " + Application.targetFrameRate);
        // Each transform found gives one line: its name, position, rotation and local scale,
        // followed by the state of each of its components.
        foreach (Transform t in UnityEngine.Object.FindObjectsOfType<Transform>()) {
            screen.Append(t.name + " at " + t.position + " rotation " + t.rotation + " scale " + t.localScale);
            foreach (Component c in t.GetComponents<Component>()) {
                screen.Append(DescribeComponent(c));
            }
            screen.AppendLine();
        }
        return screen.ToString();
    }

    /// <summary>
    /// Returns the text appended after a component's pose, which is empty for components not listed
    /// here.
    /// </summary>
    private static string DescribeComponent(Component c) {
        string state = string.Empty;
        // Any renderer with a material shows its _Color, which the Material stub reports as white
        // until set. SpriteRenderer and LineRenderer are renderers, so they get this part and
        // their own part below.
        if (c is Renderer && ((Renderer)c).material != null) {
            state += "; colour " + ((Renderer)c).material.GetColor("_Color");
        }
        if (c is SpriteRenderer) {
            Sprite sprite = ((SpriteRenderer)c).sprite;
            state += "; sprite " + (sprite == null ? "none" : sprite.name);
        } else if (c is LineRenderer) {
            state += "; line width " + ((LineRenderer)c).widthMultiplier;
        } else if (c is LightningBoltScript) {
            // The bolt's end is the position of its EndObject, set when BuildScene made the bolt.
            state += "; bolt to " + ((LightningBoltScript)c).EndObject.transform.position;
        } else if (c is ParticleSystem) {
            ParticleSystem particles = (ParticleSystem)c;
            state += "; particles " + OnOff(particles.emission.enabled) + " rate " + particles.emission.rate.constant + " size " + particles.startSize;
        } else if (c is AudioSource) {
            state += "; audio " + OnOff(((Behaviour)c).enabled) + " volume " + ((AudioSource)c).volume;
        } else if (c is Text) {
            state += "; text \"" + ((Text)c).text + "\"";
        } else if (c is Camera) {
            state += "; camera " + (((Camera)c).orthographic ? "orthographic" : "perspective");
        } else if (c is TapToOpenSettings) {
            state += "; double tap opens settings " + OnOff(((Behaviour)c).enabled);
        }
        return state;
    }

    private static string OnOff(bool on) {
        return on ? "on" : "off";
    }

    /// <summary>
    /// A root is created inactive and recorded in roots; a child goes under its parent and stays
    /// inactive with it until the root is activated.
    /// </summary>
    private static GameObject Make(string name, GameObject parent, Vector3 position) {
        GameObject go = new GameObject(name);
        if (parent == null) {
            go.SetActive(false);
            roots.Add(go);
        } else {
            go.transform.parent = parent.transform;
        }
        go.transform.position = position;
        return go;
    }

    /// <summary>
    /// Sprites here carry only a name, which Describe prints.
    /// </summary>
    private static Sprite MakeSprite(string name) {
        Sprite sprite = new Sprite();
        sprite.name = name;
        return sprite;
    }

    private static Material MakeMaterial(string name) {
        Material material = new Material();
        material.name = name;
        return material;
    }

    /// <summary>
    /// Adds the controller, gives it its key and records the phone's first value under that key; a
    /// repeated key overwrites the value. Nothing is sent here: the phone sends values only on
    /// ChangeSetting or in answer to listSettings.
    /// </summary>
    private static T AddSetting<T>(GameObject go, string key, string value) where T : SettingController, new() {
        T controller = go.AddComponent<T>();
        controller.SettingKey = key;
        PhoneSettings[key] = value;
        return controller;
    }

    /// <summary>
    /// Builds the scene that the engine would load, setting the serialized fields before the
    /// objects become active, and the phone's settings; then activates it.
    /// </summary>
    public static void BuildScene() {
        roots.Clear();
        PhoneSettings.Clear();
        listRequested = false;
        frame = 0;

        GameObject camera = Make("Main Camera", null, new Vector3(0, 0, -10));
        camera.AddComponent<Camera>();
        camera.AddComponent<TapToOpenSettings>();

        GameObject cameraControl = Make("Camera Controller", null, Vector3.zero);
        CameraController cameraController = cameraControl.AddComponent<CameraController>();
        PositionScroller scroller = cameraControl.AddComponent<PositionScroller>();
        // PositionScroller moves the camera by (scrolling - 0.5) times range. With range (4, 2,
        // 0), scrolling x from 0 to 1 moves the camera from -2 to +2 in x around its start, and
        // scrolling (0.75, 0.5, z) puts it 1 unit along x. Fields marked SerializeField and not
        // public are set through EngineHost.SetField.
        EngineHost.SetField(scroller, "range", new Vector3(4, 2, 0));
        EngineHost.SetField(cameraController, "defaultScroller", scroller);
        cameraControl.AddComponent<Accelerometer>();
        AutomaticMovement drift = cameraControl.AddComponent<AutomaticMovement>();
        EngineHost.SetField(drift, "speed", new Vector2(0.1f, 0));
        drift.ChangeDirection = true;

        GameObject lightningObject = Make("Lightning", null, Vector3.zero);
        LightningController lightning = lightningObject.AddComponent<LightningController>();
        // The lightning's audio and sparkle systems are handed to its controller while everything
        // is still inactive. BuzzVolume and LightningSparks below point at these same objects.
        lightning.BuzzAudio = lightningObject.AddComponent<AudioSource>();
        lightning.Sparkles1 = Make("Sparkles 1", lightningObject, Vector3.zero).AddComponent<ParticleSystem>();
        lightning.Sparkles2 = Make("Sparkles 2", lightningObject, Vector3.zero).AddComponent<ParticleSystem>();
        for (int i = 1; i <= 2; i++) {
            GameObject bolt = Make("Bolt " + i, lightningObject, Vector3.zero);
            // Each bolt's end object is a child of the bolt, at the origin like the bolt.
            bolt.AddComponent<LightningBoltScript>().EndObject = Make("Bolt " + i + " End", bolt, Vector3.zero);
            bolt.AddComponent<LineRenderer>();
        }

        GameObject background = Make("Background", null, new Vector3(0, 0, 5));
        SpriteRenderer backgroundRenderer = background.AddComponent<SpriteRenderer>();
        backgroundRenderer.material = MakeMaterial("Background");
        EngineHost.SetField(background.AddComponent<ParallaxBehaviour>(), "shift", new Vector3(-1, -0.5f, 0));

        GameObject stars = Make("Stars", null, new Vector3(0, 3, 2));
        ParticleSystem starParticles = stars.AddComponent<ParticleSystem>();
        // StarsSize and StarsIntensity below act on this system.
        starParticles.startSize = 0.1f;
        Text title = Make("Title", null, new Vector3(0, 4, 0)).AddComponent<Text>();

        // Prototypes lie under an inactive holder, so only their copies run.
        GameObject prototypes = Make("Prototypes", null, Vector3.zero);
        // Removing the holder from roots is what keeps it inactive, since the final loop activates
        // only roots.
        roots.Remove(prototypes);
        GameObject leaf = Make("Leaf", prototypes, Vector3.zero);
        leaf.AddComponent<SpriteRenderer>();
        EngineHost.SetField(leaf.AddComponent<LifeTime>(), "lifeTime", 3f);
        DestroyOnOutOfPlane abovePlane = leaf.AddComponent<DestroyOnOutOfPlane>();
        abovePlane.WorkType = DestroyOnOutOfPlane.EWorkType.MORE;
        abovePlane.Value = 5.8f;
        leaf.AddComponent<Rotation>().RotationSpeed = new Vector3(0, 0, 90);
        GameObject petal = Make("Petal", prototypes, Vector3.zero);
        petal.AddComponent<SpriteRenderer>().sprite = MakeSprite("petal");
        EngineHost.SetField(petal.AddComponent<LifeTime>(), "lifeTime", 4f);
        DestroyOnOutOfBox box = petal.AddComponent<DestroyOnOutOfBox>();
        box.PointFrom = new Vector3(-5, -5, -1);
        box.PointTo = new Vector3(5, 3, 1);
        PendulumRotation pendulum = petal.AddComponent<PendulumRotation>();
        pendulum.RotationFrom = new Vector3(0, 0, -30);
        pendulum.RotationTo = new Vector3(0, 0, 30);
        pendulum.Period = 2;

        GameObject leaves = Make("Leaves", null, Vector3.zero);
        leaves.AddComponent<Spawner>();
        SpawnerBoxPosition leafBox = leaves.AddComponent<SpawnerBoxPosition>();
        leafBox.PositionFrom = Make("Leaves From", leaves, new Vector3(-3, 4, 0)).transform;
        leafBox.PositioTo = Make("Leaves To", leaves, new Vector3(3, 6, 0)).transform;
        leaves.AddComponent<SpawnerRandomRotation>().RotateZ = true;
        SpawnerRandomScale leafScale = leaves.AddComponent<SpawnerRandomScale>();
        leafScale.ScaleFrom = new Vector3(0.5f, 0.5f, 1);
        SpawnerRandomSprite leafSprites = leaves.AddComponent<SpawnerRandomSprite>();
        leafSprites.Sprites.Add(MakeSprite("green leaf"));
        leafSprites.Sprites.Add(MakeSprite("red leaf"));
        SpawnerPrototypes leafPrototypes = leaves.AddComponent<SpawnerPrototypes>();
        leafPrototypes.Prototypes.Add(new SpawnerPrototypes.Prototype { id = "leaf", prototype = leaf });
        SpawnerTimeEmitter leafEmitter = leaves.AddComponent<SpawnerTimeEmitter>();
        leafEmitter.BaseIntensity = 2;

        GameObject petals = Make("Petals", null, new Vector3(0, 1, 0));
        petals.AddComponent<Spawner>();
        SpawnerSpherePosition sphere = petals.AddComponent<SpawnerSpherePosition>();
        sphere.Position = petals.transform;
        sphere.R = 1.5f;
        petals.AddComponent<SpawnerPrototypes>().Prototypes.Add(new SpawnerPrototypes.Prototype { id = "petal", prototype = petal });
        SpawnerBurstEmitter burst = petals.AddComponent<SpawnerBurstEmitter>();
        burst.Periodicity = 2;
        burst.CountFrom = 2;
        burst.CountTo = 5;

        GameObject settings = Make("Settings", null, Vector3.zero);
        settings.AddComponent<Settings>();
        // Each key is paired with its first value on the phone. "day" for Skybox is one of the two
        // ids added to Skyboxes just below.
        AddSetting<FramesPerSecondSettingController>(settings, "FramesPerSecond", "30");
        SkyboxMaterialSetting skybox = AddSetting<SkyboxMaterialSetting>(settings, "Skybox", "day");
        foreach (string id in new string[] { "day", "night" }) {
            SkyboxMaterialSetting.SkyboxMaterial entry = new SkyboxMaterialSetting.SkyboxMaterial();
            entry.id = id;
            entry.Material = MakeMaterial(id + " sky");
            skybox.Skyboxes.Add(entry);
        }
        AddSetting<SpriteRosourceTexture>(settings, "Background", "01").Renderer = backgroundRenderer;
        AddSetting<GameObjectVisibilitySettingController>(settings, "ShowStars", "true").GameObj = stars;
        AddSetting<OpenSettingsOnDoubleTapController>(settings, "OpenSettingsOnDoubleTap", "true");
        AddSetting<MaterialColorSetting>(settings, "BackgroundColor", "-1").TargetRenderer = backgroundRenderer;
        AddSetting<AudioSourceVolumeSetting>(settings, "BuzzVolume", "100").Source = lightning.BuzzAudio;
        AddSetting<UITextSettingController>(settings, "Title", "Lightning").TextComponent = title;
        EngineHost.SetField(AddSetting<ParticleSystemIntensitySetting>(settings, "StarsIntensity", "50"), "targetParticleSystem", starParticles);
        EngineHost.SetField(AddSetting<ParticlesSystemParticleSizeSetting>(settings, "StarsSize", "50"), "targetParticleSystem", starParticles);
        AddSetting<SpawnerEmitterIntensitySetting>(settings, "LeavesIntensity", "50").Emitter = leafEmitter;
        AddSetting<SpawnerScaleSetting>(settings, "LeavesScale", "50").Scale = leafScale;
        AddSetting<SpawnerEmitterCountSetting>(settings, "PetalsCount", "50").Emitter = burst;
        AddSetting<LightningRSetting>(settings, "LightningRadius", "50");
        AddSetting<LightningWidthSetting>(settings, "LightningWidth", "50");
        EngineHost.SetField(AddSetting<LightningSparksIntensitySetting>(settings, "LightningSparks", "50"), "targetParticleSystems", new ParticleSystem[] { lightning.Sparkles1, lightning.Sparkles2 });

        // Activating the roots last means every field and reference above is already set when the
        // components first run. Enabling any CameraControllerBehaviourBase here is also what
        // registers it with CameraController.
        foreach (GameObject root in roots) {
            root.SetActive(true);
        }
    }
}
