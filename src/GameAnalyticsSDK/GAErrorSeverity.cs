/*
 * Ranks error severity from Debug (1) up to Critical (5); zero means undefined.
 */
namespace GameAnalyticsSDK
{
	public enum GAErrorSeverity
	{
		Undefined = 0,
		Debug = 1,
		Info = 2,
		Warning = 3,
		Error = 4,
		Critical = 5,
	}
}
