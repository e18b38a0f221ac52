/*
 * Four click error kinds; UriInvalid is zero, so it is the default.
 */
namespace ChartboostSDK
{
	public enum CBClickError
	{
		AgeGateFailure = 2,
		Internal = 3,
		UriInvalid = 0,
		UriUnrecognized = 1
	}
}
