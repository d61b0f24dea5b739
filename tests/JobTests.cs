/*
 * xUnit makes a new instance for each Fact, so every test builds a fresh Scene, advances it with
 * Play, feeds input through the static setters or direct calls, and checks positions, active
 * flags, animator values and render settings. Statics still carry over between tests, so tests
 * reset what they read.
 */
using System;
using UnityEngine;
using Xunit;
using static DarkTonic.MasterAudio.MasterAudio;
using static UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager;
using static Xunit.Assert;

// One class: the tests share statics, so they run one at a time.
public class JobTests {
    Scene s = new Scene();
    Transform Hero => s.hero.transform;
    /// <summary>
    /// Throws KeyNotFoundException when the animator never set that name, so the punch test checks
    /// absence with ContainsKey instead.
    /// </summary>
    object Animated(string name) => s.hero.animator.values[name];

    [Fact]
    public void MusicPlaysAfterATenthOfASecond() {
        StartPlaylist("Other");
        // Three frames (0.06 s) are under a tenth of a second, so the earlier playlist must stay;
        // after 0.1 s more it must be Cover.
        s.Play(0.06f);
        Equal("Other", OnlyPlaylistController.PlaylistName);
        s.Play(0.1f);
        var playing = OnlyPlaylistController;
        Equal("Cover", playing.PlaylistName);
        // StartPlaylist makes a new controller each call, so Same shows the second scene did not
        // start the playlist again.
        new Scene().Play(0.2f);
        Same(playing, OnlyPlaylistController);
    }

    [Fact]
    public void ShakeButtonShakes() {
        s.shakeButton.Shake();
        True(s.shake.gameObject.activeSelf);
        s.Play(0.1f);
        // Five frames end the first 0.1 s leg at the start x 0 plus offset 10, compared to one
        // decimal place.
        Equal(10, s.shake.transform.position.x, 1);
    }

    [Fact]
    public void GarageMarksFollowMoneyAndCar() {
        GarageUnlockCheck c = s.unlockCheck;
        s.Play(0.02f);
        // Money 500 against paint 200, wheel 800 and upgrade cost 300 gives paint on, tyre off,
        // upgrade on.
        Equal(new[] { true, false, true }, new[] { c.paintUnlockAvailable.activeSelf, c.tyreUnlockAvailable.activeSelf, c.upgradeAvailable.activeSelf });
        False(c.CheckUpgrade(c.preCarData, 299));
        c.preCarData.isunlcok = false;
        s.Play(0.22f);
        False(c.paintUnlockAvailable.activeSelf || c.upgradeAvailable.activeSelf);
        c.preCarData.currentLevel = 5;
        False(c.CheckUpgrade(c.preCarData, 1000));
    }

    [Fact]
    public void HeroFallsWalksAndTurns() {
        Hero.position = new Vector3(0, 1, 0);
        SetAxis("Vertical", 1);
        s.Play(1);
        // Falling from y 1 and walking for 50 frames must end on the ground's top at 0 and near z
        // 6.
        Equal(0, Hero.position.y, 3);
        Equal(6, Hero.position.z, 1);
        SetAxis("Horizontal", 1);
        s.Play(0.1f);
        True(Hero.forward.x > 0);
        SetAxis("Vertical", -1);
        s.Play(0.2f);
        True(Hero.forward.x < 0.01f);
        Equal(-1f, Animated("Speed"));
    }

    [Fact]
    public void HeroJumps() {
        // Frames run for 0.1 s before the jump press, which must then lift the hero above 0.2
        // within five frames.
        s.Play(0.1f);
        SetButtonDown("Jump");
        s.Play(0.1f);
        True(Hero.position.y > 0.2f);
        Equal(true, Animated("Jump"));
    }

    [Fact]
    public void HeroPunchesHero1() {
        s.hero.ishiter = false;
        Input.Press(KeyCode.Q);
        // Q with ishiter false must set no Punch value; with it true, 0.6 s must end the hero 0.8
        // from Hero 1 in the ground plane, facing it.
        s.Play(0.1f);
        False(s.hero.animator.values.ContainsKey("Punch"));
        s.hero.ishiter = true;
        Input.Press(KeyCode.Q);
        s.Play(0.6f);
        Vector3 toHero1 = GameObject.Find("Hero 1").transform.position - Hero.position;
        Equal(0.8, Math.Sqrt(toHero1.x * toHero1.x + toHero1.z * toHero1.z), 2);
        Equal(toHero1.normalized.x, Hero.forward.x, 2);
        Equal(true, Animated("Punch"));
    }

    [Fact]
    public void HeroAnimationEvents() {
        SoundsPlayed.Clear();
        s.Play(0.1f);
        s.hero.gameObject.SendMessage("Punch", "Right");
        s.hero.gameObject.SendMessage("Punched", "Small");
        s.Play(0.5f);
        // The small hit must push the hero back to a z between -0.12 and -0.09.
        InRange(Hero.position.z, -0.12f, -0.09f);
        s.hero.gameObject.SendMessage("Punched", "Big");
        Equal(new[] { "Punch", "Hurted_Man", "Hurted_Man" }, SoundsPlayed);
        Equal(new object[] { true, true }, new[] { Animated("Hited"), Animated("360SpinDeath") });
    }

    [Fact]
    public void PlatformCarriesTheHero() {
        s.platform.speed = 1;
        Hero.position = new Vector3(5, 0.5f, 0);
        // The hero starts on the platform's top at 0.5; after 1 s at speed 1, both must be near z
        // 1.
        s.Play(1);
        Equal(1, s.platform.transform.position.z, 2);
        Equal(1, Hero.position.z, 1);
    }

    [Fact]
    public void WiperButtonToggles() {
        RainBrushButton b = s.wiperButton;
        s.Play(0.02f);
        b.OnClickButton();
        Same(b.ActivateSprite, b.image.sprite);
        True(s.bus.wipers.activeSelf);
        b.OnClickButton();
        Same(b.NoActivateSprite, b.image.sprite);
    }

    [Fact]
    public void WeatherAtStart() {
        s.weather.isRandom = false;
        s.weather.currweather = 1;
        s.Play(0.02f);
        Equal(new object[] { "Rainy", true, 0.5f, 0.4f, Color.blue, 0.3f }, new object[] { RenderSettings.skybox.name, RenderSettings.fog, RenderSettings.ambientIntensity, s.sun.intensity, s.sun.color, s.sun.shadowStrength });
        GameObject rain = s.weather.weather_rain;
        True(rain.GetComponent<ParticleSystem>().isPlaying && rain.GetComponentInChildren<AudioSource>().enabled);
    }

    [Fact]
    public void WeatherEditorCommands() {
        RandomWeather w = s.weather;
        w.isRandom = false;
        s.Play(0.02f);
        False(w.weather_rain.activeSelf);
        RenderSettings.ambientIntensity = 0.7f;
        w.currweather = 1;
        w.isLock = true;
        // While locked, SetToCurrentWeather must keep the entry; unlocked, it copies the current
        // settings in, so ChangeScene then restores ambient 0.7.
        w.SetToCurrentWeather();
        Equal(0.5f, w.weathers[1].skylight);
        w.isLock = false;
        w.SetToCurrentWeather();
        Equal("Sunny", w.weathers[1].useskybox);
        RenderSettings.ambientIntensity = 0;
        w.ChangeScene();
        Equal(0.7f, RenderSettings.ambientIntensity);
        w.currweather = 2;
        // Only two entries exist, so index 2 is out of range; these calls pass as long as they do
        // not throw.
        w.SetToCurrentWeather();
        w.ChangeScene();
    }

    [Fact]
    public void BusStopShows() {
        ShowBusStop b = s.busStop;
        GameObject child = b.transform.FindChild("BusStop").gameObject;
        b.SetShow(true);
        True(child.activeSelf);
        Equal(2, b.parkArea.position.y);
        b.SetShow(false);
        False(child.activeSelf);
        b.busstop = new GameObject("Stop");
        b.SetShow(false);
        False(b.busstop.activeSelf);
    }

    [Fact]
    public void LightCycles() {
        s.Play(0.02f);
        foreach (Color c in new[] { Color.red, Color.green, Color.blue, Color.green, Color.red }) {
            s.Play(0.5f);
            // Compared as text at two decimals, so tiny float errors from 25-frame steps cannot
            // fail it.
            Equal(c.ToString(), s.colorLight.color.ToString());
        }
    }
}
