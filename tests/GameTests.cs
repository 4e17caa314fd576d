/*
 * Drives the example's scene through its scripts' public methods and checks what they leave:
 * positions, scales, alpha, text, timeScale, sounds, and lines printed for ads and the browser.
 * xUnit makes a new GameTests for each test, so the constructor redirects the console, builds a
 * fresh scene and runs one frame before the test body. Time passes only through Frame and
 * Scene.Run, so every timing check counts 1/60 s frames. The helpers reach the gameplay screen,
 * wait for a creature clone, narrow the spawner to one side and grow a creature to a chosen part
 * of its scale range.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

// The engine stand-in's state is static: one test at a time, each on a fresh scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test builds the example's scene and presses its buttons as the example's commands do.
public class GameTests
{
    /// <summary>
    /// Collects all console output of one test; the ad, store-link and interstitial checks search
    /// it.
    /// </summary>
    readonly StringWriter printed = new StringWriter();
    readonly GameObject bigBro;
    readonly ShootScript shoot;
    readonly PauseMenu pause;
    readonly SpawnZombieScript spawner;
    readonly GameObject[] points;
    readonly GameObject[] prefabs;

    public GameTests()
    {
        // Redirects the process's console before anything prints; the next test's constructor
        // replaces it.
        Console.SetOut(printed);
        bigBro = Scene.Build();
        shoot = bigBro.GetComponent<ShootScript>();
        pause = bigBro.GetComponent<PauseMenu>();
        spawner = bigBro.GetComponent<SpawnZombieScript>();
        // Kept because SpawnOn replaces the spawner's arrays with one-element ones, and later
        // calls still need the full pair.
        points = spawner.spawnPoints;
        prefabs = spawner.spawnedObjects;
        // Runs Awake and Start on every script before the test body, as the example does.
        Frame();
    }

    static void Frame()
    {
        Scene.Run(Scene.FrameLength);
    }

    static Transform Named(string name)
    {
        return GameObject.Find(name).transform;
    }

    static GameObject Creature()
    {
        // Instantiate names clones after their prefab plus "(Clone)"; this gives null when no
        // creature is live and active.
        return GameObject.Find("DinoImage(Right)(Clone)") ?? GameObject.Find("DinoImage(Bottom)(Clone)");
    }

    void ToGameplay()
    {
        bigBro.GetComponent<MoveCamera>().MoveCameraToScreenNumber(2);
    }

    // Goes to the gameplay screen and runs until a creature has spawned and started, for up to 5 s.
    GameObject Spawn()
    {
        ToGameplay();
        for (int frame = 0; frame < 300 && Creature() == null; frame++)
        {
            Frame();
        }
        // The extra frame runs the new clone's Awake and Start, which Host.Frame gives only in the
        // frame after it appears.
        Frame();
        return Creature();
    }

    // Leaves the spawner only the given side's spawn point (0 right, 1 bottom), then spawns.
    GameObject SpawnOn(int side)
    {
        spawner.spawnPoints = new[] { points[side] };
        spawner.spawnedObjects = new[] { prefabs[side] };
        return Spawn();
    }

    // Runs until the creature has grown the given part of the way from its start to its end scale.
    static void GrowTo(GameObject creature, float part)
    {
        ZombieScript zombie = creature.GetComponent<ZombieScript>();
        // For example, the right creature at part 0.5 aims for (1.0, 0.8, 0.8), a magnitude of
        // about 1.51.
        float size = (zombie.startScale + (zombie.endScale - zombie.startScale) * part).magnitude;
        for (int frame = 0; frame < 120 && creature.transform.localScale.magnitude < size; frame++)
        {
            Frame();
        }
    }

    static bool At(string name, float x, float y)
    {
        // Vector3 == is approximate, so a tween that ends exactly on its value compares equal.
        return Named(name).localPosition == new Vector3(x, y, 0f);
    }

    static void AssertSlot(string item, float x, float y, float scale, float alpha)
    {
        Assert.True(At(item, x, y), item + " at " + Named(item).localPosition);
        // Scale and alpha are compared exactly, which holds because tweens end exactly on their
        // end value.
        Assert.Equal(scale, Named(item).localScale.x);
        Assert.Equal(alpha, Named(item).GetComponent<Image>().color.a);
    }

    [Fact]
    public void MenuButtonsSlideInInOrder()
    {
        // This is where the buttons stand after one frame; the start button then rests by 2.05 s,
        // more games by 2.25 s and quit by 2.75 s.
        Assert.True(At("StartButton", 0f, 290f) && At("MoreGamesButton", 0f, 380f) && At("QuitButton", -300f, -200f));
        Scene.Run(1.9f);
        Assert.False(At("StartButton", 0f, -40f));
        Scene.Run(0.15f);
        Assert.True(At("StartButton", 0f, -40f) && !At("MoreGamesButton", 0f, -120f));
        Scene.Run(0.2f);
        Assert.True(At("MoreGamesButton", 0f, -120f) && !At("QuitButton", 0f, -200f));
        Scene.Run(0.5f);
        Assert.True(At("QuitButton", 0f, -200f));
    }

    [Fact]
    public void MusicPlaysOnlyOffTheGameplayScreen()
    {
        AudioSource music = Camera.main.GetComponent<AudioSource>();
        Assert.True(music.isPlaying);
        ToGameplay();
        Scene.Run(0.3f);
        Assert.False(music.isPlaying);
    }

    [Fact]
    public void ScreenButtonsMoveTheCameraAndStartTimeRestoresTime()
    {
        MoveCamera buttons = bigBro.GetComponent<MoveCamera>();
        buttons.MoveCameraToScreenNumber(1);
        Scene.Run(0.25f);
        Assert.Equal(6.49f, Camera.main.transform.position.x);
        // PauseMyGame stops time, and StartTime must bring timeScale back to 1.
        pause.PauseMyGame();
        buttons.StartTime();
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void CarouselSlidesEveryItemOneSlot()
    {
        SlidingMenu carousel = bigBro.GetComponent<SlidingMenu>();
        // Slots are given as x, y, scale and alpha: the centre is (0, 56) at scale 200, the sides
        // are at x ±137, and the hidden slot is (0, 190) with alpha 0.
        AssertSlot("Item4", 0f, 190f, 4f, 0f);
        // A left slide moves Item1 from centre to right, Item2 from right into hiding, Item3 from
        // left to centre and Item4 from hiding to left; a right slide undoes it.
        carousel.ClickMeToSlideLeft();
        Scene.Run(0.35f);
        AssertSlot("Item3", 0f, 56f, 200f, 1f);
        AssertSlot("Item1", 137f, 56f, 4f, 1f);
        AssertSlot("Item2", 0f, 190f, 4f, 0f);
        AssertSlot("Item4", -137f, 56f, 4f, 1f);
        carousel.ClickMeToSlideRight();
        Scene.Run(0.35f);
        AssertSlot("Item1", 0f, 56f, 200f, 1f);
        AssertSlot("Item2", 137f, 56f, 4f, 1f);
        AssertSlot("Item3", -137f, 56f, 4f, 1f);
        AssertSlot("Item4", 0f, 190f, 4f, 0f);
    }

    [Fact]
    public void SlideTappedMidMoveSkipsTheMovingItems()
    {
        SlidingMenu carousel = bigBro.GetComponent<SlidingMenu>();
        carousel.ClickMeToSlideLeft();
        Scene.Run(0.1f);
        // Tapped again 0.1 s in, while the first slide is moving; the end state equals a single
        // left slide.
        carousel.ClickMeToSlideLeft();
        Scene.Run(0.35f);
        AssertSlot("Item3", 0f, 56f, 200f, 1f);
        AssertSlot("Item1", 137f, 56f, 4f, 1f);
    }

    [Fact]
    public void CameraFeedIsAScreenSizedPlayingTexture()
    {
        WebCamTexture feed = (WebCamTexture)GameObject.Find("CameraFeed").GetComponent<RawImage>().texture;
        Assert.True(feed.isPlaying);
        Assert.Equal(Screen.width, feed.width);
        // Destroy runs OnDestroy at once on _BigBro's awoken scripts, and the feed must have
        // stopped by then.
        UnityEngine.Object.Destroy(bigBro);
        Assert.False(feed.isPlaying);
    }

    [Fact]
    public void OneCreatureSpawnsOnTheGameplayScreenUntilTheTimerRestarts()
    {
        Scene.Run(3f);
        // Off the gameplay screen, the countdown stays at 200 even after 3 s.
        Assert.Equal(200f, spawner.totalMiliseconds);
        ToGameplay();
        Scene.Run(1f);
        // 200 counts two seconds, so about 100 remain after one second on the gameplay screen.
        Assert.InRange(spawner.totalMiliseconds, 100f, 120f);
        GameObject creature = Spawn();
        // Finds which prefab the clone came from, to compare its position with that side's spawn
        // point.
        int index = Array.FindIndex(spawner.spawnedObjects, prefab => prefab.name + "(Clone)" == creature.name);
        Assert.True(creature.transform.position == spawner.spawnPoints[index].transform.position);
        Assert.Same(spawner.parentObject, creature.transform.parent);
        UnityEngine.Object.Destroy(creature);
        // No second creature appears within 4 s, and none within 1.1 s of RestartTimer, yet one
        // appears within the next 5 s.
        Scene.Run(4f);
        Assert.Null(Creature());
        spawner.RestartTimer();
        Scene.Run(1.1f);
        Assert.Null(Creature());
        Assert.NotNull(Spawn());
    }

    [Fact]
    public void UnshotCreatureGrowsAndEndsTheGame()
    {
        GameObject creature = Spawn();
        AudioSource roar = creature.GetComponent<AudioSource>();
        Assert.True(roar.isPlaying);
        Assert.Contains(roar.clip, creature.GetComponent<ZombieScript>().clipArray);
        // The unshot creature lives past 0.45 s and is gone by 1.95 s, leaving the game-over
        // panel, a zero timeScale and the scream playing.
        Scene.Run(0.45f);
        Assert.NotNull(Creature());
        Scene.Run(1.5f);
        Assert.Null(Creature());
        Assert.Equal("Killed: 0\nTry Again", pause.myPauseText.text);
        Assert.True(pause.pausePanel.activeSelf);
        Assert.Equal(0f, Time.timeScale);
        Assert.True(pause.screamSource.isPlaying);
    }

    [Fact]
    public void ShotInsideTheWindowKillsTheCreature()
    {
        for (int side = 0; side < 2; side++)
        {
            // Half grown lies inside the shooting window on both sides.
            GrowTo(SpawnOn(side), 0.5f);
            Vector3 aim = Camera.main.transform.position;
            shoot.Shoot();
            Frame();
            Assert.Null(Creature());
            // State carries over between the two sides: ammo falls from 6 to 5 to 4 and the score
            // climbs from 1 to 2.
            Assert.Equal((5 - side).ToString(), shoot.ammoText.text);
            Assert.Equal((1 + side).ToString(), shoot.scoreText.text);
            Assert.InRange(spawner.totalMiliseconds, 115f, 300f);
            Assert.False(spawner.isFinished);
            // The kill moves the camera off where it stood before the shot.
            Assert.False(Camera.main.transform.position == aim);
            Assert.Same(shoot.rifeSound, shoot.shotAudioS.clip);
        }
    }

    [Fact]
    public void ShotsOutsideTheWindowMissButSpendARound()
    {
        for (int side = 0; side < 2; side++)
        {
            GameObject creature = SpawnOn(side);
            shoot.Shoot();
            // Waits past the rifle shot's 0.3 s sound, which would block the next shot.
            Scene.Run(0.35f);
            // At 0.97 of its growth the creature is above the window, so the second shot also
            // misses.
            GrowTo(creature, 0.97f);
            shoot.Shoot();
            Assert.NotNull(Creature());
            Assert.Equal(0, shoot.killedZombieCounter);
            Assert.Equal(4, shoot.ammoAmount);
            UnityEngine.Object.Destroy(creature);
            // Clears the round (ammo back to 6, score 0) so the next side starts equal.
            pause.CleanerMethod();
        }
    }

    [Fact]
    public void BazookasFireTheirExplosions()
    {
        shoot.imageRife.SetActive(false);
        shoot.imageBazooka1.SetActive(true);
        shoot.Shoot();
        Assert.NotNull(GameObject.Find("ShotgunExplosion(Clone)"));
        Assert.Same(shoot.bazooka1Sound, shoot.shotAudioS.clip);
        // This is longer than bazooka1's 0.8 s sound, so the next shot can fire.
        Scene.Run(1f);
        shoot.imageBazooka1.SetActive(false);
        shoot.imageBazooka2.SetActive(true);
        shoot.Shoot();
        // The second bazooka's explosion appears only after a frame, unlike the first one's.
        Assert.Null(GameObject.Find("Explosion(Clone)"));
        Frame();
        Assert.NotNull(GameObject.Find("Explosion(Clone)"));
        Assert.Equal(4, shoot.ammoAmount);
    }

    [Fact]
    public void NoShotWhileTheLastShotSounds()
    {
        shoot.Shoot();
        // Blocked, because the first shot's 0.3 s sound is still playing.
        shoot.Shoot();
        Assert.Equal(5, shoot.ammoAmount);
        Scene.Run(0.35f);
        shoot.Shoot();
        Assert.Equal(4, shoot.ammoAmount);
    }

    [Fact]
    public void EmptyMagazineOnlyClicks()
    {
        shoot.ammoAmount = 0;
        GrowTo(Spawn(), 0.5f);
        shoot.Shoot();
        Assert.NotNull(Creature());
        Assert.Equal(0, shoot.ammoAmount);
        Assert.Same(shoot.outOFAmmo, shoot.shotAudioS.clip);
        Assert.True(shoot.shotAudioS.isPlaying);
    }

    [Fact]
    public void ReloadRefillsSixRounds()
    {
        shoot.Shoot();
        shoot.Reload();
        Assert.Equal(6, shoot.ammoAmount);
        Assert.Same(shoot.reloadSound, shoot.shotAudioS.clip);
        Assert.True(shoot.shotAudioS.isPlaying);
    }

    [Fact]
    public void PauseStopsCountdownAndGrowth()
    {
        ToGameplay();
        Scene.Run(1f);
        pause.PauseMyGame();
        float countdown = spawner.totalMiliseconds;
        // With timeScale 0, deltaTime is 0, so the countdown and the growth freeze while the
        // unscaled scream still plays.
        Scene.Run(1f);
        Assert.Equal(countdown, spawner.totalMiliseconds);
        Assert.True(pause.pausePanel.activeSelf && pause.screamSource.isPlaying);
        pause.CleanerMethod();
        GameObject creature = Spawn();
        pause.PauseMyGame();
        Vector3 size = creature.transform.localScale;
        Scene.Run(3f);
        Assert.True(size == creature.transform.localScale);
        Assert.NotNull(Creature());
    }

    [Fact]
    public void NewRoundAndBackToMenuResetTheGame()
    {
        shoot.ammoAmount = 2;
        shoot.killedZombieCounter = 2;
        pause.PauseMyGame();
        pause.CleanerMethod();
        Assert.InRange(spawner.totalMiliseconds, 120f, 300f);
        Assert.Equal(6, shoot.ammoAmount);
        Assert.Equal(0, shoot.killedZombieCounter);
        Assert.Equal(1f, Time.timeScale);
        Assert.False(pause.pausePanel.activeSelf);
        ToGameplay();
        Scene.Run(0.3f);
        pause.PauseMyGame();
        pause.BackLoadLevelAgain();
        Scene.Run(1.1f);
        // The camera is back at x 0 within 1.1 s, and the Unity ad prints between 1.1 and 1.3 s.
        Assert.Equal(0f, Camera.main.transform.position.x);
        Assert.DoesNotContain("Unity ad shown", printed.ToString());
        Scene.Run(0.2f);
        Assert.Contains("Unity ad shown", printed.ToString());
    }

    [Fact]
    public void EveryFourthPauseShowsAnInterstitial()
    {
        string shown = "";
        // Each round pauses (or, on the fourth, ends the game) and then starts a new round; the
        // digit appended is the running count of interstitials.
        for (int pauses = 1; pauses <= 8; pauses++)
        {
            if (pauses == 4)
            {
                pause.GameOver();
            }
            else
            {
                pause.PauseMyGame();
            }
            pause.CleanerMethod();
            Frame();
            // printed holds all output so far, so Split's parts minus one counts every
            // "interstitial shown" up to now.
            shown += printed.ToString().Split("interstitial shown").Length - 1;
        }
        // One interstitial appears after the 4th round and another after the 8th.
        Assert.Equal("00011112", shown);
    }

    [Fact]
    public void UnityAdShowsOnlyWhenReady()
    {
        UnityADSNew ads = bigBro.GetComponent<UnityADSNew>();
        // The flag is static and shared by every test, so finally restores it even if ShowAd
        // throws.
        Advertisement.ready = false;
        try
        {
            ads.ShowAd();
        }
        finally
        {
            Advertisement.ready = true;
        }
        Assert.DoesNotContain("Unity ad shown", printed.ToString());
        ads.ShowAd();
        Assert.Contains("Unity ad shown", printed.ToString());
    }

    [Fact]
    public void MoreGamesOpensTheStorePage()
    {
        bigBro.GetComponent<MoreGamesLink>().MoreGames();
        Assert.Contains("Browser opens https://play.google.com/store/apps/developer?id=Example+Studio", printed.ToString());
    }

    [Fact]
    public void CubesShowTheirImagesAndLeavingHidesThem()
    {
        MakeThirdScene room = bigBro.GetComponent<MakeThirdScene>();
        // Reads the three images' activeSelf as one string, e.g. "False True False".
        Func<string> shown = () => room.imageOne.activeSelf + " " + room.imageTwo.activeSelf + " " + room.imageThree.activeSelf;
        room.PressCubeTwo();
        Assert.Equal("False True False", shown());
        room.PressCubeOne();
        room.PressCubeThree();
        Assert.Equal("True True True", shown());
        room.LeaveTheRoom();
        Assert.Equal("False False False", shown());
    }
}
