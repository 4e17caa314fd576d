// Does the Unity host's part: builds the scene in code, as a scene file would (art and sounds are
// blank placeholders), runs 1/60 s frames and routes typed commands to the scene's buttons.
using System;
using UnityEngine;
using UnityEngine.UI;

// Build resets the host's static state and makes every object, but no script runs until the first
// Host.Frame.
GameObject bigBro = Scene.Build();
ShootScript shoot = bigBro.GetComponent<ShootScript>();
PauseMenu pause = bigBro.GetComponent<PauseMenu>();
MakeThirdScene room = bigBro.GetComponent<MakeThirdScene>();
SlidingMenu carousel = bigBro.GetComponent<SlidingMenu>();
// Index order matters: 0 is the rifle and 1, 2 are the bazookas, matching the images set below.
string[] weapons = { "rifle", "bazooka1", "bazooka2" };
// One frame runs first, so every script's Awake and Start have run before any command.
Scene.Run(Scene.FrameLength);
string line;
while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
{
    // Splits on single spaces: "screen 2" gives two words, but "cube  1" with two spaces gives
    // three and ends at the help text.
    string[] word = line.Trim().Split(' ');
    // Only a two-word line has an argument; otherwise it is "", so the number and weapon checks
    // fail and the line goes to the switch.
    string arg = word.Length == 2 ? word[1] : "";
    int weapon = Array.IndexOf(weapons, arg);
    if (word[0] == "screen" && int.TryParse(arg, out int screen))
    {
        bigBro.GetComponent<MoveCamera>().MoveCameraToScreenNumber(screen);
    }
    else if (word[0] == "wait" && float.TryParse(arg, out float seconds))
    {
        // Runs round(seconds × 60) frames, e.g. "wait 0.5" gives 30; continue skips the extra
        // frame at the loop's end.
        Scene.Run(seconds);
        continue;
    }
    else if (word[0] == "weapon" && weapon >= 0)
    {
        shoot.imageRife.SetActive(weapon == 0);
        shoot.imageBazooka1.SetActive(weapon == 1);
        shoot.imageBazooka2.SetActive(weapon == 2);
    }
    else
    {
        switch (line.Trim())
        {
            case "time": bigBro.GetComponent<MoveCamera>().StartTime(); break;
            case "left": carousel.ClickMeToSlideLeft(); break;
            case "right": carousel.ClickMeToSlideRight(); break;
            case "shoot": shoot.Shoot(); break;
            case "reload": shoot.Reload(); break;
            case "pause": pause.PauseMyGame(); break;
            case "round": pause.CleanerMethod(); break;
            case "again": pause.BackLoadLevelAgain(); break;
            case "more": bigBro.GetComponent<MoreGamesLink>().MoreGames(); break;
            case "cube 1": room.PressCubeOne(); break;
            case "cube 2": room.PressCubeTwo(); break;
            case "cube 3": room.PressCubeThree(); break;
            case "leave": room.LeaveTheRoom(); break;
            case "look": Scene.Look(); continue;
            default:
                Console.WriteLine("commands: screen N, time, left, right, weapon rifle|bazooka1|bazooka2, shoot, reload, pause, round, again, more, cube 1|2|3, leave, wait S, look, quit");
                continue;
        }
    }
    // One frame after each handled command lets behaviours it created get Awake and Start, and
    // lets its tweens and coroutines take a first step, before the next line is read.
    Scene.Run(Scene.FrameLength);
}

// The scene, as a scene file would hold it, and the host's frames. The tests build the same scene.
public static class Scene
{
    public const float FrameLength = 1f / 60f;

    // Runs frames of 1/60 s for about the given time.
    public static void Run(float seconds)
    {
        // The count is rounded, so 0.25 s gives 15 frames and 1.9 s gives 114; less than half a
        // frame gives none, and exact halves round to even.
        for (int frame = 0; frame < Math.Round(seconds / FrameLength); frame++)
        {
            // Host.Frame scales this step by Time.timeScale for scripts and tweens, yet moves
            // realtimeSinceStartup by the full step, so sounds still end during a pause.
            Host.Frame(FrameLength);
        }
    }

    // Builds a new scene and returns _BigBro, which holds the game's scripts.
    public static GameObject Build()
    {
        // Runs OnDestroy on the previous scene's awoken scripts, drops its objects and tweens, and
        // resets timeScale to 1 and the clock to 0, so each build starts fresh.
        Host.Clear();
        Camera camera = Make<Camera>("Main Camera", null);
        // Here isPlaying lasts a clip's length after Play, so this music counts as playing for 60
        // s.
        camera.gameObject.AddComponent<AudioSource>().clip = Clip(60f);
        camera.gameObject.AddComponent<SoundScript>();
        // AddComponent<RectTransform> replaces the Transform, so the canvas is a RectTransform
        // that all the UI below is parented to.
        Transform canvas = Make<RectTransform>("Canvas", null);

        GameObject bigBro = new GameObject("_BigBro");
        // Host.Frame calls Awake, Start and Update in the order components were added, so this
        // order decides which script goes first within a frame.
        PauseMenu pause = bigBro.AddComponent<PauseMenu>();
        ShootScript shoot = bigBro.AddComponent<ShootScript>();
        SpawnZombieScript spawner = bigBro.AddComponent<SpawnZombieScript>();
        MoveUI intro = bigBro.AddComponent<MoveUI>();
        SlidingMenu carousel = bigBro.AddComponent<SlidingMenu>();
        MakeThirdScene room = bigBro.AddComponent<MakeThirdScene>();
        bigBro.AddComponent<MoveCamera>();
        bigBro.AddComponent<MoreGamesLink>();
        bigBro.AddComponent<VRCameraScript>().imgCam = Make<RawImage>("CameraFeed", canvas);
        pause.unityADS = bigBro.AddComponent<UnityADSNew>();
        pause.googleADS = bigBro.AddComponent<GoogleMobileAdsDemoScript>();
        // Set before the first frame, because the ad script's Start creates and loads the
        // interstitial with this id.
        pause.googleADS.adUnitId = "interstitial-unit";

        pause.pausePanel = Make<Image>("PausePanel", canvas).gameObject;
        pause.myPauseText = Make<Text>("PauseText", pause.pausePanel.transform);
        pause.screamSource = Make<AudioSource>("Scream", canvas);
        pause.screamSource.clip = Clip(2f);
        pause.shootScript = shoot;
        pause.spawnTimer = spawner;

        // Each clip's length is how long the source reports playing after Play, e.g. 0.3 s for a
        // rifle shot.
        shoot.shotAudioS = Make<AudioSource>("ShotSound", canvas);
        shoot.rifeSound = Clip(0.3f);
        shoot.bazooka1Sound = Clip(0.8f);
        shoot.bazooka2Sound = Clip(1f);
        shoot.outOFAmmo = Clip(0.2f);
        shoot.reloadSound = Clip(0.5f);
        shoot.ammoText = Make<Text>("AmmoText", canvas);
        shoot.scoreText = Make<Text>("ScoreText", canvas);
        shoot.imageRife = Make<Image>("Rifle", canvas).gameObject;
        shoot.imageBazooka1 = Hidden(Make<Image>("Bazooka1", canvas));
        shoot.imageBazooka2 = Hidden(Make<Image>("Bazooka2", canvas));
        shoot.spawnPoint = spawner;
        // Prefab removes these from the scene list, so they never run or show; only their
        // Instantiate clones appear.
        shoot.explosionPrefab = Prefab("Explosion");
        shoot.shotgunExplosionPrefab = Prefab("ShotgunExplosion");

        // The first countdown: two seconds on the gameplay screen.
        spawner.totalMiliseconds = 200f;
        spawner.parentObject = Make<RectTransform>("Creatures", canvas);
        // The canvas sits at the origin, so these offsets, (300, 0) and (0, -400), are also world
        // positions.
        spawner.spawnPoints = new[] { Make<RectTransform>("SpawnRight", canvas, 300f, 0f).gameObject, Make<RectTransform>("SpawnBottom", canvas, 0f, -400f).gameObject };
        // Each grows from below its side's shooting window to above it.
        spawner.spawnedObjects = new[]
        {
            Creature("DinoImage(Right)", new Vector3(0.4f, 0.32f, 0.32f), new Vector3(1.6f, 1.28f, 1.28f)),
            Creature("DinoImage(Bottom)", new Vector3(0.5f, 0.5f, 0.5f), new Vector3(1.6f, 1.6f, 1.6f))
        };

        intro.startButton = Make<Image>("StartButton", canvas, 0f, -40f).transform;
        intro.moreGamesButton = Make<Image>("MoreGamesButton", canvas, 0f, -120f).transform;
        intro.quitButton = Make<Image>("QuitButton", canvas, 0f, -200f).transform;
        carousel.objOne = Make<Image>("Item1", canvas).gameObject;
        carousel.objTwo = Make<Image>("Item2", canvas).gameObject;
        carousel.objThree = Make<Image>("Item3", canvas).gameObject;
        carousel.objFour = Make<Image>("Item4", canvas).gameObject;
        room.imageOne = Hidden(Make<Image>("RoomImage1", canvas));
        room.imageTwo = Hidden(Make<Image>("RoomImage2", canvas));
        room.imageThree = Hidden(Make<Image>("RoomImage3", canvas));
        return bigBro;
    }

    static T Make<T>(string name, Transform parent, float x = 0f, float y = 0f) where T : Component, new()
    {
        GameObject made = new GameObject(name);
        T component = made.AddComponent<T>();
        // SetParent keeps the world position, so the offset is set afterwards, as a position local
        // to the parent.
        made.transform.SetParent(parent);
        made.transform.localPosition = new Vector3(x, y, 0f);
        return component;
    }

    static GameObject Hidden(Component component)
    {
        component.gameObject.SetActive(false);
        return component.gameObject;
    }

    static GameObject Prefab(string name)
    {
        GameObject prefab = new GameObject(name);
        Host.Prefab(prefab);
        return prefab;
    }

    static GameObject Creature(string name, Vector3 startScale, Vector3 endScale)
    {
        GameObject prefab = Prefab(name);
        // Instantiate copies every component, so each clone carries this RectTransform, an
        // AudioSource and its own ZombieScript.
        prefab.AddComponent<RectTransform>();
        prefab.AddComponent<AudioSource>();
        ZombieScript zombie = prefab.AddComponent<ZombieScript>();
        zombie.startScale = startScale;
        zombie.endScale = endScale;
        zombie.clipArray = new[] { Clip(1f), Clip(1.5f) };
        return prefab;
    }

    static AudioClip Clip(float length)
    {
        return new AudioClip { name = "blank", length = length };
    }

    // Prints what the screen shows.
    public static void Look()
    {
        // _BigBro must be live and active, since Find searches only such objects and gives null
        // otherwise.
        SpawnZombieScript spawner = GameObject.Find("_BigBro").GetComponent<SpawnZombieScript>();
        Console.WriteLine("time scale {0}, spawn countdown {1:F0}", Time.timeScale, spawner.totalMiliseconds);
        // Live, active objects in creation order; prefabs, hidden images and children of a hidden
        // parent are left out.
        foreach (GameObject shown in Host.Scene())
        {
            string seen = shown.name + " at " + shown.transform.position + " scale " + shown.transform.localScale;
            Text text = shown.GetComponent<Text>();
            Image image = shown.GetComponent<Image>();
            AudioSource sound = shown.GetComponent<AudioSource>();
            RawImage raw = shown.GetComponent<RawImage>();
            WebCamTexture feed = raw == null ? null : raw.texture as WebCamTexture;
            seen += text == null ? "" : " text \"" + (text.text ?? "").Replace("\n", "\\n") + "\"";
            seen += image == null ? "" : " alpha " + image.color.a.ToString("F2");
            seen += sound != null && sound.isPlaying ? " sound playing" : "";
            seen += feed != null && feed.isPlaying ? " camera " + feed.width + "x" + feed.height + " playing" : "";
            Console.WriteLine(seen);
        }
    }
}
