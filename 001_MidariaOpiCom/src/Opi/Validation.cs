/*
 * Validation done automatically or by a manual OK.
 */
namespace Midaria.OpiCom.Opi
{
	public enum Validation
	{
		AutoOK,
		ManualOK
	}
}
