/*
 * Builds a complete test scene: it clears the engine, zeroes both input axes, adds each script
 * with AddComponent, fills the fields the scripts read and keeps references for the tests.
 * AddComponent runs Awake at once, before the constructor sets that script's fields, while Start
 * and Update wait for the first Play. Play turns seconds into 0.02-second engine frames.
 */
using GameDataEditor;
using UnityEngine;
using UnityEngine.UI;
using static UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager;

// The host's part: every script in one scene, wired as the inspector would.
public class Scene {
    public GarageUnlockCheck unlockCheck;
    public CarOtherfunction bus;
    public RainBrushButton wiperButton;
    public BuYcarShakeButton shakeButton;
    public UITween shake;
    public RandomWeather weather;
    public Light sun, colorLight;
    public ShowBusStop busStop;
    public MoveCube platform;
    public HeroPlayer hero;

    public Scene() {
        // Clears the object list and pending invokes, so a second Scene replaces the first;
        // Engine.time keeps running.
        Engine.NewScene();
        // The axes live in a static dictionary that outlasts each scene, so values set by one test
        // must not leak into the next.
        SetAxis("Vertical", 0);
        SetAxis("Horizontal", 0);

        // 500 is above the paint price 200 and the upgrade cost 300 but below the wheel price 800;
        // the garage test expects exactly the paint and upgrade marks on.
        New<Main>("Main").userData.money = 500;
        GDECarData car = new GDECarData { isunlcok = true, currentLevel = 1, upgradeMoney = 300 };
        car.paint_list.Add(new GDEItemData { money = 200 });
        car.wheel_list.Add(new GDEItemData { money = 800 });
        unlockCheck = New<GarageUnlockCheck>("GarageUnlockCheck");
        unlockCheck.targetGarage = New<Garage>("Garage");
        unlockCheck.targetGarage.cars.Add(car);
        unlockCheck.paintUnlockAvailable = new GameObject("PaintMark");
        unlockCheck.tyreUnlockAvailable = new GameObject("TyreMark");
        unlockCheck.upgradeAvailable = new GameObject("UpgradeMark");

        bus = New<CarOtherfunction>("Bus");
        New<CarParkGameRule>("CarParkGameRule").userCarbus = bus.gameObject;
        bus.wipers = new GameObject("Wipers");
        bus.wipers.SetActive(false);
        wiperButton = New<RainBrushButton>("RainBrushButton");
        wiperButton.gameObject.AddComponent<Image>();
        wiperButton.ActivateSprite = new Sprite();
        wiperButton.NoActivateSprite = new Sprite();

        shakeButton = New<BuYcarShakeButton>("BuyCarButton");
        shake = New<UITween>("Shake");
        // Starts hidden; the shake test expects Shake to activate it.
        shake.gameObject.SetActive(false);

        sun = New<Light>("Directional light");
        weather = New<RandomWeather>("RandomWeather");
        weather.weather_rain = New<ParticleSystem>("Rain").gameObject;
        AudioSource rainSound = New<AudioSource>("RainSound");
        rainSound.transform.SetParent(weather.weather_rain.transform);
        rainSound.enabled = false;
        weather.weathers.Add(new Weather { useskybox = "Sunny" });
        weather.weathers.Add(new Weather { weathertype = WeatherType.下雨, useskybox = "Rainy", OpenFog = true, skylight = 0.5f, light = 0.4f, lightColor = Color.blue, shadowsStrength = 0.3f });

        busStop = New<ShowBusStop>("ShowBusStop");
        busStop.Yoffect = 2;
        busStop.parkArea = new GameObject("ParkArea").transform;
        GameObject stop = new GameObject("BusStop");
        stop.transform.SetParent(busStop.transform);
        stop.SetActive(false);

        // Zero height puts the ground's top at y 0, where the hero lands; the platform below gets
        // a unit box, top 0.5, spanning x 4.5 to 5.5.
        New<BoxCollider>("Ground").size = new Vector3(20, 0, 20);
        platform = New<BoxCollider>("Platform").gameObject.AddComponent<MoveCube>();
        platform.transform.position = new Vector3(5, 0, 0);
        hero = New<Animator>("Hero").gameObject.AddComponent<HeroPlayer>();
        hero.gameObject.AddComponent<CharacterController>();
        new GameObject("Hero 1").transform.position = new Vector3(3, 0, 8);

        colorLight = New<Light>("Light");
        colorLight.gameObject.AddComponent<LightChange>();
        New<BGMStayCtrl>("BGM");
    }

    public void Play(float seconds) {
        // One 0.02 s frame per step, counted up: Play(1) runs 50 frames, and Play(0.03f) runs 2
        // because i < 1.5 allows 0 and 1.
        for (int i = 0; i < seconds * 50; i++) Engine.Frame(0.02f);
    }

    static T New<T>(string name) where T : Component, new() {
        return new GameObject(name).AddComponent<T>();
    }
}
