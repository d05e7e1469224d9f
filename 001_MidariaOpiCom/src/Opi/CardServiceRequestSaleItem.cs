/*
 * One sale line of a card service request, written as child elements plus an ItemID attribute
 * typed as xs:ID; ProductCode is a string typed as xs:integer.
 */
using System.Xml.Serialization;

namespace Midaria.OpiCom.Opi
{
    [XmlType(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
    public class CardServiceRequestSaleItem
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string ProductCode;

        /// <remarks/>
        public decimal Amount;

        /// <remarks/>
        public UnitOfMeasureCode UnitMeasure;

        /// <summary>
        /// UnitMeasure, UnitPrice and Quantity are optional, each written only when its Specified
        /// flag is true, while Amount has no flag and is always written.
        /// </summary>
        [XmlIgnore()]
        public bool UnitMeasureSpecified;
        /// <remarks/>
        public decimal UnitPrice;

        [XmlIgnore()]
        public bool UnitPriceSpecified;
        /// <remarks/>
        public decimal Quantity;

        [XmlIgnore()]
        public bool QuantitySpecified;
        /// <remarks/>
        public string TaxCode;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType = "positiveInteger")]
        public string AdditionalProductCode;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "ID")]
        public string ItemID;
    }
}
