/*
 * Holds a reserved amount as element text, e.g. 25.00 is written as
 * <ReservationAmount>25.00</ReservationAmount>.
 */
using System.Xml.Serialization;

namespace Midaria.OPI
{
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
	public class OpiReservationAmount
	{
		[System.Xml.Serialization.XmlTextAttribute()]
		public decimal Value;
	}
}
