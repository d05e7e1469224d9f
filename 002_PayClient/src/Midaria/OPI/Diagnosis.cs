/*
 * Reports the module and the host and terminal decline reasons of a response as three string
 * attributes, each left out when null.
 */
using System.Xml.Serialization;

namespace Midaria.OPI
{
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
	public class Diagnosis
	{
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string Module;

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string HostDeclineReason;

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string TerminalDeclineReason;
	}
}
