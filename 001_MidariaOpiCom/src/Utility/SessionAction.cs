namespace Midaria.OpiCom.Utility
{
  /// <summary>
  /// Kinds of socket, XML and session events; None is the default zero value.
  /// </summary>
  public enum SessionAction
  {
    None,
    SocketAccept,
    SocketConnect,
    SocketDisconnect,
    SocketSend,
    SocketReceive,
    XmlError,
    XmlRequest,
    XmlResponse,
    SessionInfo,
    SessionError
  }

  /// <summary>
  /// Handler signature taking one SessionRecord and returning nothing.
  /// </summary>
  public delegate void newMessageDelegate(SessionRecord record);
}
