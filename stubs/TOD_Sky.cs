// Stand-in for the Time of Day sky: only the parts that LoadSkyFromFile and the At* helpers read.
// Nothing is drawn, and the hour and weather change only when they are set or loaded.
using System;
using System.Xml.Linq;
using UnityEngine;

public class TOD_Sky : MonoBehaviour
{
    public static TOD_Sky Instance { get; private set; }

    public SkyCycle Cycle = new SkyCycle();
    public SkyParts Components = new SkyParts();

    public bool IsDay => Cycle.Hour >= 6 && Cycle.Hour < 18;
    public bool IsNight => !IsDay;

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Reads an hour and a weather, as in &lt;Sky&gt;&lt;Hour&gt;14&lt;/Hour&gt;&lt;Weather&gt;Clear&lt;/Weather&gt;&lt;/Sky&gt;.
    /// </summary>
    public void LoadParameters(string xml)
    {
        var parameters = XElement.Parse(xml);
        Cycle.Hour = (float)parameters.Element("Hour");
        Components.Weather.Weather = Enum.Parse<TOD_WeatherType>((string)parameters.Element("Weather"));
    }

    public class SkyCycle
    {
        public float Hour = 12;
    }

    public class SkyParts
    {
        public SkyWeather Weather = new SkyWeather();
    }

    public class SkyWeather
    {
        public TOD_WeatherType Weather;
    }
}
