using System;

namespace Midaria.OpiCom.Opi.Channel
{
    /// <summary>
    /// Either Message or Exception is set. ExtendedArgs holds an HttpResult for HTTP replies, and
    /// Channel is meaningful only with the extended header.
    /// </summary>
    public class OpiChannelMessageArgs : EventArgs
    {
        public byte[] Message { get; set; }

        public OpiChannelId Channel { get; set; }

        public Exception Exception { get; set; }

        public object ExtendedArgs { get; set; }
    }
}
