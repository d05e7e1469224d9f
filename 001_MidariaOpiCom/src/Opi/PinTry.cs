/*
 * Which PIN attempt this is: none, first, next or last.
 */
namespace Midaria.OpiCom.Opi
{
	public enum PinTry
	{
		None,
		First,
		Next,
		Last
	}
}
