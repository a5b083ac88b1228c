/*
 * Declares plain option sets with no behaviour: play direction and disable and enable conditions
 * in the AnimationOrTween namespace, plus global TOD_ choices for fog, clouds, ambient light,
 * color space and range, reflections, star and moon placement, sky, mesh and cloud quality, and
 * weather.
 */
namespace AnimationOrTween
{
	public enum Direction
	{
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}

	/// <summary>
	/// What to do when the animation gets disabled.
	/// </summary>

	public enum DisableCondition
	{
		/// <summary>
		/// The numbers match Direction, with -1 pairing with Reverse and 1 with Forward.
		/// </summary>
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}

	/// <summary>
	/// What to do when we change the active state.
	/// </summary>

	public enum EnableCondition
	{
		DoNothing = 0,
		EnableThenPlay = 1,
		IgnoreDisabledState = 2,
	}
}

public enum TOD_FogType
{
    None,
    Color,
    Directional
}

public enum TOD_CloudsType
{
    None,
    Billboards,
    Volumetric
}

public enum TOD_AmbientType
{
    None,
    Color,
    Gradient,
    Spherical
}

public enum TOD_ColorSpaceType
{
    Auto,
    Linear,
    Gamma
}

public enum TOD_ColorRangeType
{
    Auto,
    HDR,
    LDR
}

public enum TOD_ReflectionType
{
    None,
    Cubemap
}

public enum TOD_StarsPositionType
{
    Static,
    Rotating
}

public enum TOD_MoonPositionType
{
    OppositeToSun,
    Realistic
}

public enum TOD_SkyQualityType
{
    PerVertex,
    PerPixel
}

public enum TOD_MeshQualityType
{
    Low,
    Medium,
    High
}

/// <summary>
/// None of these members set a value, so each first member, Custom here, is 0 and is what a default
/// field holds.
/// </summary>
public enum TOD_CloudType
{
    Custom,
    None,
    Few,
    Scattered,
    Broken,
    Overcast
}

public enum TOD_WeatherType
{
    Custom,
    Clear,
    Storm,
    Dust,
    Fog
}

public enum TOD_CloudQualityType
{
    Fastest,
    Density,
    Bumped
}
