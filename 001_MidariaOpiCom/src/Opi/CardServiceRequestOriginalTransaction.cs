/*
 * Identifies an earlier transaction by terminal, STAN and timestamp, all as attributes. STAN is
 * kept as a string but typed as xs:integer, and TimeStamp has no Specified flag, so it is written
 * even when left at its default value.
 */
using System;
using System.Xml.Serialization;

namespace Midaria.OpiCom.Opi
{
    [XmlType(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
    public class CardServiceRequestOriginalTransaction
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TerminalID;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string STAN;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime TimeStamp;
    }
}
