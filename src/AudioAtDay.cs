using UnityEngine;

/// <summary>
/// Enables attached audio component during day.
/// </summary>

[RequireComponent(typeof(AudioSource))]
public class AudioAtDay : MonoBehaviour
{
    /// <summary>
    /// Time it takes to fade in/out.
    /// </summary>
    public float fadeTime = 1.0f;

    // Cycle algorithm time (0 at night, 1 at day).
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
        // Volume set in the inspector is read here and kept as the full-volume target for every
        // later fade.
        audioComponent = GetComponent<AudioSource>();
        audioVolume = audioComponent.volume;
        audioComponent.enabled = TOD_Sky.Instance.IsDay;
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
        audioComponent.volume = Mathf.Lerp(0.0f, audioVolume, lerpTime);
        // The source is disabled whenever volume reaches zero.
        audioComponent.enabled = audioComponent.volume > 0.0f;
    }

    // End of AudioAtDay class.
}
