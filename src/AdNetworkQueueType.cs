/// <summary>
/// Names two queue ordering modes, numbered from one rather than zero.
/// </summary>
public enum AdNetworkQueueType
{
    RoundRobin = 1,
    Priority = 2,
}
