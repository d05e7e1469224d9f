/*
 * OPI connection: SendAsync sends a request and SendCompleted reports it, while incoming device
 * requests raise DeviceRequest and are answered through SendDeviceResponse.
 */
using System;
using Midaria.OpiCom.Utility;

namespace Midaria.OpiCom.Opi.Communication
{
	public interface IOpiCommunication2 : IDisposable
	{
		event EventHandler<OpiMessageArgs> SendCompleted;
		event EventHandler<DeviceRequestArgs> DeviceRequest;
		event EventHandler<OpiEditMessageArgs> EditMessage;
		bool IsActive
		{
			get;
		}
		void SendAsync(OpiHeader request);
		void SendFreeRequest();
		void SendDeviceResponse(DeviceResponse response);
		void Close();
	} 
}
