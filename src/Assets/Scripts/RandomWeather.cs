/*
 * Applies lighting presets to the scene. Each Weather holds ambient light, a skybox name, fog,
 * directional-light settings and a type. Start applies either a random preset or the one at
 * currweather. ChangeWeather copies a preset into RenderSettings and onto the object named
 * Directional light, then ChangeSceneEffect turns the rain object on or off. SetToCurrentWeather
 * runs the other way, saving the scene's current settings into the preset at currweather.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class Weather
{
    public WeatherType weathertype;
    /// <summary>
    /// Material name, loaded by ChangeWeather from SkyBox under a Resources folder.
    /// </summary>
    public string useskybox;//天空盒
    public bool OpenFog; //雾
    public float skylight = 1;//环境光强度
    public Color skylightColor = Color.white;    //环境光颜色
    public float light = 1;    //平行光强度
    public Color lightColor = Color.white;   //平行光颜色
    public float shadowsStrength = 1;//阴影强度
}

public class RandomWeather : MonoBehaviour
{
    public List<Weather> weathers = new List<Weather>();

    public GameObject weather_rain;

    public bool isRandom = true;


    public int currweather;



    /// <summary>
    /// When set, SetToCurrentWeather refuses to overwrite the preset and logs an error.
    /// </summary>
    public bool isLock;



    [ContextMenu("设置到当前天气")]
    public void SetToCurrentWeather()
    {
        if (currweather >= weathers.Count)
            return;
        if (isLock)
        {
            Debug.LogError("当前天气处于锁定状态，请解锁后更改^-^");
            return;
        }
        Debug.Log("成功设置【" + currweather + "】号天气!");
        //天光
        weathers[currweather].skylight = RenderSettings.ambientIntensity;
        weathers[currweather].skylightColor = RenderSettings.ambientSkyColor;

        //方向光
        Light dirlight = GameObject.Find("Directional light").GetComponent<Light>();
        weathers[currweather].light = dirlight.intensity;
        weathers[currweather].lightColor = dirlight.color;
        //阴影
        weathers[currweather].shadowsStrength = dirlight.shadowStrength;

        //天空盒
        weathers[currweather].useskybox = RenderSettings.skybox.name;

        weathers[currweather].OpenFog = RenderSettings.fog;

    }

    [ContextMenu("改变到当前天气")]
    public void ChangeScene()
    {
        if (currweather >= weathers.Count)
        {
            return;
        }
        ChangeWeather(currweather);
    }

    void Start()
    {
        if (isRandom)
        {
            // Integer Range excludes the maximum, so any preset can be picked; the list needs at
            // least one entry, because an empty list still yields index 0.
            ChangeWeather(Random.Range(0, weathers.Count));
        }
        else
        {
            ChangeWeather(currweather);
        }
    }


    /// <summary>
    /// Does the same as the Weather overload but takes an index, with no bounds check of its own.
    /// </summary>
    public void ChangeWeather(int index)
    {
        //天空光
        RenderSettings.ambientSkyColor = weathers[index].skylightColor;
        RenderSettings.ambientIntensity = weathers[index].skylight;

        //天空盒
        RenderSettings.skybox = Resources.Load<Material>("SkyBox/" + weathers[index].useskybox);

        //方向光 
        Light dirlight = GameObject.Find("Directional light").GetComponent<Light>();
        dirlight.intensity = weathers[index].light;
        dirlight.color = weathers[index].lightColor;

        //阴影
        dirlight.shadowStrength = weathers[index].shadowsStrength;

        RenderSettings.fog = weathers[index].OpenFog;

        ChangeSceneEffect(weathers[index]);
    }


    public void ChangeWeather(Weather weather)
    {
        //天空光
        RenderSettings.ambientSkyColor = weather.skylightColor;
        RenderSettings.ambientIntensity = weather.skylight;

        //天空盒
        RenderSettings.skybox = Resources.Load<Material>("SkyBox/" + weather.useskybox);

        //方向光 
        Light dirlight = GameObject.Find("Directional light").GetComponent<Light>();
        dirlight.intensity = weather.light;
        dirlight.color = weather.lightColor;

        //阴影
        dirlight.shadowStrength = weather.shadowsStrength;

        RenderSettings.fog = weather.OpenFog;

        ChangeSceneEffect(weather);
    }


    /// <summary>
    /// 下雨
    /// </summary>
    public void ChangeSceneEffect(Weather weather)
    {
        switch (weather.weathertype)
        {
            // Deactivating the rain object also silences its child audio; weather types other than
            // these two leave the rain object as it is.
            case WeatherType.普通:
                weather_rain.SetActive(false);
                break;
            case WeatherType.下雨:
                ParticleSystem ps= weather_rain.GetComponent<ParticleSystem>();
                weather_rain.GetComponentInChildren<AudioSource>().enabled = true;
                ps.gameObject.SetActive(true);
                ps.Play();
                break;
        }
    }


    void Update()
    {

    }
}
