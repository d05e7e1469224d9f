/*
 * Adds the request type and overall result attributes of a response to the common header.
 */
using System.Xml.Serialization;

namespace Midaria.OPI
{
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
	public class CardServiceResponseHeader : OpiHeader
	{
		/// <summary>
		/// RequestType is written only when this is true; OverallResult has no flag and is always
		/// written.
		/// </summary>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool RequestTypeSpecified;

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public CardRequestType RequestType;

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public RequestResultType OverallResult;
	}
}
