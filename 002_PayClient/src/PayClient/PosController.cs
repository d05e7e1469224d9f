/*
 * Sends card service requests and answers the device requests that come back over OPI channels,
 * for a Windows Forms point-of-sale. The selected transaction type sets which option panels are
 * shown and which card request type StartTransaction sends. Device requests are answered by
 * showing input dialogs, filling displays, or building receipts and printing them. One
 * ProcessMessages instance carries every outgoing request. It is made by Initialize, or on demand
 * by StartTransaction and SendDeviceRequest. Printer outputs leave the built ticket, the device
 * response and its channel in fields, and ProcessDeviceResponse later uses them to print again and
 * reply; StartNewSession must run before device outputs that carry signature or identification
 * flags.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Midaria.OPI;

namespace PayClient
{
    /// <summary>
    /// Subclasses supply the UserControlPos whose option panels the TransactionType setter toggles,
    /// and may override session start, transaction start, abort and the two processing entry
    /// points.
    /// </summary>
    public abstract class PosController
    {
        /// <summary>
        /// Created by Initialize, or on first use by StartTransaction or SendDeviceRequest.
        /// AbortTranstaction, RepeatTransAction, Reprint and CreateTicket use it without a null
        /// check, so one of those must run first.
        /// </summary>
        ProcessMessages processMessages;
        public abstract UserControlPos UserControlPos { get; }
        /// <summary>
        /// A new instance is made by each StartNewSession and it is null until then.
        /// ProcessDeviceRequest writes its flags for any output that asks for identification or a
        /// signature.
        /// </summary>
        protected UserRequests userRequests;
        protected TransactionType transactionType;
        /// <summary>
        /// Set by each ticket or journal output that is handled, so it holds the response of the
        /// most recent one. ProcessDeviceResponse sends that response.
        /// </summary>
        private DeviceResponse DeviceResponsePrintTicket;
        /// <summary>
        /// The channel that goes with DeviceResponsePrintTicket; ProcessDeviceResponse replies on
        /// it.
        /// </summary>
        private OpiChannel OpiChannelPrintTicket;
        /// <summary>
        /// Ticket built for the most recent ticket or journal output; ProcessDeviceResponse prints
        /// it again on the ticket printer.
        /// </summary>
        private OutputTextLineCollection ticket;
        private PosConfig posConfig;
        /// <summary>
        /// Holds the RequestID of the last card service response only when that response was a
        /// successful CardDetection; every other processed response sets it back to null.
        /// </summary>
        public string CardDetectionOriginalRequestId { get; set; }

        private FormPos formPos;
        /// <summary>
        /// Only stores the form and the configuration; no ProcessMessages exists until Initialize
        /// or a later on-demand creation.
        /// </summary>
        public PosController(FormPos formPos, PosConfig config)
        {
            this.formPos = formPos;
            posConfig = config;
        }


        /// <summary>
        /// Builds a new ProcessMessages on every call, replacing any earlier one, and returns that
        /// instance's own Initialize result.
        /// </summary>
        public bool Initialize()
        {
            processMessages = new ProcessMessages(formPos, posConfig);
            return processMessages.Initialize();
        }

        /// <summary>
        /// Starts each session with a new UserRequests object, so the flags and already-requested
        /// marks from the previous session are not reused.
        /// </summary>
        public virtual void StartNewSession()
        {
            userRequests = new UserRequests();
        }

        public void Close()
        {
            // Guards the case where neither Initialize nor an on-demand creation has run.
            if (processMessages != null)
            {
                processMessages.Close();
            }

        }

        /// <summary>
        /// Setting the type also reconfigures the additional-options panels of the subclass's
        /// UserControlPos, and only then stores the value.
        /// </summary>
        public virtual TransactionType TransactionType
        {
            get
            {
                return transactionType;
            }
            set
            {
                // When the subclass has no options control, all the panel logic is skipped,
                // including the throw for an unknown type, and the value is simply stored.
                var options = UserControlPos.AdditionalTransactionOptions;

                if (options != null)
                {
                    // Baseline for every type: the five common panels are visible, the EP2 panel
                    // is visible only when configured, and every type-specific panel is hidden.
                    // Each case below only turns panels on or off relative to this.
                    options.pnlAcquirerDiscretionaryData.Visible = true;
                    options.pnlAuthorisationCode.Visible = true;
                    options.pnlManualPan.Visible = true;
                    options.pnlMerchantReference.Visible = true;
                    options.pnlVoiceReferral.Visible = true;
                    options.pnlValidationMode.Visible = false;
                    options.pnlEp2.Visible = posConfig.Ep2;
                    options.pnlToken.Visible = false;
                    options.pnlReservationAdjustment.Visible = false;
                    options.pnlDCCCurrency.Visible = false;
                    // The EP2 group box follows the EP2 panel, so both follow posConfig.Ep2.
                    options.grpbEp2.Visible = options.pnlEp2.Visible;
                    options.pnlEp2CashBackAmount.Visible = false;
                    options.grpbEp2Sale.Visible = false;
                    options.grpbEp2Reservation.Visible = false;
                    options.grpbEp2Common.Visible = false;
                    options.grpbEp2Cancellation.Visible = false;
                    options.pnlRequestToken.Visible = false;
                    switch (value)
                    {
                        // Example: a Payment with Ep2 set shows cashback, the sale group and the
                        // common group, while Token and DCC stay hidden. With Ep2 clear it is the
                        // other way round: Token and DCC are shown and no EP2 group is.
                        case TransactionType.Payment:
                            if (posConfig.Ep2)
                            {
                                options.pnlEp2CashBackAmount.Visible = true;
                                options.grpbEp2Sale.Visible = true;
                                options.grpbEp2Common.Visible = true;
                            }
                            else
                            {
                                options.pnlToken.Visible = true;
                                options.pnlDCCCurrency.Visible = true;
                            }
                            break;
                        // Card detection shows the token request panel and hides discretionary
                        // data, authorisation code, merchant reference and voice referral; manual
                        // PAN stays visible from the baseline.
                        case TransactionType.CardDetection:
                            options.pnlRequestToken.Visible = true;
                            options.pnlAcquirerDiscretionaryData.Visible = false;
                            options.pnlAuthorisationCode.Visible = false;
                            options.pnlMerchantReference.Visible = false;
                            options.pnlVoiceReferral.Visible = false;
                            break;
                        // Without EP2 a reservation also shows the adjustment panel and hides
                        // voice referral; the EP2 branch leaves voice referral visible.
                        case TransactionType.Reservation:
                            if (posConfig.Ep2)
                            {
                                options.grpbEp2Reservation.Visible = true;
                                options.grpbEp2Common.Visible = true;
                            }
                            else
                            {
                                options.pnlToken.Visible = true;
                                options.pnlReservationAdjustment.Visible = true;
                                options.pnlDCCCurrency.Visible = true;
                                options.pnlVoiceReferral.Visible = false;
                            }
                            break;
                        // Refund, validity and consultation share one layout: no authorisation
                        // code or voice referral, and the validation mode panel shown.
                        case TransactionType.Refund:
                        case TransactionType.Validity:
                        case TransactionType.Consultation:
                            options.pnlAuthorisationCode.Visible = false;
                            options.pnlVoiceReferral.Visible = false;
                            options.pnlValidationMode.Visible = true;
                            break;
                        // Cancellation always hides voice referral. It then shows either the EP2
                        // cancellation group or the token panel.
                        case TransactionType.Cancellation:
                            options.pnlVoiceReferral.Visible = false;
                            if (posConfig.Ep2)
                            {
                                options.grpbEp2Cancellation.Visible = true;
                            }
                            else
                            {
                                options.pnlToken.Visible = true;
                            }
                            break;
                        // Cash advance only drops the authorisation code.
                        case TransactionType.CashAdvance:
                            options.pnlAuthorisationCode.Visible = false;
                            break;

                        // Pre-authorisation keeps the baseline as it is.
                        case TransactionType.PreAuthorisation:
                            break;

                        // An unlisted type throws after the panels have already been reset to the
                        // baseline, and transactionType keeps its previous value.
                        default:
                            throw new ArgumentOutOfRangeException();
                    }
                }

                transactionType = value;
            }
        }

        /// <summary>
        /// Exposes the current session's flags; it is null before the first StartNewSession.
        /// </summary>
        public UserRequests UserRequests
        {
            get
            {
                return userRequests;
            }
        }

        public PosConfig PosConfig
        {
            get
            {
                return posConfig;
            }
            set
            {
                // Replacing the configuration also calls ClearText(false) on the form, when there
                // is one.
                posConfig = value;
                if (formPos != null)
                {
                    formPos.ClearText(false);
                }
            }
        }

        public FormPos FormPos
        {
            get
            {
                return formPos;
            }
        }

        public ProcessMessages ProcessMessages
        {
            get
            {
                return processMessages;
            }
        }

        public void SetAmount(decimal amount)
        {
            // Updates the form with the amount only, passing null as the currency.
            formPos.SetCurrencyAndAmount(null, amount);
        }

        /// <summary>
        /// Maps the current transactionType to a card request type and asks for the merchant
        /// password where needed. It then builds, fills and sends the request through
        /// ProcessMessages.
        /// </summary>
        public virtual void StartTransaction(string currency, decimal amount)
        {
            CardRequestType requestType;
            switch (transactionType)
            {
                case TransactionType.Payment:
                    requestType = CardRequestType.CardPayment;
                    break;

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

                // A type not listed falls back to a card payment here and does not throw, unlike
                // the TransactionType setter.
                default:
                    requestType = CardRequestType.CardPayment;
                    break;

            }

            // A failed password check returns here, before any ProcessMessages is created and
            // before the form amount is changed.
            if (!checkPassWord(posConfig,requestType))
                return;

            // Creating it here lets a transaction start even if Initialize was never called;
            // Initialize is not called on this new instance.
            if (processMessages == null)
            {
                processMessages = new ProcessMessages(formPos, posConfig);
            }


            CardServiceRequest request = processMessages.CreateCardServiceRequest(requestType);

            // The form shows the amount as passed in, even for a validity check whose request
            // amount is set to zero just below.
            formPos.SetCurrencyAndAmount(currency, amount);
            request.TotalAmount = new OpiTotalAmount();
            // A validity check sends zero whatever was entered: with Validity selected, an entered
            // 25.00 goes out as Value 0, while the form still shows 25.00.
            if (TransactionType == TransactionType.Validity)
            {
                amount = 0;
            }
            request.TotalAmount.Value = amount;
            // The currency text is parsed into the CurrencyCode enum without regard to case. A
            // name not in the enum makes Enum.Parse throw ArgumentException, and a null currency
            // throws ArgumentNullException. Either happens after the form was updated but before
            // anything is sent.
            request.TotalAmount.CurrencyCode = (CurrencyCode)Enum.Parse(typeof(CurrencyCode), currency, true);
            request.TotalAmount.CurrencyCodeSpecified = true;


            processMessages.SendCardServiceRequest(request);
        }

        /// <summary>
        /// Only refunds and reversals need the password, and only when the configuration holds a
        /// non-empty MerchantPassword. Any other request type, or no configured password, passes at
        /// once.
        /// </summary>
        public bool checkPassWord(PosConfig config, CardRequestType requestType)
        {
            if (config.MerchantPassword != null && (config.MerchantPassword.Length > 0))
            {
                if ((requestType == CardRequestType.PaymentRefund) || (requestType == CardRequestType.PaymentReversal))
                {
                    PassWordBox pwb = new PassWordBox();
                    // The dialog is modal, so the comparison below waits until the user closes it.
                    pwb.ShowDialog();
                    if (!pwb.passWord.Equals(config.MerchantPassword))
                    {
                        // A mismatch beeps at 1000 Hz for 300 ms, shows an error box, and returns
                        // false, so StartTransaction sends nothing.
                        Console.Beep(1000, 300);
                        System.Windows.Forms.MessageBox.Show("Password not correct\ntransaction not started", "Password Error!!", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                        return false;
                    }
                }
            }
            return true;
        }

        public virtual void AbortTranstaction()
        {
            // Reads the ProcessMessages property, which returns the same field, so this throws
            // NullReferenceException if no ProcessMessages has been created yet. RepeatTransAction
            // and Reprint have the same requirement.
            CardServiceRequest request = ProcessMessages.CreateCardServiceRequest(CardRequestType.AbortRequest);

            ProcessMessages.SendCardServiceRequest(request);
        }

        /// <summary>
        /// Sends a RepeatLastMessage request; ProcessCardServiceResponse logs the reply to it.
        /// </summary>
        public void RepeatTransAction()
        {
            CardServiceRequest request = processMessages.CreateCardServiceRequest(CardRequestType.RepeatLastMessage);

            processMessages.SendCardServiceRequest(request);
        }

        /// <summary>
        /// Asks for a ticket reprint through the same request path as the other card service
        /// requests.
        /// </summary>
        public void Reprint()
        {
            CardServiceRequest request = processMessages.CreateCardServiceRequest(CardRequestType.TicketReprint);

            processMessages.SendCardServiceRequest(request);
        }

        /// <summary>
        /// Handles one device request of one of three kinds (keyboard input, a list of outputs, or
        /// an event) and then shows the session's user request dialog. The return value comes only
        /// from the three printer handlers, and each of them returns false, so this implementation
        /// always returns false.
        /// </summary>
        public virtual bool ProcessDeviceRequest(OpiChannel channel, DeviceRequest request, DeviceResponse response)
        {
            bool ret = false;
            if ((request.RequestType == DeviceRequestType.Input) && (request.Input != null))
            {
                // The input reply starts out as a failure addressed to the cashier keyboard.
                // Unsupported commands or targets, which are only logged, therefore still answer
                // with Failure.
                response.Input = new DeviceResponseInput();
                response.Input.InResult = RequestResultType.Failure;
                response.Input.InDeviceTarget = DeviceType.CashierKeyboard;

                if (request.Input.Command != null)
                {
                    // An Unknown target is handled the same way as the cashier keyboard.
                    if (request.Input.InDeviceTarget == DeviceType.Unknown || request.Input.InDeviceTarget == DeviceType.CashierKeyboard)
                    {

                        // Menu prompts and simple prompts each get their own dialog. Any other
                        // command only writes a session error entry.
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
                                Session.AddText(SessionAction.SessionError, "Unsupported DeviceRequest request.Input.Command", request.Input.Command.Value.ToString());
                                break;

                        }
                    }
                    else
                    {
                        Session.AddText(SessionAction.SessionError, "Unsupported DeviceRequest request.Input.InDeviceTarget", request.Input.InDeviceTarget.ToString());
                    }

                }
            }
            else if (request.RequestType == DeviceRequestType.Output)
            {

                // The cashier display case reads response.Output with the same index i as
                // request.Output, so the response is expected to hold one output entry per request
                // output.
                for (int i = 0; i < request.Output.Count; i++)
                {
                    DeviceRequestOutput ro = request.Output[i];

                    switch (ro.OutDeviceTarget)
                    {
                        case DeviceType.Printer:
                            ret = ProcessDeviceRequestTicketPrinter(channel, request, ro, response);
                            break;

                        case DeviceType.JournalPrinter:
                            ret = ProcessDeviceRequestJournalPrinter(channel, ro, response);
                            break;

                        case DeviceType.EJournal:
                            ret = ProcessDeviceRequestEJournalPrinter(channel, ro, response);
                            break;

                        case DeviceType.CashierDisplay:
                            formPos.ProcessDeviceRequestCashierDisplay(ro, response.Output[i]);
                            break;

                        case DeviceType.CustomerDisplay:
                            ProcessDeviceRequestCustomerDisplay(ro);
                            break;

                        // An unsupported target fails the whole response: every output entry is
                        // marked failed, not just this one. The loop still goes on with the later
                        // outputs.
                        default:
                            Session.AddText(SessionAction.SessionError, "Unsupported DeviceRequest OutDeviceTarget", ro.OutDeviceTarget.ToString());
                            response.OverallResult = RequestResultType.Failure;
                            if (response.Output != null)
                            {
                                foreach (DeviceResponseOutput dro in response.Output)
                                {
                                    dro.OutResult = RequestResultType.Failure;
                                }
                            }
                            break;
                    }
                    // Flag merge: X & ~AlreadyRequested adds X only if it was not requested
                    // before. Example: when AlreadyRequested already contains Identification, the
                    // masked value is None and Requests stays the same. These lines need
                    // userRequests, which StartNewSession sets.
                    if (ro.RequestIdentification)
                    {
                        userRequests.Requests |= UserRequests.RequestTypes.Identification & ~userRequests.AlreadyRequested;
                    }
                    if (ro.RequestMerchantSignature)
                    {
                        userRequests.Requests |= UserRequests.RequestTypes.MerchantSignature & ~userRequests.AlreadyRequested;
                    }
                    if (ro.RequestSignature)
                    {
                        userRequests.Requests |= UserRequests.RequestTypes.ConsumerSignature & ~userRequests.AlreadyRequested;
                    }
                }
            }
            else if (request.RequestType == DeviceRequestType.Event && request.Event != null && request.Event.EventData != null && request.Event.EventData.item != null)
            {
                // Events that carry item data are passed to OpiMessagesReceived on the object that
                // formPos.Transparent(false) returns. Other event requests fill no reply data.
                formPos.Transparent(false).OpiMessagesReceived(null, request);
            }
            // Once a session exists, the dialog is shown after every device request, whatever
            // flags are set. ProcessCardServiceResponse, by contrast, shows it only when Requests
            // is not None.
            if (userRequests != null)
            {
                userRequests.ShowDialog(formPos);
            }

            return ret;
        }

        /// <summary>
        /// Shows a menu built from the first output's text lines, using the command's timeout. The
        /// dialog's result is copied as it is, and the selected item goes into InNumber only on OK.
        /// request.Output must have at least one entry.
        /// </summary>
        private void ProcessDeviceRequestMenu(DeviceRequest request, DeviceResponse response)
        {
            FormDeviceInputMenu formDeviceInputMenu = new FormDeviceInputMenu(request.Output[0].TextLine, request.Input.Command.TimeOut);
            formPos.DisplayFormRequestInputMenu(formDeviceInputMenu);
            response.Input.InResult = formDeviceInputMenu.RequestResult;
            if (formDeviceInputMenu.RequestResult == RequestResultType.OK)
            {
                response.Input.InputValue = new InputValueType();
                response.Input.InputValue.InNumberSpecified = true;
                response.Input.InputValue.InNumber = formDeviceInputMenu.SelectedMenuItem;
            }
        }

        /// <summary>
        /// Same pattern for simple prompts, built from the first output's text lines and the
        /// command. The result is always copied, and a value is filled only on OK.
        /// </summary>
        private void ProcessDeviceRequestSimple(DeviceRequest request, DeviceResponse response)
        {
            FormDeviceInputSimple formDeviceInputSimple = new FormDeviceInputSimple(request.Output[0].TextLine, request.Input.Command);
            formPos.DisplayFormRequestInputSimple(formDeviceInputSimple);
            response.Input.InResult = formDeviceInputSimple.RequestResult;
            if (formDeviceInputSimple.RequestResult == RequestResultType.OK)
            {
                response.Input.InputValue = new InputValueType();
                // Which value field is filled depends on the command: decimals and amounts both go
                // to InNumber, characters to InString, and confirmations to InBoolean with its
                // Specified flag.
                switch (request.Input.Command.Value)
                {
                    case CommandType.GetChar:
                        response.Input.InputValue.InString = formDeviceInputSimple.InString;
                        break;

                    case CommandType.GetDecimals:
                    case CommandType.GetAmount:
                        response.Input.InputValue.InNumberSpecified = true;
                        response.Input.InputValue.InNumber = formDeviceInputSimple.InNumber;
                        break;

                    case CommandType.GetConfirmation:
                        response.Input.InputValue.InBoolean = formDeviceInputSimple.InBoolean;
                        response.Input.InputValue.InBooleanSpecified = true;
                        break;

                    default:
                        break;
                }

            }
        }

        /// <summary>
        /// Handles a customer ticket in order: it reports printer problems in the response, builds
        /// the ticket text, and fills bitmap data for logo and barcode lines. It then keeps the
        /// response and channel for ProcessDeviceResponse and prints.
        /// </summary>
        private bool ProcessDeviceRequestTicketPrinter(OpiChannel channel, DeviceRequest request, DeviceRequestOutput requestOutput, DeviceResponse response)
        {
            // The number of copies requested is shown on the ticket printer before any status
            // check.
            formPos.ticketPrinter.DisplayTicketInfo(requestOutput.ReceiptCopies);

            if (response.Output != null && response.Output.Length > 0)
            {
                // Printer state matters only when copies are requested: with ReceiptCopies 0 the
                // results stay as they are, even without paper. The check for an unavailable
                // printer runs second, so when it matches it sets OutResult to DeviceUnavailable.
                if ((requestOutput.ReceiptCopies > 0) && (formPos.ticketPrinter.PrinterStatus() == PrinterStatus.PaperEmpty))
                {
                    response.OverallResult = RequestResultType.Failure;
                    response.Output[0].OutResult = RequestResultType.Failure;
                }

                if ((requestOutput.ReceiptCopies > 0) && (formPos.ticketPrinter.PrinterStatus() == PrinterStatus.Unavailable))
                {
                    response.OverallResult = RequestResultType.Failure;
                    response.Output[0].OutResult = RequestResultType.DeviceUnavailable;
                }
            }
            // The new ticket replaces the shared ticket field, which ProcessDeviceResponse prints
            // again later.
            ticket = CreateTicket(requestOutput);

            foreach (OutputTextLine t in ticket)
            {
                // Bitmaps are rendered here only when the configuration does not ask the POS
                // application for them; otherwise the loop further down fills them.
                if ((t is BitmapOutputTextLine) && !posConfig.sendBitmapRequest)
                {
                    if (t is OutputLogo)
                    {
                        string path = String.Empty;
                        System.Drawing.Image image = null;
                        try
                        {
                            // GetLogoPath throws for names that resolve outside the Logos folder,
                            // and FromFile throws for missing or unreadable files. In both cases
                            // the catch loads the embedded no_logo bitmap instead.
                            path = GetLogoPath(t.Value);
                            image = System.Drawing.Image.FromFile(path);
                        }
                        catch (Exception)
                        {
                            image = new System.Drawing.Bitmap(this.GetType().Assembly.GetManifestResourceStream("PayClient.Resources.no_logo.bmp"));
                        }
                        finally
                        {
                            // Runs after either branch: it saves whichever image was loaded, in
                            // that image's raw format, into the logo line's BmpData and then
                            // disposes the image.
                            System.IO.MemoryStream stream = new System.IO.MemoryStream();
                            image.Save(stream, image.RawFormat);
                            (t as OutputLogo).BmpData = stream.ToArray();
                            image.Dispose();
                        }

                    }
                    else
                    {
                        if (t is OutputBarcode)
                        {
                            System.IO.MemoryStream stream = new System.IO.MemoryStream();                                   
                            // Only EAN13 is drawn here, matched without regard to case through
                            // ToUpper; any other barcode type gets the embedded
                            // unsupported_barcode bitmap.
                            switch ((t as OutputBarcode).Type.ToUpper())
                            {
                                case "EAN13":
                                    {
                                        // The value needs at least 13 characters, or Substring
                                        // throws. It is cut 2 + 5 + 5 + 1 (characters 0-1, 2-6,
                                        // 7-11 and 12), and the four pieces go to Ean13.
                                        // Characters after the thirteenth are ignored.
                                        string prefix = (t.Value.Substring(0, 2));
                                        string code = (t.Value.Substring(2, 5));
                                        string check = (t.Value.Substring(7, 5));
                                        string end = (t.Value.Substring(12, 1));
                                        Ean13 ean13 = new Ean13(prefix, code, check, end);
                                        System.Drawing.Bitmap bitMap = ean13.CreateBitmap(System.Drawing.Color.White);
                                            
                                        bitMap.Save(stream, System.Drawing.Imaging.ImageFormat.Bmp);
                                        (t as BitmapOutputTextLine).BmpData = stream.ToArray();
                                        break;
                                    }
                                default:
                                    System.Drawing.Bitmap bitMapUnsupported = new System.Drawing.Bitmap(this.GetType().Assembly.GetManifestResourceStream("PayClient.Resources.unsupported_barcode.bmp"));
                                    bitMapUnsupported.Save(stream, System.Drawing.Imaging.ImageFormat.Bmp);
                                    (t as BitmapOutputTextLine).BmpData = stream.ToArray();
                                    break;
                            }
                        }
                    }
                }
            }
            
            // With sendBitmapRequest set, each barcode and logo line sends its own device request
            // through SendDeviceRequest. Its BmpData is taken from Input.BitmapData of the
            // response.
            if (posConfig.sendBitmapRequest)
            {
                foreach (OutputTextLine t in ticket)
                {
                    if (t is OutputBarcode)
                    {
                        DeviceResponse deviceResponseBarcode = SendDeviceRequest(CreateBitmapRequestBarcode(t.Value, (t as OutputBarcode).Type));
                        (t as BitmapOutputTextLine).BmpData = deviceResponseBarcode.Input.BitmapData;
                    }
                    else
                        if (t is OutputLogo)
                        {
                            DeviceResponse deviceResponseLogo = SendDeviceRequest(CreateBitmapRequestLogo(t.Value));
                            (t as BitmapOutputTextLine).BmpData = deviceResponseLogo.Input.BitmapData;
                        }
                }
            }

            // Kept so ProcessDeviceResponse can reply on the same channel; a later printer output
            // in the same request overwrites them.
            DeviceResponsePrintTicket = response;
            OpiChannelPrintTicket = channel;
            formPos.ticketPrinter.PrintTicketText(ticket);


            // The response is not sent here; ProcessDeviceResponse sends it.
            return false;
        }

        /// <summary>
        /// Same steps as the ticket printer path, except that the printer status is checked
        /// whatever ReceiptCopies is, and the ticket goes to the journal printer. It also
        /// overwrites the shared ticket, response and channel fields.
        /// </summary>
        private bool ProcessDeviceRequestJournalPrinter(OpiChannel channel, DeviceRequestOutput requestOutput, DeviceResponse response)
        {
            formPos.journalPrinter.DisplayTicketInfo(requestOutput.ReceiptCopies);

            if (response.Output != null && response.Output.Length > 0)
            {
                if (formPos.journalPrinter.PrinterStatus() == PrinterStatus.PaperEmpty)
                {
                    response.OverallResult = RequestResultType.Failure;
                    response.Output[0].OutResult = RequestResultType.Failure;
                }
                if (formPos.journalPrinter.PrinterStatus() == PrinterStatus.Unavailable)
                {
                    response.OverallResult = RequestResultType.Failure;
                    response.Output[0].OutResult = RequestResultType.DeviceUnavailable;
                }
            }

            // The journal ticket replaces the shared ticket field as well, so
            // ProcessDeviceResponse prints whichever ticket was built last.
            ticket = CreateTicket(requestOutput);
            

            foreach (OutputTextLine t in ticket)
            {
                if ((t is BitmapOutputTextLine) && !posConfig.sendBitmapRequest)
                {
                    if (t is OutputLogo)
                    {
                        string path = String.Empty;
                        System.Drawing.Image image = null;
                        try
                        {
                            path = GetLogoPath(t.Value);
                            image = System.Drawing.Image.FromFile(path);
                        }
                        catch (Exception)
                        {
                            image = new System.Drawing.Bitmap(this.GetType().Assembly.GetManifestResourceStream("PayClient.Resources.no_logo.bmp"));
                        }
                        finally
                        {
                            // As on the ticket path, the logo line gets the loaded file or the
                            // embedded no_logo bitmap, saved in the image's raw format.
                            System.IO.MemoryStream stream = new System.IO.MemoryStream();
                            image.Save(stream, image.RawFormat);
                            (t as OutputLogo).BmpData = stream.ToArray();
                            image.Dispose();
                        }

                    }
                    else
                    {

                        if (t is OutputBarcode)
                        {
                            System.IO.MemoryStream stream = new System.IO.MemoryStream();
                            switch ((t as OutputBarcode).Type.ToUpper())
                            {
                                case "EAN13":
                                    {
                                        stream= new System.IO.MemoryStream();
                                        // Same 2 + 5 + 5 + 1 split as the ticket printer path; a
                                        // value shorter than 13 characters throws.
                                        string prefix = (t.Value.Substring(0, 2));
                                        string code = (t.Value.Substring(2, 5));
                                        string check = (t.Value.Substring(7, 5));
                                        string end = (t.Value.Substring(12, 1));
                                        Ean13 ean13 = new Ean13(prefix, code, check, end);
                                        System.Drawing.Bitmap bitMap = ean13.CreateBitmap(System.Drawing.Color.White);

                                        bitMap.Save(stream, System.Drawing.Imaging.ImageFormat.Bmp);
                                        (t as BitmapOutputTextLine).BmpData = stream.ToArray();
                                        break;
                                    }
                                default:
                                    {
                                        System.Drawing.Bitmap bitMapUnsupported = new System.Drawing.Bitmap(this.GetType().Assembly.GetManifestResourceStream("PayClient.Resources.unsupported_barcode.bmp"));

                                        bitMapUnsupported.Save(stream, System.Drawing.Imaging.ImageFormat.Bmp);
                                        (t as BitmapOutputTextLine).BmpData = stream.ToArray();

                                        break;
                                    }
                            }
                        }

                    }
                }
            }

            // Bitmaps requested from the POS application replace nothing rendered here, because
            // the loop above skips all bitmap lines when sendBitmapRequest is set.
            if (posConfig.sendBitmapRequest)
            {
                foreach (OutputTextLine t in ticket)
                {
                    if (t is OutputBarcode)
                    {
                        DeviceResponse deviceResponseBarcode = SendDeviceRequest(CreateBitmapRequestBarcode(t.Value, (t as OutputBarcode).Type));
                        (t as BitmapOutputTextLine).BmpData = deviceResponseBarcode.Input.BitmapData;
                    }
                    else
                        if (t is OutputLogo)
                        {
                            DeviceResponse deviceResponseLogo = SendDeviceRequest(CreateBitmapRequestLogo(t.Value));
                            (t as BitmapOutputTextLine).BmpData = deviceResponseLogo.Input.BitmapData;
                        }
                }
            }
            DeviceResponsePrintTicket = response;
            OpiChannelPrintTicket = channel;
            formPos.journalPrinter.PrintTicketText(ticket);

            return false;

        }

        /// <summary>
        /// Only passes the EJournal payload to the form. The response is left as it was and false
        /// is returned.
        /// </summary>
        private bool ProcessDeviceRequestEJournalPrinter(OpiChannel channel, DeviceRequestOutput requestOutput, DeviceResponse response)
        {
            formPos.eJournal.DumpEJournal(requestOutput.EJournal);
            return false;
        }

        /// <summary>
        /// Resolves a logo name against the Logos folder next to the executing assembly, and
        /// refuses any name that ends up outside that folder.
        /// </summary>
        private static string GetLogoPath(string logoName)
        {
            string logoDir = System.IO.Path.GetFullPath(System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + @"\Logos");
            string path = System.IO.Path.GetFullPath(logoDir + @"\" + logoName);
            // GetFullPath resolves relative segments first, so a name such as ..\x.bmp resolves to
            // the parent folder and fails the prefix test. Adding the separator to the folder also
            // rejects a sibling folder such as LogosOld. The test ignores case.
            if (!path.StartsWith(logoDir + System.IO.Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException("Logo name outside the Logos folder", "logoName");
            }
            return path;
        }

        /// <summary>
        /// The customer display is cleared and rewritten only when a main text arrives: the main
        /// line at double height, then the optional subtext at single height. An output with only
        /// SubText leaves the display as it was.
        /// </summary>
        private void ProcessDeviceRequestCustomerDisplay(DeviceRequestOutput requestOutput)
        {
            if (requestOutput.MainText != null)
            {
                UserControlPos.PuiControl.ClearPuiText();
                UserControlPos.PuiControl.AddPuiText(WidthType.Single, HeightType.Double, requestOutput.MainText.Value);
                if (!String.IsNullOrEmpty(requestOutput.SubText))
                {
                    UserControlPos.PuiControl.AddPuiText(WidthType.Single, HeightType.Single, requestOutput.SubText);
                }
            }
        }

        /// <summary>
        /// Prints the stored ticket again on the ticket printer and sends the stored response over
        /// the stored channel; it does this with or without deviceResponseInput. A ticket or
        /// journal output must have been handled first, or OpiChannelPrintTicket is null.
        /// </summary>
        public void ProcessDeviceResponse(OpiChannel channel, DeviceResponseInput deviceResponseInput)
        {
            if (deviceResponseInput == null)
            {
                formPos.ticketPrinter.PrintTicketText(ticket);
                OpiChannelPrintTicket.SendResponse(DeviceResponsePrintTicket, posConfig.EditRequestMessages, formPos);
            }
            else
            {
                formPos.ticketPrinter.PrintTicketText(ticket);
                OpiChannelPrintTicket.SendResponse(DeviceResponsePrintTicket, posConfig.EditRequestMessages, formPos);
            }

        }

        /// <summary>
        /// Ticket layout: the sold product lines come first, then the request's own text lines and
        /// a blank line. When a sale item was rejected, a list of the rejected items follows, with
        /// a 40-dash rule under it.
        /// </summary>
        protected OutputTextLineCollection CreateTicket(DeviceRequestOutput requestOutput)
        {
            bool AreInSoldProducts;
            OutputTextLineCollection soldCancel_ticket = new OutputTextLineCollection();

            // Needs ProcessMessages to exist and its Soldproducts array to have at least one slot,
            // since AddProductInfoToTicket reads index 0.
            AddProductInfoToTicket(requestOutput, soldCancel_ticket, processMessages.Soldproducts);
            
            foreach (OutputTextLine ticketLine in requestOutput.TextLine)
            {
                soldCancel_ticket.Add(ticketLine);
            }
            soldCancel_ticket.AddTicketText(WidthType.Single, HeightType.Single, "\n");
            AreInSoldProducts = AreAllProductSold(requestOutput, processMessages.Soldproducts);
            // The rejected list needs both a rejected product and sale items in the output.
            // Without SaleItem, every product counts as accepted.
            if (!AreInSoldProducts && (requestOutput.SaleItem != null))
            {
                
                soldCancel_ticket.AddTicketText(WidthType.Single, HeightType.Single, "\n");
                soldCancel_ticket.AddTicketText(WidthType.Double, HeightType.Single, "! NIET TOEGESTAAN !\n");
                // Column widths are 22 + 8 + 10 for the header and 20 + 8 + 2 + 10 for each item.
                // Both lines are 40 characters, matching the 40-dash rule, as long as the product
                // name fits in 20.
                soldCancel_ticket.AddTicketText(WidthType.Single, HeightType.Double, "Produkt".PadRight(22, ' ') + "Aantal".PadLeft(8, ' ') + "Bedrag".PadLeft(10, ' ') + "\n");
                foreach (CardServiceResponseSaleItem saleItem in requestOutput.SaleItem)
                {
                    if (!saleItem.Accepted)
                    {
                        // The name is looked up by product code in the configured product table.
                        // The first match wins, and a code with no match prints as No name.
                        string productName = "No name";
                        foreach (ProductRecord pr in posConfig.ProductTable)
                        {
                            if (pr.ProductCode == Convert.ToInt32(saleItem.ProductCode))
                            {

                                productName = pr.ProductName;
                                break;
                            }
                        }
                        // The amount uses the current culture's N format; unit LTR prints as L and
                        // any other unit as x.
                        soldCancel_ticket.AddTicketText(WidthType.Single, HeightType.Double, productName.PadRight(20, ' ') + saleItem.Quantity.ToString().PadLeft(8, ' ') + (saleItem.UnitMeasure == UnitOfMeasureCode.LTR ? " L" : " x") +
                                        saleItem.Amount.ToString("N", System.Globalization.CultureInfo.CurrentCulture).PadLeft(10, ' ') + "\n");
                    }
                }
            soldCancel_ticket.AddTicketText(WidthType.Single, HeightType.Single, "".PadRight(40, '-') + "\n\n");    
            }
            
            return soldCancel_ticket;
        }

        /// <summary>
        /// Adds one line per sold record, unless a sale item with the same product code says it was
        /// not accepted. The header and the blank line after the records appear only when the first
        /// slot holds a record.
        /// </summary>
        private void AddProductInfoToTicket(DeviceRequestOutput requestOutput, OutputTextLineCollection ticket, ProductSoldRecord[] soldRecords)
        {
            bool isProductSold;

            // Slot 0 serves as the empty check: a null first slot skips the whole block even if
            // later slots hold records, and an empty array throws IndexOutOfRangeException.
            if (soldRecords[0] != null)
            {
                ticket.AddTicketText(WidthType.Single, HeightType.Double, "Produkt".PadRight(22, ' ') + "Aantal".PadLeft(8, ' ') + "Bedrag".PadLeft(10, ' ') + "\n");
                foreach (ProductSoldRecord record in soldRecords)
                {
                    if (record != null)
                    {
                        isProductSold = true;
                        if (requestOutput.SaleItem != null)
                        {
                            // Every matching sale item is checked, with no break, so the last
                            // match decides. Example: records with codes 1 and 2, and sale items 1
                            // accepted and 2 rejected, print only product 1.
                            foreach (CardServiceResponseSaleItem saleItem in requestOutput.SaleItem)
                            {
                                if (record.ProductCode == Convert.ToInt32(saleItem.ProductCode))
                                {
                                    isProductSold = saleItem.Accepted;
                                }
                            }
                        }
                        if (isProductSold)
                        {


                            // SuppressPrintAmount drops the amount column, so each line is 30
                            // characters long.
                            if (requestOutput.SuppressPrintAmount)
                            {
                                ticket.AddTicketText(WidthType.Single, HeightType.Single, record.ProductName.PadRight(20, ' ') +
                                                              record.Quantity.ToString().PadLeft(8, ' ') +
                                                             (record.UnitMeasure == UnitOfMeasureCode.LTR ? " L" : " x") +
                                                              "\n");
                            }
                            else
                                ticket.AddTicketText(WidthType.Single, HeightType.Single, record.ProductName.PadRight(20, ' ') +
                                                             record.Quantity.ToString().PadLeft(8, ' ') +
                                                             (record.UnitMeasure == UnitOfMeasureCode.LTR ? " L" : " x") +
                                                                record.TotalAmount.ToString("N", System.Globalization.CultureInfo.CurrentCulture).PadLeft(10, ' ') + "\n");
                        }
                    }
                
                }
                ticket.AddTicketText(WidthType.Single, HeightType.Single, "\n");
            }
            
        }

        /// <summary>
        /// Returns false if any record's first matching sale item is not accepted. A record with no
        /// matching item, or an output without SaleItem, counts as sold. In the earlier example,
        /// record 2 makes the result false.
        /// </summary>
        private bool AreAllProductSold(DeviceRequestOutput requestOutput, ProductSoldRecord[] soldRecords)
        {
            bool areProductSold=true;

            if (soldRecords[0] != null)
            {
                foreach (ProductSoldRecord record in soldRecords)
                {
                    if (record != null)
                    {
                        if (requestOutput.SaleItem != null)
                        {
                            foreach (CardServiceResponseSaleItem saleItem in requestOutput.SaleItem)
                            {
                                // Unlike AddProductInfoToTicket, this stops at the first matching
                                // sale item for each record.
                                if (record.ProductCode == Convert.ToInt32(saleItem.ProductCode))
                                {
                                    areProductSold &= saleItem.Accepted;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            return areProductSold;
        }

        /// <summary>
        /// Shows the overall result and merges the identification and signature flags from the
        /// authorisation the same way device outputs do. It passes the batch-pending and suppress
        /// flags to the form, keeps a successful card detection's request ID, and shows the dialog
        /// when any flag is set.
        /// </summary>
        public virtual void ProcessCardServiceResponse(CardServiceResponse response)
        {
            formPos.DisplayCardServiceResponse(response.OverallResult.ToString());
            if (response.Tender != null)
            {
                if (response.Tender.Authorisation != null)
                {
                    if (response.Tender.Authorisation.RequestIdentification)
                    {
                        // These lines go through formPos.PosController and the UserRequests it
                        // returns, which must not be null at this point.
                        formPos.PosController.UserRequests.Requests |= UserRequests.RequestTypes.Identification & ~formPos.PosController.UserRequests.AlreadyRequested;
                    }
                    if (response.Tender.Authorisation.RequestMerchantSignature)
                    {
                        formPos.PosController.UserRequests.Requests |= UserRequests.RequestTypes.MerchantSignature & ~formPos.PosController.UserRequests.AlreadyRequested;
                    }
                    if (response.Tender.Authorisation.RequestSignature)
                    {

                        formPos.PosController.UserRequests.Requests |= UserRequests.RequestTypes.ConsumerSignature & ~formPos.PosController.UserRequests.AlreadyRequested;
                    }

                    // Called only when the response carries an authorisation.
                    formPos.SetTransactionFlappers(response.Tender.Authorisation.AcquirerBatchPending,
                        response.Tender.Authorisation.SuppressPrintAmount, response.Tender.Authorisation.SuppressPrintVat);
                }
            }

            if (response.RequestType == CardRequestType.CardDetection && response.OverallResult == RequestResultType.OK)
            {
                CardDetectionOriginalRequestId = response.RequestID;
            }
            else
            {
                CardDetectionOriginalRequestId = null;
            }

            // The dialog appears only when at least one flag is pending after the merge above.
            if (formPos.PosController.UserRequests.Requests != UserRequests.RequestTypes.None)
            {
                formPos.PosController.UserRequests.ShowDialog(formPos);
            }
            // A RepeatLastMessage response is written to the session log as an error entry.
            if (response.RequestType == CardRequestType.RepeatLastMessage && response.RequestType == CardRequestType.RepeatLastMessage)
            {
                Session.AddText(SessionAction.SessionError, "OPI Timer event", "RepeatLastMessage response");
            }
        }

        /// <summary>
        /// Device request used for the bitmaps. It creates ProcessMessages on demand, as
        /// StartTransaction does, and returns what SendDeviceRequestAndWaitOnResponse returns.
        /// </summary>
        public DeviceResponse SendDeviceRequest(DeviceRequest request)
        {
            if (processMessages == null)
            {
                processMessages = new ProcessMessages(formPos, posConfig);
            }
            return processMessages.SendDeviceRequestAndWaitOnResponse(request);
        }

        /// <summary>
        /// Asks the POS application for a logo. The request type is Output, but the logo name
        /// travels in Input with PosApplication as the target, and callers read the bitmap from
        /// Input.BitmapData of the response.
        /// </summary>
        private DeviceRequest CreateBitmapRequestLogo(string logoName)
        {
            DeviceRequest request = new DeviceRequest();
            request.WorkstationID = posConfig.WorkstationId;
            request.RequestType = DeviceRequestType.Output;

            request.Input = new DeviceRequestInput();
            request.Input.InDeviceTarget = DeviceType.PosApplication;
            request.Input.LogoBitmap = logoName;
            return request;
        }

        /// <summary>
        /// Same shape as the logo request, but carrying the barcode's type and value.
        /// </summary>
        private DeviceRequest CreateBitmapRequestBarcode(string barcodeName, string barCodeType)
        {
            DeviceRequest request = new DeviceRequest();
            request.WorkstationID = posConfig.WorkstationId;
            request.RequestType = DeviceRequestType.Output;

            request.Input = new DeviceRequestInput();
            request.Input.InDeviceTarget = DeviceType.PosApplication;
            request.Input.BarcodeBitmap = new BarcodeBitmap();
            request.Input.BarcodeBitmap.Type = barCodeType;
            request.Input.BarcodeBitmap.Value = barcodeName;
       
            return request;
        }

        /// <summary>
        /// Turns card circuit names into card circuit entries; a leading minus marks a circuit as
        /// denied and is removed. Example: {"ABC", "-XYZ", ""} gives two entries, ABC with the
        /// default state and XYZ with Denied, while null or empty names are skipped. Only one minus
        /// is removed, so "--X" becomes "-X", Denied. A null array throws NullReferenceException.
        /// </summary>
        public List<CardServiceCardCircuit> CreateCardCircuitCollection(string[] mops)
        {
            List<CardServiceCardCircuit> ccs = new List<CardServiceCardCircuit>();
            foreach (string mop in mops)
            {
                if (!string.IsNullOrEmpty(mop))
                {
                    string ss = mop;
                    CardServiceCardCircuit cs = new CardServiceCardCircuit();
                    if (ss.StartsWith("-"))
                    {
                        ss = ss.Remove(0, 1);
                        cs.CardCircuitState = CardServiceCardCircuitState.Denied;
                    }
                    cs.CardCircuit = ss;
                    ccs.Add(cs);
                }
            }
            return ccs;
        }
    }
}
