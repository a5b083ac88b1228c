using UnityEngine;

/// <summary>
/// Enables/disables attached light component during night.
/// </summary>

[RequireComponent(typeof(Light))]
public class LightAtNight : MonoBehaviour
{
    /// <summary>
    /// Time it takes to fade in/out.
    /// </summary>
    public float fadeTime = 1.0f;

    // Cycle algorithm time (0 at day, 1 at night).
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
        // Inspector intensity is kept as the full-brightness target; fades scale between zero and
        // this value.
        lightIntensity = lightComponent.intensity;
        lightComponent.enabled = TOD_Sky.Instance.IsNight;
    }

    /// <summary>
    /// Performs regular updates.
    /// </summary>
    protected void Update()
    {
        int direction = TOD_Sky.Instance.IsNight ? 1 : -1;
        // Rises 1/fadeTime per second at night and falls at the same rate otherwise, held to 0..1.
        // With fadeTime 3, a fade lasts 3 seconds.
        lerpTime = Mathf.Clamp01(lerpTime + direction * Time.deltaTime / fadeTime);
        lightComponent.intensity = Mathf.Lerp(0.0f, lightIntensity, lerpTime);
        // The light is disabled at zero intensity.
        lightComponent.enabled = lightComponent.intensity > 0.0f;
    }

    // End of LightAtNight class.
}
