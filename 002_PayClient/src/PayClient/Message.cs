/*
 * Wraps one header-based OPI message together with a messageName attribute. The element name used
 * for opiHeader is chosen by the message's runtime type.
 */
using System.Xml.Serialization;
using Midaria.OPI;

namespace PayClient
{
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
    public class Message
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string messageName;

        /// <summary>
        /// Only these three types are mapped; each is written under its own element name and read
        /// back into the matching type.
        /// </summary>
        [XmlElement("DeviceRequest", typeof(DeviceRequest))]
        [XmlElement("ServiceRequest", typeof(ServiceRequest))]
        [XmlElement("DeviceResponse", typeof(DeviceResponse))]
        public OpiHeader opiHeader;

        public Message()
        {
        }
    }
}
