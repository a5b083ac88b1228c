using UnityEngine;

/// <summary>
/// Controls attached light component based on time of day.
/// </summary>

[RequireComponent(typeof(Light))]
public class LightAtTime : MonoBehaviour
{
    /// <summary>
    /// Intensity by time of day (in hours).
    /// </summary>
    public AnimationCurve Intensity = new AnimationCurve(new Keyframe(  0.0f,0.0f),
                                                         new Keyframe( 12.0f,1.0f),
                                                         new Keyframe( 24.0f,0.0f));

    // Attached light component.
    private Light lightComponent;

    /// <summary>
    /// Initializes required variables and components.
    /// </summary>
    protected void Start()
    {
        lightComponent = GetComponent<Light>();
    }

    /// <summary>
    /// Performs regular updates.
    /// </summary>
    protected void Update()
    {
        // Intensity is the curve value at the current hour. With the default keys, hour 6 gives
        // 0.5, hour 12 gives 1, and midnight gives zero.
        lightComponent.intensity = Intensity.Evaluate(TOD_Sky.Instance.Cycle.Hour);
        // The light is enabled only while the curve gives a positive intensity.
        lightComponent.enabled = lightComponent.intensity > 0.0f;
    }

    // End of LightAtTime class.
}
