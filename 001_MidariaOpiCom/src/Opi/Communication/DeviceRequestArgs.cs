using System;
using Midaria.OpiCom.Opi.Channel;

namespace Midaria.OpiCom.Opi.Communication
{
    public class DeviceRequestArgs : EventArgs
    {
        public IOpiChannel2 OpiChannel { get; private set; }

        public DeviceRequest Request { get; private set; }

        internal DeviceResponse Response { get; private set; }

        public DeviceRequestArgs(DeviceRequest deviceRequest, IOpiChannel2 opiChannel)
        {
            Request = deviceRequest;
            OpiChannel = opiChannel;
        }

        /// <summary>
        /// Handlers supply the reply here. Response is readable only inside this assembly and stays
        /// null if no handler sets it.
        /// </summary>
        public void SetResponse(DeviceResponse response)
        {
            Response = response;
        }
    }
}
