/// <summary>
/// The stages SocketHandler moves through; Running is set once, by Update.
/// </summary>
public enum SocketState
{
    None,
    Connecting,
    Connected,
    Running,
    Closed
}
