/*
 * Adds a TCP listener for connections opened from the terminal side. A send made while no session
 * is counted starts it; each accepted channel is read for one message, whose device request the
 * base class handles and answers on that same channel. Once the last session completes it stops
 * unless KeepAcceptingSocketOpen is set, and Close and Dispose stop it as well.
 */
using Midaria.OpiCom.Opi.Channel;
using Midaria.OpiCom.Opi.Listener;
using Midaria.OpiCom.Utility;

namespace Midaria.OpiCom.Opi.Communication
{
    public class OpiCommunication2WithListener : OpiCommunication2, IOpiCommunication2WithListener
    {
        public bool KeepAcceptingSocketOpen { get; set; }

        private readonly IOpiListener2 opiListener;

        public OpiCommunication2WithListener(IOpiChannelFactory channelFactory, IOpiListener2 opiListener) : base(channelFactory)
        {
            this.opiListener = opiListener;
            opiListener.ChannelAccepted += OpiListenerOnChannelAccepted;
        }

        public override void SendAsync(OpiHeader request)
        {
            // Read before base.SendAsync raises the count, so only a send with no other reply
            // pending starts the listener.
            if (activeSession == 0)
            {
                opiListener.Start();
            }

            base.SendAsync(request);
        }

        public override void Close()
        {
            base.Close();

            opiListener.Stop();
        }

        private void OpiListenerOnChannelAccepted(object sender, OpiListnerChannelArgs args)
        {
            var channel = args.Channel;
            // The lambda keeps the accepted channel, so a device reply goes back on that
            // connection.
            channel.ReceiveMessage += (s, e) => { ProcessReceivedMessage(channel, e); };

            channel.WaitForSingleMessage();
        }

        private void ProcessReceivedMessage(IOpiChannel2 channel, OpiChannelMessageArgs args)
        {
            var request = OpiCommunication2.Deserialize(args.Message);

            // Record OPI XML Request
            var xmlRequest  = request.GetType().Name + " " + request.RequestID;
            Session.AddXml(SessionAction.XmlResponse, channel.RemoteEndpoint, xmlRequest, args.Message);

            if (request is DeviceRequest)
            {
                ProcessDeviceRequestFromChannel(channel, (DeviceRequest) request);
            }
        }

        protected override void OnSendCompleted(OpiMessageArgs e)
        {
            base.OnSendCompleted(e);

            // Checked after the base lowers the count; the factory sets KeepAcceptingSocketOpen,
            // so its instances keep listening until Close or Dispose.
            if (activeSession == 0 && !KeepAcceptingSocketOpen)
            {
                opiListener.Stop();
            }
        }

        public override void Dispose()
        {
            base.Dispose();


            if (opiListener != null)
            {
                opiListener.Stop();
            }
        }
    }
}
