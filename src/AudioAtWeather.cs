using UnityEngine;

/// <summary>
/// Enables attached audio component during specific weather conditions.
/// </summary>

[RequireComponent(typeof(AudioSource))]
public class AudioAtWeather : MonoBehaviour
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

    // Attached audio component.
    private AudioSource audioComponent;

    // Initial audio volume.
    private float audioVolume;

    /// <summary>
    /// Initializes required variables and components.
    /// </summary>
    protected void Start()
    {
        audioComponent = GetComponent<AudioSource>();
        audioVolume = audioComponent.volume;
        // Starts enabled only if the current weather already equals type.
        audioComponent.enabled = TOD_Sky.Instance.Components.Weather.Weather == type;
    }

    /// <summary>
    /// Performs regular updates.
    /// </summary>
    protected void Update()
    {
        // Fades toward full volume while the weather equals type, and toward silence for any other
        // weather.
        int direction = (TOD_Sky.Instance.Components.Weather.Weather == type) ? 1 : -1;
        // Each second adds or removes 1/fadeTime, clamped to 0..1. With fadeTime 4, a weather
        // change fades over 4 seconds.
        lerpTime = Mathf.Clamp01(lerpTime + direction * Time.deltaTime / fadeTime);
        audioComponent.volume = Mathf.Lerp(0.0f, audioVolume, lerpTime);
        // The source is disabled once the fade reaches zero volume.
        audioComponent.enabled = audioComponent.volume > 0.0f;
    }

    // End of AudioAtWeather class.
}
