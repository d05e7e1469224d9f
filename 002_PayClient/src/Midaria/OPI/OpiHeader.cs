/*
 * Abstract base for OPI messages: each derived request or response carries workstation, POPID,
 * sender, request and application IDs as attributes of its root element. The protected constructor
 * lets only derived types be created.
 */
using System.Xml.Serialization;

namespace Midaria.OPI
{
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
    public abstract class OpiHeader
	{
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string WorkstationID;

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string POPID;

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string ApplicationSender;

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string RequestID;

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string ApplicationID;


		protected OpiHeader()
		{
		}
	}
}
