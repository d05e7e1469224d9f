/*
 * Handlers may replace Message; an empty array cancels the send.
 */
using System;

namespace Midaria.OpiCom.Opi
{
    public class OpiEditMessageArgs : EventArgs
    {
        public byte[] Message { get; set; }
    }
}
