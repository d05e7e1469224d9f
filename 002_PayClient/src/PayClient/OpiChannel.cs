/*
 * Ties one OPI connection to the messages exchanged over it. Outgoing messages are serialized,
 * optionally edited in a dialog, logged through Session and handed to OpiLowLevel, which frames
 * and sends them. Incoming frames come back either synchronously through Receive or through
 * ProcessReceivedMessage, which OpiLowLevel calls from its asynchronous receive callback. The
 * channel keeps the current request and its latest response. The initiator flag, set when this
 * side sends the first request, decides which of the two a received message fills and how it is
 * logged.
 */
using System;
using System.Text;
using System.IO;
using System.Net.Sockets;
using Midaria.OPI;
using System.Windows.Forms;

namespace PayClient
{
    public class OpiChannel
    {
        public bool timeoutRepeatLastMessage = false;
        /// <summary>
        /// Set to true only in SendMessage, when this side sends a request while none is stored;
        /// from then on, received messages count as responses.
        /// </summary>
        private bool initiator = false;
        /// <summary>
        /// SendMessage and ProcessReceivedMessage keep these two up to date, and the typed
        /// properties below cast them.
        /// </summary>
        public OpiHeader requestMessage;
        public OpiHeader responseMessage;
        private OpiLowLevel lowLevel;
        /// <summary>
        /// Callback stored by Receive or StartReceiving; ProcessReceivedMessage raises it for each
        /// message it handles.
        /// </summary>
        private event IncommingMessage incommingMessage;
        OpiSerializer serializer = new OpiSerializer();
        public string name = "";
        /// <summary>
        /// Owner of the edit dialog, set by the overloads that take a FormPos and kept for later
        /// sends.
        /// </summary>
        private FormPos frmPos;

        public OpiChannel(OpiChannelType type, string name)
        {
            this.name = name;
            // No socket yet; Connect must be called before sending or receiving.
            lowLevel = new OpiLowLevel(this);
        }

        public OpiChannel(OpiChannelType type, string name, Socket socket)
        {
            this.name = name;
            // Wraps a socket that is already connected, such as one accepted by a listener.
            lowLevel = new OpiLowLevel(this, socket);
        }

        /// <summary>
        /// These properties return null when the stored message is of another type.
        /// </summary>
        public CardServiceRequest CardServiceRequest
        {
            get { return this.requestMessage as CardServiceRequest; }
        }

		public CardServiceResponse CardServiceResponse
		{
			get { return this.responseMessage as CardServiceResponse; }
		}

		public ServiceRequest ServiceRequest
		{
			get { return this.requestMessage as ServiceRequest; }
		}

        public void Close()
        {
            Session.AddText(SessionAction.SocketDisconnect, "SocketDisconnect", "");
            lowLevel.Close();
        }

        public void Connect(string hostName, int port)
        {
            lowLevel.Connect(hostName, port);
        }

        /// <summary>
        /// Blocks for one frame and deserializes it. Unlike ProcessReceivedMessage, it leaves
        /// requestMessage and responseMessage unchanged and always logs as a response. The callback
        /// is only stored, not raised.
        /// </summary>
        public OpiHeader Receive(IncommingMessage incommingMessage)
        {
            this.incommingMessage = incommingMessage;
            byte[] messageData = lowLevel.Receive();
            OpiHeader message = (OpiHeader)serializer.Deserialize(messageData);
            Session.AddXml(SessionAction.XmlResponse, message.GetType().Name + " " + message.RequestID, messageData);
            return message;
        }

        public void StartReceiving(IncommingMessage incommingMessage)
        {
            this.incommingMessage = incommingMessage;
            // Returns at once; frames completed while OpiLowLevel's loop runs reach
            // ProcessReceivedMessage on the socket callback thread.
            lowLevel.StartReceiving();

        }

        public void SendRequest(OpiHeader requestMessage, bool editMessage, FormPos pos)
        {
            frmPos = pos;
            SendMessage(requestMessage, editMessage);
        }

        /// <summary>
        /// Before sending a DeviceResponse marked Success, folds failures into its results. A
        /// failed Input result overrides OverallResult and every Output result. With no Input, the
        /// first failing Output becomes OverallResult; e.g. outputs Success, X, Y give
        /// OverallResult X. The passed object itself is modified.
        /// </summary>
        public void SendResponse(OpiHeader responseMessage, bool editMessage, FormPos pos)
        {
            frmPos = pos;
            if (responseMessage is DeviceResponse)
            {
                DeviceResponse deviceResponse = (DeviceResponse)responseMessage;
                if (deviceResponse.OverallResult == RequestResultType.Success)
                {
                    // When Input is present and succeeded, the Output results are not checked.
                    if (deviceResponse.Input != null)
                    {
                        if (deviceResponse.Input.InResult != RequestResultType.Success)
                        {
                            deviceResponse.OverallResult = deviceResponse.Input.InResult;
                            if (deviceResponse.Output != null)
                            {
                                for (int i = 0; i < deviceResponse.Output.Length; i++)
                                {
                                    deviceResponse.Output[i].OutResult = deviceResponse.Input.InResult;
                                }
                            }
                        }
                    }
                    else if (deviceResponse.Output != null)
                    {
                        for (int i = 0; i < deviceResponse.Output.Length; i++)
                        {
                            if (deviceResponse.Output[i].OutResult != RequestResultType.Success)
                            {
                                deviceResponse.OverallResult = deviceResponse.Output[i].OutResult;
                                break;
                            }
                        }
                    }
                }
            }
            SendResponse(responseMessage, editMessage);
        }
        public void SendResponse(OpiHeader responseMessage, bool editMessage)
        {
            SendMessage(responseMessage, editMessage);
        }
        /// <summary>
        /// Serializes first so the original bytes are available for editing, then records the
        /// message. A request fills requestMessage only when none is stored; it then makes this
        /// side the initiator and clears the old response. Any other message becomes the response.
        /// </summary>
        private void SendMessage(OpiHeader message, bool editMessage)
        {
            MemoryStream stream = new MemoryStream();
            serializer.Serialize(stream, message);
            byte[] messageData = stream.ToArray();
            if ((message is CardServiceRequest) || (message is ServiceRequest) || (message is DeviceRequest))
            {
                if (requestMessage == null)
                {
                    initiator = true;
                    requestMessage = message;
                    responseMessage = null;
                }
            }
            else
                responseMessage = message;

            // The edited bytes replace the serialized ones for both the log and the socket, while
            // the stored message object keeps the unedited content.
            if (editMessage)
                messageData = EditMessage(stream.ToArray());
            // A logging failure is swallowed, and the finally block sends the bytes either way.
            try
            {
                Session.AddXml((initiator ? SessionAction.XmlRequest : SessionAction.XmlResponse), message.GetType().Name + " " + message.RequestID, messageData);
            }
            catch (Exception)
            {
            }
            finally
            {
                lowLevel.SendMessage(messageData);
            }
        }

        /// <summary>
        /// Sends raw bytes with no serialization and no request or response bookkeeping; the caller
        /// chooses the log action.
        /// </summary>
        public void SendMessage(byte[] messageData, bool editMessage, SessionAction sessionAction)
        {
            if (editMessage)
                messageData = EditMessage(messageData);
            try
            {
                Session.AddXml(sessionAction, "SendMessage", messageData);
            }
            catch (Exception)
            {
            }
            finally
            {
                lowLevel.SendMessage(messageData);
            }
        }

        /// <summary>
        /// Needs frmPos from an earlier SendRequest or SendResponse call with a form. Without it an
        /// error box is shown and the bytes go out unchanged. A dialog closed without OK also keeps
        /// the original bytes; otherwise the edited text is encoded back as UTF-8.
        /// </summary>
        private byte[] EditMessage(byte[] messageData)
        {
            FormEditMessage frmEditMessage;
            if (frmPos != null)
                frmEditMessage = frmPos.ShowEditMessage(Encoding.UTF8.GetString(messageData));
            else
            {
                MessageBox.Show("Editing of message not possible. Please contact engineer.", "Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return messageData;
            }
            if (frmEditMessage.DialogResult != DialogResult.OK)
                return messageData;
            messageData = Encoding.UTF8.GetBytes(frmEditMessage.MessageText);
            return messageData;
        }

        /// <summary>
        /// Called by OpiLowLevel for each complete frame. For the initiator, the message becomes
        /// the response, except an AbortRequest response while the stored request is a card service
        /// request of another type; that request's own response is then still awaited. For the
        /// other side, the message becomes the request. The message is logged and passed to the
        /// callback in every case.
        /// </summary>
        public void ProcessReceivedMessage(byte[] messageData)
        {
            OpiHeader message = (OpiHeader)serializer.Deserialize(messageData);
            if (initiator)
            {
                if (requestMessage is CardServiceRequest && (((CardServiceRequest)requestMessage).RequestType != CardRequestType.AbortRequest) &&
                    message is CardServiceResponse && ((CardServiceResponse)message).RequestType == CardRequestType.AbortRequest)
                { }
                else
                    responseMessage = message;
            }
            else
                requestMessage = message;
            Session.AddXml((initiator ? SessionAction.XmlResponse : SessionAction.XmlRequest), message.GetType().Name + " " + message.RequestID, messageData);
            // Runs on the calling thread, which for asynchronous receives is OpiLowLevel's socket
            // callback thread. An exception thrown here reaches ReceiveBytes, which logs it and
            // closes the connection.
            if (incommingMessage != null)
                incommingMessage(this, message);
        }
    }
}
