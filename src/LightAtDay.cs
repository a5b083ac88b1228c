using UnityEngine;

/// <summary>
/// Enables/disables attached light component during day.
/// </summary>

[RequireComponent(typeof(Light))]
public class LightAtDay : MonoBehaviour
{
    /// <summary>
    /// Time it takes to fade in/out.
    /// </summary>
    public float fadeTime = 1.0f;

    // Cycle algorithm time (0 at night, 1 at day).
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
        // Intensity set in the inspector is kept as the full-brightness target for every fade.
        lightIntensity = lightComponent.intensity;
        lightComponent.enabled = TOD_Sky.Instance.IsDay;
    }

    /// <summary>
    /// Performs regular updates.
    /// </summary>
    protected void Update()
    {
        int direction = TOD_Sky.Instance.IsDay ? 1 : -1;
        // Moves 1/fadeTime per second toward 1 by day and toward 0 otherwise, clamped to 0..1.
        // With fadeTime 2, a full fade takes 2 seconds.
        lerpTime = Mathf.Clamp01(lerpTime + direction * Time.deltaTime / fadeTime);
        lightComponent.intensity = Mathf.Lerp(0.0f, lightIntensity, lerpTime);
        // The light is disabled whenever its intensity reaches zero.
        lightComponent.enabled = lightComponent.intensity > 0.0f;
    }

    // End of LightAtDay class.
}
