/*
 * Says whether a resource event adds resources (Source) or removes them (Sink).
 */
namespace GameAnalyticsSDK
{
	public enum GAResourceFlowType
	{
		Undefined = 0,
		Source = 1,
		Sink = 2,
	}
}
