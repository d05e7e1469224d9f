/*
 * Method choices: AnsiX98, or addition with or without carry.
 */
namespace Midaria.OpiCom.Opi
{
	public enum Method
	{
		AnsiX98,
		AdditionWithoutCarry,
		AdditionWithCarry
	}
}
