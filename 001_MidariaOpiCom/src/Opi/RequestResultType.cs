/*
 * Outcomes of an OPI request; Success is zero, so an unset result field reads as Success.
 */
using System.Xml.Serialization;
namespace Midaria.OpiCom.Opi
{
	[XmlType(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
	public enum RequestResultType
	{
		Success,
		PartialFailure,
		Failure,
		DeviceUnavailable,
		Aborted,
		TimedOut,
		FormatError,
		ParsingError,
		ValidationError,
		MissingMandatoryData,
		PrintLastTicket,
		Management,
		Loggedout,
		Busy
	}
}
