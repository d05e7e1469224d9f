/*
 * Drives the POS side of OPI messaging for a payment client. The controller turns the cashier's
 * chosen transaction type, currency and amount into card service requests and passes them to a
 * ProcessMessages instance, created in Initialize or on demand. ProcessMessages calls back into
 * the IOpiClient methods here when responses and device requests arrive. Device output is routed
 * by target to the form's ticket printer, journal printer, electronic journal, cashier display or
 * a customer display, and signature or identification demands are collected as flags in a
 * UserRequests object that a dialog then shows. Initialize must run before RepeatTransaction,
 * Reprint, SendFreeRequest or StopRepeatTransaction, which use the instance without creating it,
 * and StartNewSession must run before output device requests set their flags.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Midaria.OpiCom;
using Midaria.OpiCom.Entity;
using Midaria.OpiCom.Interface;
using Midaria.OpiCom.Opi;
using Midaria.OpiCom.Opi.Channel;
using Midaria.OpiCom.Utility;
using PayClient.Config;
using PayClient.Forms;
using PayClient.UserControls;

namespace PayClient.Controllers
{
    /// <summary>
    /// Pos Controller
    /// The Pos controller is the controller for the UserControlPos. Each Pos provider should implement one UserControlPos,
    /// that implements the specific initializing for that Pos payment provider.
    /// One implementation of the PosController should be coded for each new payment provider. This PosController should
    /// implement all the business rules
    /// </summary>
    public abstract partial class PosController : IOpiClient
    {
        #region Constructor and Destructor
        /// <summary>
        /// PosController Constructor
        /// </summary>
        /// <param name="formPos">The PayClient form</param>
        /// <param name="posConfig">The OPI pos configuration</param>
        /// <param name="payClientConfig">The PayClient configuration</param>
        public PosController(FormPos formPos, OpiCommConfig posConfig, PayClientConfig payClientConfig)
        {
            // Only the references are stored here and no ProcessMessages instance is created, so
            // Initialize or StartTransaction's on-demand creation must happen before any OPI
            // message can be sent.
            _formPos = formPos;
            _posConfig = posConfig;
            _payClientConfig = payClientConfig;
        }

        // The class which implements payment provider specific user controls and code for handling OPI request
        // and OPI response messages.
        public abstract UserControlPos UserControlPos { get; }
        
        /// <summary>
        /// Set processing messages to false and close them.
        /// </summary>
        public void Close()
        {
            // Close the respective communications stacks.
            if (ProcessMessages != null)
            {
                // Close shuts the instance down but leaves the field holding it, so
                // ProcessMessages still returns a non-null object afterwards; SetConfiguration is
                // the path that also sets the field to null.
                _processMessages.Close();
            }
        }
        #endregion
        #region Properties

        // Define the TransactionType property. We could define the type of transaction that is to be 
        // executed at this time.
        public virtual TransactionType TransactionType
        {
            get
            {
                return transactionType;
            }

            // Every assignment first resets all panels to one fixed baseline and then adjusts them
            // per type, so switching from Cancellation to Payment hides the STAN and reverse-last
            // panels again without the setter tracking the previous type.
            set
            {
                // If there is den UserControlPos, set query if to displauy certain controls.
                var additionalOptions = UserControlPos.AdditionalTransactionOptions;
                // When the provider's user control has no additional options panel, the whole
                // switch is skipped, so any value, including one with no case below, is stored
                // without the out-of-range check.
                if (additionalOptions != null)
                {
                    // Default, make all visible. Overrule below.
                    additionalOptions.pnlAcquirerDiscretionaryData.Visible = true;
                    additionalOptions.pnlAuthorisationCode.Visible = true;
                    additionalOptions.pnlStanCode.Visible = false;
                    additionalOptions.pnlManualPan.Visible = true;
                    additionalOptions.pnlMerchantReference.Visible = true;
                    additionalOptions.pnlVoiceReferral.Visible = true;
                    additionalOptions.pnlValidationMode.Visible = false;
                    additionalOptions.pnlEp2.Visible = _payClientConfig.IsEp2Terminal(); //Only used for Ingenico EP2 terminals.
                    additionalOptions.pnlToken.Visible = false;
                    additionalOptions.pnlReservationAdjustment.Visible = false;
                    additionalOptions.pnlDCCCurrency.Visible = false;
                    // The EP2 group box follows the EP2 panel's visibility, while the EP2
                    // sub-groups stay hidden until a case below turns on the ones that match the
                    // chosen type.
                    additionalOptions.grpbEp2.Visible = additionalOptions.pnlEp2.Visible;
                    additionalOptions.pnlEp2CashBackAmount.Visible = false;
                    additionalOptions.grpbEp2Sale.Visible = false;
                    additionalOptions.grpbEp2Reservation.Visible = false;
                    additionalOptions.grpbEp2Common.Visible = false;
                    additionalOptions.grpbEp2CancelReservation.Visible = false;
                    additionalOptions.pnlReverseLast.Visible = false;
                    additionalOptions.pnlRequestToken.Visible = false;
                    // Amount entry is switched back on here because CancelReservation,
                    // BalanceInquiry and ActivateCard disable it, and nothing else in the setter
                    // turns it back on.
                    FormPos.txtAmount.Enabled = true;
                    switch (value)
                    {
                        case TransactionType.Reservation:
                        {
                            // On EP2 terminals a reservation shows only the EP2 reservation and
                            // common groups; on other terminals it shows the token, reservation
                            // adjustment and DCC currency panels instead and hides voice referral.
                            if (_payClientConfig.IsEp2Terminal())
                            {
                                additionalOptions.grpbEp2Reservation.Visible = true;
                                additionalOptions.grpbEp2Common.Visible = true;
                            }
                            else
                            {
                                additionalOptions.pnlToken.Visible = true;
                                additionalOptions.pnlReservationAdjustment.Visible = true;
                                additionalOptions.pnlDCCCurrency.Visible = true;  
                                additionalOptions.pnlVoiceReferral.Visible = false;
                            }
                            break;
                        }
                        // PreAuthorisation, ReservationAdjustment and Load keep the baseline
                        // layout unchanged.
                        case TransactionType.PreAuthorisation:
                        {
                            break;
                        }
                        case TransactionType.ReservationAdjustment:
                        {
                            break;
                        }
                        case TransactionType.Payment:
                        {
                            // EP2 payments add the cash-back amount with the sale and common
                            // groups; other terminals get the token and DCC currency panels.
                            if (_payClientConfig.IsEp2Terminal())
                            {
                                additionalOptions.pnlEp2CashBackAmount.Visible = true;
                                additionalOptions.grpbEp2Sale.Visible = true;
                                additionalOptions.grpbEp2Common.Visible = true;
                            }
                            else
                            {
                                additionalOptions.pnlToken.Visible = true;
                                additionalOptions.pnlDCCCurrency.Visible = true;
                            }
                            break;
                        }
                        // Refund, Consultation and Validity share one layout, which replaces the
                        // authorisation code and voice referral fields with the validation mode
                        // panel.
                        case TransactionType.Refund:
                        case TransactionType.Consultation:
                        case TransactionType.Validity:
                        {
                            additionalOptions.pnlAuthorisationCode.Visible = false;
                            additionalOptions.pnlVoiceReferral.Visible = false;
                            additionalOptions.pnlValidationMode.Visible = true;
                            break;
                        }
                        case TransactionType.Cancellation:
                        {
                            additionalOptions.pnlVoiceReferral.Visible = false;
                            // Cancellation is the only type that shows the STAN code and
                            // reverse-last panels, both hidden by the baseline.
                            additionalOptions.pnlStanCode.Visible = true;
                            additionalOptions.pnlReverseLast.Visible = true;

                            if (_payClientConfig.IsEp2Terminal())
                            {
                                additionalOptions.grpbEp2Common.Visible = true;
                            }
                            else
                            {
                                additionalOptions.pnlToken.Visible = true;
                            }
                            break;
                        }
                        case TransactionType.CancelReservation:
                        {
                            // Amount input is locked and the card and merchant entry panels are
                            // hidden; only EP2 terminals get the extra common and
                            // cancel-reservation groups for this type.
                            FormPos.txtAmount.Enabled = false;
                            additionalOptions.pnlAcquirerDiscretionaryData.Visible = false;
                            additionalOptions.pnlAuthorisationCode.Visible = false;
                            additionalOptions.pnlManualPan.Visible = false;
                            additionalOptions.pnlMerchantReference.Visible = false;
                            additionalOptions.pnlVoiceReferral.Visible = false;
                            if (_payClientConfig.IsEp2Terminal())
                            {
                                additionalOptions.grpbEp2Common.Visible = true;
                                additionalOptions.grpbEp2CancelReservation.Visible = true;
                            }
                            break;
                        }
                        case TransactionType.CashAdvance:
                        {
                            additionalOptions.pnlAuthorisationCode.Visible = false;
                            break;
                        }
                        case TransactionType.CardDetection:
                        {
                            // Card detection is the only type that shows the token request panel,
                            // and it hides the authorisation, merchant reference, acquirer data
                            // and voice referral fields.
                            additionalOptions.pnlRequestToken.Visible = true;
                            additionalOptions.pnlAcquirerDiscretionaryData.Visible = false;
                            additionalOptions.pnlAuthorisationCode.Visible = false;
                            additionalOptions.pnlMerchantReference.Visible = false;
                            additionalOptions.pnlVoiceReferral.Visible = false;
                            break;
                        }
                        case TransactionType.BalanceInquiry:
                        case TransactionType.ActivateCard:
                        {
                            // Balance inquiry and card activation lock the amount box, but
                            // whatever value is already in it stays there.
                            FormPos.txtAmount.Enabled = false;
                            break;
                        }
                        case TransactionType.Load:
                        {
                            break;
                        }
                        default:
                        {
                            // The exception is thrown before the field is assigned, so a rejected
                            // value leaves the previous transaction type stored while the panels
                            // already show the baseline layout.
                            throw new ArgumentOutOfRangeException();
                        }
                    }
                }

                // Store the transaction type.
                transactionType = value;
            }
        }

        // processmessages provide trace-functionality
        private ProcessMessages _processMessages;

        // Queued requests (Signature, Merchant Signature, Identification)
        private UserRequests _userRequests;

        // Ticket to be printed.
        private OutputTextLineCollection _ticket;

        // Reference to the surrounding POS Form.
        private readonly FormPos _formPos;

        // Get the UserRequests. Contains all queued requests.
        public UserRequests UserRequests
        {
            get
            {
                return _userRequests;
            }
        }

        // The currently specified transactiontype at the POS. Represents a Transaction Token
        // this is the token that will itself work as AND/OR provide the transient storage
        // until a valid OPI request message or chain of messages are built.
        // Set with the styled-setter TransactionType.
         protected TransactionType transactionType;

         // POS Configuration. Should be configured per POS and Payment Provider.
         // The POS Config will not change unless the configuration do change.
         private OpiCommConfig _posConfig;

         // Payclient configuration. Can be said to be the highest level configuration for the POS application itself.
         // The PayClient Config will not change unless the configuration do change.
         private PayClientConfig _payClientConfig;

         public OpiCommConfig PosConfiguration
         {
             get { return _posConfig; }
         }

        public PayClientConfig PayClientConfiguration
        {
            get { return _payClientConfig; }
        }
         
         // Transaction Metadata. Contains the ClerkId and the Shift number, if supplied.
        protected TransactionMetadata TransMeta
        {
            get
            {
                // A new metadata object is built on each read, so a change to ClerkId or
                // ShiftNumber in the configuration applies to the next request created.
                TransactionMetadata transMeta = new TransactionMetadata();
                int iClerkId;
                // A missing or non-numeric value, such as "A12", fails TryParse, and that field
                // keeps its default instead of stopping the request.
                if (Int32.TryParse(_payClientConfig.ClerkId, out iClerkId))
                {
                    transMeta.ClerkId = iClerkId;
                }

                int iShiftNumber;
                if (Int32.TryParse(_payClientConfig.ShiftNumber, out iShiftNumber))
                {
                    transMeta.ShiftNumber = iShiftNumber;
                }
                return transMeta;
            }
        }

        // The ProcessMessages instance handling the OPI communication.
        public ProcessMessages ProcessMessages
        {
            get { return _processMessages; }
        }

        #endregion
        #region Methods
        // Clean-up, remove props.
        public virtual void Clear()
        {
        }

        private void processMessages_CardServiceRequestErrorOccured(string errorMessage)
        {
            // Initialize wires this handler to ProcessMessages; the error text takes the place of
            // the normal result on the form's response display.
            _formPos.DisplayCardServiceResponse(errorMessage);
        }

        private void processMessages_CardServiceRequestTimedOut()
        {
            // On a card service timeout the transaction is started again in the same currency with
            // the amount raised by one cent, wrapping back to 0.01 past 1. For example, 0.50
            // becomes 0.51, and 1.00 becomes 1.01 and then 0.01.
            String currency;
            Decimal amount;
            _formPos.GetCurrencyAndAmount(out currency, out amount);
            amount += (decimal) 0.01;
            if (amount > 1)
            {
                amount = (decimal)0.01;
            }
            // The form is updated before the restart so that the displayed amount matches the one
            // sent. The restart goes through StartTransaction, so a refund or reversal asks for
            // the merchant password again.
            _formPos.SetCurrencyAndAmount(currency, amount);
            StartTransaction(currency, amount);
        }

        private void EditOpiMessage(ref Byte[] message)
        {
            // Initialize assigns this method as ProcessMessages.EditOpiMessage. The form's edit
            // dialog gets the raw message bytes by reference, so whatever array it leaves there is
            // what ProcessMessages receives back.
            _formPos.ShowEditMessage(ref message);
        }

        // PosController helps out by routing process messages, displaying it's state etc.
        public FormPos FormPos
        {
            get { return _formPos; }
        }

        // Process Response message from the PosTerminalServer application.
        public virtual void ProcessServiceResponse(ServiceResponse message)
        {
            // The enum name of the overall result is the default display text; only a successful
            // Login gets its own label.
            String overallResult = message.OverallResult.ToString();
            if (message.RequestType == ServiceRequestType.Login && message.OverallResult == RequestResultType.Success)
            {
                overallResult = "Login Success";
            }
            if (message.RequestType == ServiceRequestType.Reconciliation
                || message.RequestType == ServiceRequestType.ReconciliationWithClosure)
            {
                // Reconciliation and method-of-payment results are shown in modal dialogs only on
                // success, on the main window's thread. The overall result text is shown in every
                // case, after any dialog closes.
                if (message.OverallResult == RequestResultType.Success)
                {
                    // Invoke runs the modal dialog on the form's thread and blocks this callback
                    // until the dialog is closed, so the result text below appears only
                    // afterwards.
                    _formPos.Invoke(new MethodInvoker(() => (new FormReconciliationResult(message.Reconciliation)).ShowDialog()));
                }
            }

            if (message.RequestType == ServiceRequestType.GetCardCircuits
                && message.OverallResult == RequestResultType.Success)
            {
                // Card circuit results get the PayClient configuration along with the collection,
                // and, as with reconciliation, appear only on success.
                _formPos.Invoke(new MethodInvoker(() => (new FormGetMethodOfPaymentsResult(message.CardCircuitCollection, _payClientConfig)).ShowDialog()));
            }

            _formPos.DisplayCardServiceResponse(overallResult);
        }

        // Method called from ProcessMessages at the receit of DeviceRequest. Input- or Print requests. 
        public virtual DeviceResponse ProcessDeviceRequest(IOpiChannel2 channel, DeviceRequest request, DeviceResponse response)
        {
            // Input is handled only when the request carries its Input part; an Input-type request
            // without one is answered with the response exactly as passed in.
            if (request.RequestType == DeviceRequestType.Input && request.Input != null)
            {
                // Starts pessimistic: an unsupported command or target, or a null Command, leaves
                // Failure with target CashierKeyboard, and that is what goes back to the terminal.
                response.Input = new DeviceResponseInput {InResult = RequestResultType.Failure, InDeviceTarget = DeviceType.CashierKeyboard};
                
                //Detect input details
                if (request.Input.Command != null)
                {
                    // Only the cashier display (also what a request without a target reads as) or the
                    // cashier keyboard gets prompts on this form.
                    // Input meant for other devices is logged and answered with the default error.
                    if (request.Input.InDeviceTarget == DeviceType.CashierDisplay ||
                        request.Input.InDeviceTarget == DeviceType.CashierKeyboard)
                    {
                        // GetMenu opens a menu dialog; the other four supported commands share the
                        // simple input form, which fills the InputValue field that matches the
                        // command.
                        switch (request.Input.Command.Value)
                        {
                            case CommandType.GetMenu:
                                ProcessDeviceRequestMenu(request, response);
                                break;
                            case CommandType.GetDecimals:
                            case CommandType.GetChar:
                            case CommandType.GetAmount:
                            case CommandType.GetConfirmation:
                                ProcessDeviceRequestSimple(request, response);
                                break;
                            default:
                                // Any other command keeps the Failure result set above, and the
                                // session log records which command was refused.
                                Session.AddText(SessionAction.SessionInfo, "Unsupported DeviceRequest request.Input.Command", request.Input.Command.Value.ToString());
                                    break;
                        }
                    }
                    else
                    {
                        Session.AddText(SessionAction.SessionInfo, "Unsupported DeviceRequest request.Input.InDeviceTarget", request.Input.InDeviceTarget.ToString());
                    }
                }
            }
            else if (request.RequestType == DeviceRequestType.Output)
            {
                // For the cashier display, entry i is paired with response.Output[i], so the
                // response must carry at least as many output entries as the request.
                for (int i = 0; i < request.Output.Count; i++)
                {
                    DeviceRequestOutput requestOutput = request.Output[i];

                    //Detect output details
                    switch (requestOutput.OutDeviceTarget) //Interaction with end user
                    {
                        case DeviceType.Printer:
                            // Only the ticket printer path receives the whole request; the other
                            // targets work from the single output entry.
                            ProcessDeviceRequestTicketPrinter(channel, request, requestOutput, response);
                            break;
                        case DeviceType.JournalPrinter:
                            ProcessDeviceRequestJournalPrinter(channel, requestOutput, response);
                            break;

                        case DeviceType.EJournal:
                            ProcessDeviceRequestEJournalPrinter(channel, requestOutput, response);
                            break;
                        case DeviceType.CashierDisplay:
                            _formPos.ProcessDeviceRequestCashierDisplay(requestOutput, response.Output[i]);
                            break;
                        case DeviceType.CustomerDisplay:
                            // The customer display writes to the user control and changes nothing
                            // in the response.
                            ProcessDeviceRequestCustomerDisplay(requestOutput);
                            break;
                        // One unsupported target marks the whole response and every output entry
                        // as Failure, including entries that were already handled earlier in
                        // the loop. Later entries can still overwrite their own result.
                        default:
                            Session.AddText(SessionAction.SessionInfo, "Unsupported DeviceRequest OutDeviceTarget", requestOutput.OutDeviceTarget.ToString());
                            response.OverallResult = RequestResultType.Failure;
                            if (response.Output != null)
                            {
                                foreach (DeviceResponseOutput responseOutput in response.Output)
                                {
                                    responseOutput.OutResult = RequestResultType.Failure;
                                }
                            }
                            break;
                    }

                    //Check for message to ask user for signature of merchant
                    if (requestOutput.RequestIdentification)
                    {
                        // Flags are ORed in through a mask that excludes AlreadyRequested, so a
                        // demand already answered in this session is not queued again. For
                        // example, if Identification is already requested the mask is zero and
                        // Requests stays unchanged.
                        _userRequests.Requests |= UserRequests.RequestTypes.Identification & ~(_userRequests.AlreadyRequested);
                    }
                    if (requestOutput.RequestMerchantSignature)
                    {
                        _userRequests.Requests |= UserRequests.RequestTypes.MerchantSignature & ~(_userRequests.AlreadyRequested);
                    }
                    if (requestOutput.RequestSignature)
                    {
                        _userRequests.Requests |= UserRequests.RequestTypes.CardholderSignature & ~(_userRequests.AlreadyRequested);
                    }
                }
            }
            else if (request.RequestType == DeviceRequestType.Event)
            {
                // Events are passed to the form only when they carry event data items; empty
                // events are ignored.
                if (request.Event != null && request.Event.EventData != null && request.Event.EventData.item != null)
                {
                    _formPos.Transparent(false, request);
                }
            }
            // ShowDialog is called after every device request of any type while a session's
            // UserRequests exists, whether or not flags were added here.
            // ProcessCardServiceResponse checks for pending flags first.
            if (_userRequests != null)
            {
                _userRequests.ShowDialog(_formPos);
            }
            // The response object passed in is returned, carrying whatever the branches above
            // filled in.
            return response;
        }

        // Method echoed from process messages. Prints the ticket - if found.
        public void ProcessDeviceResponse(DeviceResponseInput deviceResponseInput)
        {
            // Nothing is printed until a ticket printer request has built a ticket; after that,
            // every device response prints the most recent one again.
            if (_ticket == null)
            {
                return;
            }
            _formPos.ticketPrinter.PrintTicketText(_ticket);
       }

        public virtual void ProcessCardServiceResponse(CardServiceResponse response)
        {
            // Abort responses get a prefix so the cashier can tell them apart from the result of
            // the transaction being aborted.
            _formPos.DisplayCardServiceResponse((response.RequestType == CardRequestType.AbortRequest ? "AbortRequest: " : "") + response.OverallResult.ToString());
            // Signature and identification demands can also arrive in the authorisation part of a
            // card response. They are reached through the form's controller and use the same
            // AlreadyRequested mask as device output.
            if (response.Tender != null && response.Tender.Authorisation != null)
            {
                if (response.Tender.Authorisation.RequestIdentification)
                {
                    _formPos.PosController.UserRequests.Requests |= UserRequests.RequestTypes.Identification & ~(_formPos.PosController.UserRequests.AlreadyRequested);
                }
                if (response.Tender.Authorisation.RequestMerchantSignature)
                {
                    _formPos.PosController.UserRequests.Requests |= UserRequests.RequestTypes.MerchantSignature & ~(_formPos.PosController.UserRequests.AlreadyRequested);
                }
                if (response.Tender.Authorisation.RequestSignature)
                {
                    _formPos.PosController.UserRequests.Requests |= UserRequests.RequestTypes.CardholderSignature & ~(_formPos.PosController.UserRequests.AlreadyRequested);
                }

                // The authorisation's batch-pending and print-suppression flags are passed to the
                // form for display.
                _formPos.SetTransactionFlappers(response.Tender.Authorisation.AcquirerBatchPending, response.Tender.Authorisation.SuppressPrintAmount, response.Tender.Authorisation.SuppressPrintVat);
            }

            // Only a successful card detection keeps its request ID. Any other response, including
            // a failed detection, clears it, so the value lasts only until the next card service
            // response.
            if (response.RequestType == CardRequestType.CardDetection && response.OverallResult == RequestResultType.Success)
            {
                CardDetectionOriginalRequestId = response.RequestID;
            }
            else
            {
                CardDetectionOriginalRequestId = null;
            }

            // Unlike ProcessDeviceRequest, the dialog is shown only when at least one request flag
            // is set.
            if (_formPos.PosController.UserRequests.Requests != 0)
            {
                _formPos.PosController.UserRequests.ShowDialog(_formPos);
            }

            if (response.RequestType == CardRequestType.RepeatLastMessage)
            {
                Session.AddText(SessionAction.SessionInfo, "OPI Timer event", "RepeatLastMessage response");
                // The repeated message is shown in its own modal dialog on the form's thread,
                // after the overall result has already been displayed above.
                _formPos.Invoke(new MethodInvoker(() => (new FormRepeatLastMessage(response)).ShowDialog()));
            }
        }

        public void ProcessHttpResponse(HttpResult httpResult)
        {
            _formPos.DisplayHttpResponse(httpResult);
        }
        #endregion
        #region private members
        private DeviceResponse SendDeviceRequest(DeviceRequest request)
        {
            // The handler is created on first use when Initialize has not run; the DeviceResponse
            // it returns is passed back to the caller unchanged.
            if (_processMessages == null)
            {
                _processMessages = new ProcessMessages(this, _posConfig);
            }
            return _processMessages.SendDeviceRequestAndWaitOnResponse(request);
        }

        public void SendFreeRequest()
        {
            // The field is used directly, so Initialize must have run first.
            _processMessages.SendFreeRequest();
        }
        /// <summary>
        /// Method to use for calling DeviceRequest to determine the status of a device.
        /// See Ingenico POS Terminal 5100 IHA OPIcom GetDeviceStatus example.
        /// </summary>
        /// <param name="device">The device to get status about</param>
        /// <returns></returns>
        public Enum GetDeviceStatus(DeviceType device)
        {
            // Only the three printer targets are answered, each from the matching printer control
            // on the form. Any other device, or a target whose control is null, yields null, and
            // the printer status comes back boxed as an Enum.
            switch (device)
            {
                case DeviceType.Printer:
                    if (_formPos.ticketPrinter != null)
                    {
                        return _formPos.ticketPrinter.PrinterStatus();
                    }
                    break;
                case DeviceType.JournalPrinter:
                    if (_formPos.journalPrinter != null)
                    {
                        return _formPos.journalPrinter.PrinterStatus();
                    }
                    break;
                case DeviceType.EJournal:
                    if (_formPos.eJournal != null)
                    {
                        return _formPos.eJournal.PrinterStatus();
                    }
                    break;
            }
            return null;
        }

        public List<CardServiceCardCircuit> CreateCardCircuitCollection(IEnumerable<string> mops)
        {
            List<CardServiceCardCircuit> collection = new List<CardServiceCardCircuit>();
            // Null or empty entries are skipped, but mops itself must not be null. A leading '-'
            // marks a circuit as denied: "-ABC" becomes circuit ABC with state Denied, while "ABC"
            // keeps the default state. Only one dash is removed, so "--X" becomes "-X" and is
            // denied.
            foreach (string circuit in mops)
            {
                if (!String.IsNullOrEmpty(circuit))
                {
                    string card = circuit;
                    CardServiceCardCircuit mop = new CardServiceCardCircuit();
                    if (card.StartsWith("-"))
                    {
                        card = card.Remove(0, 1);
                        mop.CardCircuitState = CardServiceCardCircuitState.Denied;
                    }
                    mop.CardCircuit = card;
                    collection.Add(mop);
                }
            }
            return collection;
        }

        #endregion

        public bool Initialize()
        {
            try
            {
                // Each call creates a new ProcessMessages and wires its timeout and error events
                // and its message edit hook to this controller; the instance held before is
                // replaced without being closed here.
                _processMessages = new ProcessMessages(this, _posConfig);
                _processMessages.CardServiceRequestTimedOut += processMessages_CardServiceRequestTimedOut;
                _processMessages.CardServiceRequestErrorOccured +=
                    processMessages_CardServiceRequestErrorOccured;
                //Create handler to be able to show edit dialog (if needed).
                _processMessages.EditOpiMessage = EditOpiMessage;
            }
            catch (Exception)
            {
                // Any failure while constructing or wiring the handler is reported only as false;
                // the exception itself is discarded.
                return false;
            }
            return true;
        }

        // Start a new session at the POS, create new UserRequests.
        public virtual void StartNewSession()
        {
            // A new object drops every pending and already-requested flag left from the previous
            // session.
            _userRequests = new UserRequests();
        }

        public void SetConfiguration(OpiCommConfig posConfig, PayClientConfig payClientConfig)
        {
            // The new configurations are stored before Initialize runs, so the rebuilt
            // ProcessMessages is created with the new POS configuration.
            _posConfig = posConfig;
            _payClientConfig = payClientConfig;
            if (_formPos != null)
            {
                // The form's displayed text is cleared before the message handler is rebuilt.
                _formPos.ClearText(false);
            }
            // The old handler is closed and its reference dropped before Initialize creates the
            // replacement.
            _processMessages.Close();
            _processMessages = null;
            // Reinitialize pos
            Initialize();
        }

        public void SetAmount(decimal amount)
        {
            _formPos.SetCurrencyAndAmount(null /*don't change*/, amount);
        }

        public void StopRepeatTransaction()
        {
            // Both the public flag and the stop method are used, with the flag set first.
            _processMessages.stopRepeatTransaction = true;
            _processMessages.StopRepeatingTransaction();
        }

        /// <summary>
        /// Refreshes the user control with the given configuration. Does nothing by default.
        /// </summary>
        /// <param name="payClientConfig">The PayClient configuration.</param>
        public virtual void RefreshUserControl(PayClientConfig payClientConfig)
        {
            // NOP
        }

        /// <summary>
        /// Starts a transaction using the PosController.
        /// The PosController is responsible for building the OPI 1.x Instance document.
        /// </summary>
        /// <param name="currency">Currency code</param>
        /// <param name="amount">Transaction amount. If TransactionType if Validity, the amount is ignored.</param>
        /// <returns>Returns false if the password check failed, otherwise true</returns>
        public virtual bool StartTransaction(string currency, decimal amount)
        {
            // Each transaction type maps onto one OPI card request type. Payment, and every type
            // not listed here (such as ReservationAdjustment, CancelReservation, BalanceInquiry,
            // ActivateCard and Load), falls through to the default and is sent as CardPayment.
            CardRequestType requestType;
            switch (transactionType)
            {
                case TransactionType.CardDetection:
                    requestType = CardRequestType.CardDetection;
                    break;
                case TransactionType.Reservation:
                    requestType = CardRequestType.CardReservation;
                    break;
                case TransactionType.Cancellation:
                    requestType = CardRequestType.PaymentReversal;
                    break;
                case TransactionType.Refund:
                    requestType = CardRequestType.PaymentRefund;
                    break;
                case TransactionType.Validity:
                    requestType = CardRequestType.CardValidation;
                    break;
                case TransactionType.CashAdvance:
                    requestType = CardRequestType.CashAdvance;
                    break;
                case TransactionType.PreAuthorisation:
                    requestType = CardRequestType.CardPreAuthorisation;
                    break;
                case TransactionType.Consultation:
                    requestType = CardRequestType.TransactionConsultation;
                    break;
                default:
                    requestType = CardRequestType.CardPayment;
                    break;
                }

            // The password check runs before anything is created or shown, so a refused refund or
            // reversal leaves the form and the handler untouched and returns false.
            if ( !CheckPassWord(requestType) ) return false;

            // The handler is created here when Initialize has not run; an instance created this
            // way has none of the event and edit hooks that Initialize wires.
            if (_processMessages == null)
            {
                _processMessages = new ProcessMessages(this, _posConfig);
            }
            CardServiceRequest request = _processMessages.CreateCardServiceRequest(requestType, null, TransMeta);
            // The form receives the amount as entered, before the Validity override below, so a
            // validity check still shows the typed amount on screen while 0 is sent.
            _formPos.SetCurrencyAndAmount(currency, amount);
            request.TotalAmount = new OpiTotalAmount();

            // For validity transaction always set amount to 0 - no matter what the input is.
            if (TransactionType == TransactionType.Validity)
            {
                amount = (decimal)0.0;
            }
            request.TotalAmount.Value = amount;
            // The currency text is parsed case-insensitively into the CurrencyCode enum, so "eur"
            // and "EUR" give the same member. Text that names no member makes Enum.Parse throw
            // before the request is sent.
            request.TotalAmount.CurrencyCode = (CurrencyCode)Enum.Parse(typeof(CurrencyCode), currency, true);
            request.TotalAmount.CurrencyCodeSpecified = true;
            _processMessages.SendCardServiceRequest(request);
            return true;
        }

        protected bool CheckPassWord(CardRequestType requestType)
        {
            // Merchant password is required for refunds and reversals
            if (requestType != CardRequestType.PaymentRefund && requestType != CardRequestType.PaymentReversal) return true;  // Not a Refund or Reversal, no password required

            // An empty or missing MerchantPassword refuses refunds and reversals: there is no
            // built-in password to fall back to, and the check never compares against an empty string.
            var configuredPassword = _payClientConfig.MerchantPassword;
            if (string.IsNullOrEmpty(configuredPassword))
            {
                MessageBox.Show("No merchant password configured\ntransaction not started", "Password Error!!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

            // The password dialog is modal; its text is compared with string Equals, which is
            // ordinal and case-sensitive, so "Abc" does not match "abc".
            var pp = new PassWordBox();
            pp.ShowDialog();
            if (pp.passWord.Equals(configuredPassword))
                return true;
            else
            {
                // On a mismatch the PC beeps at 1000 Hz for 300 ms and shows an error, and the
                // request is never built.
                Console.Beep(1000, 300);
                MessageBox.Show("Password not correct\ntransaction not started", "Password Error!!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
        }

        public virtual void AbortTransaction()
        {
            // No transaction state is checked before the abort is sent; its response is recognised
            // in ProcessCardServiceResponse by its AbortRequest type.
            CardServiceRequest request = ProcessMessages.CreateCardServiceRequest(CardRequestType.AbortRequest, null, TransMeta);
            ProcessMessages.SendCardServiceRequest(request);
        }
        // Repeat the last transaction.
        public void RepeatTransaction()
        {
            // The answer to RepeatLastMessage is handled in ProcessCardServiceResponse, which
            // shows it in a dialog.
            CardServiceRequest request = _processMessages.CreateCardServiceRequest(CardRequestType.RepeatLastMessage, null, TransMeta);
            _processMessages.SendCardServiceRequest(request);
        }
        // Reprint the last receipt
        public void Reprint()
        {
            // As with the repeat and abort requests, only the request type and metadata are set,
            // with no amount or currency.
            CardServiceRequest request = _processMessages.CreateCardServiceRequest(CardRequestType.TicketReprint, null, TransMeta);
            _processMessages.SendCardServiceRequest(request);
        }

        #region Card Service Logic

        // Last cardDetectionOriginalRequestId
        protected string CardDetectionOriginalRequestId { get; set; }

        /// <summary>
        /// Create a collection of OutputTextLines with the items that was bought.
        /// </summary>
        /// <param name="requestOutput"></param>
        /// <returns></returns>
        protected OutputTextLineCollection CreateTicket(DeviceRequestOutput requestOutput)
        {
            // The ticket is built in this order: the sold products block, the terminal's own text
            // lines, a blank line, and, only when a sold product was rejected, a block listing the
            // rejected sale items.
            OutputTextLineCollection ticket = new OutputTextLineCollection();

            // Soldproducts is read from the ProcessMessages instance, so that instance must exist
            // before any print request is handled.
            AddProductInfoToTicket(requestOutput, ticket, _processMessages.Soldproducts);

            foreach (OutputTextLine textLine in requestOutput.TextLine)
            {
                ticket.Add(textLine);
            }

            // CRLF
            ticket.AddTicketText(WidthType.Single, HeightType.Single, "\n");

            // When every sold product was accepted, or there are no sold records, the ticket ends
            // after the terminal's lines.
            if (AreAllProductSold(requestOutput, _processMessages.Soldproducts))
            {
                return ticket;
            }

            //Add info about not bought items.
            if (requestOutput.SaleItem != null)
            {
                // CRLF
                ticket.AddTicketText(WidthType.Single, HeightType.Single, "\n");

                // Double wide, normal height
                ticket.AddTicketText(WidthType.Double, HeightType.Single, "! NIET TOEGESTAAN !\n");

                // Header
                ticket.AddTicketText(WidthType.Single, HeightType.Double, "Produkt".PadRight(22, ' ') + "Aantal".PadLeft(8, ' ') + "Bedrag".PadLeft(10, ' ') + "\n");
                // Only items with Accepted false are listed. Each name comes from the configured
                // product table by numeric code, with "No name" when no row matches.
                foreach(var item in requestOutput.SaleItem)
                {
                    if (!item.Accepted)
                    {
                        string productName = "No name";
                        foreach (var productRecord in _payClientConfig.ProductTable)
                        {
                            if (productRecord.ProductCode == Convert.ToInt32(item.ProductCode))
                            {
                                productName = productRecord.ProductName;
                                break;
                            }
                        }

                        // A row is 40 characters when the name fits: the name padded to 20, the
                        // quantity to 8, two characters for the unit (" L" for litres, " x"
                        // otherwise) and the amount to 10, lining up with the 22+8+10 header.
                        // Longer names are not cut, so they push the row wider.
                        ticket.AddTicketText(WidthType.Single, HeightType.Double, productName.PadRight(20, ' ') + item.Quantity.ToString().PadLeft(8, ' ') + 
                            (item.UnitMeasure == UnitOfMeasureCode.LTR ? " L" : " x") +
                            item.Amount.ToString("N", CultureInfo.CurrentCulture).PadLeft(10, ' ') + "\n");
                    }
                }

                // Separator & space
                ticket.AddTicketText(WidthType.Single, HeightType.Single, "".PadRight(40, '-') +"\n\n");
            }

            return ticket;
        }

        private void AddProductInfoToTicket(DeviceRequestOutput requestOutput, OutputTextLineCollection ticket, ProductSoldRecord[] soldRecords)
        {
            // A null first slot means no products were recorded, so nothing is added, not even the
            // header; null slots later in the array are skipped in the loop.
            if (soldRecords[0] == null)
            {
                return;
            }
            // Header
            ticket.AddTicketText(WidthType.Single, HeightType.Double, "Produkt".PadRight(22, ' ') + "Aantal".PadLeft(8, ' ') + "Bedrag".PadLeft(10, ' ') + "\n");
            foreach(var product in soldRecords)
            {
                bool display;
                if (product != null)
                {
                    display = true;
                    if (requestOutput.SaleItem != null)
                    {
                        // A product is hidden when a sale item with the same numeric code is not
                        // accepted. If several items share that code, the last one decides, and
                        // products with no matching item are shown.
                        foreach (var item in requestOutput.SaleItem)
                        {
                            if (product.ProductCode == Convert.ToInt32(item.ProductCode))
                            {
                                display = item.Accepted;
                            }
                        }
                    }
                    if (display)
                    {
                        // Suppress prices from the terminal
                        if (requestOutput.SuppressPrintAmount)
                        {
                            // Without the amount column the row ends after the unit, so it is 30
                            // characters wide when the name fits in 20.
                            ticket.AddTicketText(WidthType.Single, HeightType.Single, product.ProductName.PadRight(20, ' ') + product.Quantity.ToString().PadLeft(8, ' ') + 
                                (product.UnitMeasure == UnitOfMeasureCode.LTR ? " L" : " x") +
                                 "\n");
                        } 
                        else
                        {
                        // The amount uses the "N" format of the current culture, so 1234.5 prints
                        // as "1,234.50" under en-US, right-aligned in 10 characters.
                        ticket.AddTicketText(WidthType.Single, HeightType.Single, product.ProductName.PadRight(20, ' ') + product.Quantity.ToString().PadLeft(8, ' ') +
                            (product.UnitMeasure == UnitOfMeasureCode.LTR ? " L" : " x") +
                             product.TotalAmount.ToString("N", CultureInfo.CurrentCulture).PadLeft(10, ' ') + "\n");
                        }
                    }
                }
            }
            //CRLF
            ticket.AddTicketText(WidthType.Single, HeightType.Single, "\n");
    }

        private bool AreAllProductSold(DeviceRequestOutput requestOutput, ProductSoldRecord[] soldRecords)
        {
            // No recorded products counts as everything sold, so CreateTicket leaves out the
            // rejected-items block.
            if(soldRecords[0] == null)
            {
                return true;
            }

            foreach(var product in soldRecords)
            {
                if(product != null)
                {
                    if (requestOutput.SaleItem != null)
                    {
                        // A single sold product matching any rejected sale item by numeric code is
                        // enough to return false. Convert.ToInt32 throws if a sale item's product
                        // code is not numeric text.
                        if(requestOutput.SaleItem.Any(item => 
                            product.ProductCode == Convert.ToInt32(item.ProductCode) 
                            && item.Accepted == false
                        ))
                        {
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        private DeviceRequest CreateBitmapRequestLogo(string logoName)
        {
            // Builds an Output-type request whose Input part targets the POS application and names
            // a logo bitmap; the request is only built and returned here.
            var bitmapRequest = new DeviceRequest
            {
                WorkstationID = _posConfig.WorkstationId,
                RequestType = DeviceRequestType.Output,
                Input = new DeviceRequestInput
                {
                    InDeviceTarget = DeviceType.PosApplication,
                    LogoBitmap = logoName
                }
            };
            return bitmapRequest;
        }

        private DeviceRequest CreateBitmapRequestBarcode(string barcodeName, string barCodeType)
        {
            // Same shape as the logo request, except that the Input part carries a barcode bitmap
            // with the given type and value.
            var bitmapRequest = new DeviceRequest
            {
                WorkstationID = _posConfig.WorkstationId,
                RequestType = DeviceRequestType.Output,
                Input = new DeviceRequestInput
                {
                    InDeviceTarget = DeviceType.PosApplication,
                    BarcodeBitmap = new BarcodeBitmap {Type = barCodeType, Value = barcodeName}
                }
            };
            return bitmapRequest;
        }

        #endregion

        #region Process Device requests

        private void ProcessDeviceRequestMenu(DeviceRequest request, DeviceResponse response)
        {
            // The menu text is taken from the first output entry, so a GetMenu input request needs
            // at least one output entry; the command's timeout is passed to the dialog.
            FormDeviceInputMenu formPosMenu = new FormDeviceInputMenu(request.Output[0].TextLine, request.Input.Command.TimeOut);                    
            _formPos.DisplayFormRequestInputMenu(formPosMenu);

            //Check results (user input)
            response.Input.InResult = formPosMenu.RequestResult;
            // On success the selected menu item is returned as InNumber. Any other result sets
            // only InResult, and the form's result is what the terminal receives.
            if (formPosMenu.RequestResult == RequestResultType.Success)
            {
                response.Input.InputValue = new InputValueType();
                response.Input.InputValue.InNumberSpecified = true;
                response.Input.InputValue.InNumber = formPosMenu.SelectedMenuItem;
            }
        }

        private void ProcessDeviceRequestSimple(DeviceRequest request, DeviceResponse response)
        {
            // Like the menu, the prompt text comes from the first output entry; the whole command
            // is passed so the form can tell which kind of input to collect.
            FormDeviceInputSimple deviceInput = new FormDeviceInputSimple(request.Output[0].TextLine, request.Input.Command);
            _formPos.DisplayFormRequestInputSimple(deviceInput);

            //Check results (user input)
            response.Input.InResult = deviceInput.RequestResult;
            if (response.Input.InResult == RequestResultType.Success)
            {
                response.Input.InputValue = new InputValueType();
                // The command decides which InputValue field is filled: text for GetChar, a number
                // with its Specified flag for GetDecimals and GetAmount, and a boolean for
                // GetConfirmation.
                switch (request.Input.Command.Value)
                {
                    case CommandType.GetMenu:
                        //InputValue will be empty
                        break;
                    case CommandType.GetChar:
                        response.Input.InputValue.InString = deviceInput.InString;
                        break;
                    case CommandType.GetDecimals:
                    case CommandType.GetAmount:
                        response.Input.InputValue.InNumberSpecified = true;
                        response.Input.InputValue.InNumber = deviceInput.InNumber;
                        break;
                    case CommandType.GetConfirmation:
                        response.Input.InputValue.InBoolean = deviceInput.InBoolean;
                        response.Input.InputValue.InBooleanSpecified = true;
                        break;
                }
            }
        }

        private static string CleanFileName(string fileName)
        {
            // The platform's invalid file name characters are escaped so they can sit inside a
            // regex character class.
            string invalidChars = Regex.Escape(new string(Path.GetInvalidFileNameChars()));
            // The first alternative replaces a run of trailing dots, together with any invalid
            // characters just before them, with one underscore; the second replaces each run of
            // invalid characters. So "report.." becomes "report_", and with the Windows invalid
            // set "a:b" becomes "a_b".
            string pattern = string.Format("([{0}]*\\.+$)|([{0}]+)", invalidChars);
            return Regex.Replace(fileName, pattern, "_");
        }

        /// <summary>
        /// Method to print log information to the EJ
        /// </summary>
        /// <param name="channel"></param>
        /// <param name="requestOutput"></param>
        /// <param name="response"></param>
        private void ProcessDeviceRequestTicketPrinter(IOpiChannel2 channel, DeviceRequest request, DeviceRequestOutput requestOutput, DeviceResponse response)
        {
            // The copy count is always shown, but the printer status is checked only when at least
            // one copy is requested.
            _formPos.ticketPrinter.DisplayTicketInfo(requestOutput.ReceiptCopies);

            if (requestOutput.ReceiptCopies > 0)
            {
                SetPrinterResult(_formPos.ticketPrinter.PrinterStatus(), response);
            }

            // The ticket is kept so ProcessDeviceResponse can print it again; only the most recent
            // print request is remembered.
            _ticket = CreateTicket(requestOutput);
            _formPos.ticketPrinter.PrintTicketText(_ticket);
        }

        private void ProcessDeviceRequestJournalPrinter(IOpiChannel2 channel, DeviceRequestOutput requestOutput, DeviceResponse response)
        {
            // Unlike the ticket printer, the journal checks its status on every request, and its
            // ticket is printed without being kept for later printing.
            _formPos.journalPrinter.DisplayTicketInfo(requestOutput.ReceiptCopies);

            SetPrinterResult(_formPos.journalPrinter.PrinterStatus(), response);

            _formPos.journalPrinter.PrintTicketText(CreateTicket(requestOutput));
        }

        /// <summary>
        /// A printer without paper fails the output; an unavailable one reports DeviceUnavailable.
        /// </summary>
        private static void SetPrinterResult(PrinterStatus printerStatus, DeviceResponse response)
        {
            // PaperEmpty or Unavailable marks the whole response as Failure, but only the first
            // output entry gets a result of its own. Any other status, or a response without
            // output entries, leaves the response unchanged.
            if (response.Output != null && response.Output.Length > 0
                && (printerStatus == PrinterStatus.PaperEmpty || printerStatus == PrinterStatus.Unavailable))
            {
                response.OverallResult = RequestResultType.Failure;
                response.Output[0].OutResult = printerStatus == PrinterStatus.PaperEmpty ? RequestResultType.Failure : RequestResultType.DeviceUnavailable;
            }
        }

        private void ProcessDeviceRequestEJournalPrinter(IOpiChannel2 channel, DeviceRequestOutput requestOutput, DeviceResponse response)
        {
            // The electronic journal is written without a null check. _formPos.eJournal must exist
            // whenever the terminal sends E-Journal output.
            _formPos.eJournal.DumpEJournal(requestOutput.EJournal);
        }

        private void ProcessDeviceRequestCustomerDisplay(DeviceRequestOutput requestOutput)
        {
            // A request without MainText shows nothing. The display is cleared only once the
            // request has passed this check. Only a controller that shows a customer display
            // (Petrol Outdoor) assigns UserControlPos.PuiControl; the others have none to write to.
            if (requestOutput.MainText == null || UserControlPos.PuiControl == null)
            {
                return;
            }

            // Clear existing text.
            UserControlPos.PuiControl.ClearPuiText();

            // Add 'titelregel'.
            UserControlPos.PuiControl.AddPuiText(WidthType.Single, HeightType.Double, requestOutput.MainText.Value);

            // Add 'onderregel' if defined.
            if (!string.IsNullOrEmpty(requestOutput.SubText))
            {
                // SubText is optional; MainText has already been added in double height, and
                // SubText goes below it in single height.
                UserControlPos.PuiControl.AddPuiText(WidthType.Single, HeightType.Single, requestOutput.SubText);
            }
        }
        #endregion
    }
}
