/*
 * Pinpad keys stored as short values; Ok is zero, the default.
 */
using System;
namespace Midaria.OpiCom.Opi
{
	[Flags]
	public enum Keys : short
	{
		Ok = 0,
		Corr = 1,
		Stop = 2,
		F1 = 5,
		F2 = 4,
		F3 = 3
	}
}
