/*
 * Chip card transmission protocols, T0 or T1.
 */
namespace Midaria.OpiCom.Opi
{
	public enum CardProtocol
	{
		T0,
		T1
	}
}
