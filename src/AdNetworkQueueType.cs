/// <summary>
/// Two queue modes, Priority or RoundRobin; the default value zero matches neither.
/// </summary>
public enum AdNetworkQueueType
{
  Priority = 2,
  RoundRobin = 1
}
