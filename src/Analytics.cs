/// <summary>
/// Analytics choice; NoAnalytics is zero, so it is the enum's default value.
/// </summary>
public enum Analytics
{
  Flurry = 17,
  Google = 0x10,
  NoAnalytics = 0
}
