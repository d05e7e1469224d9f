/*
 * Serializable message with a messageName attribute and one header whose element name,
 * ServiceRequest, DeviceRequest or DeviceResponse, follows its runtime type.
 */
using System.Xml;
using System.Xml.Serialization;
using Midaria.OpiCom;
using Midaria.OpiCom.Opi;

namespace PayClient.Forms
{
	[XmlType(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
	public class Message
	{
		[XmlAttribute]
		public string messageName;

		[XmlElement("ServiceRequest", typeof(ServiceRequest))]
		[XmlElement("DeviceRequest", typeof(DeviceRequest))]
		[XmlElement("DeviceResponse", typeof(DeviceResponse))]
		public OpiHeader opiHeader;
	}
}
