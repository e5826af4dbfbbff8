/*
 * Lists the ad lifecycle events GameAnalytics can report; zero means undefined.
 */
namespace GameAnalyticsSDK
{
	public enum GAAdAction
	{
		Undefined = 0,
		Clicked = 1,
		Show = 2,
		FailedShow = 3,
		RewardReceived = 4,
		Request = 5,
		Loaded = 6,
	}
}
