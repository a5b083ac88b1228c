using UnityEngine;

/// <summary>
/// Controls attached audio component based on time of day.
/// </summary>

[RequireComponent(typeof(AudioSource))]
public class AudioAtTime : MonoBehaviour
{
    /// <summary>
    /// Volume by time of day (in hours).
    /// </summary>
    public AnimationCurve Volume = new AnimationCurve(new Keyframe(  0.0f,0.0f),
                                                      new Keyframe( 12.0f,1.0f),
                                                      new Keyframe( 24.0f,0.0f));

    // Attached audio component.
    private AudioSource audioComponent;

    /// <summary>
    /// Initializes required variables and components.
    /// </summary>
    protected void Start()
    {
        audioComponent = GetComponent<AudioSource>();
    }

    /// <summary>
    /// Performs regular updates.
    /// </summary>
    protected void Update()
    {
        // Volume comes straight from the curve at the current hour. With the default keys, hour 6
        // gives 0.5, hour 12 gives 1, and hours 0 and 24 give zero.
        audioComponent.volume = Volume.Evaluate(TOD_Sky.Instance.Cycle.Hour);
        // The source is enabled only while the curve gives a positive volume.
        audioComponent.enabled = audioComponent.volume > 0.0f;
    }

    // End of AudioAtTime class.
}
