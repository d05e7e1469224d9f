/*
 * Events a device can report, from pinpad events to key presses.
 */
namespace Midaria.OpiCom.Opi
{
	public enum EventType
	{
		PinpadEvent,
		TransparentModeActive,
		TransparentModeDeActivate,
		CardInserted,
		DispenserSelected,
		ProductSelected,
		KeyPressed
	}
}
