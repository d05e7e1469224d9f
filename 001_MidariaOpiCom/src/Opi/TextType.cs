/*
 * Text attribute flags; Large (3) is Wide (1) combined with High (2).
 */
using System;
namespace Midaria.OpiCom.Opi
{
	[Flags]
	public enum TextType
	{
		Normal = 0,
		Wide = 1,
		High = 2,
		Large = 3,
		Right = 16,
		Center = 32,
		Bold = 256,
		Italic = 512,
		Underlined = 1024
	}
}
