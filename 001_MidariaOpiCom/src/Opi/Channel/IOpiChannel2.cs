/*
 * Raw OPI message channel: SendMessage sends bytes tagged with a request type and a channel id,
 * ReceiveMessage raises incoming messages, and WaitForSingleMessage waits for one.
 */
using System;
using Midaria.OpiCom.Utility;

namespace Midaria.OpiCom.Opi.Channel
{
    public interface IOpiChannel2 : IDisposable
    {
        void SendMessage(byte[] message, string requestType, OpiChannelId channelId);
        event EventHandler<OpiChannelMessageArgs> ReceiveMessage;
        void WaitForSingleMessage();
        void Close();
        MessageInitiator RemoteEndpoint { get; }
    }
}
