/// <summary>
/// Haptic feedback kinds: a selection tick, three notification outcomes and three impact strengths.
/// </summary>
public enum HapticTypes
{
	Selection = 0,
	Success = 1,
	Warning = 2,
	Failure = 3,
	LightImpact = 4,
	MediumImpact = 5,
	HeavyImpact = 6,
}
