/*
 * Carries a newly accepted connection's channel to ChannelAccepted handlers.
 */
using System;
using Midaria.OpiCom.Opi.Channel;

namespace Midaria.OpiCom.Opi.Listener
{
    public class OpiListnerChannelArgs : EventArgs
    {
        public IOpiChannel2 Channel { get; set; }
    }
}
