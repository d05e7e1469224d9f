/*
 * Runs an outdoor fuel-payment flow on top of PosController. Card swipes arrive as device events
 * and are matched to stored transactions by card index. A successful pre-authorisation claims a
 * pump, and later pump events queue FillingStarted and financial advice requests. ProcessQueue
 * sends only the head of a FIFO job queue: device and service requests are dequeued as they are
 * sent, but a queued card service request stays at the head until its response arrives. The
 * transaction list, lastTransaction and the queue are shared by the device-event handler, the
 * card-service-response handler and the pump callbacks, and after most responses the next
 * pre-authorisation starts again unless abort was pressed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PayClient.Controllers;
using PayClient.Forms;
using System.Threading;
using Midaria.OpiCom.Opi.Channel;
using PayClient.UserControls;
using Midaria.OpiCom;
using Midaria.OpiCom.Entity;
using Midaria.OpiCom.Utility;
using Midaria.OpiCom.Opi;
using System.Windows.Forms;
using PayClient.Config;

namespace PayClient.Controllers
{
    /// <summary>
    /// Adds forecourt state to the base payment controller. The single-pump and multi-pump paths
    /// are chosen in two ways: by the Pumps count (IsCrid) and by
    /// PayClientConfiguration.NumberOfPumps.
    /// </summary>
    public class PosControllerPetrolOutdoor : PosController
    {
        /// <summary>
        /// Petrol UI control; its rbNewRefuel, chkNormalCardswipeFlow and cbAutoRefuel settings
        /// steer how swipes and restarts are handled.
        /// </summary>
        PayClient.UserControls.UserControlPetrolOutdoor userControlPetrolOutdoor;
        /// <summary>
        /// Outgoing requests in FIFO order. ProcessQueue only looks at the head, so an unanswered
        /// financial advice holds back everything queued behind it.
        /// </summary>
        Queue<OpiHeader> jobQueue = new Queue<OpiHeader>();
        /// <summary>
        /// Built by the user control in the constructor. With exactly one pump, IsCrid returns true
        /// and FillingStarted is sent as a ServiceRequest.
        /// </summary>
        List<Pump> Pumps = new List<Pump>();
        /// <summary>
        /// Transactions with a claimed pump or a stored ticket. Both lookups return the first
        /// match, and successful pre-authorisations are inserted at index 0, so newer entries win.
        /// </summary>
        List<Transaction> transactions = new List<Transaction>();
        /// <summary>
        /// Set by AbortTransaction. While it is true, completed or failed responses do not start
        /// the next pre-authorisation. StartTransaction and SendFinancialAdvice clear it.
        /// </summary>
        private bool abortPressed = false;
        /// <summary>
        /// Contains the transaction on which the last Card Swipe was done
        /// </summary>
        private Transaction lastTransaction = null;
        /// <summary>
        /// True from the AbortRequest sent in ProcessQueue until a failed pre-authorisation
        /// response or a failed abort response clears it. Each StartTransaction(currency, amount)
        /// also resets it.
        /// </summary>
        bool abortingPreAuthoristion = false;
        /// <summary>
        /// Set by a KeyPressed event. The next failed pre-authorisation opens the transparent
        /// session instead of restarting a payment.
        /// </summary>
        private bool startTransparentSession = false;
        /// <summary>
        /// One-shot retry delay. While it is Enabled, StartTransaction calls are skipped or cancel
        /// it, so a pending retry and a manual start never both go ahead.
        /// </summary>
        System.Timers.Timer startTransactionDelayTimer = new System.Timers.Timer();
        /// <summary>
        /// Kept as FormPos for direct access to the ticket printer, journal printer and electronic
        /// journal.
        /// </summary>
        FormPos pos;

        /// <summary>
        /// Constructor using parameters in the style of PayClient
        /// </summary>
        /// <param name="pos"></param>
        /// <param name="posConfig"></param>
        /// <param name="paymentClientConfig"></param>
        public PosControllerPetrolOutdoor(FormPos pos, OpiCommConfig posConfig, PayClientConfig paymentClientConfig)
            : base(pos, posConfig, paymentClientConfig)
        {
            this.pos = pos;

            // The control must exist before CreatePumps, because the pump list comes from it.
            userControlPetrolOutdoor = new PayClient.UserControls.UserControlPetrolOutdoor(this);
            Pumps = userControlPetrolOutdoor.CreatePumps(this);

            startTransactionDelayTimer.Elapsed += new System.Timers.ElapsedEventHandler(startTransactionDelayTimer_Elapsed);
            // Marshals Elapsed onto the form's UI thread.
            startTransactionDelayTimer.SynchronizingObject = pos;
        }

        /// <summary>
        /// Overridden function to give back the right usercontrol for PetrolOutdoor
        /// </summary>
        public override UserControlPos UserControlPos
        {
            get { return userControlPetrolOutdoor; }
        }

        /// <summary>
        /// Schedules a single StartTransaction about 5000 ms from now. Used after responses that
        /// warrant a later retry, such as DeviceUnavailable or an unsettled advice.
        /// </summary>
        public void StartDelayedTransaction()
        {
            // With AutoReset false, Elapsed fires once and the timer then reports Enabled false,
            // which StartTransaction relies on.
            startTransactionDelayTimer.AutoReset = false;
            startTransactionDelayTimer.Interval = 5000;
            startTransactionDelayTimer.Start();
        }

        /// <summary>
        /// Runs on the UI thread: the timer raises Elapsed through the form, so the restart does
        /// not run alongside the UI handlers that change the queue, the transactions and
        /// lastTransaction. StartTransaction sees the timer already disabled since AutoReset is
        /// false.
        /// </summary>
        void startTransactionDelayTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            StartTransaction();
        }

        /// <summary>
        /// Entry point for restarts from responses, ClaimPump and the timer. It does nothing while
        /// a delayed start is pending. Otherwise it reads currency and amount from the form and
        /// calls the overload below.
        /// </summary>
        public void StartTransaction()
        {
            if (this.startTransactionDelayTimer.Enabled)
                return;

            string currency;
            decimal amount;

            FormPos.GetCurrencyAndAmount(out currency, out amount);

            StartTransaction(currency, amount);
        }

        private void StartTransparentSession()
        {
            // Opens the transparent form without parameters and switches it into transparent mode.
            FormTransparent transparentSession = FormPos.Transparent(false, null);
            transparentSession.ActivateTransparentMode();
        }

        /// <summary>
        /// Function called before each payment transaction
        /// </summary>
        /// <param name="currency"></param>
        /// <param name="amount"></param>
        /// <returns></returns>
        public override bool StartTransaction(string currency, decimal amount)
        {
            // Order matters. The abort flag is reset first. A pending delayed start is cancelled
            // and this call is dropped. Queued jobs take priority over a new payment, so an open
            // advice is resent instead of starting a pre-authorisation. Only then is the base
            // start reached.
            this.abortingPreAuthoristion = false;
            if (startTransactionDelayTimer.Enabled)
            {
                startTransactionDelayTimer.Stop();
                return false;
            }
            // From here on, responses may restart payments again.
            abortPressed = false;

            if (this.jobQueue.Count > 0)
            {
                this.ProcessQueue();
                return false;
            }
            // A new pre-authorisation starts with no swipe context; the next CardInserted event
            // builds it.
            if (this.TransactionType == TransactionType.PreAuthorisation)
            {
                this.lastTransaction = null;
            }

            return base.StartTransaction(currency, amount);
        }

        /// <summary>
        /// True when the auto-refuel box on the petrol control is checked.
        /// </summary>
        public bool AutoRefuel
        {
            get
            {
                return this.userControlPetrolOutdoor.cbAutoRefuel.Checked;
            }
        }
               
        #region Card Index Action

        /// <summary>
        /// The swipe context that the pre-authorisation, ticket output and advice handlers act on.
        /// </summary>
        public Transaction LastTransaction
        {
            get { return this.lastTransaction; }
        }

        /// <summary>
        /// Decides what a card swipe does. With new refuel selected and the normal flow off, every
        /// swipe starts a refuel. A stored ticket is printed if the printer is available. A busy
        /// pump is stopped. An unknown card starts a refuel under the normal flow, and otherwise
        /// prints a dummy ticket. Example: normal flow on, known card, no stored ticket, pump busy
        /// gives StopRefueling.
        /// </summary>
        public CardIndexActions CardIndexAction(Transaction transaction, PrinterStatus printerStatus)
        {
            FormPos.ClearText(true);
            if (userControlPetrolOutdoor.rbNewRefuel.Checked && !userControlPetrolOutdoor.chkNormalCardswipeFlow.Checked)
            {
                return CardIndexActions.NewRefuel;
            }
            bool containsPriorTransaction = false;
            if (transaction != null)
            {
                // Stored ticket lines mean a refuel was already settled for this card. With the
                // normal flow on, swiping the card prints that ticket and removes the transaction;
                // a ticket the printer could not take stays for the next swipe.
                if (transaction.ticketLines.Count > 0)
                {
                    if (printerStatus == PrinterStatus.Available)
                    {
                        pos.ticketPrinter.PrintTicketText(transaction.ticketLines);
                    }

                    if (userControlPetrolOutdoor.chkNormalCardswipeFlow.Checked)
                    {
                        // The transaction is removed only when its ticket was printed; otherwise
                        // the ticket is kept for the next swipe.
                        if (printerStatus == PrinterStatus.Available)
                            this.transactions.Remove(transaction);
                        this.NextCardSwipe(true);
                        return CardIndexActions.PrintTicket;
                    }
                    containsPriorTransaction = true;
                }
                // A card whose pump is still delivering stops it, even if a ticket was stored with
                // the normal flow off.
                if (transaction.pump != null && !transaction.pump.IsPumpFree)
                {
                    return CardIndexActions.StopRefueling;
                }
            }

            if (!containsPriorTransaction && !userControlPetrolOutdoor.chkNormalCardswipeFlow.Checked)
            {
                if (printerStatus == PrinterStatus.Available)
                {
                    OutputTextLineCollection tl = new OutputTextLineCollection();
                    tl.AddTicketText(WidthType.Double, HeightType.Single, "Dummy ticket text");
                    pos.ticketPrinter.PrintTicketText(tl);
                }
            }
            else if (!containsPriorTransaction && userControlPetrolOutdoor.chkNormalCardswipeFlow.Checked)
            {
                return CardIndexActions.NewRefuel;
            }

            this.NextCardSwipe(true);
            return CardIndexActions.PrintTicket;
        }

        /// <summary>
        /// Passes the flag to the petrol control, which prepares it for the next swipe.
        /// </summary>
        public void NextCardSwipe(bool newTransaction)
        {
            userControlPetrolOutdoor.NextCardswipe(newTransaction);
        }

        #endregion

        #region Pump handling

        /// <summary>
        /// Snapshot of the pumps whose IsPumpFree is true, in Pumps order; empty when all are busy.
        /// </summary>
        public Pump[] FreePumps()
        {
            List<Pump> result = new List<Pump>();
            foreach (Pump pump in Pumps)
            {
                if (pump.IsPumpFree)
                    result.Add(pump);
            }

            return result.ToArray();
        }

        /// <summary>
        /// Claims the swiped card's pump for the authorised amount. If the tender has no
        /// restriction codes, every configured product is allowed. Otherwise each code adds every
        /// product with that code, in code order. Example: codes [2, 1] give product 2 and then
        /// product 1. A code repeated in the list adds its products twice. Requires lastTransaction
        /// with a pump.
        /// </summary>
        public void ClaimPump(Midaria.OpiCom.Opi.CardServiceResponse message)
        {
            List<ProductRecord> products = new List<ProductRecord>();

            if (message.Tender.RestrictionCodes == null)
            {
                foreach (ProductRecord rec in PayClientConfiguration.ProductTable)
                    products.Add(rec);
            }
            else
            {
                foreach (int productCode in message.Tender.RestrictionCodes)
                {
                    foreach (ProductRecord product in PayClientConfiguration.ProductTable)
                    {
                        if (product.ProductCode == productCode)
                            products.Add(product);
                    }
                }
            }

            lastTransaction.pump.Claim(message.Tender.TotalAmount, products.ToArray(), lastTransaction.cardIndex);
            // Ticket lines from an earlier refuel on this card must not be printed for the new
            // one.
            lastTransaction.ticketLines.Clear();

            // STAN, TerminalID and the authorisation timestamp together form the key that
            // GetTransaction(originalTransactionData) later uses to find this transaction from an
            // advice.
            lastTransaction.originalTransactionData = new Midaria.OpiCom.Opi.CardServiceRequestOriginalTransaction();
            lastTransaction.originalTransactionData.STAN = message.Terminal.STAN;
            lastTransaction.originalTransactionData.TerminalID = message.Terminal.TerminalID;
            lastTransaction.originalTransactionData.TimeStamp = message.Tender.Authorisation.TimeStamp;
            // With several pumps, the next pre-authorisation starts at once while this pump
            // delivers; with one pump, no restart is made here.
            if (PayClientConfiguration.NumberOfPumps > 1)
                this.StartTransaction();
        }

        /// <summary>
        /// Matches on the contents of the byte arrays. The outer loop runs over the swiped indexes,
        /// so the first swiped index that matches any transaction decides. For that index, the
        /// transactions are searched in list order. Returns null for an empty list or when nothing
        /// matches.
        /// </summary>
        private Transaction GetTransaction(IList<byte[]> swipedCardIndexes)
        {
            foreach (byte[] swipedCardIndex in swipedCardIndexes)
            {
                foreach (Transaction transaction in transactions)
                {
                    foreach (byte[] cardIndex in transaction.cardIndex)
                    {
                        if (CompareArray(cardIndex, swipedCardIndex))
                        {
                            return transaction;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Matches a transaction only when STAN, TerminalID and TimeStamp are all equal. A null key
        /// returns null.
        /// </summary>
        private Transaction GetTransaction(CardServiceRequestOriginalTransaction originalTransactionData)
        {
            if (originalTransactionData != null)
            {
                foreach (Transaction transaction in transactions)
                {
                    if (transaction.originalTransactionData.STAN == originalTransactionData.STAN &&
                        transaction.originalTransactionData.TerminalID == originalTransactionData.TerminalID &&
                        transaction.originalTransactionData.TimeStamp == originalTransactionData.TimeStamp)
                    {
                        return transaction;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Compares length first, then each byte. Example: {1,2} against {1,2,3} is false at the
        /// length check, and {1,2} against {1,3} is false at index 1. Neither argument may be null,
        /// because Length is read directly.
        /// </summary>
        public static bool CompareArray(byte[] a, byte[] b)
        {
            if (a.Length != b.Length)
                return false;
            for (int i = 0; i < a.Length; i++)
            {
                if (a[i] != b[i])
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Send filling started to the cashier.
        /// </summary>
        /// <param name="pump"></param>
        /// <param name="fake"> Indicates that this method is/was called for the Demomode. In this case the flow is a bit different </param>
        public void SendFillingStarted(Pump pump, bool fake)
        {
            // In demo mode the transaction is built here and never added to transactions. Its
            // fixed demo keys and current time only fill OriginalTransaction.
            Transaction transaction;
            if (fake)
            {
                transaction = new Transaction(new List<byte[]>());
                transaction.pump = pump;
                transaction.originalTransactionData = new CardServiceRequestOriginalTransaction();
                transaction.originalTransactionData.STAN = "DemoSTAN";
                transaction.originalTransactionData.TerminalID = "DemoTerminalID";
                transaction.originalTransactionData.TimeStamp = DateTime.Now;

            }
            else
            {
                transaction = GetTransaction(pump.CardIndex);
            }
            // With a single pump, a FillingStarted ServiceRequest is queued; it is sent only while
            // no pre-authorisation is open. Otherwise a DeviceRequest naming the dispenser is
            // queued; ProcessQueue sends it as soon as it reaches the head.
            if (this.IsCrid())
            {
                // CRID
                ServiceRequest csRequest = new ServiceRequest();
                csRequest.RequestType = ServiceRequestType.FillingStarted;
                ServiceRequestPOSdata posdata = new ServiceRequestPOSdata();

                csRequest.POSdata = posdata;
                csRequest.OriginalTransaction = transaction.originalTransactionData;
                this.jobQueue.Enqueue(csRequest);
                this.ProcessQueue();
            }
            else
            {
                // Dispenser
                DeviceRequest drequest = new DeviceRequest();
                drequest.RequestType = DeviceRequestType.FillingStarted;
                drequest.Event = new Midaria.OpiCom.Opi.Event();
                drequest.Event.EventData = new EventData();
                drequest.Event.EventData.Dispenser = pump.PumpNumber;
                drequest.Event.EventData.DispenserSpecified = true;
                drequest.OriginalTransaction = transaction.originalTransactionData;
                drequest.WorkstationID = this.PosConfiguration.WorkstationId;
                // Each device request gets the next value of the "RequestID" sequence.
                drequest.RequestID = Sequence.Next("RequestID").ToString();
                this.jobQueue.Enqueue(drequest);
                this.ProcessQueue();
            }
        }

        public void SendFinancialAdvice(Pump pump, decimal pumpAmount, CurrencyCode currencyCode, decimal quantity, Midaria.OpiCom.Entity.ProductRecord product)
        {
            // A pump whose card has no stored transaction produces no advice.
            Transaction transaction = GetTransaction(pump.CardIndex);
            if (transaction != null)
            {
                // Clears a pressed abort so that the advice's response restarts the next payment.
                this.abortPressed = false;

                if (product != null)
                {
                    // The sold product is also kept on the transaction, alongside the sale item
                    // sent in the request.
                    transaction.productSoldRecord = new ProductSoldRecord();
                    transaction.productSoldRecord.Quantity = quantity;
                    transaction.productSoldRecord.TotalAmount = pumpAmount;

                    transaction.productSoldRecord.ProductCode = product.ProductCode;
                    transaction.productSoldRecord.ProductName = product.ProductName;
                    transaction.productSoldRecord.UnitMeasure = product.UnitMeasure;
                    transaction.productSoldRecord.UnitPrice = product.UnitPrice;
                    transaction.productSoldRecord.TaxCode = product.TaxCode;
                }
                // The advice refers back to the pre-authorisation through the original-transaction
                // key stored by ClaimPump.
                CardServiceRequest request = ProcessMessages.CreateCardServiceRequest(CardRequestType.CardFinancialAdvice, null, this.TransMeta);
                request.OriginalTransaction = transaction.originalTransactionData;
                request.TotalAmount = new OpiTotalAmount();
                request.TotalAmount.Value = pumpAmount;
                request.TotalAmount.CurrencyCode = currencyCode;
                request.TotalAmount.CurrencyCodeSpecified = true;

                if (product != null)
                {
                    request.SaleItem = new CardServiceRequestSaleItem[1];
                    request.SaleItem[0] = new CardServiceRequestSaleItem();
                    request.SaleItem[0].ItemID = "1";
                    request.SaleItem[0].ProductCode = product.ProductCode.ToString();
                    request.SaleItem[0].Amount = pumpAmount;
                    request.SaleItem[0].UnitMeasure = product.UnitMeasure;
                    request.SaleItem[0].UnitMeasureSpecified = true;
                    request.SaleItem[0].UnitPrice = product.UnitPrice;
                    request.SaleItem[0].UnitPriceSpecified = true;
                    request.SaleItem[0].Quantity = quantity;
                    request.SaleItem[0].QuantitySpecified = true;
                    request.SaleItem[0].TaxCode = product.TaxCode.ToString();
                }

                // A refuel stopped by a card swipe sends reason code 20. A zero amount sends
                // reason code 0. Any other advice sends no reason code. Example: stopped and 0.00
                // still sends 20, because the stop check comes first.
                if (transaction.stopRefueling)
                {
                    request.ReasonCodeSpecified = true;
                    request.ReasonCode = 20;
                }
                else if (pumpAmount == 0)
                {
                    request.ReasonCodeSpecified = true;
                    request.ReasonCode = 0;
                }
                else
                {
                    request.ReasonCodeSpecified = false;
                }

                // The advice stays at the head of the queue until a CardFinancialAdvice response
                // dequeues it. It can then be resent after a failure.
                this.jobQueue.Enqueue(request);
                // The control is told to expect a swipe that does not start a new transaction
                // before the advice goes out.
                this.NextCardSwipe(false);
                this.ProcessQueue();
            }
        }

        /// <summary>
        /// Sends at most the head request per call. Anything that is neither a service request nor
        /// a card service request is treated as a DeviceRequest and dequeued and sent even while a
        /// pre-authorisation is open.
        /// </summary>
        public void ProcessQueue()
        {
            if (this.jobQueue.Count > 0)
            {
                OpiHeader request = this.jobQueue.Peek();
                if (!(request is ServiceRequest) && !(request is CardServiceRequest))
                {
                    ProcessMessages.SendDeviceRequest((DeviceRequest)this.jobQueue.Dequeue());
                }
                else
                {
                    // While a pre-authorisation is still open, no queued card or service request
                    // is sent. If no swipe context exists, an AbortRequest closes the open
                    // pre-authorisation first, and abortingPreAuthoristion keeps the failed
                    // CardPreAuthorisation response from dropping a transaction.
                    if (ProcessMessages.IsPreAuthOpen)
                    {
                        if (lastTransaction == null)
                        {
                            ProcessMessages.SendCardServiceRequest(ProcessMessages.CreateCardServiceRequest(CardRequestType.AbortRequest, null, this.TransMeta));
                            abortingPreAuthoristion = true;
                        }
                    }
                    else
                    {
                        if (request is CardServiceRequest)
                        {
                            CardServiceRequest csi = (CardServiceRequest)request;
                            if (csi.RequestType == CardRequestType.CardFinancialAdvice)
                            {
                                // Pointing lastTransaction at the advised transaction makes ticket
                                // output that arrives during the advice attach to that
                                // transaction.
                                this.lastTransaction = GetTransaction(csi.OriginalTransaction);
                            }
                            // The advice is only peeked here; the CardFinancialAdvice response
                            // branch dequeues it.
                            ProcessMessages.SendCardServiceRequest((CardServiceRequest)request);
                        }
                        else if (request is ServiceRequest)
                        {
                            ServiceRequest device = (ServiceRequest)this.jobQueue.Dequeue();
                            ProcessMessages.SendServiceRequest(device);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// True exactly when one pump was created.
        /// </summary>
        public bool IsCrid()
        {
            return this.Pumps.Count == 1;
        }

        public void RemoveTransaction(Pump pump)
        {
            if (pump != null)
            {
                // Removing by index while counting down reaches every entry. A null pump clears
                // every transaction.
                for (int i = transactions.Count - 1; i >= 0; i--)
                {
                    if (transactions[i].pump == pump)
                        this.transactions.RemoveAt(i);
                }
            }
            else
            {
                this.transactions.Clear();
            }
        }

        #endregion

        #region Overridden functions

        /// <summary>
        /// Marks the abort so responses do not restart payments, and cancels any pending delayed
        /// start before the base aborts.
        /// </summary>
        public override void AbortTransaction()
        {
            abortPressed = true;
            startTransactionDelayTimer.Stop();
            startTransactionDelayTimer.Stop();
            base.AbortTransaction();
        }

        public override void ProcessCardServiceResponse(CardServiceResponse response)
        {
            // The base shows the result in the status box and frees the payment fields first; the
            // forecourt handling below may then start the next pre-authorisation.
            base.ProcessCardServiceResponse(response);
            // Only the pre-authorisation, financial-advice and abort responses change forecourt
            // state here.
            if (response.RequestType == CardRequestType.CardPreAuthorisation)
            {
                if (response.OverallResult == RequestResultType.Success)
                {
                    // A successful pre-authorisation commits the swipe context as a transaction.
                    // Insert at 0 makes the newest transaction the first one matched; a stored one
                    // the single pump reused is not inserted twice.
                    if (this.lastTransaction != null && !this.transactions.Contains(this.lastTransaction))
                        this.transactions.Insert(0, this.lastTransaction);
                    // ClaimPump reads lastTransaction, so it must run before the reset below.
                    this.ClaimPump(response);
                    this.lastTransaction = null;
                }
                else if (response.OverallResult == RequestResultType.Aborted ||
                         response.OverallResult == RequestResultType.Failure ||
                         response.OverallResult == RequestResultType.TimedOut)
                {
                    // A failed pre-authorisation drops its transaction, unless the failure came
                    // from our own AbortRequest.
                    if (!this.abortingPreAuthoristion && this.lastTransaction != null)
                        this.transactions.Remove(this.lastTransaction);

                    this.abortingPreAuthoristion = false;
                    if (this.startTransparentSession)
                    {
                        this.startTransparentSession = false;
                        this.StartTransparentSession();
                    }
                    else
                    {
                        if (!abortPressed)
                        {
                            // A failed pre-authorisation restarts immediately unless the user
                            // aborted.
                            StartTransaction();
                        }
                    }
                }
                else if ((response.OverallResult == RequestResultType.DeviceUnavailable ||
                          response.OverallResult == RequestResultType.Management) &&
                          !abortPressed)
                {
                    // These results retry after the five-second delay instead of immediately.
                    this.StartDelayedTransaction();
                }
            }
            else if (response.RequestType == CardRequestType.CardFinancialAdvice)
            {
                // The advice is settled on success, or when it was aborted with a zero tender
                // amount. Only then is it removed from the head of the queue.
                if (response.OverallResult == RequestResultType.Success ||
                        (response.OverallResult == RequestResultType.Aborted &&
                         response.Tender.TotalAmount.Value == 0))
                {
                    this.jobQueue.Dequeue();
                    this.lastTransaction = null;
                    if (!abortPressed)
                    {
                        StartTransaction();
                    }
                }
                else
                {
                    // The advice stays at the head. After 5 s the timer reaches
                    // StartTransaction(currency, amount), which finds the queue non-empty and
                    // calls ProcessQueue, which sends the advice again.
                    this.StartDelayedTransaction();
                }
            }
            else if (response.RequestType == CardRequestType.AbortRequest)
            {
                if (response.OverallResult != RequestResultType.Success)
                {
                    // After a failed abort, a later failed pre-authorisation removes its
                    // transaction again.
                    this.abortingPreAuthoristion = false;
                }
            }
        }

        #region OpiServer
        /// <summary>
        /// The split part of the ProcessDeviceRequest method that handles the incoming request.
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public override DeviceResponse ProcessDeviceRequest(IOpiChannel2 channel, DeviceRequest request, DeviceResponse response)
        {
            // Output requests route each output by its target. If at least one target matched, the
            // base never sees the request and outputs with other targets are ignored. If none
            // matched, the whole request goes to the base.
            DeviceResponse result = response;
            bool processed = false;

            if (request.RequestType == DeviceRequestType.Output)
            {
                for (int i = 0; i < request.Output.Count; i++)
                {
                    DeviceRequestOutput requestOuput;
                    requestOuput = request.Output[i];

                    switch (requestOuput.OutDeviceTarget)
                    {
                        case DeviceType.Printer:
                            processed = true;
                            this.ProcessDeviceRequestTicketPrinter(requestOuput);
                            break;
                        case DeviceType.JournalPrinter:
                            processed = true;
                            this.ProcessDeviceRequestJournalPrinter(requestOuput);
                            break;
                        case DeviceType.EJournal:
                            processed = true;
                            this.ProcessDeviceRequestEJournal(requestOuput);
                            break;
                    }
                }
            }
            else if (request.RequestType == DeviceRequestType.Event &&
                     request.Event != null && request.Event.EventData != null)
            {
                // Set for every event request, including events later passed to the base.
                response.PrinterStatusSpecified = true;

                if (request.Event.EventType == EventType.CardInserted)
                {
                    processed = true;
                    // CardIndexAction receives null for an unknown card.
                    Transaction transaction = GetTransaction(request.Event.EventData.CardIndex);

                    CardIndexActions cardIndexAction = this.CardIndexAction(transaction, response.PrinterStatus);

                    if (cardIndexAction == CardIndexActions.NewRefuel)
                    {
                        // With one configured pump, a stored transaction for this card is reused;
                        // this is why the pre-authorisation success path checks Contains. Pump 0
                        // is bound and its products are offered. With several pumps, a fresh
                        // context is built and the pump comes from a later DispenserSelected
                        // event.
                        if (PayClientConfiguration.NumberOfPumps == 1)
                        {
                            this.lastTransaction = GetTransaction(request.Event.EventData.CardIndex);
                            if (this.lastTransaction == null)
                            {
                                this.lastTransaction = new Transaction(request.Event.EventData.CardIndex);
                            }
                            this.lastTransaction.pump = this.Pumps[0];
                            this.AddSupportedProducts(response, this.lastTransaction.pump);
                        }
                        else
                        {
                            this.lastTransaction = new Transaction(request.Event.EventData.CardIndex);
                            this.AddFreePumps(response, request.Event.EventData.DualCard);
                        }
                    }
                    else if (cardIndexAction == CardIndexActions.PrintTicket)
                    {
                        // Aborted tells the terminal not to start a payment, because this
                        // swipe only printed a ticket.
                        result.OverallResult = RequestResultType.Aborted;
                        result.PrinterStatus = FormPos.ticketPrinter.PrinterStatus();
                    }
                    else if (cardIndexAction == CardIndexActions.StopRefueling)
                    {
                        // Refuelling stops at once and the response is Busy; the later advice
                        // carries reason code 20.
                        this.lastTransaction = transaction;
                        this.lastTransaction.stopRefueling = true;
                        this.lastTransaction.pump.FreePump();

                        result.OverallResult = RequestResultType.Busy;
                    }
                }
                else if (request.Event.EventType == EventType.KeyPressed)
                {
                    processed = true;
                    // Remembers the key press for the next failed pre-authorisation and answers
                    // Aborted so no payment starts now.
                    this.startTransparentSession = true;

                    result.OverallResult = RequestResultType.Aborted;
                    result.PrinterStatus = FormPos.ticketPrinter.PrinterStatus();
                }
                else if (request.Event.EventType == EventType.DispenserSelected)
                {
                    processed = true;
                    bool found = false;
                    // Only free pumps can be chosen. Example: pumps 1 and 2 with 2 busy; selecting
                    // 2 is not found, so the response offers pump 1 again.
                    foreach (Pump pump in this.FreePumps())
                    {
                        if (pump.PumpNumber == request.Event.EventData.Dispenser)
                        {
                            found = true;
                            this.lastTransaction.pump = pump;
                        }
                    }
                    if (found)
                    {
                        result.EventResult = new DeviceResponseEventResult();
                        this.AddSupportedProducts(response, this.lastTransaction.pump);
                    }
                    else
                    {
                        this.AddFreePumps(response, request.Event.EventData.DualCard);
                    }
                }
            }

            if (!processed)
            {
                result = base.ProcessDeviceRequest(channel, request, response);
            }
            return result;
        }

        /// <summary>
        /// Sets the producs available to refuel
        /// </summary>
        /// <param name="response"></param>
        private void AddSupportedProducts(DeviceResponse response, Pump pump)
        {
            // Keeps an EventResult the caller already created. AskProduct false with
            // AskProductSpecified true tells the terminal the product list is fixed.
            if (response.EventResult == null)
                response.EventResult = new DeviceResponseEventResult();
            response.EventResult.AskProduct = false;
            response.EventResult.AskProductSpecified = true;
            response.EventResult.ProductCode = new List<EventPetrolProduct>();
            // Products are listed in the pump's SupportedProducts order.
            for (int i = 0; i < pump.SupportedProducts.Length; i++)
            {
                ProductRecord prec = pump.SupportedProducts[i];
                response.EventResult.ProductCode.Add(new EventPetrolProduct(prec.ProductCode, prec.ProductName));
            }
        }

        /// <summary>
        /// Provides a list of all pumps that are not busy
        /// </summary>
        /// <param name="response"></param>
        /// <param name="expectExtraCard"></param>
        private void AddFreePumps(DeviceResponse response, bool expectExtraCard)
        {
            // The EventResult is always replaced, so no earlier dispenser list survives.
            response.EventResult = new DeviceResponseEventResult();
            response.EventResult.Dispenser = new List<EventPetrolProduct>();
            Pump[] freePumps;
            RequestResultType rc;

            // show the user that he can select a pump with a card or a key on the pin pad
            if (PayClientConfiguration.HasPUI && !expectExtraCard)
            {
                UserControlPos.PuiControl.ClearPuiText();

                UserControlPos.PuiControl.AddPuiText(WidthType.Single,
                                             HeightType.Double,
                                             "Select Pump");
                UserControlPos.PuiControl.AddPuiText(WidthType.Single,
                                              HeightType.Single,
                                              "(text by pumpcontroller)");

                // SelectPump opens the PopupWindow and calls the PPCs
                rc = this.userControlPetrolOutdoor.SelectPump(out freePumps, (int)PayClientConfiguration.PumpSelectionTimeout);

                // if we are here we closed the popup. But maybe a pump is already selected
                if (freePumps != null && freePumps.Length == 1)
                {
                    //  yes, so remember the pump for future events and communication
                    this.lastTransaction.pump = freePumps[0];
                }
            }
            else
            {
                // Without the popup, every currently free pump is offered and the result is always
                // Success.
                freePumps = this.FreePumps();
                rc = RequestResultType.Success;
            }

            // Dispensers are listed only on Success. Example: a popup that returns a non-Success
            // result leaves the list empty, so EventResult becomes null and only that result is
            // returned.
            if (rc == RequestResultType.Success)
            {
                if (freePumps != null)
                {
                    foreach (Pump p in freePumps)
                    {
                        response.EventResult.Dispenser.Add(new EventPetrolProduct(p.PumpNumber, null));
                    }
                }
            }

            response.OverallResult = rc;

            if (response.EventResult.Dispenser.Count < 1)
            {
                // If no dispensers are available: only OverallResult should have a value
                response.EventResult = null;
            }
        }


        /// <summary>
        /// Works on lastTransaction, which ProcessQueue points at the advised transaction while an
        /// advice is sent.
        /// </summary>
        private void ProcessDeviceRequestTicketPrinter(DeviceRequestOutput requestOuput)
        {
            Transaction transaction = this.lastTransaction;

            pos.ticketPrinter.DisplayTicketInfo(requestOuput.ReceiptCopies);

            OutputTextLineCollection outputTextLineCollection = CreateTicket(requestOuput);

            // With several pumps, the ticket is kept on the transaction whether or not it is
            // printed now.
            if (!this.IsCrid() && transaction != null)
            {
                transaction.ticketLines = outputTextLineCollection;
            }

            // When copies are requested, the ticket is printed now and the refuel is finished, so
            // its transaction is dropped.
            if (requestOuput.ReceiptCopiesSpecified &&
               requestOuput.ReceiptCopies > 0)
            {
                pos.ticketPrinter.PrintTicketText(outputTextLineCollection);
                if (transaction != null)
                    this.transactions.Remove(transaction);
            }
            else
            {
                // With no copies requested, the ticket is stored for the card's next swipe, where
                // CardIndexAction prints it. Without a transaction there is nowhere to keep it, so
                // the request fails with InvalidOperationException.
                if (transaction != null)
                {
                    transaction.ticketLines = outputTextLineCollection;
                }
                else
                    throw new InvalidOperationException("Lasttransaction == null (CRID)");
            }
        }

        private void ProcessDeviceRequestJournalPrinter(DeviceRequestOutput requestOuput)
        {
            // The journal copy is printed on every output request, whatever ReceiptCopies says.
            pos.journalPrinter.DisplayTicketInfo(requestOuput.ReceiptCopies);

            OutputTextLineCollection outputTextLineCollection = CreateTicket(requestOuput);

            pos.journalPrinter.PrintTicketText(outputTextLineCollection);
        }

        private void ProcessDeviceRequestEJournal(DeviceRequestOutput requestOuput)
        {
            // Passes the request's EJournal content to the form's electronic journal.
            pos.eJournal.DumpEJournal(requestOuput.EJournal);
        }
        #endregion
        #endregion
    }
}
