using UnityEngine;

/// <summary>
/// Controls attached particle system during night.
/// </summary>

[RequireComponent(typeof(ParticleSystem))]
public class ParticleAtNight : MonoBehaviour
{
    /// <summary>
    /// Time it takes to fade in/out.
    /// </summary>
    public float fadeTime = 1.0f;

    // Cycle algorithm time (0 at day, 1 at night).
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
        // Outside night, the system starts with no emission.
        particleComponent.emissionRate = TOD_Sky.Instance.IsNight ? particleEmission : 0.0f;
    }

    /// <summary>
    /// Performs regular updates.
    /// </summary>
    protected void Update()
    {
        int direction = TOD_Sky.Instance.IsNight ? 1 : -1;
        // Rises 1/fadeTime per second at night and falls at the same rate otherwise, clamped to
        // 0..1.
        lerpTime = Mathf.Clamp01(lerpTime + direction * Time.deltaTime / fadeTime);
        // The system is never disabled here; a rate of zero just emits nothing new.
        particleComponent.emissionRate = Mathf.Lerp(0.0f, particleEmission, lerpTime);
    }

    // End of ParticleAtNight class.
}
