using UnityEngine;

/// <summary>
/// Controls attached particle system based on time of day.
/// </summary>

[RequireComponent(typeof(ParticleSystem))]
public class ParticleAtTime : MonoBehaviour
{
    /// <summary>
    /// Emission rate by time of day (in hours).
    /// </summary>
    public AnimationCurve Emission = new AnimationCurve(new Keyframe(  0.0f,0.0f),
                                                        new Keyframe( 12.0f,1.0f),
                                                        new Keyframe( 24.0f,0.0f));

    // Attached particle system.
    private ParticleSystem particleComponent;

    /// <summary>
    /// Initializes required variables and components.
    /// </summary>
    protected void Start()
    {
        particleComponent = GetComponent<ParticleSystem>();
    }

    /// <summary>
    /// Performs regular updates.
    /// </summary>
    protected void Update()
    {
        // The curve value is used directly as particles per second. With the default keys the peak
        // is one per second at hour 12, and emission is zero at midnight.
        particleComponent.emissionRate = Emission.Evaluate(TOD_Sky.Instance.Cycle.Hour);
    }

    // End of ParticleAtTime class.
}
