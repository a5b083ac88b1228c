using UnityEngine;

/// <summary>
/// Enables/disables attached light component during specific weather conditions.
/// </summary>

[RequireComponent(typeof(Light))]
public class LightAtWeather : MonoBehaviour
{
    /// <summary>
    /// Time it takes to fade in/out.
    /// </summary>
    public float fadeTime = 1.0f;

    /// <summary>
    /// Weather type.
    /// </summary>
    public TOD_WeatherType type;

    // Cycle algorithm time (0 at inactive, 1 at active).
    private float lerpTime = 0.0f;

    // Attached light component.
    private Light lightComponent;

    // Initial light intensity.
    private float lightIntensity;

    /// <summary>
    /// Initializes required variables and components.
    /// </summary>
    protected void Start()
    {
        lightComponent = GetComponent<Light>();
        lightIntensity = lightComponent.intensity;
        // Starts enabled only if the current weather already equals type.
        lightComponent.enabled = TOD_Sky.Instance.Components.Weather.Weather == type;
    }

    /// <summary>
    /// Performs regular updates.
    /// </summary>
    protected void Update()
    {
        // Brightens while the weather equals type and dims for any other weather.
        int direction = (TOD_Sky.Instance.Components.Weather.Weather == type) ? 1 : -1;
        // Each second adds or removes 1/fadeTime, clamped to 0..1. With fadeTime 4, a weather
        // change fades the light over 4 seconds.
        lerpTime = Mathf.Clamp01(lerpTime + direction * Time.deltaTime / fadeTime);
        lightComponent.intensity = Mathf.Lerp(0.0f, lightIntensity, lerpTime);
        // The light is disabled once the fade reaches zero intensity.
        lightComponent.enabled = lightComponent.intensity > 0.0f;
    }

    // End of LightAtWeather class.
}
