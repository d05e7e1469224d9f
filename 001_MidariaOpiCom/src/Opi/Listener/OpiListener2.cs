using System;
using System.Net;
using System.Net.Sockets;
using Midaria.OpiCom.Opi.Channel;
using Midaria.OpiCom.Utility;

namespace Midaria.OpiCom.Opi.Listener
{
    /// <summary>
    /// Accepts terminal TCP connections on EndPoint and wraps each one in a ClassicOpiChannel
    /// raised through ChannelAccepted.
    /// </summary>
    public class OpiListener2 : IOpiListener2
    {
        private TcpListener tcpListener;

        public event EventHandler<OpiListnerChannelArgs> ChannelAccepted;

        public bool IsStarted { get; private set; }
        public IPEndPoint EndPoint { private get; set; }

        public void Start()
        {
            if (IsStarted)
            {
                return;
            }

            // IsStarted is false here, so this Stop returns right away.
            Stop();

            tcpListener = new TcpListener(EndPoint);
            // A backlog of 2 pending connections.
            tcpListener.Start(2);
            BeginStartAccepting();

            IsStarted = true;
        }

        public void Stop()
        {
            if (!IsStarted)
            {
                return;
            }

            IsStarted = false;

            // Stopping the TcpListener finishes the pending BeginAccept callback, whose EndAccept
            // throws; that path sees IsStarted false and ends the accept loop.
            tcpListener.Stop();
        }

        private void BeginStartAccepting()
        {
            // The listener goes along as the state, so the callback ends the accept on the
            // listener it was begun on. One that Stop ended meanwhile throws, and stays stopped.
            var listener = tcpListener;
            try
            {
                listener.BeginAcceptTcpClient(AcceptSocket, listener);
            }
            catch (InvalidOperationException)
            {
            }
        }

        private void AcceptSocket(IAsyncResult asyncResult)
        {
            var listener = (TcpListener)asyncResult.AsyncState;
            TcpClient tcpClient;
            try
            {
                tcpClient = listener.EndAcceptTcpClient(asyncResult);
            }
            catch (Exception)
            {
                // A failure caused by Stop, or on a listener that a later Start replaced, ends
                // this accept loop; a failed accept on the running listener goes on accepting.
                if (IsStarted && listener == tcpListener)
                {
                    BeginStartAccepting();
                }
                return;
            }

            Session.AddText(SessionAction.SocketAccept, "SocketAccept", "EFTEngine:" + tcpClient.Client.LocalEndPoint);

            // CloseAfterResponse = true: each accepted connection serves one request and reply.
            var opiChannel = new ClassicOpiChannel
            {
                ExtendedHeader = false,
                DataStream = tcpClient.GetStream(),
                CloseAfterResponse = true
            };

            // Handlers run on the accept callback thread, and the next accept only begins after
            // they return.
            OnChannelAccepted(new OpiListnerChannelArgs
            {
                Channel = opiChannel
            });

            // Restart accepting for the next connection
            BeginStartAccepting();
        }


        protected virtual void OnChannelAccepted(OpiListnerChannelArgs e)
        {
            var handler = ChannelAccepted;
            if (handler != null)
            {
                handler(this, e);
            }
        }
    }
}
