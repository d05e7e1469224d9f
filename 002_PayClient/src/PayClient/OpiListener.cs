using System;
using System.Net;
using System.Net.Sockets;

namespace PayClient
{
    /// <summary>
    /// Accepts incoming connections and gives each one its own device channel via the callback.
    /// </summary>
    public class OpiListener
    {
        private Socket socket;
        private event IncommingConnection incommingConnection;


        public void StartAccepting(string address, int port, IncommingConnection incommingConnection)
        {
            if (incommingConnection == null)
                throw new ArgumentNullException("incomingConnection");
            this.incommingConnection = incommingConnection;
            // Closes any previous listening socket so the same listener can be restarted.
            Close();
            IPAddress ip;
            switch (address.Trim())
            {
                // Literal wildcards map to the any-address; anything else is resolved and the
                // first address is used.
                case "0.0.0.0":
                    ip = IPAddress.Any;
                    break;
                case "0::":
                    ip = IPAddress.IPv6Any;
                    break;
                default:
                    ip = Dns.GetHostEntry(address).AddressList[0];
                    break;
            }
            socket = new Socket(ip.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
            socket.Bind(new IPEndPoint(ip, port));
            // Backlog of 2 pending connections.
            socket.Listen(2);
            socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, 1000);
            StartAccepting();
        }

        private void StartAccepting()
        {
            socket.BeginAccept(new AsyncCallback(AcceptSocket), socket);
        }

        /// <summary>
        /// EndAccept throws once the listener has been closed; returning then stops the accept
        /// loop. A client resetting before its accept completes does not stop the loop while the
        /// listener is still open.
        /// </summary>
        private void AcceptSocket(IAsyncResult asyncResult)
        {
            Socket listener = (Socket)asyncResult.AsyncState;
            Socket newSocket;
            try
            {
                newSocket = listener.EndAccept(asyncResult);
            }
            catch (SocketException ex)
            {
                if (ex.SocketErrorCode == SocketError.ConnectionReset && socket == listener)
                    StartAccepting();
                return;
            }
            catch (Exception)
            {
                return;
            }
            Session.AddText(SessionAction.SocketAccept, "SocketAccept", "EFTEngine:" + newSocket.LocalEndPoint);
            OpiChannel opiChannel = new OpiChannel(OpiChannelType.Device, "ChannelDevice", newSocket);
            // The callback runs before the next accept is started, so a slow handler delays
            // accepting further connections. Once Close has run, no further accept is started.
            this.incommingConnection(opiChannel);
            if (socket == listener)
                StartAccepting();
        }

        public void Close()
        {
            if (socket != null)
            {
                if (socket.Connected)
                {
                    try
                    {
                        socket.Shutdown(SocketShutdown.Both);
                    }
                    catch
                    {
                    }
                }
                socket.Close();
                socket = null;
            }
        }
    }
}
