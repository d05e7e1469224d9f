/*
 * Pairs a card number with a card circuit, both written as attributes, to form the MOPrule element
 * of a loyalty request.
 */
using System.Xml.Serialization;

namespace Midaria.OpiCom.Opi
{
    [XmlType(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
    public class CardServiceRequestLoyaltyMOPrule
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string CardPAN;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string CardCircuit;
    }
}
