/// <summary>
/// Type of the state callback that DHAppManager.launchLcNetwork keeps; socket states reach the
/// application through TcpLcClient.NetworkStateCB instead.
/// </summary>
public interface TcpLcStateNotifyCallBack
{
}
