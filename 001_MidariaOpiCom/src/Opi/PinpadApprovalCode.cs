/*
 * Outcome of a pinpad approval, from Ok to card removal.
 */
namespace Midaria.OpiCom.Opi
{
	public enum PinpadApprovalCode
	{
		Ok,
		Stop,
		TimeOut,
		Error,
		CashierAbort,
		ICCRemoved
	}
}
