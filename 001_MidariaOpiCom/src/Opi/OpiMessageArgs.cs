/*
 * Holds a completed send's reply or exception plus the channel's ExtendedArgs.
 */
using System;

namespace Midaria.OpiCom.Opi
{
    public class OpiMessageArgs : EventArgs
    {
        public OpiHeader Message { get; set; }
        public Exception Exception { get; set; }

        public object ExtendedArgs { get; set; }
    }
}
