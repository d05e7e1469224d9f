/*
 * Connects the point-of-sale form to a remote payment server over socket channels. It listens for
 * connections the server opens, sends card-service, service and device requests, and routes each
 * reply to the form's controller. Every outgoing request takes the next value of a numeric request
 * counter kept in the configuration and goes out on a new channel. The one exception is an abort,
 * which may reuse the open card-service channel. Replies arriving on channel callbacks all go
 * through ProcessReceivedMessage, and calls into the controller are serialized by locking this
 * instance; the device-request path instead blocks for its single reply. Initialize must run
 * before any traffic, and Close also depends on it.
 */
using System;
using System.Collections.Generic;
using System.Timers;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Threading;

using Midaria.OPI;

namespace PayClient
{
    public class ProcessMessages
    {
        FormPos formPos;
        PosConfig posConfig;
        /// <summary>
        /// Runs for 90 seconds. Each send and each incoming device message stops and restarts it,
        /// and a service or card-service response disables it.
        /// </summary>
        System.Timers.Timer timerOpiInterface;
        /// <summary>
        /// One-shot delay, armed after a matching card-service response when RepeatTransaction is
        /// configured; on expiry the next transaction starts.
        /// </summary>
        System.Timers.Timer timerRepeatTransaction;
        /// <summary>
        /// Holds 18 slots. The constructor creates only the array, so every element starts as null.
        /// </summary>
        private ProductSoldRecord[] soldproducts;
        OpiListener opiListener = null;

        public ProcessMessages(FormPos pos, PosConfig config)
        {
            formPos = pos;
            posConfig = config;
            timerOpiInterface = new System.Timers.Timer(90000);
            timerOpiInterface.Elapsed += new ElapsedEventHandler(timerOpiInterface_Elapsed);
            // No interval is given here; ProcessCardServiceResponse sets it from the configuration
            // each time before enabling the timer.
            timerRepeatTransaction = new System.Timers.Timer();
            timerRepeatTransaction.Elapsed += new ElapsedEventHandler(timerRepeatTransaction_Elapsed);;
            this.Soldproducts = new ProductSoldRecord[18];
        }
        public ProductSoldRecord[] Soldproducts
        {
            get { return soldproducts; }
            set { soldproducts = value; }
        }

        /// <summary>
        /// True only while the current card-service channel carries a pre-authorisation request
        /// that has not yet received a response.
        /// </summary>
        public bool IsPreAuthOpen
        {
            get
            {
                if ((channelService != null) &&
                    (channelService.CardServiceRequest != null) &&
                    (channelService.CardServiceRequest.RequestType == CardRequestType.CardPreAuthorisation) &&
                    (channelService.responseMessage == null))
                {
                    return true ;
                }
                return false ;
            }
        }

        /// <summary>
        /// Creates the listener and prepares the serializer, then accepts connections on the
        /// configured POS address and port, passing each new channel to IncommingDeviceConnection.
        /// Only a failure in StartAccepting is caught; it is logged and reported as false.
        /// Exceptions from the first two steps propagate to the caller.
        /// </summary>
        public bool Initialize()
        {
            opiListener = new OpiListener();
 
            OpiSerializer.Initialize();
          
            try
            {
                opiListener.StartAccepting(posConfig.POSIpAddress, posConfig.POSIpPort, new IncommingConnection(IncommingDeviceConnection));
            }
            catch (Exception ex)
            {
                Session.AddText(SessionAction.SessionError, "Fout", ex.ToString()); 
                return false;
            }
            return true;
        }

        /// <summary>
        /// Dereferences the listener, so Initialize must have run first.
        /// </summary>
        public void Close()
        {
            opiListener.Close();
            timerOpiInterface.Stop();
            timerRepeatTransaction.Stop();
        }

        /// <summary>
        /// Channels the server opens get the same dispatcher as channels this class opens itself.
        /// </summary>
        private void IncommingDeviceConnection(OpiChannel channel)
        {
            channel.StartReceiving(new IncommingMessage(ProcessReceivedMessage));
        }

        /// <summary>
        /// Shows the result name, for example the text of the enum value, except that a successful
        /// login is shown as a fixed text.
        /// </summary>
        private void ProcessServiceResponse(ServiceResponse message)
        {
            timerOpiInterface.Enabled = false;
            string errorDescription = message.OverallResult.ToString();
            if ((message.RequestType == ServiceRequestType.Login) && (message.OverallResult == RequestResultType.Success))
            {
                errorDescription = "Login Success";
            }
            formPos.DisplayCardServiceResponse(errorDescription);
        }

        /// <summary>
        /// Messages of any other type are dropped without notice.
        /// </summary>
        private void ProcessReceivedMessage(OpiChannel channel, OpiHeader message)
        {
            if (message is CardServiceResponse)
            {
                ProcessCardServiceResponse(message as CardServiceResponse);
            }
            else if (message is DeviceRequest)
            {
                ProcessDeviceRequest(channel, message as DeviceRequest);
            }
            else if (message is ServiceResponse)
            {
                ProcessServiceResponse(message as ServiceResponse);
            }
            else if (message is DeviceResponse)
            {
                ProcessDeviceResponse(channel, message as DeviceResponse);
            }
        }

        /// <summary>
        /// Example: if the request in flight carries ID "42", a reply with ID "41" returns here
        /// untouched. A non-abort reply is also accepted when no card-service channel or request
        /// exists yet.
        /// </summary>
        private void ProcessCardServiceResponse(CardServiceResponse response)
        {
            // A response whose RequestID does not match the request in flight is ignored. A late
            // reply from an earlier request then cannot close the current one or restart the
            // repeat timer. An abort response is matched against the abort request only.
            if (((response.RequestType == CardRequestType.AbortRequest) &&
                 (channelAbort != null) &&
                 (channelAbort.CardServiceRequest.RequestID != response.RequestID)) ||
                ((response.RequestType != CardRequestType.AbortRequest) &&
                 (channelService != null) &&
                 (channelService.CardServiceRequest != null) &&
                 (channelService.CardServiceRequest.RequestID != response.RequestID)))
            {
                return;
            }

            timerOpiInterface.Enabled = false;

            // Same lock as the device paths, so the controller never handles two messages at once.
            lock (this)
            {
                formPos.PosController.ProcessCardServiceResponse(response);
            }

            if (posConfig.RepeatTransaction == true)
            {
                // The configuration holds seconds: a timeout of 5 becomes 5000 ms.
                timerRepeatTransaction.Interval = posConfig.RepeatTransactionTimeout * 1000;
                timerRepeatTransaction.Enabled = true;
            }
        }

        /// <summary>
        /// Prepares a Success reply that already carries the printer statuses, then lets the
        /// controller handle the request and fill in the reply. When the controller returns false,
        /// or throws, this method sends the prepared reply itself. When it returns true, nothing is
        /// sent here.
        /// </summary>
        private void ProcessDeviceRequest(OpiChannel channel, DeviceRequest deviceRequest)
        {
            timerOpiInterface.Stop();
            timerOpiInterface.Start();

            bool sendDefaultResponse = false;


            DeviceResponse response = deviceRequest.CreateResponse(RequestResultType.Success);
            // The ticket printer is read unconditionally, so it must exist; the journal printer
            // and electronic journal are optional.
            response.PrinterStatus = formPos.ticketPrinter.PrinterStatus();
            if (formPos.journalPrinter != null)
            {
                response.JournalPrinterStatus = (JournalPrinterStatus)formPos.journalPrinter.PrinterStatus();
            }
            if (formPos.eJournal != null)
            {
                response.EJournalStatus = formPos.eJournal.PrinterStatus();
            }
             
            try
            {
                lock (this)
                {
                    sendDefaultResponse = formPos.PosController.ProcessDeviceRequest(channel, deviceRequest, response);
                }
            }
            catch (Exception ex)
            {
                Session.AddText(SessionAction.SessionError, "Error processing DeviceRequest", ex.Message);    
                response.OverallResult = RequestResultType.Failure;
            }

            // This also runs after an exception in the controller, so the terminal then gets a
            // Failure reply.
            if (!sendDefaultResponse)
            {
                channel.SendResponse(response, posConfig.EditRequestMessages, formPos);
                // A device request that arrives on the current card-service channel leaves that
                // channel open for the rest of its exchange; any other channel is closed after the
                // reply.
                if (channel != channelService)
                {
                    channel.Close();
                }
            }
        }

        /// <summary>
        /// Passes only the reply's Input to the controller, then closes the channel once the
        /// controller returns.
        /// </summary>
        private void ProcessDeviceResponse(OpiChannel channel, DeviceResponse response)
        {
            timerOpiInterface.Stop();
            timerOpiInterface.Start();

            lock (this)
            {
                formPos.PosController.ProcessDeviceResponse(channel, response.Input);
            }

            channel.Close();
        }

        private void timerOpiInterface_Elapsed(object sender, ElapsedEventArgs e)
        {
        }

        /// <summary>
        /// Disables itself first, so each armed timer starts exactly one transaction. The amount
        /// steps up by one cent and wraps. Example: 0.99 becomes 1.00, which is kept because it is
        /// not above 1. The next step, 1.00, becomes 1.01 and wraps to 0.01.
        /// </summary>
        private void timerRepeatTransaction_Elapsed(object sender, ElapsedEventArgs e)
        {
            timerRepeatTransaction.Enabled = false;

            string currency;
            decimal amount; ;
            formPos.GetCurrencyAndAmount(out currency, out amount);

            amount += 0.01M;
            if (amount > 1M)
                amount = 0.01M;
            formPos.SetCurrencyAndAmount(currency, amount);

            formPos.PosController.StartTransaction(currency, amount);
        }
        public CardServiceRequest CreateCardServiceRequest(CardRequestType requestType)
        {
            return CreateCardServiceRequest(requestType, null);
        }
        /// <summary>
        /// Fills in the identity fields and POS data from the configuration and the form's
        /// printers. RequestID is left unset; SendCardServiceRequest assigns it. ClerkId must not
        /// be null, because its Length is read; an empty value is sent as null.
        /// </summary>
        public CardServiceRequest CreateCardServiceRequest(CardRequestType requestType, string applicationID)
        {
            CardServiceRequest message = new CardServiceRequest();
            message.POPID = posConfig.POPId;
            message.RequestType = requestType;
            message.WorkstationID = posConfig.WorkstationId;
            message.ApplicationID = applicationID;
            message.POSdata = new CardServiceRequestPOSdata();
            message.POSdata.POSTimeStamp = DateTime.Now;
            try
            {
                // Parsing ignores case. The Specified flag is set only after a successful parse,
                // so an unknown name leaves the language out of the message entirely.
                message.POSdata.LanguageCode = (LanguageCode)Enum.Parse(typeof(LanguageCode), posConfig.LanguageCode, true);
                message.POSdata.LanguageCodeSpecified = true;
            }
            catch
            {
                //languagecode not correct
            }
            message.POSdata.ShiftNumber = posConfig.ShiftNumber;
            message.POSdata.ClerkID = (posConfig.ClerkId.Length == 0 ? null : posConfig.ClerkId);

            if (posConfig.TicketPrintLocal)
            {
                message.POSdata.PrinterStatus = PrinterStatus.PrintLocal; ;
                if (posConfig.TicketPrintLocalHeader)
                {
                    // Copies the configured lines into new lists, so later edits to the
                    // configuration do not change a message already built.
                    message.POSdata.LocalPrinterTicketHeader = new List<PrinterTicketCustomTextLine>(posConfig.TicketPrintLocalHeaderLines);
                }
                if (posConfig.TicketPrintLocalFooter)
                {
                    message.POSdata.LocalPrinterTicketFooter = new List<PrinterTicketCustomTextLine>(posConfig.TicketPrintLocalFooterLines);
                }
            }
            else
            {
                message.POSdata.PrinterStatus = formPos.ticketPrinter.PrinterStatus();
            }
            message.POSdata.PrinterStatusSpecified = true;

            // Journal status is sent only when a journal printer is configured. If it prints
            // remotely but no printer object exists, the field stays unspecified.
            if (posConfig.JournalPrinter)
            {
                if (posConfig.JournalPrintLocal)
                {
                    message.POSdata.JournalPrinterStatus = JournalPrinterStatus.PrintLocal;
                    message.POSdata.JournalPrinterStatusSpecified = true;
                }
                else if (formPos.journalPrinter != null)
                {
                    message.POSdata.JournalPrinterStatusSpecified = true;
                    message.POSdata.JournalPrinterStatus = (JournalPrinterStatus)formPos.journalPrinter.PrinterStatus();
                }
            }
            if ((posConfig.EJournal) && (formPos.eJournal != null))
            {
                message.POSdata.EJournalStatusSpecified = true;
                message.POSdata.EJournalStatus = formPos.eJournal.PrinterStatus();
            }

            // The transaction-information flag is added for payments and pre-authorisations, or
            // for every request type when Its is set. Because Specified mirrors the value, a false
            // setting omits the field.
            if ((requestType == CardRequestType.CardPayment) ||
                (requestType == CardRequestType.CardPreAuthorisation) ||
                (posConfig.Its == true))
            {
                message.POSdata.RequestTransactionInformation = posConfig.RequestTransactionInfo;
                message.POSdata.RequestTransactionInformationSpecified = posConfig.RequestTransactionInfo;
            }
            return message;
        }

        /// <summary>
        /// Each holds the most recent channel of its kind and is replaced on every matching send;
        /// ProcessCardServiceResponse and IsPreAuthOpen read them.
        /// </summary>
        OpiChannel channelAbort;
        OpiChannel channelService;
        OpiChannel channelDeviceRequest;
        /// <summary>
        /// Bumps the counter, picks a channel, stamps the ID, opens a new controller session and
        /// sends. A non-abort request always gets a new card-service channel. An abort reuses the
        /// card-service channel when the configuration allows it and that channel has no response
        /// yet; otherwise it gets its own channel. Failures are logged and shown on the form, not
        /// rethrown.
        /// </summary>
        public void SendCardServiceRequest(CardServiceRequest cardServiceRequest)
        {
            try
            {
                try
                {
                    // The counter is kept as text: "41" becomes "42". If it does not parse, it
                    // stays unchanged and the request reuses the previous ID.
                    posConfig.RequestId = (long.Parse(posConfig.RequestId) + 1).ToString();
                }
                catch
                {
                    // too bad
                }
                OpiChannel channel;
                if (cardServiceRequest.RequestType != CardRequestType.AbortRequest)
                {
                    // Replacing the channel before sending means reply matching and IsPreAuthOpen
                    // follow the new request from here on.
                    channelService = new OpiChannel(OpiChannelType.CardService, "ChannelCardService");
                    channel = channelService;
                }
                else
                {
                    if ((posConfig.MidariaPosAbortOverCardServiceSocket == true) && (channelService != null) && (channelService.responseMessage == null))
                    {
                        channel = channelService;
                        if (posConfig.MidariaPosAbortOverCardServiceSocket == true)
                        {
                            // The abort channel now points at the same object as the card-service
                            // channel, so abort replies are matched through it.
                            channelAbort = channelService;
                        }
                    }
                    else
                    {
                        channelAbort = new OpiChannel(OpiChannelType.CardService, "ChannelAbort");
                        channel = channelAbort;
                    }
                }

                cardServiceRequest.RequestID = posConfig.RequestId;

                // Runs on both send paths, before the request leaves.
                formPos.PosController.StartNewSession();


                // The reused channel was already connected and receiving for the earlier request,
                // so only the send is needed here, and the interface timer is left as it was.
                if ((posConfig.MidariaPosAbortOverCardServiceSocket == true) && (cardServiceRequest.RequestType == CardRequestType.AbortRequest) && (channel == channelService))
                {
                    channel.SendRequest(cardServiceRequest, posConfig.EditRequestMessages, formPos);
                }
                else
                {
                    channel.Connect(posConfig.MIDARIAPosIpAddress, posConfig.MIDARIAPosIpPort);
                    channel.SendRequest(cardServiceRequest, posConfig.EditRequestMessages, formPos);
                    channel.StartReceiving(new IncommingMessage(ProcessReceivedMessage));
                    timerOpiInterface.Stop();
                    timerOpiInterface.Start();
                }
            }
            catch (SocketException ex)
            {
                Session.AddText(SessionAction.SessionError, "Could not connect to MIDARIAPos", ex.Message);  
                formPos.DisplayCardServiceResponse(ex.Message);
            }
            catch (Exception ex)
            {
                Session.AddText(SessionAction.SessionError, "SessionError", ex.Message);  
                formPos.DisplayCardServiceResponse(ex.Message);
            }
        }

        public void SendServiceRequest(ServiceRequestType requestType, string applicationID)
        {
            SendServiceRequest(requestType, applicationID, 0);
        }

        /// <summary>
        /// Mode 0 means no POS data is created here; the sender then adds default POS data.
        /// </summary>
        public void SendServiceRequest(ServiceRequestType requestType, string applicationID, int mode)
        {
            ServiceRequest message = new ServiceRequest();
            message.RequestType = requestType;
            message.ApplicationID = applicationID;

            if (requestType == ServiceRequestType.SendOfflineTransactions)
            {
                message.SendOfflineTransactionsModeSpecified = true;
                message.SendOfflineTransactionsMode = formPos.SendOfflineTransactionsMode;
            }
            // The agent is set only for the exact, case-sensitive application ID "eVoucher".
            if ((requestType == ServiceRequestType.OnlineAgent) && (applicationID == "eVoucher"))
            {
                message.Agent = AgentOnlineType.MobilePhonePrepaid;
                message.AgentSpecified = true;
            }
            if (mode != 0)
            {
                message.POSdata = new ServiceRequestPOSdata();
                message.POSdata.Mode = mode;
            }
            SendServiceRequest(message);
        }
        /// <summary>
        /// Like the card-service send, but every service request replaces the card-service channel.
        /// After it, reply matching and IsPreAuthOpen look at this channel instead of any earlier
        /// card request.
        /// </summary>
        public void SendServiceRequest(ServiceRequest serviceRequest)
        {
            try
            {
                try
                {
                    posConfig.RequestId = (long.Parse(posConfig.RequestId) + 1).ToString();
                }
                catch
                {
                    // too bad
                }
                serviceRequest.POPID = posConfig.POPId;
                serviceRequest.RequestID = posConfig.RequestId;
                serviceRequest.WorkstationID = posConfig.WorkstationId;
 
                if (serviceRequest.POSdata == null)
                {
                    serviceRequest.POSdata = new ServiceRequestPOSdata();
                }
                serviceRequest.POSdata.POSTimeStamp = DateTime.Now;
                // Marked as specified before parsing, because an unparsable language falls back to
                // English instead of being omitted.
                serviceRequest.POSdata.LanguageCodeSpecified = true;
                try
                {
                    serviceRequest.POSdata.LanguageCode = (LanguageCode)Enum.Parse(typeof(LanguageCode), posConfig.LanguageCode, true);
                }
                catch
                {
                    serviceRequest.POSdata.LanguageCode = LanguageCode.en;
                }
                serviceRequest.POSdata.ShiftNumber = posConfig.ShiftNumber;
                serviceRequest.POSdata.ClerkID = (posConfig.ClerkId.Length == 0 ? null : posConfig.ClerkId);
                 
                channelService = new OpiChannel(OpiChannelType.CardService, "ChannelService");
                
                channelService.Connect(posConfig.MIDARIAPosIpAddress, posConfig.MIDARIAPosIpPort);
                channelService.SendRequest(serviceRequest, posConfig.EditRequestMessages, formPos);
                channelService.StartReceiving(new IncommingMessage(ProcessReceivedMessage));
                timerOpiInterface.Stop();
                timerOpiInterface.Start();
            }
            catch (SocketException ex)
            {
                Session.AddText(SessionAction.SessionError, "Could not connect to MIDARIAPos", ex.Message);  
                formPos.DisplayCardServiceResponse(ex.Message);
            }
            catch (Exception ex)
            {
                Session.AddText(SessionAction.SessionError, "SessionError", ex.Message);  
                formPos.DisplayCardServiceResponse(ex.Message);
            }
        }

        /// <summary>
        /// Sends on its own channel and blocks the calling thread until one message arrives. A
        /// reply of any other type is turned into an exception, which the general handler logs and
        /// shows. A null return therefore means the request failed for any reason.
        /// </summary>
        public DeviceResponse SendDeviceRequestAndWaitOnResponse(DeviceRequest request)
        {
            try
            {
                try
                {
                    // Device requests are sent with a "P" prefix; the stored id stays numeric, so
                    // later requests keep counting from it.
                    posConfig.RequestId = (long.Parse(posConfig.RequestId) + 1).ToString();
                }
                catch
                {
                    // too bad
                }
                request.POPID = posConfig.POPId;
                // The counter itself stays numeric; the prefix is added only on the wire, so "42"
                // is sent as "P42".
                request.RequestID = "P" + posConfig.RequestId;
                request.WorkstationID = posConfig.WorkstationId;

                channelDeviceRequest = new OpiChannel(OpiChannelType.CardService, "ChannelDeviceRequest");

                channelDeviceRequest.Connect(posConfig.MIDARIAPosIpAddress, posConfig.MIDARIAPosIpPort);
                channelDeviceRequest.SendRequest(request, posConfig.EditRequestMessages, formPos);

                OpiHeader response = channelDeviceRequest.Receive(null);
                if (response is DeviceResponse)
                {
                    return response as DeviceResponse;
                }
                else
                {
                    throw new ApplicationException("Message not expected");
                }
            }
            catch (SocketException ex)
            {
                Session.AddText(SessionAction.SessionError, "Could not connect to MIDARIAPos", ex.Message);
                formPos.DisplayCardServiceResponse(ex.Message);
            }
            catch (Exception ex)
            {
                Session.AddText(SessionAction.SessionError, "SessionError", ex.Message);
                formPos.DisplayCardServiceResponse(ex.Message);
            }
            return null;
        }
    }
}
