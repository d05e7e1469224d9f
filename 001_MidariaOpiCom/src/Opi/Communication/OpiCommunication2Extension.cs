using System;
using System.Threading;
using Midaria.OpiCom.Opi.Channel;

namespace Midaria.OpiCom.Opi.Communication
{
    /// <summary>
    /// Adds a blocking request/response call on top of the event-based OpiCommunication2.
    /// </summary>
    public static class OpiCommunication2Extension
    {
        /// <summary>
        /// Sends a device request and waits for a response.
        /// </summary>
        /// <param name="communication">The OPI communication instance.</param>
        /// <param name="request">The device request object containing information about the request.</param>
        /// <param name="timeout">The amount of time the be awaited before aborting the request.</param>
        /// <exception cref="TimeoutException">When no response has been received within the given timeout</exception>
        public static DeviceResponse SendReceiveDeviceMessage(this IOpiCommunication2 communication, DeviceRequest request, TimeSpan timeout)
        {
            // The waiter subscribes before the send, so a reply that comes back before
            // WaitForResponse is called is still caught.
            using (var waiter = new DeviceResponseWaiter(communication, request.RequestID))
            {
                communication.SendAsync(request);
                // Disposing the waiter on return or on timeout removes its SendCompleted handler
                // and releases its wait handle.
                return waiter.WaitForResponse(timeout);
            }
        }

        private class DeviceResponseWaiter : IDisposable
        {
            private readonly IOpiCommunication2 communication;
            private readonly string requestId;
            private readonly ManualResetEvent waitHandle;
            private DeviceResponse response;

            public DeviceResponseWaiter(IOpiCommunication2 communication, string requestId)
            {
                this.communication = communication;
                this.requestId = requestId;

                waitHandle = new ManualResetEvent(false);
                communication.SendCompleted += ResponseReceived;
            }

            public void ResponseReceived(object sender, OpiMessageArgs e)
            {
                // Messages for other requests and error results (null Message) are ignored, so a
                // failed send only ends in the timeout.
                if (e.Message == null || e.Message.RequestID != requestId)
                {
                    return;
                }

                // A reply whose RequestID matches but is not a DeviceResponse throws
                // InvalidCastException here, inside the SendCompleted handler.
                response = (DeviceResponse) e.Message;
                waitHandle.Set();
            }

            public DeviceResponse WaitForResponse(TimeSpan timeout)
            {
                var success = waitHandle.WaitOne(timeout);
                if (!success)
                {
                    throw new TimeoutException($"No response for device request {requestId} after timeout {timeout}");
                }

                return response;
            }


            public void Dispose()
            {
                communication.SendCompleted -= ResponseReceived;
                waitHandle.Close();
            }
        }
    }
}
