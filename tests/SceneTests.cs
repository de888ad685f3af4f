/*
 * Loads the player's scenes through Play and checks what a person would see: the active scene,
 * animator flags, renderer and camera state, and logged lines. Each test starts with Load, which
 * sets the screen size and turns the splash off. It then advances game time with wait commands, or
 * calls methods by name with send commands, checking state in between. Timing tests place their
 * waits on either side of a scene's deadline, so a changed delay fails an assertion.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Play;

public class SceneTests
{
    [Fact]
    public void LoaderWaitsForTheSplashBeforeTheIntro()
    {
        Load("Loader");
        Run("splash on");
        Run("wait 0.1");
        Assert.Equal("Loader", SceneManager.GetActiveScene().name);
        Run("splash off");
        Run("wait 0.1");
        Assert.Equal("Intro", SceneManager.GetActiveScene().name);
        // Load itself turns the splash off, so a fresh Loader goes straight to Intro within 0.1 s
        // without a splash off command.
        Load("Loader");
        Run("wait 0.1");
        Assert.Equal("Intro", SceneManager.GetActiveScene().name);
    }

    /// <summary>
    /// Runs once per button name; both buttons must end in the scene at build index 2.
    /// </summary>
    [Theory]
    [InlineData("Load")]
    [InlineData("LoadIt")]
    public void TitleButtonsGreyTheStartZoomAndLoadTheAdventure(string button)
    {
        Load("Intro");
        Run("wait 0.1");
        Run("send Menu PressStart");
        Assert.Equal(Color.gray, Get<Image>("StartImage").color);
        Run("send Menu LoadAnimation");
        Assert.Equal(RenderMode.WorldSpace, Get<Canvas>("Curtains").renderMode);
        Assert.True(Get<Animator>("Camera").GetBool("startZoom"));
        Run("send Curtains DisableMidCurtains");
        Assert.False(Get<Image>("drap_mid_left").enabled || Get<Image>("drap_mid_right").enabled);
        Run("send Menu " + button);
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void StoryWaitsForTheStormCloudAndTheStormsEnd()
    {
        Load("adventure");
        string log = Log(() => Run("wait 70"));
        Assert.Contains("Rock Animator: StartRockMove = True", log);
        Assert.Contains("RoRo Animator: layer 3 weight = 1", log);
        Assert.Contains("Clouds Animator: HideClouds = False", log);
        Assert.False(Get<Animator>("Fog").GetBool("FadeIn"));
        Tap("StormCloud");
        Assert.True(Get<Animator>("Fog").GetBool("FadeIn"));
        // At 16:9 the thunder cloud waits 8 more seconds: 155.5 s after the fog.
        log = Log(() => Run("wait 154"));
        Assert.Contains("rainSound AudioSource: Play rain", log);
        Assert.Contains("rainSound AudioSource: Stop", log);
        // 154 s falls short of the 155.5 s, so the cloud must not have moved yet. The next 20 s
        // bring the total to 174 s, past the mark.
        Assert.DoesNotContain("MoveCloud", log);
        log = Log(() => Run("wait 20"));
        Assert.Contains("StormCloud Animator: MoveCloud = True", log);
        Assert.Contains("thunderSound AudioSource: PlayOneShot thunder", log);
        Assert.True(Get<Animator>("RoRo").GetBool("RoroThunderUp"));
        Assert.False(Get<Animator>("Sky").GetBool("DarkThree"));
        Run("send RoRo Done");
        // At 3:2 or wider the snow waits 3 more seconds: 58 s after the storm.
        Run("wait 57");
        // The default 1920 by 1080 is about 1.78 wide, so the 3:2 rule applies. 57 s falls short
        // of 58 s, and the following 2 s pass it.
        Assert.True(Get<Animator>("Frog").GetBool("FrogMove"));
        Assert.False(Get<ParticleSystem>("Snow").isPlaying);
        Run("wait 2");
        Assert.True(Get<ParticleSystem>("Snow").isPlaying);
        log = Log(() => Run("wait 70"));
        Assert.True(Get<Animator>("RoRo").GetBool("BlowHat"));
        Assert.Contains("Rock Animator: speed = 0", log);
    }

    [Fact]
    public void AnimationEventsAndButtonsReachTheStory()
    {
        Load("adventure");
        Run("wait 0.1");
        // The hats are hidden by hand first, so the check after Clicked proves that it turns them
        // back on.
        foreach (string hat in new[] { "RoRoSprite2", "RoRoSprite3", "RoRoSprite5" }) Get<SpriteRenderer>(hat).enabled = false;
        Run("send RoRo Clicked");
        Assert.True(Get<SpriteRenderer>("RoRoSprite2").enabled && Get<SpriteRenderer>("RoRoSprite3").enabled && Get<SpriteRenderer>("RoRoSprite5").enabled);
        Run("send Story RoRoSleep");
        Assert.True(Get<Animator>("RoRo").GetBool("RoRoSleep"));
        Run("send Story Calming");
        Assert.True(Get<Animator>("Boat").GetBool("CalmSail") && Get<Animator>("Waves").GetBool("CalmWaves"));
        GameObject story = GameObject.Find("Story");
        Run("send Story ResetScene");
        // ResetScene reloads the scene: Story is a new object, the boat flag is back to false, and
        // the rock starts again within 1.1 s.
        Assert.NotSame(story, GameObject.Find("Story"));
        Assert.False(Get<Animator>("Boat").GetBool("CalmSail"));
        Assert.Contains("StartRockMove = True", Log(() => Run("wait 1.1")));
    }

    [Fact]
    public void StartPositionsComeFromTheViewportAndTheTreeMovesOutAt4To3()
    {
        Load("adventure");
        Run("wait 0.02");
        Assert.Equal(7.11f, GameObject.Find("TreeHolder").transform.position.x, 2);
        Vector3 spawn = Get<GetSpawnPos>("SpawnPoint").screenPos;
        Assert.Equal(-4.44f, spawn.x, 2);
        Assert.Equal(2.5f, spawn.y, 2);
        // Read straight after Load with no wait, so the 4:3 position is expected to be set during
        // the load itself.
        Load("adventure", 1440, 1080);
        Assert.Equal(29.33f, GameObject.Find("TreeHolder").transform.position.x, 2);
    }

    [Fact]
    public void CameraKeeps16To9WithLetterboxOrPillarbox()
    {
        Load("blur", 1440, 1080);
        Run("wait 0.02");
        Rect rect = Get<Camera>("Camera").rect;
        // 4:3 is narrower than 16:9, so the height shrinks to (4/3)/(16/9) = 0.75, and the bars
        // split the rest: y = 0.25/2 = 0.125.
        Assert.Equal(0.125f, rect.y, 3);
        Assert.Equal(0.75f, rect.height, 3);
        Run("screen 2520 1080");
        Run("wait 0.02");
        rect = Get<Camera>("Camera").rect;
        // 2520 by 1080 is 7:3, wider than 16:9, so the width becomes (16/9)/(7/3) ≈ 0.762, centred
        // at x ≈ 0.119, with full height.
        Assert.Equal(0.119f, rect.x, 3);
        Assert.Equal(0.762f, rect.width, 3);
        Assert.Equal(1f, rect.height, 3);
    }

    [Fact]
    public void SortingLayerAndMipmapsAreSetAtStart()
    {
        Load("adventure");
        Run("wait 0.02");
        Assert.Equal("Foreground", Get<MeshRenderer>("Sea").sortingLayerName);
        Assert.Equal(3, Get<MeshRenderer>("Sea").sortingOrder);
        Assert.True(Get<mipmapp>("RenderView").RT.useMipMap);
    }

    [Fact]
    public void BlurIsHeldBetween0And20AndShown()
    {
        Load("blur");
        // The hold of 25 goes past the top, yet the material value stops at 20 and the log shows
        // 20. An equal hold down stops at 0.
        string log = Log(() => Run("hold Up 25"));
        Assert.Equal(20, Get<MeshRenderer>("BlurPlane").material.GetFloat("_blurSizeXY"));
        Assert.Contains("Current value: 20", log);
        Run("hold Down 25");
        Assert.Equal(0, Get<MeshRenderer>("BlurPlane").material.GetFloat("_blurSizeXY"));
    }

    [Fact]
    public void CameraFollowsTheMouseDragOnly()
    {
        Load("deformer");
        // The drag before mouse down and the one after mouse up must not move the camera; only the
        // 100-pixel drag while held does.
        Run("mouse drag 1060 540");
        Run("mouse down 960 540");
        Run("mouse drag 1060 540");
        Run("mouse up 1060 540");
        Run("mouse drag 1160 540");
        Assert.Equal(-0.926f, GameObject.Find("Camera").transform.position.x, 3);
    }
}
