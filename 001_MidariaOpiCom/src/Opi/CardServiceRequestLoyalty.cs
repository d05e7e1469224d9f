/*
 * Carries the loyalty part of a card service request: card data, an MOPrule element, an optional
 * amount and a flag attribute.
 */
using System.Xml.Serialization;

namespace Midaria.OpiCom.Opi
{
    [XmlType(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
    public class CardServiceRequestLoyalty
    {
        /// <remarks/>
        public CardServiceRequestLoyaltyLoyaltyCard LoyaltyCard;

        /// <remarks/>
        public CardServiceRequestLoyaltyMOPrule MOPrule;

        /// <remarks/>
        public float LoyaltyAmount;

        /// <summary>
        /// Set true to write LoyaltyAmount; left false, the element is dropped even when the amount
        /// is set.
        /// </summary>
        [XmlIgnore()]
        public bool LoyaltyAmountSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool LoyaltyFlag;
    }
}
