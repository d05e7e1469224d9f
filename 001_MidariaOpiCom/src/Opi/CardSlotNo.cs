/*
 * Card slots: the customer reader or one of four SAM slots.
 */
namespace Midaria.OpiCom.Opi
{
	public enum CardSlotNo
	{
		CustomerCardReader,
		SAM1,
		SAM2,
		SAM3,
		SAM4
	}
}
