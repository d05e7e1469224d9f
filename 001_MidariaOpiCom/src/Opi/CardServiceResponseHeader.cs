/*
 * Adds the request type and overall result attributes to the OpiHeader fields for card service
 * responses.
 */
using System.Xml.Serialization;

namespace Midaria.OpiCom.Opi
{
    [XmlType(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
    public class CardServiceResponseHeader : OpiHeader
    {
        /// <summary>
        /// RequestType is written only when this is true; OverallResult has no flag and is always
        /// written.
        /// </summary>
        [XmlIgnore()]
        public bool RequestTypeSpecified;
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CardRequestType RequestType;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public RequestResultType OverallResult;

        /// <summary>
        /// Returns the enum name even when RequestTypeSpecified is false and the attribute was not
        /// written.
        /// </summary>
        public override string GetRequestType()
        {
            return RequestType.ToString();
        }
    }
}
