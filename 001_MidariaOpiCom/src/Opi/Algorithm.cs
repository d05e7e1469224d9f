/*
 * Algorithm choices: AnsiX98 or one of three decimalisation variants.
 */
namespace Midaria.OpiCom.Opi
{
	public enum Algorithm
	{
		AnsiX98,
		DefaultDecimalisation,
		NonDefaultDecimalisation,
		EmbaDecimalisation
	}
}
