/*
 * Selects whether the flexo setting is left out, enabled or disabled.
 */
namespace Midaria.OpiCom.Enums
{
	public enum IncludeFlexoMode
	{
		DontSent,
		Enabled,
		Disabled
	}
}
