using System.Net;
using Midaria.OpiCom.Opi.Channel;
using Midaria.OpiCom.Opi.Listener;

namespace Midaria.OpiCom.Opi.Communication
{
    public class OpiCommunication2Factory
    {
        private readonly IOpiChannelFactory channelFactory;
        private readonly OpiCommConfig config;
        
        public OpiCommunication2Factory(IOpiChannelFactory channelFactory, OpiCommConfig config)
        {
            this.channelFactory = channelFactory;
            this.config = config;
        }


        /// <summary>
        /// Creates an OPI communication instance.Depending on the configuration it will return a normal OPI communication instance or an instance supporting an OPI listener.
        /// </summary>
        /// <returns></returns>
        public IOpiCommunication2 CreateInstance()
        {
            // Only Classic mode gets the POS-side listener; every other mode gets a plain instance.
            switch (config.ActiveOpiChannelMode)
            {
                case ChannelMode.Classic:
                    return CreateOpiCommunication2WithListener();

                default:
                    return CreateOpiCommunication2();
            }
        }

        private IOpiCommunication2 CreateOpiCommunication2()
        {
            return new OpiCommunication2(channelFactory);
        }

        private IOpiCommunication2 CreateOpiCommunication2WithListener()
        {
            // POSIpAddress must be a valid IP literal, or IPAddress.Parse throws before anything
            // is created.
            var listener = new OpiListener2
            {
                EndPoint = new IPEndPoint(IPAddress.Parse(config.POSIpAddress), config.POSIpPort)
            };

            // KeepAcceptingSocketOpen = true keeps the listener running after the last send
            // completes, until Close or Dispose.
            var opiCommunication = new OpiCommunication2WithListener(channelFactory, listener)
            {
                KeepAcceptingSocketOpen = true
            };

            return opiCommunication;
        }
    }
}
