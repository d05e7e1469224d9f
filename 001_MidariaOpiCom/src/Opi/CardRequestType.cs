/*
 * Card service request kinds, serialized by member name under the IXRetail namespace. They cover
 * payments, loyalty operations, reversals, refunds, card management and control requests such as
 * AbortRequest and RepeatLastMessage.
 */
using System.Xml.Serialization;
namespace Midaria.OpiCom.Opi
{
	[XmlType(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
	public enum CardRequestType
	{
		/// <summary>
		/// None is zero, so an unassigned field of this type reads as None.
		/// </summary>
		None,
		CardPayment,
		CardSwipe,
		LoyaltySwipe,
		CardPaymentLoyaltyAward,
		LoyaltyAward,
		CardReservation,
		CardValidation,
		CashAdvance,
		TransactionConsultation,
		CardPreAuthorisation,
		CardFinancialAdvice,
		CardPreAuthorisationLoyaltySwipe,
		CardFinancialAdviceLoyaltyAward,
		LoyaltyRedemption,
		CardPaymentLoyaltyRedemption,
		PaymentReversal,
		PaymentLoyaltyReversal,
		PaymentRefund,
		PaymentLoyaltyRefund,
		LoyaltyAwardReversal,
		LoyaltyRedemptionReversal,
		LoyaltyBalanceQuery,
		LoyaltyLinkCard,
		LoyaltyPointsTransfer,
		PINchange,
		TicketReprint,
		AbortRequest,
		StoreValueInCard,
		RefundValueFromCard,
		CardActivate,
		CardStop,
		CardBalanceQuery,
		RepeatLastMessage,
		CardDetection,
		ActivateCard,
		Load,
		CancelReservation
	}
}
