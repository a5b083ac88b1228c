using UnityEngine;

/// <summary>
/// Enables attached audio component during night.
/// </summary>

[RequireComponent(typeof(AudioSource))]
public class AudioAtNight : MonoBehaviour
{
    /// <summary>
    /// Time it takes to fade in/out.
    /// </summary>
    public float fadeTime = 1.0f;

    // Cycle algorithm time (0 at day, 1 at night).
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
        // The inspector volume is kept as the full-volume target; fades scale between zero and
        // this value.
        audioComponent = GetComponent<AudioSource>();
        audioVolume = audioComponent.volume;
        audioComponent.enabled = TOD_Sky.Instance.IsNight;
    }

    /// <summary>
    /// Performs regular updates.
    /// </summary>
    protected void Update()
    {
        int direction = TOD_Sky.Instance.IsNight ? 1 : -1;
        // Rises 1/fadeTime per second at night and falls at the same rate otherwise, held to 0..1.
        // With fadeTime 0.5, a fade lasts half a second.
        lerpTime = Mathf.Clamp01(lerpTime + direction * Time.deltaTime / fadeTime);
        audioComponent.volume = Mathf.Lerp(0.0f, audioVolume, lerpTime);
        // At zero volume the source is disabled.
        audioComponent.enabled = audioComponent.volume > 0.0f;
    }

    // End of AudioAtNight class.
}
