/*
 * Loyalty card data: inherits the raw track bytes from CardTrack and adds the loyalty card number
 * as an attribute.
 */
using System.Xml.Serialization;

namespace Midaria.OpiCom.Opi
{
    [XmlType(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
    public class CardServiceRequestLoyaltyLoyaltyCard : CardTrack
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string LoyaltyPAN;
    }
}
