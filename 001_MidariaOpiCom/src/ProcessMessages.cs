/*
 * Connects a point-of-sale client to a card terminal over OPI, building and sending card, service
 * and device requests and routing the terminal's responses and device requests back to the
 * IOpiClient. The constructor builds the channel factory from OpiCommConfig and creates the
 * communication object, whose SendCompleted, DeviceRequest and EditMessage events feed the Receive
 * handlers. Outgoing requests draw IDs from the shared static Sequence, and lastServiceRequest
 * holds the latest stored request so that card responses can be matched to it. A timeout timer is
 * restarted on each send and on device traffic, and is stopped when a response arrives. When
 * RepeatTransaction is configured, two more timers drive automatic repetition of card and service
 * requests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Midaria.OpiCom.Opi;
using Midaria.OpiCom.Interface;
using System.IO;
using Midaria.OpiCom.Utility;
using Midaria.OpiCom.Opi.Communication;
using System.Timers;
using Midaria.OpiCom.Entity;
using Midaria.OpiCom.Enums;
using Midaria.OpiCom.Opi.Channel;
using System.Net.Sockets;

namespace Midaria.OpiCom
{
    /// <summary>
    /// Event handlers and timer Elapsed callbacks run on threads other than the caller's, so the
    /// shared fields below can be read and written from several threads.
    /// </summary>
    public class ProcessMessages : IDisposable
    {
        /// <summary>
        /// Runs once, before the first instance is created or any static member is used, so request
        /// IDs start from the same base for every instance in the process.
        /// </summary>
        static ProcessMessages()
        {
            //Initialize the sequence for FIFO error handling
            Sequence.Initialize(Sequence.RequestId, 0);
        }

        public IOpiCommunication2 opiCommunication;
        private IOpiClient opiClient;
        private OpiCommConfig posConfig;

        private int numberOfAutoRepeatedTransactions = 0;
        /// <summary>
        /// Holds the latest card request (never an abort) or service request. Card responses are
        /// checked against its RequestID, and the service repeat timer resends it.
        /// </summary>
        private OpiHeader lastServiceRequest = null;
        private ProductSoldRecord[] soldproducts;
        /// <summary>
        /// Set only while a device request answered with a DeferredResponse is still waiting for
        /// SendDeviceResponse.
        /// </summary>
        private DeviceRequest lastReceivedDeviceRequest = null;

        /// <summary>
        /// Runs from the send of a request or the last device traffic until a response arrives. If
        /// it elapses, OpiTimeoutOccured is raised.
        /// </summary>
        private Timer timerOpiInterface;        
        /// <summary>
        /// Both repeat timers are created in every case, but their handlers and intervals are
        /// attached only when RepeatTransaction is set.
        /// </summary>
        private Timer timerRepeatCardServiceRequest;
        private Timer timerRepeatServiceRequest;       

        /// <summary>
        /// Creation failures from the factory are logged and rethrown, so no half-built instance is
        /// returned.
        /// </summary>
        public ProcessMessages(IOpiClient client, OpiCommConfig config)
        {
            this.opiClient = client;
            this.posConfig = config;

            var opiChannelFactory = new OpiChannelFactory
            {
                ClassicTerminalEndPoint = new Uri("opi://" + config.MIDARIAPosIpAddress + ":" + config.MIDARIAPosIpPort),
                ClassicExtendedHeader = config.ActiveOpiChannelMode == ChannelMode.FlatMode,
                HttpEndPoint = string.IsNullOrEmpty(config.HostHttpEndPoint)
                                   ? null
                                   : new Uri(config.HostHttpEndPoint),
                WorkstationId = config.WorkstationId,
                TerminalId = config.ModeHttpTerminalId,
            };
            opiChannelFactory.ActiveMode = config.ActiveOpiChannelMode;

            // A port number of 3 becomes "COM3". Zero or a negative number leaves the serial port
            // unset.
            if (config.Comport > 0)
            {
                opiChannelFactory.Comport = "COM" + config.Comport;
            }

            var communicationFactory = new OpiCommunication2Factory(opiChannelFactory, config);

            try
            {
                // Unregister from previous communication instance.
                if (opiCommunication != null)
                {
                    opiCommunication.SendCompleted -= ProcessReceivedServiceResponse;
                    opiCommunication.DeviceRequest -= ProcessDeviceRequest;
                    opiCommunication.EditMessage -= ProcessEditMessage;
                }

                // Create and register new communication instance.
                opiCommunication = communicationFactory.CreateInstance();
            }
            catch (Exception e)
            {
                Session.AddText(SessionAction.SessionError, "Fout", e.ToString());
                throw e;
            } 

            // Handlers are attached only after the communication object exists, so no event can
            // arrive before this point.
            opiCommunication.SendCompleted += ProcessReceivedServiceResponse;
            opiCommunication.DeviceRequest += ProcessDeviceRequest;
            opiCommunication.EditMessage += ProcessEditMessage;

            // The timeout is configured in seconds. System.Timers.Timer rejects an interval of
            // zero or less, so a timeout of 0 makes construction throw.
            timerOpiInterface = new Timer(posConfig.OpiInterfaceTimeout * 1000);
            timerOpiInterface.Elapsed += timerOpiInterface_Elapsed;

            timerRepeatCardServiceRequest = new Timer();
            timerRepeatServiceRequest = new Timer();

            // Starts as a fixed array of 18 empty slots. Callers may replace it through the
            // property.
            Soldproducts = new ProductSoldRecord[18];

            if (posConfig.RepeatTransaction)
            {
                timerRepeatCardServiceRequest.Elapsed += timerRepeatCardServiceRequest_Elapsed;
                // The same timeout, in seconds, is used as the delay before the next card repeat
                // and the next service repeat.
                timerRepeatCardServiceRequest.Interval = posConfig.RepeatTransactionTimeout * 1000;

                timerRepeatServiceRequest.Elapsed += timerRepeatServiceRequest_Elapsed;
                timerRepeatServiceRequest.Interval = posConfig.RepeatTransactionTimeout * 1000;
            }

            OpiSerializer.Initialize();
        }

        public ProductSoldRecord[] Soldproducts
        {
            get { return this.soldproducts; }
            set { this.soldproducts = value; }
        }

        /// <summary>
        /// Receives a copy of each outgoing raw message by reference. It may change the bytes or
        /// replace the array, and the result is what gets sent.
        /// </summary>
        public delegate void EditOpiMessageDelegate(ref byte[] message);
        public EditOpiMessageDelegate EditOpiMessage;

       
        public  delegate void SignalDelegate();
        /// <summary>
        /// Raised when the card repeat delay elapses. It fires at most once per enabling of the
        /// timer, because the handler disables the timer afterwards.
        /// </summary>
        public event SignalDelegate CardServiceRequestTimedOut;
        

        public delegate void CardServiceRequestErrorOccurredDelegate(string errorMessage);
        /// <summary>
        /// Raised when sending a card, service or synchronous device request throws. The argument
        /// is the exception message.
        /// </summary>
        public event CardServiceRequestErrorOccurredDelegate CardServiceRequestErrorOccured;

        public delegate void OpiTimeoutOccuredDelegate();
        public event OpiTimeoutOccuredDelegate OpiTimeoutOccured;

        /// <summary>
        /// When set, the next matching card response stops card repeats and clears the flag again.
        /// </summary>
        public bool stopRepeatTransaction;
        
        /// <summary>
        /// True only while communication is active and the stored request is a pre-authorisation
        /// card request. Sending an abort or a service request replaces the stored request, which
        /// makes this false.
        /// </summary>
        public bool IsPreAuthOpen
        {
            get
            {
                return opiCommunication.IsActive && lastServiceRequest is CardServiceRequest && ((CardServiceRequest)lastServiceRequest).RequestType == CardRequestType.CardPreAuthorisation;
            }
        }

        /// <summary>
        /// Only the communication object is closed. The timers keep running until Dispose.
        /// </summary>
        public void Close()
        {
            opiCommunication.Close();
        }

        #region Receive

        /// <summary>
        /// Handles every completed send. The repeat bookkeeping runs first, then HTTP result
        /// handling, then dispatch by response type.
        /// </summary>
        private void ProcessReceivedServiceResponse(object sender, OpiMessageArgs args)
        {
            var transactionResponse = args.Message;

            // Card responses are counted here, before ProcessCardServiceResponse compares
            // RequestIDs, so a response that is ignored later still counts.
            if (posConfig.RepeatTransaction)
            {
                if (transactionResponse is CardServiceResponse)
                {
                    this.numberOfAutoRepeatedTransactions++;

                    // With RepeatTransactionMaxCount 3, the first two responses (count 1, 2)
                    // enable the repeat timer. The third (count 3) disables it and resets the
                    // count to 0.
                    if (this.numberOfAutoRepeatedTransactions >= posConfig.RepeatTransactionMaxCount)
                    {
                        timerRepeatCardServiceRequest.Enabled = false;
                        numberOfAutoRepeatedTransactions = 0;
                    }
                    else
                    {
                        timerRepeatCardServiceRequest.Enabled = true;
                    }
                }
                else if (transactionResponse is ServiceResponse)
                {
                    timerRepeatServiceRequest.Enabled = true;
                }
            }

            // In HTTP mode the client gets the HttpResult carried by a channel exception, or else
            // the one in ExtendedArgs. The latter can be null when ExtendedArgs holds no
            // HttpResult.
            if (posConfig.ActiveOpiChannelMode == ChannelMode.Http)
            {
                var httpOpiChannelException = args.Exception as HttpOpiChannelException;
                if (httpOpiChannelException != null)
                {
                    this.ProcessHttpResponse(httpOpiChannelException.HttpResult);
                }
                else
                {
                    this.ProcessHttpResponse(args.ExtendedArgs as HttpResult);
                }
            }

            // A card response is matched before the generic service response branch. Any other
            // message type is not dispatched.
            if (transactionResponse is CardServiceResponse)
            {
                ProcessCardServiceResponse((CardServiceResponse)(transactionResponse));
            }
            else if (transactionResponse is ServiceResponse)
            {
                ProcessServiceResponse((ServiceResponse)(transactionResponse));
            }
            else if (transactionResponse is DeviceResponse)
            {
                ProcessDeviceResponse((DeviceResponse)(transactionResponse));
            }
        }

        /// <summary>
        /// A received HTTP result ends the wait, so the timeout timer is stopped before the client
        /// sees it.
        /// </summary>
        private void ProcessHttpResponse(HttpResult httpResult)
        {
            timerOpiInterface.Enabled = false;
            this.opiClient.ProcessHttpResponse(httpResult);
        }

        private void ProcessServiceResponse(ServiceResponse message)
        {
            timerOpiInterface.Enabled = false;

            this.opiClient.ProcessServiceResponse(message);
        }

        /// <summary>
        /// Drops a response whose RequestID differs from the stored request. A dropped response
        /// also leaves the timeout timer running. If nothing is stored (after an abort), every
        /// response passes.
        /// </summary>
        private void ProcessCardServiceResponse(CardServiceResponse response)
        {
            // For example, with request "7" stored, a late response "6" returns here and the
            // client never sees it.
            if (lastServiceRequest != null && lastServiceRequest.RequestID != response.RequestID)
            {
                return;
            }

            // The file name is relative, so it is written into the process's current directory and
            // overwritten on each failure.
            if (response.OverallResult != RequestResultType.Success && posConfig.StopRepeatAfterError)
            {
                timerRepeatCardServiceRequest.Enabled = false;
                System.IO.File.WriteAllText("repeat_error.info", "Number of transactions done in this PayClient instance: " + numberOfAutoRepeatedTransactions + 
                    "\r\n\r\nNOTE: Pressing abort button also counts as transaction!");
            }

            if (stopRepeatTransaction)
            {
                timerRepeatCardServiceRequest.Enabled = false;
                stopRepeatTransaction = false;
            }

            timerOpiInterface.Enabled = false;

            // Uses the same lock as ProcessDeviceRequest, so the client never handles a card
            // response and a device request at the same time from two threads.
            lock (this)
            {
                this.opiClient.ProcessCardServiceResponse(response);
            }
        }

        /// <summary>
        /// Only card repeats are stopped. The service repeat timer is not affected.
        /// </summary>
        public void StopRepeatingTransaction()
        {
            if (posConfig.RepeatTransaction)
                timerRepeatCardServiceRequest.Enabled = false;
        }

        /// <summary>
        /// Answers a device request from the terminal. It fills in device statuses, lets the client
        /// change or replace the response, and returns it through args.
        /// </summary>
        private void ProcessDeviceRequest(object sender, DeviceRequestArgs args)
        {
            // Stop followed by Start restarts the timeout from zero, so a device request extends
            // the wait for the card response.
            timerOpiInterface.Stop();
            timerOpiInterface.Start();

            // Only one deferred device request is tracked at a time. A new one replaces it, and
            // the older one can no longer be answered through SendDeviceResponse.
            if (lastReceivedDeviceRequest != null)
            {
                Session.AddText(SessionAction.SessionError, "Error processing DeviceRequest",
                    string.Format("Receiving second device request before current request {0} has been answered, last request has been thrown away, continued with new request",
                    lastReceivedDeviceRequest.RequestID));

                lastReceivedDeviceRequest = null;
            }

            // The response starts as a success, so it is returned as a success unless the client
            // or the catch below changes it.
            DeviceResponse response = args.Request.CreateResponse(RequestResultType.Success);

            // GetDeviceStatus returns an Enum or null. The cast to object gives both sides of ??
            // one type, and null falls back to Available before unboxing to the status type.
            response.PrinterStatus = (PrinterStatus)(this.opiClient.GetDeviceStatus(DeviceType.Printer) ?? (object)PrinterStatus.Available);
            response.JournalPrinterStatus = (JournalPrinterStatus)(this.opiClient.GetDeviceStatus(DeviceType.JournalPrinter) ?? (object)JournalPrinterStatus.Available);
            response.EJournalStatus = (EJournalStatus)(this.opiClient.GetDeviceStatus(DeviceType.EJournal) ?? (object)EJournalStatus.Available);

            try
            {
                lock (this)
                {
                    response = this.opiClient.ProcessDeviceRequest(args.OpiChannel, args.Request, response);
                }
            }
            catch (Exception e)
            {
                // If the client throws, the prepared response is still sent, now marked as a
                // failure.
                Session.AddText(SessionAction.SessionError, "Error processing DeviceRequest", e.Message);
                response.OverallResult = RequestResultType.Failure;
            }

            // The response is always handed back, even a DeferredResponse. Recording the request
            // afterwards lets the client answer it later through SendDeviceResponse.
            args.SetResponse(response);
            if (response is DeferredResponse)
            {
                lastReceivedDeviceRequest = args.Request;
            }
        }

        /// <summary>
        /// Does nothing unless EditRequestMessages is set and a handler is assigned.
        /// </summary>
        private void ProcessEditMessage(object sender, OpiEditMessageArgs args)
        {
            if (posConfig.EditRequestMessages && EditOpiMessage != null)
            {
                // The handler works on a clone, and whatever array it leaves in input becomes the
                // new message.
                byte[] input = (byte[])args.Message.Clone();
                EditOpiMessage(ref input);
                args.Message = input;
            }
        }

        /// <summary>
        /// Device responses pass on only their Input to the client. They restart the timeout
        /// instead of stopping it.
        /// </summary>
        private void ProcessDeviceResponse(DeviceResponse response)
        {
            timerOpiInterface.Stop();
            timerOpiInterface.Start();

            this.opiClient.ProcessDeviceResponse(response.Input);
        }


        //Timers
        private void timerOpiInterface_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Fires after the configured number of seconds with no response, device request or
            // device response since the last restart.
            Session.AddText(SessionAction.SessionError, "OPI Timer event", "No response on previous timeout received");

            if(OpiTimeoutOccured != null)
                OpiTimeoutOccured();

            // AutoReset is left at its default of true, so without this stop the timeout would
            // fire again every interval.
            timerOpiInterface.Stop();
        }


        /// <summary>
        /// Resends the stored request if it is a service request. SendServiceRequest gives it a new
        /// RequestID and timestamp, and the next ServiceResponse re-enables this timer. Unlike card
        /// repeats, these resends are not counted.
        /// </summary>
        private void timerRepeatServiceRequest_Elapsed(object sender, ElapsedEventArgs e)
        {
            (sender as Timer).Enabled = false;

            if (this.lastServiceRequest is ServiceRequest)
            {
                SendServiceRequest((ServiceRequest)this.lastServiceRequest);
            }
        }

        /// <summary>
        /// Only notifies subscribers. Starting the next card transaction is left to them.
        /// </summary>
        private void timerRepeatCardServiceRequest_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (CardServiceRequestTimedOut != null)
                CardServiceRequestTimedOut();

            (sender as Timer).Enabled = false;
        }

        #endregion


        #region Send

        #region Card Service
        /// <summary>
        /// Builds a card request without sending it. RequestID is assigned later by
        /// SendCardServiceRequest.
        /// </summary>
        public CardServiceRequest CreateCardServiceRequest(CardRequestType requestType, LanguageCode? language, TransactionMetadata transMeta)
        {
            return CreateCardServiceRequest(requestType, language, transMeta, null);
        }

        public CardServiceRequest CreateCardServiceRequest(CardRequestType requestType, LanguageCode? language, TransactionMetadata transMeta, string applicationID)
        {
            var request = new CardServiceRequest();

            request.POPID = posConfig.POPId;
            request.RequestType = requestType;
            request.WorkstationID = posConfig.WorkstationId;

            request.ApplicationID = applicationID;

            // A device channel is added only when host or port is configured, and each part only
            // if it is non-empty.
            if ((posConfig.Host != "") || (posConfig.PortNumber != ""))
            {
                request.DeviceChannel = new CardServiceRequestDeviceChannel();

                if (posConfig.Host != "")
                {
                    request.DeviceChannel.Host = posConfig.Host;
                }
                if (posConfig.PortNumber != "")
                {
                    request.DeviceChannel.PortNumber = posConfig.PortNumber;
                }
            }

            request.POSdata = new CardServiceRequestPOSdata();
            request.POSdata.POSTimeStamp = DateTime.Now;
            request.POSdata.RequestFullPANSpecified = posConfig.RequestFullPAN;
            request.POSdata.RequestFullPAN = posConfig.RequestFullPAN;
            request.POSdata.RequestTokenSpecified = posConfig.RequestCardToken;
            request.POSdata.RequestToken = posConfig.RequestCardToken;
            request.POSdata.RequestReceiptHeaderSpecified = posConfig.RequestReceiptHeader;
            request.POSdata.RequestReceiptHeader = posConfig.RequestReceiptHeader;

            // An explicit language wins. Otherwise the configured code is parsed ignoring case, so
            // "EN" becomes LanguageCode.en. If parsing fails, the language is left unspecified
            // rather than set to a default.
            if (language != null && language.HasValue)
            {
                request.POSdata.LanguageCode = language.Value;
                request.POSdata.LanguageCodeSpecified = true;
            }
            else if (!string.IsNullOrEmpty(posConfig.LanguageCode))
            {
                try
                {
                    request.POSdata.LanguageCode =
                        (LanguageCode)Enum.Parse(typeof(LanguageCode), posConfig.LanguageCode, true);
                    request.POSdata.LanguageCodeSpecified = true;
                }
                catch (Exception)
                {
                    //do not set language mode
                }
            }


            // transMeta must not be null. A missing shift number is sent as an empty string, while
            // a missing clerk ID stays null.
            request.POSdata.ShiftNumber = transMeta.ShiftNumber.HasValue ? transMeta.ShiftNumber.ToString() : "";
            request.POSdata.ClerkID = transMeta.ClerkId.HasValue ? transMeta.ClerkId.ToString() : null;
            

            // Header and footer lines are copied into new lists, so later changes to the
            // configured lines do not affect this request.
            if (posConfig.TicketPrintLocal)
            {
                request.POSdata.PrinterStatus = PrinterStatus.PrintLocal;

                if (posConfig.TicketPrintLocalHeader)
                {
                    request.POSdata.LocalPrinterTicketHeader = new List<PrinterTicketCustomTextLine>(posConfig.TicketPrintLocalHeaderLines);
                }

                if (posConfig.TicketPrintLocalFooter)
                {
                    request.POSdata.LocalPrinterTicketFooter = new List<PrinterTicketCustomTextLine>(posConfig.TicketPrintLocalFooterLines);
                }
            }
            else
            {
                // When printing is not local, a client that reports no printer status sends the
                // default (Available); the status is always marked as specified.
                request.POSdata.PrinterStatus = ((PrinterStatus?)this.opiClient.GetDeviceStatus(DeviceType.Printer)).GetValueOrDefault();
            }
            request.POSdata.PrinterStatusSpecified = true;

            // The journal printer status is queried even when local printing is configured. The
            // local setting wins, and otherwise a null status leaves the field unspecified.
            if (posConfig.JournalPrinter)
            {
                Enum journalPrinterStatus = this.opiClient.GetDeviceStatus(DeviceType.JournalPrinter);
                if (posConfig.JournalPrintLocal)
                {
                    request.POSdata.JournalPrinterStatusSpecified = true;
                    request.POSdata.JournalPrinterStatus = JournalPrinterStatus.PrintLocal;
                }
                else if (journalPrinterStatus != null)
                {
                    request.POSdata.JournalPrinterStatusSpecified = true;
                    request.POSdata.JournalPrinterStatus = (JournalPrinterStatus)journalPrinterStatus;
                }
            }

            // The electronic journal status is included only when the feature is configured and
            // the client reports a status.
            if (posConfig.EJournal)
            {
                Enum eJournalStatus = this.opiClient.GetDeviceStatus(DeviceType.EJournal);
                if (eJournalStatus != null)
                {
                    request.POSdata.EJournalStatusSpecified = true;
                    request.POSdata.EJournalStatus = (EJournalStatus)eJournalStatus;
                }
            }

            // Payments and pre-authorisations always follow RequestTransactionInfo. Other request
            // types do so only when Its is set. Specified mirrors the value, so a false setting
            // marks the field as not specified.
            switch (requestType)
            {
                case CardRequestType.CardPayment:
                case CardRequestType.CardPreAuthorisation:
                    request.POSdata.RequestTransactionInformation = posConfig.RequestTransactionInfo;
                    request.POSdata.RequestTransactionInformationSpecified = posConfig.RequestTransactionInfo;
                    break;
                default:
                    if (posConfig.Its)
                    {
                        request.POSdata.RequestTransactionInformation = posConfig.RequestTransactionInfo;
                        request.POSdata.RequestTransactionInformationSpecified = posConfig.RequestTransactionInfo;
                    }
                    break;
            }

            // Enabled and Disabled send an explicit true or false. Any other mode leaves
            // IncludeFlexo unspecified.
            switch(posConfig.IncludeFlexo)
            {
                case IncludeFlexoMode.Enabled:
                    request.POSdata.IncludeFlexo = true;
                    request.POSdata.IncludeFlexoSpecified = true;
                    break;
                case IncludeFlexoMode.Disabled:
                    request.POSdata.IncludeFlexo = false;
                    request.POSdata.IncludeFlexoSpecified = true;
                    break;
                default:
                    request.POSdata.IncludeFlexo = false;
                    request.POSdata.IncludeFlexoSpecified = false;
                    break;
            }

            return request;
        }

        /// <summary>
        /// Errors are logged and reported through CardServiceRequestErrorOccured, not thrown to the
        /// caller.
        /// </summary>
        public void SendCardServiceRequest(CardServiceRequest cardServiceRequest)
        {
            try
            {
                // Each send draws a fresh ID from the shared sequence, so a resent request object
                // gets a new ID as well.
                cardServiceRequest.RequestID = Sequence.Next(Sequence.RequestId).ToString();

                //Only start new session for new transactions, not for repeating the last one
                this.opiClient.StartNewSession();

                // Storing nothing for an abort means responses after an abort are not filtered by
                // ID, and IsPreAuthOpen becomes false.
                this.lastServiceRequest = null; //Abort request is never stored, only transaction request is stored, to be able to compare responses
                if (cardServiceRequest.RequestType != CardRequestType.AbortRequest)
                    this.lastServiceRequest = cardServiceRequest;

                opiCommunication.SendAsync(cardServiceRequest);

                // The timeout is restarted only after SendAsync returns. If the send throws, the
                // timer keeps its previous state.
                timerOpiInterface.Stop();
                timerOpiInterface.Start();

            }
            catch (SocketException se)
            {
                // Socket failures and other exceptions are logged under different titles but
                // reported the same way.
                Session.AddText(SessionAction.SessionError, "Could not connect to MIDARIAPos", se.Message);

                if (this.CardServiceRequestErrorOccured != null)
                    this.CardServiceRequestErrorOccured(se.Message);
            }
            catch (Exception e)
            {
                Session.AddText(SessionAction.SessionError, "SessionError", e.Message);
                
                if (this.CardServiceRequestErrorOccured != null)
                    this.CardServiceRequestErrorOccured(e.Message);
            }
        }

        #endregion

        #region Service
        /// <summary>
        /// These overloads pass null for the log-off mode and the offline-transactions mode, which
        /// leaves those fields unset.
        /// </summary>
        public void SendServiceRequest(ServiceRequestType requestType, TransactionMetadata transMeta, string applicationID)
        {
            SendServiceRequest(requestType, transMeta, applicationID, null);
        }

        public void SendServiceRequest(ServiceRequestType requestType, TransactionMetadata transMeta, string applicationID, int? logOffMode)
        {
            SendServiceRequest(requestType, transMeta, applicationID, logOffMode, null);
        }

        public void SendServiceRequest(ServiceRequestType requestType, TransactionMetadata transMeta, string applicationID, int? logOffMode, SendOfflineTransactionsMode? offlineTransactionsMode)
        {
            ServiceRequest request = new ServiceRequest();
            request.RequestType = requestType;
            request.ApplicationID = applicationID;

            // The offline-transactions mode is used only for SendOfflineTransactions requests that
            // supply a value. For other types it is ignored.
            if (requestType == ServiceRequestType.SendOfflineTransactions && offlineTransactionsMode != null && offlineTransactionsMode.HasValue)
            {
                request.SendOfflineTransactionsModeSpecified = true;
                request.SendOfflineTransactionsMode = offlineTransactionsMode.Value;
            }

            

            // Only the OnlineAgent type with the exact, case-sensitive application ID "eVoucher"
            // sets the agent.
            if (requestType == ServiceRequestType.OnlineAgent && applicationID == "eVoucher")
            {
                request.Agent = AgentOnlineType.MobilePhonePrepaid;
                request.AgentSpecified = true;
            }

            request.POSdata = new ServiceRequestPOSdata();

            // The mode is set only for Logoff requests. A mode passed with any other type is
            // ignored.
            if (requestType == ServiceRequestType.Logoff)
            {
                    if (logOffMode != null && logOffMode.HasValue)
                    {
                        request.POSdata.Mode = logOffMode;
                    }                         
            }

            request.POSdata.ShiftNumber = transMeta.ShiftNumber.HasValue ? transMeta.ShiftNumber.ToString() : "";
            request.POSdata.ClerkID = transMeta.ClerkId.HasValue ? transMeta.ClerkId.ToString() : null;

            
            SendServiceRequest(request);
        }

        /// <summary>
        /// Fills in the common fields and sends the request. This is also the path the service
        /// repeat timer uses, so the same request object is updated in place on each resend.
        /// </summary>
        public void SendServiceRequest(ServiceRequest serviceRequest)
        {
            try
            {
                serviceRequest.POPID = posConfig.POPId;
                serviceRequest.RequestID = Sequence.Next(Sequence.RequestId).ToString();
                serviceRequest.WorkstationID = posConfig.WorkstationId;

                // Applies the same device-channel rule as CreateCardServiceRequest, and it
                // replaces any channel already on the request.
                if ((posConfig.Host != "") || (posConfig.PortNumber != ""))
                {
                    serviceRequest.DeviceChannel = new CardServiceRequestDeviceChannel();

                    if (posConfig.Host != "")
                    {
                        serviceRequest.DeviceChannel.Host = posConfig.Host;
                    }
                    if (posConfig.PortNumber != "")
                    {
                        serviceRequest.DeviceChannel.PortNumber = posConfig.PortNumber;
                    }
                }


                if (serviceRequest.POSdata == null)
                    serviceRequest.POSdata = new ServiceRequestPOSdata();

                serviceRequest.POSdata.POSTimeStamp = DateTime.Now;
                serviceRequest.POSdata.LanguageCodeSpecified = true;

                // Unlike card requests, the language is always marked specified. A missing or
                // unparseable configured code falls back to English.
                try
                {
                    serviceRequest.POSdata.LanguageCode =
                        (LanguageCode)Enum.Parse(typeof(LanguageCode), posConfig.LanguageCode, true);
                }
                catch
                {                    
                    serviceRequest.POSdata.LanguageCode = LanguageCode.en;
                }

                // Storing a service request replaces any stored card request, so card responses to
                // earlier card requests are dropped afterwards.
                this.lastServiceRequest = serviceRequest;

                opiCommunication.SendAsync(serviceRequest);
                
                timerOpiInterface.Stop();
                timerOpiInterface.Start();
            }
            catch (SocketException se)
            {
                Session.AddText(SessionAction.SessionError, "Could not connect to MIDARIAPos", se.Message);

                if (this.CardServiceRequestErrorOccured != null)
                    this.CardServiceRequestErrorOccured(se.Message);
            }
            catch (Exception e)
            {
                Session.AddText(SessionAction.SessionError, "SessionError", e.Message);

                if (this.CardServiceRequestErrorOccured != null)
                    this.CardServiceRequestErrorOccured(e.Message);
            }
           
        }
        #endregion

        #region Device

        /// <summary>
        /// Reuses the current sequence value without advancing it. If the last request was 12, this
        /// sends "P12". POPID and workstation are not set, the timeout is not restarted, and
        /// exceptions reach the caller.
        /// </summary>
        public void SendDeviceRequest(DeviceRequest request)
        {
            request.RequestID = "P" + Sequence.Last(Sequence.RequestId);
            opiCommunication.SendAsync(request);
        }

        /// <summary>
        /// Answers the device request held from a DeferredResponse. IDs must match exactly. On a
        /// mismatch the request stays pending, and after a successful send it is cleared.
        /// </summary>
        public void SendDeviceResponse(DeviceResponse response)
        {
            if (lastReceivedDeviceRequest != null)
            {
                if (response.RequestID == lastReceivedDeviceRequest.RequestID)
                {
                    opiCommunication.SendDeviceResponse(response);
                    lastReceivedDeviceRequest = null;
                }
                else
                {
                    Session.AddText(SessionAction.SessionError, "SendServiceResponse: Cannot send device response", "No request id's do not match");
                }
            }
            else
            {
                Session.AddText(SessionAction.SessionError, "SendServiceResponse: Cannot send device response", "No request available to respond to");
            }
        }

        /// <summary>
        /// Blocks for up to five seconds for the terminal's reply. Any exception is logged,
        /// reported through CardServiceRequestErrorOccured, and turned into a null result.
        /// </summary>
        public DeviceResponse SendDeviceRequestAndWaitOnResponse(DeviceRequest request)
        {
            try
            {
                request.POPID = posConfig.POPId;
                // Advances the sequence. If the last value was 12, this sends "P13" and the next
                // card or service request gets 14.
                request.RequestID = "P" + Sequence.Next(Sequence.RequestId);
                request.WorkstationID = posConfig.WorkstationId;

                return opiCommunication.SendReceiveDeviceMessage(request, TimeSpan.FromSeconds(5));
            }
            catch (SocketException se)
            {
                Session.AddText(SessionAction.SessionError, "Could not connect to MIDARIAPos", se.Message);

                if (this.CardServiceRequestErrorOccured != null)
                    this.CardServiceRequestErrorOccured(se.Message);
            }
            catch (Exception e)
            {
                Session.AddText(SessionAction.SessionError, "SessionError", e.Message);

                if (this.CardServiceRequestErrorOccured != null)
                    this.CardServiceRequestErrorOccured(e.Message);
            }

            return null;
        }

        /// <summary>
        /// The timeout is restarted before sending, so it runs even if the send fails.
        /// </summary>
        public void SendFreeRequest()
        {   
            timerOpiInterface.Stop();
            timerOpiInterface.Start();

            opiCommunication.SendFreeRequest();
        }

        #endregion

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The timers are disposed only when a communication object exists. The constructor either
        /// sets it or throws, so every constructed instance reaches this branch.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // The communication object and the timers are disposed, so no timeout fires afterwards.
            if (disposing && this.opiCommunication != null)
            {
                this.opiCommunication.Dispose();
                timerOpiInterface.Dispose();
                timerRepeatCardServiceRequest.Dispose();
                timerRepeatServiceRequest.Dispose();
            }
        }

        #endregion
    }
}
