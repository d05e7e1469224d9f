/*
 * Enable or disable switch with an added reset choice.
 */
namespace Midaria.OpiCom.Opi
{
	public enum EnableDisableReset
	{
		Enable,
		Disable,
		Reset
	}
}
