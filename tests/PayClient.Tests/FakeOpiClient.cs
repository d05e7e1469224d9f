/*
 * Stands in for the POS client in the exchange tests. Card service responses go into a blocking
 * collection that tests take from with a timeout. Device requests are queued for inspection and
 * answered with the response the library passes in, unchanged. Every other callback does nothing.
 */
using System;
using System.Collections.Concurrent;
using Midaria.OpiCom.Interface;
using Midaria.OpiCom.Opi;
using Midaria.OpiCom.Opi.Channel;

namespace PayClient.Tests
{
    /// <summary>
    /// Records what the library hands to the POS client; answers device requests with the
    /// response it is given.
    /// </summary>
    internal sealed class FakeOpiClient : IOpiClient
    {
        /// <summary>
        /// Blocking, so a test can wait with TryTake and a timeout for a reply that is delivered on
        /// another thread.
        /// </summary>
        public readonly BlockingCollection<CardServiceResponse> CardResponses = new BlockingCollection<CardServiceResponse>();
        public readonly ConcurrentQueue<DeviceRequest> DeviceRequests = new ConcurrentQueue<DeviceRequest>();

        public void StartNewSession()
        {
        }

        public void ProcessServiceResponse(ServiceResponse message)
        {
        }

        public DeviceResponse ProcessDeviceRequest(IOpiChannel2 channel, DeviceRequest request, DeviceResponse response)
        {
            // Queued before answering, so a test can check the request once the peer has its
            // reply.
            DeviceRequests.Enqueue(request);
            return response;
        }

        public void ProcessDeviceResponse(DeviceResponseInput deviceResponseInput)
        {
        }

        public void ProcessCardServiceResponse(CardServiceResponse response)
        {
            CardResponses.Add(response);
        }

        public void ProcessHttpResponse(HttpResult httpResult)
        {
        }

        public Enum GetDeviceStatus(DeviceType device)
        {
            return null;
        }
    }
}
