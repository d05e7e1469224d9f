/*
 * Raised by the channels for framing and connection errors, such as a peer closing mid-frame or an
 * invalid length in a header.
 */
using System;
using System.Runtime.Serialization;

namespace Midaria.OpiCom.Opi.Channel
{
    [Serializable]
    public class OpiChannelException : Exception
    {
        public OpiChannelException()
        {
        }

        public OpiChannelException(string message)
            : base(message)
        {
        }

        public OpiChannelException(string message, Exception inner)
            : base(message, inner)
        {
        }

        /// <summary>
        /// Restores the exception when it is deserialized.
        /// </summary>
        protected OpiChannelException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
