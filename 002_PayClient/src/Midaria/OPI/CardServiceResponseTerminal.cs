/*
 * Identifies the terminal, batch and STAN of a card service response as attributes; the STAN is a
 * string declared xs:integer.
 */
using System.Xml.Serialization;

namespace Midaria.OPI
{
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
	public class CardServiceResponseTerminal
	{
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string TerminalID;

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string TerminalBatch;

		[System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
		public string STAN;
	}
}
