using UnityEngine;

/// <summary>
/// Controls attached particle system during specific weather conditions.
/// </summary>

[RequireComponent(typeof(ParticleSystem))]
public class ParticleAtWeather : MonoBehaviour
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

    // Attached particle system.
    private ParticleSystem particleComponent;

    // Initial emission rate.
    private float particleEmission;

    /// <summary>
    /// Initializes required variables and components.
    /// </summary>
    protected void Start()
    {
        particleComponent = GetComponent<ParticleSystem>();
        // Inspector emission rate is kept as the full rate the fade scales toward.
        particleEmission = particleComponent.emissionRate;
        // Starts at full rate only if the current weather already equals type, otherwise at zero.
        particleComponent.emissionRate = TOD_Sky.Instance.Components.Weather.Weather == type ? particleEmission : 0.0f;
    }

    /// <summary>
    /// Performs regular updates.
    /// </summary>
    protected void Update()
    {
        // Emission rises while the weather equals type and falls for any other weather.
        int direction = (TOD_Sky.Instance.Components.Weather.Weather == type) ? 1 : -1;
        // Each second adds or removes 1/fadeTime, clamped to 0..1. With fadeTime 2, a weather
        // change fades emission over 2 seconds.
        lerpTime = Mathf.Clamp01(lerpTime + direction * Time.deltaTime / fadeTime);
        particleComponent.emissionRate = Mathf.Lerp(0.0f, particleEmission, lerpTime);
    }

    // End of ParticleAtWeather class.
}
