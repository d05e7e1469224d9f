/*
 * Device request kinds: input, output and their secure forms, aborts, events, transparent mode
 * deactivation with its reasons, and filling started.
 */
using System.Xml.Serialization;
namespace Midaria.OpiCom.Opi
{
	[XmlType(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
	public enum DeviceRequestType
	{
		Input,
		Output,
		SecureInput,
		SecureOutput,
		AbortInput,
		AbortOutput,
		Event,
		DeActivateTransparentMode,
		DeActivateTransparentModeFallBack,
		DeActivateTransparentModeTechChange,
		DeActivateTransparentModeReread,
		DeActivateTransparentModeDualCard,
		FillingStarted
	}
}
