/*
 * Beep kinds that a buzzer command can request.
 */
namespace Midaria.OpiCom.Opi
{
	public enum BuzzerCommandMode
	{
		NormalBeep,
		ErrorBeep,
		RequestBeep,
		SuccessBeep,
		FailureBeep
	}
}
