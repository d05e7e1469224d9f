/*
 * Holds the card number and expiry date, written as child elements of a request's CardValue
 * element.
 */
using System.Xml.Serialization;

namespace Midaria.OPI
{
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
	public class CardServiceRequestCardValue
	{
		public string CardPAN;

		public string ExpiryDate;

		public CardServiceRequestCardValue()
		{
		}
	}
}
