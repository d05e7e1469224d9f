/*
 * Identifies the earlier transaction a request refers to by terminal ID, STAN and timestamp, all
 * written as attributes.
 */
using System;
using System.Xml.Serialization;

namespace Midaria.OPI
{
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
	public class CardServiceRequestOriginalTransaction
	{
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string TerminalID;

		/// <summary>
		/// Declared xs:integer in the schema but held as a string.
		/// </summary>
		[System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
		public string STAN;

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public DateTime TimeStamp;

	}
}
