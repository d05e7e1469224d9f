using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using Midaria.OpiCom.Opi.Channel;
using Midaria.OpiCom.Utility;

namespace Midaria.OpiCom.Opi.Communication
{
    /// <summary>
    /// Sends OPI requests over channels from the factory, logs each exchange to Session, and
    /// answers device requests the terminal sends back. activeSession counts sends that have not
    /// yet raised SendCompleted.
    /// </summary>
    public class OpiCommunication2 : IOpiCommunication2, IDisposable
    {
        private readonly IOpiChannelFactory channelFactory;

        private static readonly OpiSerializer serializer = new OpiSerializer();

        private IOpiChannel2 channel;
        /// <summary>
        /// Holds the channel whose device request got a DeferredResponse, so a later
        /// SendDeviceResponse call can answer on it. Only one such channel is kept at a time.
        /// </summary>
        private IOpiChannel2 channelAwaitingResponse;

        /// <summary>
        /// Raised in SendAsync and lowered in OnSendCompleted, or in SendAsync when the send is
        /// dropped, always under lock(this), so IsActive is true while any send is still waiting
        /// for its reply.
        /// </summary>
        protected int activeSession = 0;

        public event EventHandler<OpiMessageArgs> SendCompleted;

        public event EventHandler<DeviceRequestArgs> DeviceRequest;
        public event EventHandler<OpiEditMessageArgs> EditMessage;

        public bool IsActive => activeSession > 0;

        public OpiCommunication2(IOpiChannelFactory channelFactory)
        {
            this.channelFactory = channelFactory;
        }

        public virtual void SendAsync(OpiHeader request)
        {
            lock (this)
            {
                // Counted before the send; a send dropped below by an empty edited message never
                // reaches OnSendCompleted, so it takes its count off there.
                activeSession++;
            }

            // Device requests go out on DeviceOut and every other request on Service; the same id
            // is passed on to SendMessage. Connection is left to SendFreeRequest.
            OpiChannelId channelId = request is DeviceRequest ? OpiChannelId.DeviceOut : OpiChannelId.Service;

            // Zero stands for "no channel yet"; comparing hash codes tells whether the factory
            // returned the same channel object or a new one.
            var cachedChannelHash = channel != null ? channel.GetHashCode() : 0;
            channel = channelFactory.GetChannel(channelId);

            // Add events only for new reference ID
            if (channel.GetHashCode() != cachedChannelHash)
            {
                channel.ReceiveMessage += ChannelReceiveMessage;
            }

            var message = Serialize(request);

            // Record OPI XML Request
            message = OnEditMessage(message);

            // An EditMessage handler can cancel the send by setting an empty array. Nothing is
            // logged or sent then, and SendCompleted is not raised.
            if (message.Length == 0)
            {
                // Request was not properly modified before sending
                lock (this)
                {
                    activeSession--;
                }
                return;
            }
            var xmlRequest = request.GetType().Name + " " + request.RequestID;
            Session.AddXml(SessionAction.XmlRequest, MessageInitiator.POS, xmlRequest, message);

            channel.SendMessage(message, request.GetRequestType(), channelId);
        }

        public void SendDeviceResponse(DeviceResponse response)
        {
            // Answers the deferred device request and clears the slot, so a second call with no
            // new deferral only logs an error.
            if (channelAwaitingResponse != null)
            {
                SendDeviceResponse(response, channelAwaitingResponse);
                channelAwaitingResponse = null;
                return;
            }

            // Terminal is not waiting for a response. This is considered an error
            var message = Serialize(response);
            Session.AddXml(SessionAction.SessionError, MessageInitiator.POS, "SendDeviceResponse: Terminal is not waiting for a device response", message);
        }

        public void SendFreeRequest()
        {
            // Only builds a channel when none exists; an existing one is reused whatever id it was
            // made for.
            if (channel == null)
            {
                channel = channelFactory.GetChannel(OpiChannelId.Unspecified);
                channel.ReceiveMessage += ChannelReceiveMessage;
            }

            Session.AddText(SessionAction.SessionInfo, MessageInitiator.POS, "Free", "(Free)");
            // Free carries no payload, so null is sent as the message.
            channel.SendMessage(null, "Free", OpiChannelId.Connection);
        }

        private void SendDeviceResponse(DeviceResponse response, IOpiChannel2 channel)
        {
            var message = Serialize(response);

            // Record OPI XML Request
            message = OnEditMessage(message);
            if (message.Length == 0)
            {
                // Request was not properly modified before sending
                return;
            }
            var xmlRequest = response.GetType().Name + " " + response.RequestID;
            Session.AddXml(SessionAction.XmlRequest, MessageInitiator.POS, xmlRequest, message);

            // Replies to a terminal device request always go out on DeviceIn, on the channel the
            // request came in on.
            channel.SendMessage(message, response.GetRequestType(), OpiChannelId.DeviceIn);
        }

        /// <summary>
        /// Sets the channel to null, so the next SendAsync sees a hash of 0 and subscribes on
        /// whatever channel the factory returns.
        /// </summary>
        public virtual void Close()
        {
            if (channel != null)
            {
                Session.AddText(SessionAction.XmlRequest, MessageInitiator.POS, "Close channel", "(Close channel)");
                channel.Close();
                channel = null;
            }
        }

        /// <summary>
        /// Handles a message with the channel that raised it, so a message on an older channel is
        /// handled, logged and answered on that channel, not on the current one.
        /// </summary>
        private void ChannelReceiveMessage(object sender, OpiChannelMessageArgs args)
        {
            ProcessMessageReceivedFromChannel((IOpiChannel2)sender, args);
        }

        /// <summary>
        /// A non-null message ends at the inner return after a single SendCompleted or device
        /// request. A null message, or any failure while deserializing or logging, falls through
        /// to the error path with the caught exception; a failure in the handlers is only logged,
        /// as the message was already handed to them.
        /// </summary>
        private void ProcessMessageReceivedFromChannel(IOpiChannel2 channel, OpiChannelMessageArgs args)
        {
            var exception = args.Exception;
            var handedOn = false;
            try
            {
                if (args.Message != null)
                {
                    var response = Deserialize(args.Message);

                    if (response != null)
                    {
                        var xmlResponse = response.GetType().Name + " " + response.RequestID;
                        Session.AddXml(SessionAction.XmlResponse, channel.RemoteEndpoint, xmlResponse, args.Message);
                        handedOn = true;

                        // Device requests coming from the terminal are answered here and do not
                        // raise SendCompleted, so activeSession is not lowered for them.
                        if (response is DeviceRequest)
                        {
                            ProcessDeviceRequestFromChannel(channel, (DeviceRequest) response);
                        }
                        else
                        {
                            OnSendCompleted(new OpiMessageArgs
                            {
                                Message = response,
                                ExtendedArgs = args.ExtendedArgs
                            });
                        }
                    }
                    else
                    {
                        // An empty payload deserializes to null and still finishes the send, with
                        // a null Message and no Exception.
                        Session.AddText(SessionAction.SessionInfo, channel.RemoteEndpoint, "Empty response", "(Empty response)");
                        handedOn = true;
                        OnSendCompleted(new OpiMessageArgs
                        {
                            Message = null,
                            ExtendedArgs = args.ExtendedArgs
                        });
                    }

                    return;
                }
            }
            catch (Exception e)
            {
                exception = e;
            }

            AddSessionError(channel, exception);
            if (handedOn)
            {
                return;
            }
            OnSendCompleted(new OpiMessageArgs
            {
                Exception = exception,
                ExtendedArgs = args.ExtendedArgs
            });
        }

        private void AddSessionError(IOpiChannel2 channel, Exception exception)
        {
            // Record Error
            var message = exception.ToString();
            var httpOpiChannelException = exception as HttpOpiChannelException;
            if (httpOpiChannelException != null)
            {
                // For HTTP channel failures the log entry puts the exception message and HTTP
                // response body before the full exception text.
                message = httpOpiChannelException.Message + Environment.NewLine
                          + httpOpiChannelException.HttpResult.HttpResponseBody
                          + Environment.NewLine
                          + Environment.NewLine
                          + message;
            }
            Session.AddText(SessionAction.SessionError, channel.RemoteEndpoint, exception.GetType().Name, message);
        }

        protected void ProcessDeviceRequestFromChannel(IOpiChannel2 channel, DeviceRequest request)
        {
            OnDeviceRequest(request, channel);
        }

        /// <summary>
        /// The count is lowered before handlers run, so a handler that reads IsActive sees the
        /// finished send already taken off.
        /// </summary>
        protected virtual void OnSendCompleted(OpiMessageArgs e)
        {
            lock (this)
            {
                activeSession--;
            }
            var handler = SendCompleted;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        protected void OnDeviceRequest(DeviceRequest deviceRequest, IOpiChannel2 opiChannel)
        {
            var handler = DeviceRequest;
            var args = new DeviceRequestArgs(deviceRequest, opiChannel);

            if (handler != null)
            {
                handler(this, args);
            }

            // If no handler set a response, the terminal is told DeviceUnavailable rather than
            // left waiting.
            var deviceResponse = args.Response ?? deviceRequest.CreateResponse(RequestResultType.DeviceUnavailable);

            // A DeferredResponse sends nothing now; the reply must come later through the public
            // SendDeviceResponse.
            if (!(deviceResponse is DeferredResponse))
            {
                SendDeviceResponse(deviceResponse, opiChannel);
                return;
            }

            channelAwaitingResponse = opiChannel;
        }

        /// <summary>
        /// Returns the handler's array, which may be a different array; with no subscribers the
        /// input is returned unchanged.
        /// </summary>
        protected byte[] OnEditMessage(byte[] message)
        {
            var handler = EditMessage;
            if (handler != null)
            {
                var args = new OpiEditMessageArgs
                {
                    Message = message
                };
                handler(this, args);
                return args.Message;
            }
            return message;
        }

        public static byte[] Serialize(OpiHeader message)
        {
            using (var stream = new MemoryStream())
            {
                serializer.Serialize(stream, message);
                return stream.ToArray();
            }
        }

        public static OpiHeader Deserialize(byte[] messageData)
        {
            // Null or empty input gives null and never calls the serializer; callers treat null as
            // an empty response.
            if (messageData == null || messageData.Length == 0)
            {
                return null;
            }

            return (OpiHeader) serializer.Deserialize(messageData);
        }

        public virtual void Dispose()
        {
            if (channel != null)
            {
                channel.ReceiveMessage -= ChannelReceiveMessage;
                channel.Dispose();
            }
        }
    }
}
