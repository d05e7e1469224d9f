/*
 * Amount with currency: Value is the element text, and currency, DCC currency and cash-back amount
 * are optional attributes, each gated by its flag.
 */
using System.Xml.Serialization;

namespace Midaria.OpiCom.Opi
{
    [XmlType(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
    public class OpiTotalAmount
    {
        /// <summary>
        /// Field and XML names differ: CurrencyCode is written as the Currency attribute, and only
        /// when this flag is true.
        /// </summary>
        [XmlIgnore()]
        public bool CurrencyCodeSpecified;
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("Currency")]
        public CurrencyCode CurrencyCode;

        [XmlIgnore()]
        public bool DCCCurrencyCodeSpecified;
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("DCCCurrency")]
        public CurrencyCode DCCCurrencyCode;

        [XmlIgnore()]
        public bool CashBackAmountSpecified;
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal CashBackAmount;

        /// <remarks/>
        [System.Xml.Serialization.XmlTextAttribute()]
        public decimal Value;
    }
}
