/*
 * Request kinds that an authorisation in a card service response can relate to.
 */
using System.Xml.Serialization;
namespace Midaria.OpiCom.Opi
{
	[XmlType(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
	public enum CardServiceResponseTenderAuthorisationRelatedRequestType
	{
		CardPayment,
		CashAdvance,
		CardReservation,
		CardPaymentAfterReservation,
		PaymentRefund
	}
}
