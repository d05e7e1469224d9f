#region Using directives
using System;
using System.Collections.Generic;
using System.Timers;

using Midaria.OPI;
#endregion

namespace PayClient
{
	
/// <summary>
	/// PosControllerPetrolOutdoor is the specialised PosController instance 
	/// tied to the PetrolOutdoor SingleDevice
	/// PosController implements transactionflow as well as transaction logging
	/// and interaction with the device's UserControlPos
	/// </summary>
	public class PosControllerPetrolOutdoor : PosController
	{
		/// <summary>
		/// Holds both the UI for this device and the pump list; Pumps is replaced in the
		/// constructor by the pumps the control creates.
		/// </summary>
		private UserControlPetrolOutdoor userControlPetrolOutdoor;
		/// <summary>
		/// Outgoing OPI requests are sent one at a time from the head of this queue. Card service
		/// requests stay at the head until their response arrives.
		/// </summary>
		Queue<OpiHeader> jobQueue = new Queue<OpiHeader>();
		List<Pump> Pumps = new List<Pump>();
		/// <summary>
		/// Pending refuel transactions that are matched later by card index or by original
		/// transaction data. New pre-authorisations are inserted at the front.
		/// </summary>
		List<Transaction> transactions = new List<Transaction>();
		Timer startTransactionDelayTimer = new Timer();
		bool abortPressed;
		/// <summary>
		/// The transaction currently being set up or advised. It is cleared after a successful
		/// pre-authorisation or financial advice.
		/// </summary>
		Transaction lastTransaction;
		/// <summary>
		/// Set while an AbortRequest is cancelling an open pre-authorisation. A failed
		/// pre-authorisation response that arrives then keeps the pending transaction in the list.
		/// </summary>
		bool abortingPreAuthoristion;
		/// <summary>
		/// Set by a KeyPressed event. The next failed pre-authorisation response then opens
		/// transparent mode instead of restarting.
		/// </summary>
		bool startTransparentSession;
		FormPos pos;
		
		public PosControllerPetrolOutdoor(FormPos pos, PosConfig config)
			: base(pos, config)
		{
			this.pos = pos;
			userControlPetrolOutdoor = new UserControlPetrolOutdoor(this);
			Pumps = userControlPetrolOutdoor.CreatePumps(this);
			startTransactionDelayTimer.Elapsed += new ElapsedEventHandler(startTransactionDelayTimer_Elapsed);
			startTransactionDelayTimer.SynchronizingObject = pos;
		}
		
		public override UserControlPos UserControlPos		/* overrides UserControlPos property of PosController */
		{
			get
			{
				return userControlPetrolOutdoor;
			}
		}
		
		/// <summary>
		/// Start a transaction with a delay
		/// </summary>
		public void StartDelayedTransaction()
		{
			// This is a one-shot timer. StartTransaction ignores calls while it runs, so the
			// restart happens only once, after the five second delay.
			startTransactionDelayTimer.AutoReset = false;
			startTransactionDelayTimer.Interval = 5000;
			startTransactionDelayTimer.Start();
		}
		
		/// <summary>
		/// The timer raises this on the UI thread, through the form, so the restart does not run
		/// alongside the UI handlers that change the queue, the transactions and lastTransaction.
		/// By this point Enabled is already false for a one-shot timer, so StartTransaction goes
		/// ahead.
		/// </summary>
		private void startTransactionDelayTimer_Elapsed(object sender, ElapsedEventArgs e)
		{
			StartTransaction();
		}
		
		/// <summary>
		/// Start a new transaction using the amount entered in the posclient GUI
		/// </summary>
		public void StartTransaction()
		{
			// Ignored while a delayed restart is pending, so the timer alone starts the next
			// transaction.
			if (startTransactionDelayTimer.Enabled)
				return;
			
			string currencyCode;
			Decimal amount;
			FormPos.GetCurrencyAndAmount(out currencyCode, out amount);
			StartTransaction(currencyCode, amount);
		}
		
		private void StartTransparentSession()
		{
			FormPos.Transparent(false).ActivateTransparentMode();
		}
		
		/// <summary>
		/// Start a new transaction, empty the list of pending requests.
		/// Before returning call base class to process the basic, conform the specs, actions
		/// </summary>
		/// <param name="currency"></param>
		/// <param name="amount"></param>
		public override void StartTransaction(string currency, Decimal amount)
		{
			// A new transaction is not waiting on an abort of an earlier pre-authorisation.
			abortingPreAuthoristion = false;
			
			// A direct call during the delay cancels the pending restart and does nothing else.
			// The call after that starts normally.
			if (startTransactionDelayTimer.Enabled)
			{
				startTransactionDelayTimer.Stop();
				return;
			}
			
			abortPressed = false;
			
			// Queued requests such as filling started and financial advices come before any new
			// pre-authorisation. ProcessQueue sends the head of the queue, or aborts an open
			// pre-authorisation first.
			if (jobQueue.Count > 0)
			{
				ProcessQueue();
				return;
			}
			
			// A pre-authorisation starts with no current transaction. The CardInserted event
			// creates the transaction.
			if (TransactionType == TransactionType.PreAuthorisation)
				lastTransaction = null;
			
			base.StartTransaction(currency, amount);
		}
		
		/// <summary>
		/// Flag to indicate whether the pump should start immediately after the transaction has finished
		/// true = autorefuel
		/// false = manual start
		/// </summary>
		public bool AutoRefuel
		{
			get
			{
				return userControlPetrolOutdoor.cbAutoRefuel.Checked;
			}
		}
		
		public Transaction LastTransaction
		{
			get
			{
				return lastTransaction;
			}
		}
		
		/// <summary>
		/// This method prints tickettextline information of earlier transactions if neccesary.
		/// </summary>
		/// <param name="transaction"></param>
		/// <returns>the action to take for the swiped card</returns>
		public CardIndexActions CardIndexAction(Transaction transaction, Midaria.OPI.PrinterStatus printerStatus)
		{
			// Decides what a swiped card does. A card with a finished refuel gets its stored
			// receipt. A card whose pump is still busy stops refuelling. Any other card starts a
			// new refuel.
			FormPos.ClearText(true);
			
			// With "new refuel" selected and the normal flow off, every card starts a new refuel
			// and stored receipts are skipped.
			if (userControlPetrolOutdoor.rbNewRefuel.Checked && !userControlPetrolOutdoor.chkNormalCardswipeFlow.Checked)
				return CardIndexActions.NewRefuel;
			
			bool printedTickets = false;
			
			if (transaction != null)
			{
				if (transaction.ticketLines.Count > 0)
				{
					// Stored lines are kept when the printer is not Ok. In the normal flow the
					// transaction is removed below only once its receipt has been printed.
					if (printerStatus == Midaria.OPI.PrinterStatus.Ok)
					{
						pos.ticketPrinter.PrintTicketText(transaction.ticketLines);
					}
					if (printerStatus == Midaria.OPI.PrinterStatus.Ok && userControlPetrolOutdoor.chkNormalCardswipeFlow.Checked)
					{
						transactions.Remove(transaction);
						NextCardSwipe(true);
						return CardIndexActions.PrintTicket;
					}
					printedTickets = true;
				}
				
				// A card can have a receipt and still own a busy pump. In the non-normal flow, the
				// stop check runs after printing.
				if (transaction.pump != null && !transaction.pump.IsPumpFree)
				{
					return CardIndexActions.StopRefueling;
				}
			}
			
			// Outside the normal flow, a card with nothing stored gets a placeholder ticket.
			if (!printedTickets && !userControlPetrolOutdoor.chkNormalCardswipeFlow.Checked)
			{
				if (printerStatus == Midaria.OPI.PrinterStatus.Ok)
				{
					OutputTextLineCollection txt = new OutputTextLineCollection();
					txt.AddTicketText(Midaria.OPI.WidthType.Double, Midaria.OPI.HeightType.Single, "Dummy ticket text");
					pos.ticketPrinter.PrintTicketText(txt);
				}
			}
			else if (!printedTickets && userControlPetrolOutdoor.chkNormalCardswipeFlow.Checked)
			{
				return CardIndexActions.NewRefuel;
			}
			
			NextCardSwipe(true);
			return CardIndexActions.PrintTicket;
		}
		
		/// <summary>
		/// Start a new cardswipe and decide wether it is a continuation or a new transaction
		/// </summary>
		/// <param name="newTransaction"></param>
		public void NextCardSwipe(bool newTransaction)
		{
			userControlPetrolOutdoor.NextCardswipe(newTransaction);
			if (newTransaction)
			{
				"startTransactionDelay".ToString();
			}
		}
		
		/// <summary>
		/// Create a list of free pumps. The order is specified by config.xml order
		/// </summary>
		/// <returns>the free pumps in the order specified in config.xml</returns>
		public Pump[] FreePumps()
		{
			List<Pump> freePumpsList = new List<Pump>();
			
			foreach (Pump pump in Pumps)
			{
				if (pump.IsPumpFree)
				{
					freePumpsList.Add(pump);
				}
			}
			return freePumpsList.ToArray();
		}
		
		/// <summary>
		/// After the service requests accepted and print handling is completed, claim the pump
		/// </summary>
		/// <param name="message"></param>
		public void ClaimPump(CardServiceResponse message)
		{
			List<ProductRecord> supportedProducts = new List<ProductRecord>();
			// If the tender has no restriction codes, every configured product is allowed.
			// Otherwise only products whose code matches a restriction code are allowed. An
			// unknown code adds nothing, and a duplicated code adds the product twice.
			if (message.Tender.RestrictionCodes == null)
			{
				foreach (ProductRecord productRecord in PosConfig.ProductTable)
				{
					supportedProducts.Add(productRecord);
				}
			}
			else
			{
				foreach (int i in message.Tender.RestrictionCodes)
				{
					foreach (ProductRecord productRecord in PosConfig.ProductTable)
					{
						if (productRecord.ProductCode == i)
						{
							supportedProducts.Add(productRecord);
						}
					}
				}
			}
			
			// This needs lastTransaction and its pump to be set, from CardInserted or
			// DispenserSelected, before the pre-authorisation succeeds.
			lastTransaction.pump.Claim(message.Tender.TotalAmount, supportedProducts.ToArray(), lastTransaction.cardIndex);
			lastTransaction.ticketLines.Clear();
			
			// STAN, TerminalID and TimeStamp together identify the transaction. Later financial
			// advice responses are matched back to it with these.
			lastTransaction.originalTransactionData = new CardServiceRequestOriginalTransaction();
			lastTransaction.originalTransactionData.STAN = message.Terminal.STAN;
			lastTransaction.originalTransactionData.TerminalID = message.Terminal.TerminalID;
			lastTransaction.originalTransactionData.TimeStamp = message.Tender.Authorisation.TimeStamp;
			// With several pumps the terminal is ready for the next customer while this pump
			// fills.
			if (PosConfig.NumberOfPumps > 1)
			{
				StartTransaction();
			}
		}
		
		/// <summary>
		/// Finds the first pending transaction that shares any card index with the swiped card.
		/// Indexes are compared by content. Returns null when nothing matches.
		/// </summary>
		private Transaction GetTransaction(IList<byte[]> swipedCardIndexes)
		{
			foreach (byte[] swipedCardIndex in swipedCardIndexes)
			{
				foreach (Transaction transaction in transactions)
				{
					foreach (byte[] b in transaction.cardIndex)
					{
						if (CompareArray(b, swipedCardIndex))
						{
							return transaction;
						}
					}
				}
			}
			return null;
		}
		
		/// <summary>
		/// All three fields must match. Stored transactions need originalTransactionData set, which
		/// ClaimPump does.
		/// </summary>
		private Transaction GetTransaction(CardServiceRequestOriginalTransaction originalTransactionData)
		{
			if (originalTransactionData != null)
			{
				foreach (Transaction transaction in transactions)
				{
					if (transaction.originalTransactionData.STAN == originalTransactionData.STAN
					&& transaction.originalTransactionData.TerminalID == originalTransactionData.TerminalID
					&& transaction.originalTransactionData.TimeStamp == originalTransactionData.TimeStamp)
					{
						return transaction;
					}
				}
			}
			return null;
		}
		
		/// <summary>
		/// Compare two byte arrays to seek for equality
		/// </summary>
		/// <param name="a"></param>
		/// <param name="b"></param>
		/// <returns></returns>
		public static bool CompareArray(byte[] a, byte[] b)
		{
			// The arrays must not be null. Arrays of different lengths are never equal.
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
		/// Send a filling started message to the OPI server and initiate the sending of receipts
		/// </summary>
		/// <param name="pump"></param>
		public void SendFillingStarted(Pump pump, bool fake)
		{
			Transaction transaction;
			// A fake call builds a throwaway transaction with demo identifiers. It is not added to
			// the pending list.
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
				// Returns null if no pending transaction owns the pump's card, and the request
				// built below then needs it.
				transaction = GetTransaction(pump.CardIndex);
			}
			
			// A single-pump device uses a service request. A multi-pump device sends a device
			// event that names the dispenser.
			if (IsCrid())
			{
				ServiceRequest req = new ServiceRequest();
				req.RequestType = ServiceRequestType.FillingStarted;
				ServiceRequestPOSdata data = new ServiceRequestPOSdata();
				req.POSdata = data;
				req.OriginalTransaction = transaction.originalTransactionData;
				this.jobQueue.Enqueue(req);
				ProcessQueue();
			}
			else
			{
				DeviceRequest req = new DeviceRequest();
				req.RequestType = DeviceRequestType.FillingStarted;
				req.Event = new Event();
				req.Event.EventData = new EventData();
				req.Event.EventData.Dispenser = pump.PumpNumber;
				req.Event.EventData.DispenserSpecified = true;
				req.OriginalTransaction = transaction.originalTransactionData;
				req.WorkstationID = PosConfig.WorkstationId;
				req.RequestID = PosConfig.RequestId;
				this.jobQueue.Enqueue(req);
				ProcessQueue();
			}
		}
		
		/// <summary>
		/// Send a request to the OPI server to add financial information to the transaction
		/// </summary>
		/// <param name="pump"></param>
		/// <param name="pumpAmount"></param>
		/// <param name="currencyCode"></param>
		/// <param name="quantity"></param>
		/// <param name="product"></param>
		public void SendFinancialAdvice(Pump pump, Decimal pumpAmount, CurrencyCode currencyCode, Decimal quantity, ProductRecord product)
		{
			// A pump with no pending transaction gets no advice.
			Transaction transaction = GetTransaction(pump.CardIndex);
			if (transaction == null)
				return;
			abortPressed = false;
			
			if (product != null)
			{
				transaction.productSoldRecord = new ProductSoldRecord();
				transaction.productSoldRecord.Quantity = quantity;
				transaction.productSoldRecord.TotalAmount = pumpAmount;
				transaction.productSoldRecord.ProductCode = product.ProductCode;
				transaction.productSoldRecord.ProductName = product.ProductName;
				transaction.productSoldRecord.UnitMeasure = product.UnitMeasure;
				transaction.productSoldRecord.UnitPrice = product.UnitPrice;
				transaction.productSoldRecord.TaxCode = product.TaxCode;
			}
			
			CardServiceRequest req = ProcessMessages.CreateCardServiceRequest(CardRequestType.CardFinancialAdvice);
			req.OriginalTransaction = transaction.originalTransactionData;
			req.TotalAmount = new OpiTotalAmount();
			req.TotalAmount.Value = pumpAmount;
			req.TotalAmount.CurrencyCode = currencyCode;
			req.TotalAmount.CurrencyCodeSpecified = true;
			
			if (product != null)
			{
				req.SaleItem = new CardServiceRequestSaleItem[1];
				req.SaleItem[0] = new CardServiceRequestSaleItem();
				req.SaleItem[0].ItemID = "1";
				req.SaleItem[0].ProductCode = product.ProductCode.ToString();
				req.SaleItem[0].Amount = pumpAmount;
				req.SaleItem[0].UnitMeasure = product.UnitMeasure;
				req.SaleItem[0].UnitMeasureSpecified = true;
				req.SaleItem[0].UnitPrice = product.UnitPrice;
				req.SaleItem[0].UnitPriceSpecified = true;
				req.SaleItem[0].Quantity = quantity;
				req.SaleItem[0].QuantitySpecified = true;
				req.SaleItem[0].TaxCode = product.TaxCode.ToString();
			}
			
			// A card-stopped refuel gives reason Other, and a zero amount gives NoGoods. Stop
			// takes priority, so a stopped fill at 0 still gives Other.
			if (transaction.stopRefueling)
			{
				req.ReasonCodeSpecified = true;
				req.ReasonCode = ReasonCode.Other;
			}
			else if (pumpAmount == 0)
			{
				req.ReasonCodeSpecified = true;
				req.ReasonCode = ReasonCode.NoGoods;
			}
			else
			{
				req.ReasonCodeSpecified = false;
			}
			
			this.jobQueue.Enqueue(req);
			
			// Passing false means the card swipe continues and no new transaction starts.
			NextCardSwipe(false);
			ProcessQueue();
		}
		
		/// <summary>
		/// Start the next element in the queue. Needed to add extra information to transactioninformation
		/// after the customerreceipt is printed
		/// </summary>
		public void ProcessQueue()
		{
			if (jobQueue.Count > 0)
			{
				// Peek rather than Dequeue: a card service request stays queued until
				// ProcessCardServiceResponse dequeues it after success. A service request is
				// dequeued at once, since no response is handled here.
				OpiHeader header = jobQueue.Peek();
				if (header is ServiceRequest || header is CardServiceRequest)
				{
					// An open pre-authorisation with no transaction behind it is aborted first.
					// The queued request is sent on a later call, after the abort response.
					if (ProcessMessages.IsPreAuthOpen)
					{
						if (lastTransaction == null)
						{
							ProcessMessages.SendCardServiceRequest(ProcessMessages.CreateCardServiceRequest(CardRequestType.AbortRequest));
							abortingPreAuthoristion = true;
							return;
						}
					}
					else
					{
						if (header is CardServiceRequest)
						{
							CardServiceRequest request = (CardServiceRequest)header;
							if (request.RequestType == CardRequestType.CardFinancialAdvice)
							{
								// Restores the transaction being advised, so the stop flag and
								// later receipt handling use the right one.
								lastTransaction = GetTransaction(request.OriginalTransaction);
							}
							ProcessMessages.SendCardServiceRequest((CardServiceRequest)header);
						}
						else if (header is ServiceRequest)
						{
							ServiceRequest serviceRequest = (ServiceRequest)jobQueue.Dequeue();
							ProcessMessages.SendServiceRequest(serviceRequest);
						}
					}
				}
				else
				{
					// Device requests go out over a short-lived channel that is opened and closed
					// for each request.
					OpiChannel eventChannel = new OpiChannel(OpiChannelType.Device, "EventChannel");
					eventChannel.Connect(PosConfig.MIDARIAPosIpAddress, PosConfig.MIDARIAPosIpPort);
					eventChannel.SendRequest(jobQueue.Dequeue(), PosConfig.EditRequestMessages, FormPos);
					eventChannel.Close();
				}
			}
		}
		
		/// <summary>
		/// Return true if the device is a CRID
		/// </summary>
		/// <returns></returns>
		public bool IsCrid()
		{
			// "CRID" here means exactly one pump.
			return Pumps.Count == 1;
		}
		
		/// <summary>
		/// Remove the pending transactions of the given pump, or all pending transactions when no pump is given
		/// </summary>
		/// <param name="pump"></param>
		public void RemoveTransaction(Pump pump)
		{
			if (pump != null)
			{
				// Iterates backwards so that RemoveAt does not skip elements.
				for (int i = transactions.Count - 1; i >= 0; i--)
				{
					if (transactions[i].pump == pump)
					{
						transactions.RemoveAt(i);
					}
				}
			}
			else
			{
				transactions.Clear();
			}
		}
		
		/// <summary>
		/// Abort the transaction - set the abortPressed flag to true
		/// </summary>
		public override void AbortTranstaction()
		{
			abortPressed = true;
			startTransactionDelayTimer.Stop();
			startTransactionDelayTimer.Stop();
			base.AbortTranstaction();
		}
		
		/// <summary>
		/// Predefined handling of cardserviceresponse messages for pumpcontroller type devices consists
		/// mainly of resending requests (financial advices)
		/// </summary>
		/// <param name="response"></param>
		public override void ProcessCardServiceResponse(CardServiceResponse response)
		{
			// A successful pre-authorisation makes the transaction pending and claims the pump.
			// Failures restart straight away unless aborted. Device or management states restart
			// after a delay.
			if (response.RequestType == CardRequestType.CardPreAuthorisation)
			{
				if (response.OverallResult == RequestResultType.Success)
				{
					// A single pump reuses the card's stored transaction, which is already in the
					// list and is not added again.
					if (lastTransaction != null && !transactions.Contains(lastTransaction))
					{
						// Inserted at the front, so GetTransaction finds the newest transaction
						// for a card index first.
						transactions.Insert(0, lastTransaction);
					}
					ClaimPump(response);
					lastTransaction = null;
					return;
				}
				else if (response.OverallResult == RequestResultType.Aborted || response.OverallResult == RequestResultType.Failure || response.OverallResult == RequestResultType.TimedOut)
				{
					// If the failure comes from an abort that was started to flush the queue, the
					// pending transaction is kept.
					if (!abortingPreAuthoristion)
					{
						if (lastTransaction != null)
						{
							transactions.Remove(lastTransaction);
						}
					}
					abortingPreAuthoristion = false;
					
					// A keypress during card handling switches to transparent mode instead of the
					// next pre-authorisation.
					if (startTransparentSession)
					{
						startTransparentSession = false;
						StartTransparentSession();
						return;
					}
					if (!abortPressed)
					{
						StartTransaction();
						return;
					}
				}
				else if (response.OverallResult == RequestResultType.DeviceUnavailable || response.OverallResult == RequestResultType.Management)
				{
					if (!abortPressed)
					{
						StartDelayedTransaction();
						return;
					}
				}
			}
			else if (response.RequestType == CardRequestType.CardFinancialAdvice)
			{
				if (response.OverallResult == RequestResultType.Success
						|| (response.OverallResult == RequestResultType.Aborted && response.Tender.TotalAmount.Value == 0))
				{
					// This removes the advice that ProcessQueue peeked. The queue must still hold
					// it.
					jobQueue.Dequeue();
					lastTransaction = null;
					if (!abortPressed)
					{
						StartTransaction();
						return;
					}
				}
				else
				{
					// On failure the advice stays at the head, and the delayed restart sends it
					// again through ProcessQueue.
					StartDelayedTransaction();
					return;
				}
			}
			else if (response.RequestType == CardRequestType.AbortRequest)
			{
				// If the abort failed, the next pre-authorisation failure is treated as a normal
				// failure.
				if (response.OverallResult != RequestResultType.Success)
				{
					abortingPreAuthoristion = false;
				}
			}
		}
		
		/// <summary>
		/// Handle incoming messages
		/// </summary>
		/// <param name="channel"></param>
		/// <param name="request"></param>
		/// <param name="response"></param>
		public override bool ProcessDeviceRequest(OpiChannel channel, DeviceRequest request, DeviceResponse response)
		{
			// Only returns true when the base class handles the request. Requests handled here
			// return false.
			bool processed = false;
			bool handled = false;
			if (request.RequestType == DeviceRequestType.Output)
			{
				for (int i = 0; i < request.Output.Count; i++)
				{
					DeviceRequestOutput dro = request.Output[i];
					switch (dro.OutDeviceTarget)
					{
						case DeviceType.Printer:
							handled = true;
							ProcessDeviceRequestTicketPrinter(dro);
							break;
						
						case DeviceType.JournalPrinter:
							handled = true;
							ProcessDeviceRequestJournalPrinter(dro);
							break;
						
						case DeviceType.EJournal:
							handled = true;
							ProcessDeviceRequestEJournal(dro);
							break;
					}
				}
			}
			else if (request.RequestType == DeviceRequestType.Event && request.Event != null && request.Event.EventData != null)
			{
				response.PrinterStatusSpecified = true;
				if (request.Event.EventType == EventType.CardInserted)
				{
					handled = true;
					Transaction transaction = GetTransaction(request.Event.EventData.CardIndex);
					CardIndexActions action = CardIndexAction(transaction, response.PrinterStatus);
					// A new refuel gets a transaction and is offered products or pumps.
					if (action == CardIndexActions.NewRefuel)
					{
						// A single pump is assigned at once and products are offered. With several
						// pumps a dispenser must first be chosen.
						if (PosConfig.NumberOfPumps == 1)
						{
							lastTransaction = GetTransaction(request.Event.EventData.CardIndex);
							if (lastTransaction == null)
								lastTransaction = new Transaction(request.Event.EventData.CardIndex);
							lastTransaction.pump = Pumps[0];
							AddSupportedProducts(response, lastTransaction.pump);
						}
						else
						{
							lastTransaction = new Transaction(request.Event.EventData.CardIndex);
							AddFreePumps(response, request.Event.EventData.DualCard);
						}
					}
					else if (action == CardIndexActions.PrintTicket)
					{
						// The receipt has been printed, so the device ends this card session.
						response.OverallResult = RequestResultType.Aborted;
						response.PrinterStatus = FormPos.ticketPrinter.PrinterStatus();
					}
					else if (action == CardIndexActions.StopRefueling)
					{
						// A stop swipe frees the pump, and the next financial advice carries
						// reason Other.
						lastTransaction = transaction;
						lastTransaction.stopRefueling = true;
						lastTransaction.pump.FreePump();
						response.OverallResult = RequestResultType.Busy;
					}
				}
				else if (request.Event.EventType == EventType.KeyPressed)
				{
					handled = true;
					startTransparentSession = true;
					// Ends the session. startTransparentSession makes the failure response open
					// transparent mode.
					response.OverallResult = RequestResultType.Aborted;
					response.PrinterStatus = FormPos.ticketPrinter.PrinterStatus();
				}
				else if (request.Event.EventType == EventType.DispenserSelected)
				{
					handled = true;
					bool foundDispenser = false;
					Pump[] freePumpsList = FreePumps();
					foreach (Pump pump in freePumpsList)
					{
						if (pump.PumpNumber == request.Event.EventData.Dispenser)
						{
							foundDispenser = true;
							// This requires lastTransaction from an earlier CardInserted. An
							// unknown or busy dispenser lists free pumps again.
							lastTransaction.pump = pump;
						}
					}
					if (foundDispenser)
					{
						response.EventResult = new DeviceResponseEventResult();
						AddSupportedProducts(response, lastTransaction.pump);
					}
					else
					{
						AddFreePumps(response, request.Event.EventData.DualCard);
					}
				}
			}
			if (!handled)
			{
				processed = base.ProcessDeviceRequest(channel, request, response);
			}
			return processed;
		}
		
		private void AddSupportedProducts(DeviceResponse response, Pump pump)
		{
			// Reuses an existing EventResult, so fields set by the caller survive.
			if (response.EventResult == null)
			{
				response.EventResult = new DeviceResponseEventResult();
			}
			response.EventResult.AskProduct = false;
			response.EventResult.AskProductSpecified = true;
			response.EventResult.ProductCode = new List<EventPetrolProduct>();
			foreach (ProductRecord productRecord in pump.SupportedProducts)
			{
				response.EventResult.ProductCode.Add(new EventPetrolProduct(productRecord.ProductCode, productRecord.ProductName));
			}
		}
		
		private void AddFreePumps(DeviceResponse response, bool expectExtraCard)
		{
			response.EventResult = new DeviceResponseEventResult();
			response.EventResult.Dispenser = new List<EventPetrolProduct>();

			Pump[] freePumpsList;
			Midaria.OPI.RequestResultType result;
			// With a PUI and no second card expected, the local pump selection dialog is used and
			// can time out or fail. Otherwise all free pumps are offered.
			if (PosConfig.HasPUI && expectExtraCard == false)
			{
				UserControlPos.PuiControl.ClearPuiText();
				UserControlPos.PuiControl.AddPuiText(WidthType.Single, HeightType.Double, "Select Pump");
				UserControlPos.PuiControl.AddPuiText(WidthType.Single, HeightType.Single, "(text by pumpcontroller)");
				result = userControlPetrolOutdoor.SelectPump(out freePumpsList, (int)PosConfig.PumpSelectionTimeout);
				// A single selected pump is assigned right away.
				if (freePumpsList != null && freePumpsList.Length == 1)
				{
					lastTransaction.pump = freePumpsList[0];
				}
			}
			else
			{
				freePumpsList = FreePumps();
				result = RequestResultType.Success;
			}
			if (result == RequestResultType.Success && freePumpsList != null)
			{
				foreach (Pump pump in freePumpsList)
				{
					response.EventResult.Dispenser.Add(new EventPetrolProduct(pump.PumpNumber, null));
				}
			}
			response.OverallResult = result;

			// With no pumps to offer, EventResult is left out and only OverallResult reports back.
			if (response.EventResult.Dispenser.Count < 1)
			{
				response.EventResult = null;
			}
		}
		
		private void ProcessDeviceRequestTicketPrinter(DeviceRequestOutput requestOutput)
		{
			// Receipts belong to the current transaction. It is captured first because the field
			// can change while printing.
			Transaction transaction = lastTransaction;
			pos.ticketPrinter.DisplayTicketInfo(requestOutput.ReceiptCopies);
			OutputTextLineCollection ticketLines = CreateTicket(requestOutput);
			
			// On multi-pump devices the receipt is always kept for collection by a later swipe,
			// even if it is also printed below.
			if (!IsCrid() && transaction != null)
			{
				transaction.ticketLines = ticketLines;
			}
			
			// Printed copies finish the transaction's receipt duty and it leaves the pending list.
			// With no copies the lines are kept instead.
			if (requestOutput.ReceiptCopiesSpecified && requestOutput.ReceiptCopies > 0)
			{
				pos.ticketPrinter.PrintTicketText(ticketLines);
				if (transaction != null)
				{
					transactions.Remove(transaction);
				}
			}
			else
			{
				if (transaction != null)
				{
					transaction.ticketLines = ticketLines;
				}
				else
				{
					// Keeping a receipt requires a current transaction.
					throw new InvalidOperationException("Lasttransaction == null (CRID)");
				}
			}
		}
		
		private void ProcessDeviceRequestJournalPrinter(DeviceRequestOutput requestOutput)
		{
			pos.journalPrinter.DisplayTicketInfo(requestOutput.ReceiptCopies);
			OutputTextLineCollection ticketLines = CreateTicket(requestOutput);
			pos.journalPrinter.PrintTicketText(ticketLines);
		}
		
		private void ProcessDeviceRequestEJournal(DeviceRequestOutput requestOutput)
		{
			pos.eJournal.DumpEJournal(requestOutput.EJournal);
		}
	}
}
