/*
 * Text selectors for approval prompts, each with an explicit numeric value.
 */
namespace Midaria.OpiCom.Opi
{
	public enum TextSelector
	{
		ApproveAmount = 9,
		ApprovePinnen = 130,
		ApproveCash = 133,
		ApproveRefund = 137
	}
}
