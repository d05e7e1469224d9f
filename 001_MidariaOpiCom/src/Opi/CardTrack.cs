/*
 * Base type for card data: XmlSerializer writes the byte array as one Byte element in base64, and
 * XmlInclude lets it handle the loyalty card subtype.
 */
using System;
using System.Xml.Serialization;

namespace Midaria.OpiCom.Opi
{
    [XmlType(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
    [XmlInclude(typeof(CardServiceRequestLoyaltyLoyaltyCard))]
    public class CardTrack
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Byte")]
        public byte[] Byte;
    }
}
