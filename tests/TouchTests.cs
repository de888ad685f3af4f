/*
 * Plays the "adventure" scene through the statically imported Play helpers and checks how taps,
 * touches, sent messages and waits change scene state. Each test loads the scene fresh and, where
 * touch input matters, first runs a 0.1 second wait. Outcomes are read back either from Animator,
 * Light, renderer and AudioSource state fetched with Get, or from the text that Log returns for an
 * action. Handlers added to the static CloudEvents and Touchmanager events are removed in finally
 * blocks, so a failing assertion cannot leave them attached for later tests.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;
using static Play;

public class TouchTests
{
    /// <summary>
    /// Regex.Escape makes the expected line match literally, so the dots in "0.7" match only dots.
    /// Matches counts non-overlapping hits, so two identical sound lines give 2.
    /// </summary>
    static int Count(string log, string line) => Regex.Matches(log, Regex.Escape(line)).Count;

    [Fact]
    public void TapsPlaySoundsSomeNotStackedAndNoneOffTheMask()
    {
        Load("adventure");
        Run("wait 0.1");
        string log = Log(() =>
        {
            Tap("Rock");
            Tap("Rock");
            Tap("Crown");
            Tap("Crown");
            Tap("Boat");
            Tap("Tree");
        });
        // Rock sounds on both taps, while the second Crown tap adds no line because it comes too
        // soon after the first.
        Assert.Equal(2, Count(log, "Rock AudioSource: PlayOneShot rock at 0.7"));
        Assert.Equal(1, Count(log, "Crown AudioSource: PlayOneShot crown at 0.7"));
        Assert.Contains("Boat AudioSource: PlayOneShot boat at 0.4", log);
        Assert.Contains("Tree AudioSource: PlayOneShot tree at 0.4", log);
        // After a one second wait, Crown sounds again.
        Run("wait 1");
        Assert.Contains("Crown AudioSource: PlayOneShot", Log(() => Tap("Crown")));
        // Once Rock is moved to layer 0, a tap on it produces no log text at all.
        GameObject.Find("Rock").layer = 0;
        Assert.Equal("", Log(() => Tap("Rock")));
    }

    [Fact]
    public void TapsSetTriggersHideTheDropAndFlipTheLights()
    {
        Load("adventure");
        Run("wait 0.1");
        Tap("Octo");
        Tap("Mouse");
        // The loop taps Leaf1 to Leaf5, and each tap must set the matching Leef bool on the single
        // Leaves animator.
        for (int i = 1; i <= 5; i++) Tap("Leaf" + i);
        Tap("Dropp");
        Tap("StarMoon");
        Assert.True(Get<Animator>("Octopus").GetBool("Touch"));
        Assert.True(Get<Animator>("RoRo").GetBool("TouchRoRo"));
        Assert.All(Enumerable.Range(1, 5), i => Assert.True(Get<Animator>("Leaves").GetBool("Leef" + i)));
        Assert.False(Get<SpriteRenderer>("Dropp").enabled);
        Assert.False(Get<Light>("MoonLight").enabled);
        Assert.True(Get<Light>("StarLight").enabled);
        // A second StarMoon tap swaps the two lights back, so StarMoon toggles them rather than
        // setting them.
        Tap("StarMoon");
        Assert.True(Get<Light>("MoonLight").enabled);
        Assert.False(Get<Light>("StarLight").enabled);
    }

    [Fact]
    public void LighthouseGlowsWhileHeldAndShowsItsFlare()
    {
        Load("adventure");
        Run("wait 0.1");
        Touch("began", "Lamp");
        Assert.Equal(1, Get<Animator>("Flare").GetFloat("Intense"));
        // Lifting the finger anywhere ends the glow.
        Touch("ended", "Rock");
        Assert.Equal(0, Get<Animator>("Flare").GetFloat("Intense"));
        // The flare is checked by sending the message directly rather than through a touch.
        Run("send LightHouse ShowFlare");
        Assert.True(Get<FlareLayer>("Camera").enabled);
    }

    [Fact]
    public void FishIsDraggedWithItsSplashSinksBackAndSplashesOnlyAfterLeavingTheWater()
    {
        Load("adventure");
        Run("wait 0.1");
        Touch("began", "Fish");
        Assert.False(Get<Animator>("FishJump").enabled);
        // The splash starts at -4 while the fish is held, and then follows it 0.5 higher: with the
        // fish at y = 1, the splash is at 1.5.
        Assert.Equal(-4, GameObject.Find("Splash").transform.position.y);
        // Moved within the water to (-1, -4.5), out of it to (2, 1), then let go.
        Run("touch moved 852 54");
        Run("touch moved 1176 648");
        // The Splash bool stays false while the fish is out of the water and still held.
        Assert.False(Get<Animator>("Splash").GetBool("Splash"));
        Vector3 fish = GameObject.Find("Fish").transform.position;
        Assert.Equal(2, fish.x, 2);
        Assert.Equal(1, fish.y, 2);
        Assert.Equal(1.5f, GameObject.Find("Splash").transform.position.y, 2);
        Run("touch ended 1176 648");
        Run("wait 5");
        // It stops within 0.1 of y = -7, the splash still 0.5 above it.
        Assert.InRange(GameObject.Find("Fish").transform.position.y, -7.1f, -6.9f);
        // The 0.5 gap is checked to three decimal places after the fish has settled.
        Assert.Equal(0.5f, GameObject.Find("Splash").transform.position.y - GameObject.Find("Fish").transform.position.y, 3);
        Assert.True(Get<Animator>("Splash").GetBool("Splash"));
    }

    [Fact]
    public void TapEventsReachTheFrogCloudsAndStorm()
    {
        Load("adventure");
        Run("wait 0.1");
        int fog = 0;
        // StartFog is a static event, so the counter is detached in finally even if the tap
        // throws.
        Touchmanager.ClickAction startFog = () => fog++;
        CloudEvents.StartFog += startFog;
        try
        {
            Tap("StormCloud");
        }
        finally
        {
            CloudEvents.StartFog -= startFog;
        }
        Assert.Equal(1, fog);
        Tap("FrogHead");
        Tap("Crown");
        // Taps VanligCloud1 to VanligCloud3, which must set Vanlig1 to Vanlig3 on the Clouds
        // animator.
        for (int i = 1; i <= 3; i++) Tap("VanligCloud" + i);
        Assert.True(Get<Animator>("Frog").GetBool("Kvack") && Get<Animator>("Frog").GetBool("TouchCrown"));
        Assert.True(Get<Animator>("Clouds").GetBool("Vanlig1") && Get<Animator>("Clouds").GetBool("Vanlig2") && Get<Animator>("Clouds").GetBool("Vanlig3"));
    }

    [Fact]
    public void FrogCatchesTheFlyOnlyAtItsSetPosition()
    {
        Load("adventure");
        Run("wait 0.1");
        // FlyPos2 selects position 2, so a Fly tap may set only FlyCatch2.
        Run("send Frog FlyPos2");
        Tap("Fly");
        Animator frog = Get<Animator>("Frog");
        Assert.True(frog.GetBool("FlyCatch2"));
        Assert.False(frog.GetBool("FlyCatch1") || frog.GetBool("FlyCatch3"));
        Run("send Frog Flying");
        // Once Flying has been sent, a Fly tap logs nothing.
        Assert.Equal("", Log(() => Tap("Fly")));
        Run("send Frog StarsFade");
        Assert.True(Get<Animator>("Stars").GetBool("StarsMove2"));
    }

    [Fact]
    public void FrogAndOctopusBlinkOnTheirLayers()
    {
        Load("adventure");
        // Over six seconds each animator must raise its blink layer weight to 1 and drop it back
        // to 0.
        string log = Log(() => Run("wait 6"));
        Assert.Contains("Frog Animator: layer 8 weight = 1", log);
        Assert.Contains("Octopus Animator: layer 2 weight = 1", log);
        Assert.Contains("Frog Animator: layer 8 weight = 0", log);
        Assert.Contains("Octopus Animator: layer 2 weight = 0", log);
    }

    [Fact]
    public void MermaidSingsFadesOutAndSingsAgain()
    {
        Load("adventure");
        Run("wait 0.1");
        AudioSource voice = Get<AudioSource>("MurMaid");
        Tap("MurMaid");
        Assert.True(voice.isPlaying);
        Run("send MurMaid FadeTheVoice");
        // 2.5 seconds after FadeTheVoice, the voice must be stopped at volume 0, and the next tap
        // restores it to 0.8.
        Run("wait 2.5");
        Assert.False(voice.isPlaying);
        Assert.Equal(0, voice.volume);
        Tap("MurMaid");
        Assert.True(voice.isPlaying);
        Assert.Equal(0.8f, voice.volume);
    }

    [Fact]
    public void RainDropsSoundOnlyWhileParticlesRise()
    {
        Load("adventure");
        Assert.DoesNotContain("Rain AudioSource", Log(() => Run("wait 1")));
        Get<ParticleSystem>("Rain").Play();
        Assert.Contains("Rain AudioSource: PlayOneShot drop at 0.7", Log(() => Run("wait 1")));
        Get<ParticleSystem>("Rain").Stop();
        // A drop born on the last frame is still heard on the next.
        Run("wait 0.02");
        Assert.DoesNotContain("Rain AudioSource", Log(() => Run("wait 2")));
    }

    [Fact]
    public void BalloonAndSunRaiseTheirEventsAndThrowNothingWhenUnheard()
    {
        Load("adventure");
        Run("wait 0.1");
        Assert.Contains("Sun AudioSource: PlayOneShot sun at 0.7", Log(() =>
        {
            // These taps happen with no test handler attached, and the Log call must complete
            // without throwing.
            Tap("Ballon");
            Tap("Sun");
        }));
        int calls = 0;
        Touchmanager.ClickAction count = () => calls++;
        // One counter is attached to all four static events, so the final count is the total
        // number of raises across them.
        Touchmanager.OnClicked += count;
        Touchmanager.StopClicked += count;
        Touchmanager.SunClicked += count;
        Touchmanager.StopSunClicked += count;
        try
        {
            Tap("Ballon");
            Run("wait 1");
            Tap("Sun");
        }
        finally
        {
            Touchmanager.OnClicked -= count;
            Touchmanager.StopClicked -= count;
            Touchmanager.SunClicked -= count;
            Touchmanager.StopSunClicked -= count;
        }
        // A Ballon tap, a one second wait and a Sun tap must raise these events four times in all.
        Assert.Equal(4, calls);
    }
}
