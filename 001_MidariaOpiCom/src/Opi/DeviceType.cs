/*
 * Devices a request can target; its XmlEnum attribute writes EJournal to XML as "E-Journal", and
 * every other member is written by its name.
 */
using System.Xml.Serialization;
namespace Midaria.OpiCom.Opi
{
	[XmlType(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
	public enum DeviceType
	{
		CashierDisplay,
		CustomerDisplay,
		Printer,
		JournalPrinter,
		[XmlEnum(Name = "E-Journal")]
		EJournal,
		ICCrw,
		CardReader,
		PinEntryDeviceCardReader,
		Pinpad,
		PEDReaderPrinter,
		MSR,
		RFID,
		BarcodeScanner,
		CashierKeyboard,
		CashierTerminal,
		PosApplication,
		DeliveryBox
	}
}
