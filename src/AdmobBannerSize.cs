/// <summary>
/// Five banner sizes, numbered implicitly from zero with Banner first.
/// </summary>
public enum AdmobBannerSize
{
  Banner,
  MediumRectangle,
  IABBanner,
  Leaderboard,
  SmartBanner
}
