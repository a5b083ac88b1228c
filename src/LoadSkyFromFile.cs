using UnityEngine;

/// <summary>
/// Loads sky configuration from specific file.
/// </summary>

public class LoadSkyFromFile : MonoBehaviour
{
    /// <summary>
    /// Sky to load file to.
    /// </summary>
    public TOD_Sky sky;

    /// <summary>
    /// File containing sky parameters.
    /// </summary>
    public TextAsset textAsset;

    /// <summary>
    /// Initializes required variables.
    /// </summary>
    protected void Start()
    {
        // Falls back to the scene's TOD_Sky instance when no sky was assigned in the inspector.
        if (!sky)
        {
            sky = TOD_Sky.Instance;
        }
        // Without a text asset, the sky keeps the parameters it already has.
        if (textAsset)
        {
            sky.LoadParameters(textAsset.text);
        }
    }

    // End of LoadSkyFromFile class.
}
