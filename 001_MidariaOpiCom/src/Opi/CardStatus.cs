/*
 * Card presence: none, physically inserted, or electrically in.
 */
namespace Midaria.OpiCom.Opi
{
	public enum CardStatus
	{
		NoCardIn,
		CardPhysicalIn,
		CardElectricalIn
	}
}
