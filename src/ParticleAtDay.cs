using UnityEngine;

/// <summary>
/// Controls attached particle system during day.
/// </summary>

[RequireComponent(typeof(ParticleSystem))]
public class ParticleAtDay : MonoBehaviour
{
    /// <summary>
    /// Time it takes to fade in/out.
    /// </summary>
    public float fadeTime = 1.0f;

    // Cycle algorithm time (0 at night, 1 at day).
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
        // Emission rate set in the inspector is kept as the full rate the fade scales toward.
        particleEmission = particleComponent.emissionRate;
        // Outside day, the system starts with no emission instead of waiting for a fade.
        particleComponent.emissionRate = TOD_Sky.Instance.IsDay ? particleEmission : 0.0f;
    }

    /// <summary>
    /// Performs regular updates.
    /// </summary>
    protected void Update()
    {
        int direction = TOD_Sky.Instance.IsDay ? 1 : -1;
        // Moves 1/fadeTime per second toward 1 by day and toward 0 otherwise, clamped to 0..1.
        lerpTime = Mathf.Clamp01(lerpTime + direction * Time.deltaTime/fadeTime);
        // The system stays enabled; a zero rate only stops new particles from being emitted.
        particleComponent.emissionRate = Mathf.Lerp(0.0f, particleEmission, lerpTime);
    }

    // End of ParticleAtDay class.
}
