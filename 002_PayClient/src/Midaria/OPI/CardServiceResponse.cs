/*
 * Defines the root XML element of a card service response. It adds terminal, tender, loyalty,
 * sale-item and diagnosis data to the response header. It also carries an OriginalHeader element
 * that holds another response header's attributes.
 */
using System.Xml.Serialization;

namespace Midaria.OPI
{
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.nrf-arts.org/IXRetail/namespace", IsNullable = false)]
	public class CardServiceResponse : CardServiceResponseHeader
	{
		public CardServiceResponseTerminal Terminal;

		public CardServiceResponseTender Tender;

		public CardServiceResponseLoyalty Loyalty;

		[System.Xml.Serialization.XmlElementAttribute("SaleItem")]
		public CardServiceResponseSaleItem[] SaleItem;

		public Diagnosis Diagnosis;

		public CardServiceResponseHeader OriginalHeader;

		public CardServiceResponse()
		{
		}
	}
}
