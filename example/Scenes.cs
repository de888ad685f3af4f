// The scenes in build order, built in code as the editor's scene files would hold them: only the objects,
// components and inspector values that the scripts read. Art is blank; sounds are clips with a name and a length.
using System.Reflection;
using Telbevex.CameraUtilities;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

public static class Scenes
{
    // The layer in Touchmanager's mask; the water lies on another.
    const int touchLayer = 8;

    public static void Register()
    {
        // The call order is the build order, so Loader is index 0, which Program loads when given
        // no name. Re-adding a name drops the old entry and appends the new one at the end.
        Engine.AddScene("Loader", Loader);
        Engine.AddScene("Intro", Intro);
        Engine.AddScene("adventure", Adventure);
        Engine.AddScene("blur", Blur);
        Engine.AddScene("deformer", Deformer);
    }

    /// <summary>
    /// The parent is set before localPosition, so x and y are relative to it; with no parent,
    /// parent?.transform is null and they are world coordinates. The Fish at (-4,-4) under FishJump
    /// at the origin ends at (-4,-4) in the world.
    /// </summary>
    static GameObject Obj(string name, float x = 0, float y = 0, GameObject parent = null)
    {
        GameObject o = new GameObject(name);
        o.transform.parent = parent?.transform;
        o.transform.localPosition = new Vector3(x, y);
        return o;
    }

    // Each scene's camera: orthographic, tagged MainCamera and kept at 16:9.
    static GameObject MainCamera()
    {
        GameObject o = Obj("Camera");
        // At z -10 the camera sits in front of everything built at z 0, and the MainCamera tag is
        // what Camera.main looks up.
        o.transform.position = new Vector3(0, 0, -10);
        o.tag = "MainCamera";
        o.AddComponent<Camera>();
        AspectRation aspect = o.AddComponent<AspectRation>();
        aspect.targetaspect1 = 16;
        aspect.targetaspect2 = 9;
        return o;
    }

    // What the inspector sets in a script's private [SerializeField] field.
    static void Set(object script, string field, object value)
    {
        // GetField finds only a non-public instance field declared on the script's own class. A
        // misspelled name gives null, and SetValue then throws NullReferenceException.
        script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(script, value);
    }

    // Something a child can tap: on the touch layer, with a box collider and the sound a tap plays.
    static GameObject Tap(string tag, float x, float y, GameObject parent = null, string name = null)
    {
        // The name defaults to the tag, and layer 8 puts the object inside Touchmanager's mask.
        // Its clip is named after the lowercased object name and lasts 1 s, so the Lamp's clip is
        // "lamp".
        GameObject o = Obj(name ?? tag, x, y, parent);
        o.tag = tag;
        o.layer = touchLayer;
        o.AddComponent<BoxCollider2D>();
        o.AddComponent<AudioSource>();
        o.AddComponent<AudioClipScript>().clip = new AudioClip(o.name.ToLower(), 1);
        return o;
    }

    static void Loader()
    {
        MainCamera().AddComponent<LoadIntro>();
    }

    static void Intro()
    {
        GameObject cam = MainCamera();
        GameObject curtains = Obj("Curtains");
        intro_anim_events events = curtains.AddComponent<intro_anim_events>();
        // Both curtain halves are Images on children of Curtains, the object that also gets the
        // Canvas below.
        events.drap_mid_left = Obj("drap_mid_left", 0, 0, curtains).AddComponent<Image>();
        events.drap_mid_right = Obj("drap_mid_right", 0, 0, curtains).AddComponent<Image>();
        // The title's buttons send to the menu: PressStart, LoadAnimation, Load and LoadIt.
        GameObject menu = Obj("Menu");
        Start_game start = menu.AddComponent<Start_game>();
        start.image = Obj("StartImage", 0, 0, curtains).AddComponent<Image>();
        // The Animator goes on the camera object and the Canvas on Curtains, and Start_game holds
        // both.
        start.mainCamera = cam.AddComponent<Animator>();
        start.curtains = curtains.AddComponent<Canvas>();
        menu.AddComponent<Load_Game>();
        menu.AddComponent<LoadScene>();
    }

    static void Adventure()
    {
        GameObject cam = MainCamera();
        cam.AddComponent<FlareLayer>().enabled = false;

        // The story's animators, at the indexes that its timeline uses.
        Animator[] anims = new Animator[21];
        // Objects made by Tap can be tapped as well as animated; plain Obj ones only animate.
        anims[0] = Tap("Rock", 4, 2).AddComponent<Animator>();
        GameObject roro = Obj("RoRo");
        anims[1] = roro.AddComponent<Animator>();
        anims[2] = Tap("Sun", -8, 4).AddComponent<Animator>();
        GameObject clouds = Obj("Clouds");
        anims[3] = clouds.AddComponent<Animator>();
        GameObject drops = Obj("Drops");
        anims[4] = drops.AddComponent<Animator>();
        anims[5] = Obj("Mover").AddComponent<Animator>();
        GameObject fog = Obj("Fog");
        fog.tag = "Fog";
        // Indexes 6 and 17 hold the same Animator, so both timeline entries drive the fog.
        anims[6] = anims[17] = fog.AddComponent<Animator>();
        anims[7] = Obj("Sky").AddComponent<Animator>();
        anims[8] = Tap("Ballon", -6, 4).AddComponent<Animator>();
        GameObject murMaid = Tap("MurMaid", -4, 2);
        anims[9] = murMaid.AddComponent<Animator>();
        GameObject storm = Tap("StormCloud", -4, 4);
        anims[10] = storm.AddComponent<Animator>();
        GameObject starMoon = Tap("StarMoon", 4, 4);
        anims[11] = starMoon.AddComponent<Animator>();
        // Spare12 and Spare13 are empty objects that fill indexes 12 and 13, leaving no null in
        // the array.
        anims[12] = Obj("Spare12").AddComponent<Animator>();
        anims[13] = Obj("Spare13").AddComponent<Animator>();
        GameObject frog = Obj("Frog");
        anims[14] = frog.AddComponent<Animator>();
        anims[15] = Obj("House").AddComponent<Animator>();
        GameObject fishJump = Obj("FishJump");
        anims[16] = fishJump.AddComponent<Animator>();
        GameObject treeHolder = Obj("TreeHolder");
        anims[18] = treeHolder.AddComponent<Animator>();
        anims[19] = Tap("Boat", 6, 2).AddComponent<Animator>();
        anims[20] = Obj("Waves").AddComponent<Animator>();

        SpawnObjects story = Obj("Story").AddComponent<SpawnObjects>();
        story.values = new float[] { 2, 5 };
        story.approxSecondsToFade = 5;
        Set(story, "anims", anims);
        AudioClip[] clips = { new AudioClip("rain", 10), new AudioClip("wind", 4), new AudioClip("thunder", 3) };
        AudioSource[] sources = new AudioSource[clips.Length];
        // Each clip gets its own source object, such as "rainSound", so sources[i] plays clips[i]
        // at the same index.
        for (int i = 0; i < clips.Length; i++)
        {
            sources[i] = Obj(clips[i].name + "Sound").AddComponent<AudioSource>();
            sources[i].clip = clips[i];
        }
        sources[0].loop = true;
        sources[0].volume = 0;
        Set(story, "source", sources);
        Set(story, "clips", clips);
        Set(story, "blurCamera", cam.AddComponent<DepthOfField>());
        SpriteRenderer[] roroSprites = new SpriteRenderer[11];
        for (int i = 0; i < roroSprites.Length; i++)
        {
            roroSprites[i] = Obj("RoRoSprite" + i, 0, 0, roro).AddComponent<SpriteRenderer>();
        }
        // RoRoSprite0 and RoRoSprite1 start hidden, and the other nine are shown.
        roroSprites[0].enabled = roroSprites[1].enabled = false;
        Set(story, "roroSprites", roroSprites);
        Set(story, "m_animEvents", roro.AddComponent<AnimEvents>());
        GameObject rain = Obj("Rain");
        ParticleSystem rainDrops = rain.AddComponent<ParticleSystem>();
        // Drops are born and die on different frames, so each birth raises the count.
        rainDrops.emissionRate = 2;
        // At 2 a second with deltaTime 0.02, the emitter adds one drop about every 25 frames (0.5
        // s) while it plays. Each drop lives 1.3 s, so up to three are alive at once.
        rainDrops.startLifetime = 1.3f;
        Set(story, "particles", rainDrops);
        rain.AddComponent<AudioSource>();
        rain.AddComponent<ParticleSound>().source = new AudioClip("drop", 0.3f);
        story.snow = Obj("Snow").AddComponent<ParticleSystem>();

        Touchmanager touch = Obj("TouchManager").AddComponent<Touchmanager>();
        // 1 << 8 is 256, a mask holding only layer 8, the layer Tap gives.
        touch.touchInputMask = 1 << touchLayer;
        touch.smoothing = 2;
        GameObject splash = Obj("Splash");
        touch.splashObj = splash.transform;
        GameObject water = Obj("Water", 0, -6);
        BoxCollider2D waterBox = water.AddComponent<BoxCollider2D>();
        // Centred at (0,-6), the 18 by 6 trigger spans x -9 to 9 and y -9 to -3, so the Fish at
        // (-4,-4) lies within it.
        waterBox.size = new Vector2(18, 6);
        waterBox.isTrigger = true;
        // The trigger's Animator is the one on Splash, the same object whose transform
        // Touchmanager gets as splashObj.
        Set(water.AddComponent<SplashTriggerScript>(), "anim", splash.AddComponent<Animator>());
        Tap("Fish", -4, -4, fishJump);

        LightHouse lightHouse = Obj("LightHouse").AddComponent<LightHouse>();
        // Flare and the tappable Lamp (tag Lighthouse) both sit at (-8,2) under LightHouse.
        lightHouse.flare = Obj("Flare", -8, 2, lightHouse.gameObject).AddComponent<Animator>();
        Tap("Lighthouse", -8, 2, lightHouse.gameObject, "Lamp");
        Obj("MoonLight", 0, 0, starMoon).AddComponent<Light>();
        // Under StarMoon the moon light starts on and the star light off.
        Obj("StarLight", 0, 0, starMoon).AddComponent<Light>().enabled = false;
        Tap("Mouse", 0, 2, roro);
        Tap("Dropp", 2, 2, drops).AddComponent<SpriteRenderer>();
        storm.AddComponent<CloudEvents>();

        FrogAnimEvent frogEvents = frog.AddComponent<FrogAnimEvent>();
        // frogEvents.anims is the same Animator as anims[14].
        frogEvents.anims = anims[14];
        frogEvents.anim2 = Obj("Stars").AddComponent<Animator>();
        // The fly is the BoxCollider2D that Tap put on the Fly object.
        frogEvents.fly = Tap("Fly", 6, 4).GetComponent<BoxCollider2D>();
        frogEvents.values = new float[] { 2, 5 };
        Tap("FrogHead", -6, 2, frog);
        Tap("Crown", 8, 4, frog);

        clouds.AddComponent<RegCloudEvents>();
        for (int i = 1; i <= 3; i++)
        {
            // i = 1..3 gives x -2, 0 and 2 at y 4.
            Tap("VanligCloud" + i, 2 * i - 4, 4, clouds);
        }
        GameObject octopus = Obj("Octopus");
        OctoBlink octoBlink = octopus.AddComponent<OctoBlink>();
        octoBlink.anim = octopus.AddComponent<Animator>();
        octoBlink.values = new float[] { 2, 5 };
        Tap("Octo", -2, 2, octopus);
        GameObject leaves = Obj("Leaves");
        leaves.AddComponent<Animator>();
        for (int i = 1; i <= 5; i++)
        {
            // i = 1..5 gives x -8, -6, -4, -2 and 0 at y 0.
            Tap("Leaf" + i, 2 * i - 10, 0, leaves);
        }

        // The voice is set after AddComponent, yet MurMaidEvent's Awake, which copies the voice
        // volume, still reads 0.8. During a scene load the engine runs every Awake only after the
        // whole scene is built.
        MurMaidEvent song = murMaid.AddComponent<MurMaidEvent>();
        song.voice = murMaid.GetComponent<AudioSource>();
        // The clip Tap put on this AudioSource is replaced by a 6 s song; the AudioClipScript
        // still holds the tap clip.
        song.voice.clip = new AudioClip("song", 6);
        song.voice.volume = 0.8f;
        song.approxSecondsToFade = 2;
        murMaid.AddComponent<MouseMadeFade>().mouse = song;

        treeHolder.AddComponent<SetStartPos>().startVal = new Vector3(0.9f, 0.5f, 10);
        Tap("Tree", 0, 0, treeHolder);
        Obj("SpawnPoint", 0.25f, 0.75f).AddComponent<GetSpawnPos>();
        GameObject sea = Obj("Sea");
        sea.AddComponent<MeshRenderer>();
        SortingLayerExposer sorting = sea.AddComponent<SortingLayerExposer>();
        sorting.SortingLayerName = "Foreground";
        sorting.SortingOrder = 3;
        Obj("RenderView").AddComponent<mipmapp>().RT = new RenderTexture(512, 512, 16);
    }

    static void Blur()
    {
        MainCamera();
        GameObject plane = Obj("BlurPlane");
        plane.AddComponent<MeshRenderer>().material = new Material("blur");
        plane.AddComponent<BlurControl>();
    }

    static void Deformer()
    {
        MainCamera().AddComponent<DragCamera2D>();
        EXAMPLE_createSpriteDeformer example = Obj("Deformer").AddComponent<EXAMPLE_createSpriteDeformer>();
        // With the 256 px texture, a centred pivot and 100 px per unit, the sprite is 2.56 units
        // square, and its bounds run from -1.28 to 1.28 on each axis.
        example.sprite = Sprite.Create(new Texture2D(256, 256), new Rect(0, 0, 256, 256), new Vector2(0.5f, 0.5f), 100);
        example.material = new Material("sprite");
    }
}
