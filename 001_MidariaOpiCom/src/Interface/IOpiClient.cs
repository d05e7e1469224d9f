/*
 * Contract for an OPI client: start a session, then handle incoming service, card-service, device
 * and HTTP messages; ProcessDeviceRequest returns the device response to send, and GetDeviceStatus
 * returns a plain System.Enum.
 */
using Midaria.OpiCom.Opi;
using Midaria.OpiCom.Opi.Channel;
namespace Midaria.OpiCom.Interface
{
	public interface IOpiClient
	{
		void StartNewSession();
		void ProcessServiceResponse(ServiceResponse message);
		DeviceResponse ProcessDeviceRequest(IOpiChannel2 channel, DeviceRequest request, DeviceResponse response);
		void ProcessDeviceResponse(DeviceResponseInput deviceResponseInput);
		void ProcessCardServiceResponse(CardServiceResponse response);
		void ProcessHttpResponse(HttpResult httpResult);
		System.Enum GetDeviceStatus(DeviceType device);
	}
}
