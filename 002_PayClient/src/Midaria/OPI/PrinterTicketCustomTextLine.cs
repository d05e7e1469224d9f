/*
 * Represents one printable ticket line: the text is the element content and Width and Height are
 * optional attributes.
 */
using System.Xml.Serialization;

namespace Midaria.OPI
{
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
	public class PrinterTicketCustomTextLine
	{
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string Width;

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string Height;

		[System.Xml.Serialization.XmlTextAttribute()]
		public string TextLine;

		/// <summary>
		/// All three start null, so Width and Height are left out of the XML unless assigned.
		/// </summary>
		public PrinterTicketCustomTextLine()
		{
			this.Width = null;
			this.Height = null;
			this.TextLine = null;
		}
	}
}
