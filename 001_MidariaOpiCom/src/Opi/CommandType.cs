/*
 * Device command kinds, from key and amount entry through PIN handling and card reading to MAC and
 * key management; Other covers the rest.
 */
using System.Xml.Serialization;
namespace Midaria.OpiCom.Opi
{
	[XmlType(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
	public enum CommandType
	{
		GetDecimals,
		GetChar,
		GetMenu,
		GetAmount,
		GetConfirmation,
		GetAnyKey,
		CheckPIN,
		ProcessPIN,
		RequestCard,
		ReadCard,
		TransferData,
		ValidateMAC,
		CalculateMAC,
		UpdateKeys,
		Other
	}
}
