using UnityEngine;

/// <summary>
/// Controls attached renderer during specific weather conditions.
/// </summary>

[RequireComponent(typeof(Renderer))]
public class RenderAtWeather : MonoBehaviour
{
    /// <summary>
    /// Weather type.
    /// </summary>
    public TOD_WeatherType type;

    // Attached renderer.
    private Renderer rendererComponent;

    /// <summary>
    /// Initializes required variables and components.
    /// </summary>
    protected void Start()
    {
        rendererComponent = GetComponent<Renderer>();
        rendererComponent.enabled = TOD_Sky.Instance.Components.Weather.Weather == type;
    }

    /// <summary>
    /// Performs regular updates.
    /// </summary>
    protected void Update()
    {
        // Switches instantly with no fade; the renderer is shown only while the weather equals
        // type.
        rendererComponent.enabled = TOD_Sky.Instance.Components.Weather.Weather == type;
    }

    // End of RenderAtWeather class.
}
