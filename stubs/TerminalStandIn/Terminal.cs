/*
 * Answers the POS's OPI card and service requests without a card reader or an acquirer. Each
 * result, approval code, masked card number and reconciliation total is built from the request
 * itself and the replies kept in memory, where a real terminal gets them from the card and its
 * host. Card requests other than AbortRequest and RepeatLastMessage run one at a time under the
 * gate lock. Device requests go back to the POS through the request's Link while the card reply
 * waits.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using System.Xml;
using Midaria.OpiCom.Opi;

namespace TerminalStandIn
{
    /// <summary>
    /// One card request being handled, with the exchange it came on.
    /// </summary>
    class Transaction
    {
        public CardServiceRequest Request;
        public Link Link;
        public readonly CancellationTokenSource Abort = new CancellationTokenSource();
    }

    /// <summary>
    /// What the terminal answers. Every reply and device request is built from the request at hand
    /// and the transactions seen before it.
    /// </summary>
    class Terminal
    {
        static readonly string[][] circuits =
        {
            new[] { "DEBIT", "Debit card" },
            new[] { "CREDIT", "Credit card" },
            new[] { "GIFT", "Gift card" },
            new[] { "FLEET", "Fleet card" },
        };
        // In the order they are sent; cents .11 to .20 of the amount pick them by position.
        static readonly string[] allExtras = { "customer", "menu", "char", "decimals", "amount", "confirm", "transparent", "signature", "identification" };
        static readonly string[] byCents = { "menu", "char", "decimals", "amount", "confirm", "customer", "signature", "identification", "transparent", "all" };
        static readonly Dictionary<string, CommandType> commands = new Dictionary<string, CommandType>
        {
            ["menu"] = CommandType.GetMenu, ["char"] = CommandType.GetChar, ["decimals"] = CommandType.GetDecimals,
            ["amount"] = CommandType.GetAmount, ["confirm"] = CommandType.GetConfirmation,
        };
        static readonly CardRequestType[] paysBack =
        {
            CardRequestType.PaymentReversal, CardRequestType.PaymentLoyaltyReversal, CardRequestType.PaymentRefund,
            CardRequestType.PaymentLoyaltyRefund, CardRequestType.RefundValueFromCard,
        };
        static readonly CardRequestType[] movesMoney = paysBack.Concat(new[]
        {
            CardRequestType.CardPayment, CardRequestType.CardPaymentLoyaltyAward, CardRequestType.CardPaymentLoyaltyRedemption,
            CardRequestType.CashAdvance, CardRequestType.CardPreAuthorisation, CardRequestType.CardFinancialAdvice,
            CardRequestType.CardReservation, CardRequestType.StoreValueInCard, CardRequestType.Load,
        }).ToArray();

        readonly object gate = new object();
        readonly List<CardServiceResponse> history = new List<CardServiceResponse>();
        readonly List<(string Circuit, CurrencyCode Currency, decimal Amount, DateTime Time)> bookings = new List<(string, CurrencyCode, decimal, DateTime)>();
        Transaction current;
        int stan;
        int batch = 1;
        int deviceRequestId;
        decimal? lastCardAmount;

        public static IEnumerable<string> ExpandExtras(string list)
        {
            var names = list.Split(',').Select(n => n.Trim().ToLowerInvariant()).Where(n => n != "");
            return names.Contains("all") ? allExtras : names;
        }

        public OpiHeader Handle(OpiHeader message, Link link) =>
            message is CardServiceRequest ? HandleCard((CardServiceRequest)message, link) : (OpiHeader)HandleService((ServiceRequest)message);

        public void AbortCurrent()
        {
            lock (gate)
            {
                current?.Abort.Cancel();
            }
        }

        /// <summary>
        /// A device request the POS sends itself, such as FillingStarted.
        /// </summary>
        public DeviceResponse AnswerPosDeviceRequest(DeviceRequest request)
        {
            // Every POS device request is answered Success with no action taken, whatever it asks
            // for.
            DeviceResponse response = request.CreateResponse(RequestResultType.Success);
            response.TerminalID = Options.TerminalId;
            return response;
        }

        CardServiceResponse HandleCard(CardServiceRequest request, Link link)
        {
            var response = new CardServiceResponse
            {
                RequestType = request.RequestType, RequestTypeSpecified = true, RequestID = request.RequestID,
                WorkstationID = request.WorkstationID, POPID = request.POPID, ApplicationID = request.ApplicationID,
            };
            var transaction = new Transaction { Request = request, Link = link };
            lock (gate)
            {
                CardServiceResponse last = history.LastOrDefault();
                switch (request.RequestType)
                {
                    case CardRequestType.AbortRequest:
                        // The transaction in progress answers Aborted; the abort itself succeeded.
                        current?.Abort.Cancel();
                        response.OverallResult = current != null ? RequestResultType.Success : RequestResultType.Failure;
                        return response;
                    case CardRequestType.RepeatLastMessage:
                        response.OverallResult = last != null ? RequestResultType.Success : RequestResultType.Failure;
                        response.Tender = last?.Tender;
                        response.Terminal = last?.Terminal;
                        response.OriginalHeader = last == null ? null : new CardServiceResponseHeader
                        {
                            RequestType = last.RequestType, RequestTypeSpecified = true, RequestID = last.RequestID,
                            WorkstationID = last.WorkstationID, POPID = last.POPID, OverallResult = last.OverallResult,
                        };
                        return response;
                }
                if (current != null)
                {
                    response.OverallResult = RequestResultType.Busy;
                    return response;
                }
                current = transaction;
            }
            try
            {
                Transact(transaction, response);
            }
            finally
            {
                lock (gate)
                {
                    current = null;
                }
            }
            return response;
        }

        void Transact(Transaction transaction, CardServiceResponse response)
        {
            CardServiceRequest request = transaction.Request;
            CardRequestType type = request.RequestType;
            CardServiceResponse original = FindOriginal(request);
            if (type == CardRequestType.TicketReprint)
            {
                response.OverallResult = original != null ? RequestResultType.Success : RequestResultType.Failure;
                response.Tender = original?.Tender;
                response.Terminal = original?.Terminal;
                if (original != null)
                {
                    Print(transaction, original, new HashSet<string>());
                }
                return;
            }

            decimal amount = request.TotalAmount?.Value ?? 0;
            CurrencyCode currency = request.TotalAmount?.CurrencyCodeSpecified == true ? request.TotalAmount.CurrencyCode : CurrencyCode.EUR;
            if (amount == 0 && original != null && paysBack.Contains(type))
            {
                amount = original.Tender.TotalAmount.Value;
                currency = original.Tender.TotalAmount.Currency;
            }
            string money = amount.ToString("0.00", CultureInfo.InvariantCulture) + " " + currency;
            int cents = (int)(Math.Abs(amount) * 100 % 100);
            int stanNow = Interlocked.Increment(ref stan);
            string circuit = request.CardCircuitCollection?.Select(c => c.CardCircuit?.Trim()).FirstOrDefault(c => !string.IsNullOrEmpty(c))
                ?? (original != null && (paysBack.Contains(type) || type == CardRequestType.CardFinancialAdvice) ? original.Tender.Authorisation.CardCircuit : circuits[(int)Math.Abs(amount) % circuits.Length][0]);
            string pan = request.CardValue?.CardPAN ?? "";

            response.Terminal = new CardServiceResponseTerminal { TerminalID = Options.TerminalId, TerminalBatch = batch.ToString(), STAN = stanNow.ToString() };
            response.Tender = new CardServiceResponseTender
            {
                TotalAmount = new CardServiceResponseTenderTotalAmount { Value = amount, Currency = currency, CurrencySpecified = true },
                Authorisation = new CardServiceResponseTenderAuthorisation
                {
                    AcquirerID = "STANDIN",
                    TimeStamp = DateTime.Now,
                    AcquirerBatch = batch.ToString(),
                    MaskedCardNumber = pan.Length > 4 ? new string('*', pan.Length - 4) + pan.Substring(pan.Length - 4)
                        : "67" + Math.Max(0, Array.FindIndex(circuits, c => c[0] == circuit)) + "*********" + (stanNow % 10000).ToString("D4"),
                },
            };
            // Each token asked for in PrivateData comes back, made from the circuit and the card.
            if (request.PrivateData?.TokenItems?.Count > 0)
            {
                response.PrivateData = new CardServiceResponsePrivateData
                {
                    TokenItems = request.PrivateData.TokenItems.Select(item => new CardServiceResponseTokenItem
                    {
                        TokenPurpose = item.TokenPurpose, SecretId = item.SecretId,
                        Token = circuit + "-" + item.TokenPurpose + "-" + response.Tender.Authorisation.MaskedCardNumber.Substring(response.Tender.Authorisation.MaskedCardNumber.Length - 4),
                    }).ToList(),
                };
            }
            if (request.Flexo != null)
            {
                response.Flexo = new CardServiceRequestFlexo
                {
                    ServiceName = request.Flexo.ServiceName,
                    ScriptName = request.Flexo.ScriptName,
                    paramArrayCollection = AcceptedArticles(request.Flexo.paramCollection, request.Flexo.paramArrayCollection),
                };
            }

            // An amount ending in .99 is declined. On a real terminal that decision comes from the
            // card issuer, not from the amount.
            RequestResultType result = cents == 99 ? RequestResultType.Failure : RequestResultType.Success;
            var extras = new HashSet<string>(Options.Extras);
            if (movesMoney.Contains(type))
            {
                extras.UnionWith(cents >= 11 && cents <= 20 ? ExpandExtras(byCents[cents - 11]) : new string[0]);
                Show(transaction, Output(DeviceType.CashierDisplay, Options.DisplayTimeout, type + " " + money,
                    result == RequestResultType.Success ? "Present card" : "Card declined"));
                foreach (string extra in allExtras.Where(extras.Contains))
                {
                    if (!transaction.Abort.IsCancellationRequested && !Interact(transaction, extra, money, currency, ref circuit))
                    {
                        result = RequestResultType.Aborted;
                    }
                }
                int delay = cents == 21 ? 15 : Options.Delay;
                if (delay > 0)
                {
                    Wire.Say("   waiting " + delay + " s before the reply to " + request.RequestID);
                    transaction.Abort.Token.WaitHandle.WaitOne(delay * 1000);
                }
            }
            // Petrol Outdoor: the card and dispenser events before a pre-authorisation reply.
            // Vending: an approved payment of one product is delivered before the reply.
            if (type == CardRequestType.CardPreAuthorisation && result == RequestResultType.Success && !transaction.Abort.IsCancellationRequested)
            {
                result = Forecourt(transaction, amount);
            }
            if (Options.DeliveryBox && type == CardRequestType.CardPayment && result == RequestResultType.Success && !transaction.Abort.IsCancellationRequested
                && request.SaleItem?.Count(item => item != null) == 1 && request.SaleItem.First(item => item != null).Quantity == 1)
            {
                DeviceResponse delivered = Show(transaction, Output(DeviceType.DeliveryBox, 0, "Deliver " + request.SaleItem.First(item => item != null).ProductCode));
                result = delivered?.OverallResult == RequestResultType.Success ? result : RequestResultType.Failure;
            }

            response.OverallResult = transaction.Abort.IsCancellationRequested ? RequestResultType.Aborted : result;
            response.Tender.Authorisation.CardCircuit = circuit;
            if (response.OverallResult == RequestResultType.Success)
            {
                // The approval code is computed from the STAN and the amount rather than received
                // from a host. For STAN 3 and 12.50 it is (3 * 7919 + 1250) % 1000000 = 025007.
                response.Tender.Authorisation.ApprovalCode = ((stanNow * 7919L + (long)(Math.Abs(amount) * 100)) % 1000000).ToString("D6");
            }
            if (movesMoney.Contains(type) && response.OverallResult != RequestResultType.Aborted)
            {
                Print(transaction, response, extras);
            }

            lock (gate)
            {
                history.Add(response);
                int sign = paysBack.Contains(type) ? -1 : type == CardRequestType.CardPreAuthorisation || type == CardRequestType.CardReservation || !movesMoney.Contains(type) ? 0 : 1;
                if (response.OverallResult == RequestResultType.Success && sign != 0)
                {
                    // Bookings live only in this in-memory list, so reconciliation totals and
                    // offline status start empty again whenever the process restarts.
                    bookings.Add((circuit, currency, sign * amount, DateTime.Now));
                }
            }
        }

        /// <summary>
        /// Petrol Outdoor: the card goes in (Event CardInserted with its CardIndex, the whole units of
        /// the amount picking the card); the POS answers with its free dispensers, or with the products
        /// of its only pump; the first dispenser offered is taken (Event DispenserSelected) and the POS
        /// answers with its products. A pre-authorisation for the card inserted last is one the POS
        /// started again by itself: it waits for the next customer, that is for an AbortRequest (or the
        /// POS closing the connection), and so does one for which no pump is free. A refusal by the POS
        /// (ticket printed, refuel stopped) is the reply's result.
        /// </summary>
        RequestResultType Forecourt(Transaction transaction, decimal amount)
        {
            bool again;
            lock (gate)
            {
                again = amount == lastCardAmount;
                lastCardAmount = amount;
            }
            DeviceResponse answer = again ? null : Ask(transaction, PetrolEvent(EventType.CardInserted, new EventData
            {
                CardIndex = new List<byte[]> { System.Text.Encoding.ASCII.GetBytes("CARD" + (long)Math.Abs(amount)) },
            }));
            if (answer != null && answer.OverallResult != RequestResultType.Success)
            {
                return answer.OverallResult;
            }
            List<EventPetrolProduct> dispensers = answer?.EventResult?.Dispenser;
            if (dispensers != null && dispensers.Count > 0)
            {
                answer = Ask(transaction, PetrolEvent(EventType.DispenserSelected, new EventData { Dispenser = dispensers[0].Id, DispenserSpecified = true }));
            }
            if (answer?.EventResult?.ProductCode == null || answer.EventResult.ProductCode.Count == 0)
            {
                Wire.Say("   " + (again ? "same card as before" : "no pump free") + ": waiting for the next customer (an AbortRequest ends the wait)");
                for (int second = 0; second < 180 && !transaction.Link.Closed && !transaction.Abort.Token.WaitHandle.WaitOne(1000); second++)
                {
                }
                return RequestResultType.Aborted;
            }
            return RequestResultType.Success;
        }

        static DeviceRequest PetrolEvent(EventType type, EventData data) =>
            new DeviceRequest { RequestType = DeviceRequestType.Event, Event = new Event { EventType = type, EventData = data } };

        /// <summary>
        /// The earlier transaction a request refers to: by OriginalTransaction or POSdata STAN,
        /// else the last one.
        /// </summary>
        CardServiceResponse FindOriginal(CardServiceRequest request)
        {
            string wanted = (request.OriginalTransaction?.STAN ?? request.POSdata?.STAN)?.TrimStart('0');
            lock (gate)
            {
                return string.IsNullOrEmpty(wanted) ? history.LastOrDefault() : history.LastOrDefault(r => r.Terminal?.STAN == wanted);
            }
        }

        /// <summary>
        /// One extra device request; false when the cashier cancelled, declined or did not answer.
        /// </summary>
        bool Interact(Transaction transaction, string extra, string money, CurrencyCode currency, ref string circuit)
        {
            switch (extra)
            {
                case "signature":
                case "identification":
                    return true;
                case "customer":
                    DeviceRequestOutput display = Output(DeviceType.CustomerDisplay, 0, money);
                    display.MainText = new DeviceRequestOutputMainText { Value = money };
                    display.SubText = transaction.Request.RequestType.ToString();
                    return Show(transaction, display) != null;
                case "transparent":
                    return Ask(transaction, new DeviceRequest
                    {
                        RequestType = DeviceRequestType.Event,
                        Event = new Event { EventType = EventType.TransparentModeActive, EventData = new EventData { item = new TransparentMode() } },
                    }) != null;
            }
            DeviceRequestOutput prompt = Output(DeviceType.CashierDisplay, 0, extra == "menu" ? "Pay " + money + " with"
                : extra == "char" ? "Reference for " + money
                : extra == "decimals" ? "Number of receipts for " + money
                : extra == "amount" ? "Tip on " + money
                : "Confirm " + transaction.Request.RequestType + " of " + money + "?");
            if (extra == "menu")
            {
                prompt.TextLine[0].MenuItem = 99;
                prompt.TextLine[0].MenuItemSpecified = true;
                prompt.TextLine.AddRange(circuits.Select((c, i) => new OutputTextLine { Value = c[1], MenuItem = i + 1, MenuItemSpecified = true }).ToArray());
            }
            var command = new DeviceRequestInputCommand
            {
                Value = commands[extra], TimeOut = 60, TimeOutSpecified = true, MaxLenght = 20, MaxLenghtSpecified = extra == "char",
                Decimals = extra == "amount" ? 2 : 0, Currency = currency, CurrencySpecified = extra == "amount",
            };
            DeviceResponseInput input = Ask(transaction, new DeviceRequest
            {
                RequestType = DeviceRequestType.Input,
                Output = { prompt },
                Input = new DeviceRequestInput { InDeviceTarget = DeviceType.CashierDisplay, Command = command },
            })?.Input;
            if (input == null || input.InResult != RequestResultType.Success)
            {
                return false;
            }
            int chosen = (int)(input.InputValue?.InNumber ?? 0);
            if (extra == "menu" && chosen >= 1 && chosen <= circuits.Length)
            {
                circuit = circuits[chosen - 1][0];
            }
            return extra != "confirm" || input.InputValue?.InBoolean == true;
        }

        /// <summary>
        /// The receipt on the POS printer (with the POS's header and footer lines), then the journal
        /// line and the E-Journal record when the request's POSdata reports those devices.
        /// </summary>
        void Print(Transaction transaction, CardServiceResponse done, HashSet<string> extras)
        {
            CardServiceRequestPOSdata pos = transaction.Request.POSdata;
            CardServiceResponseTenderAuthorisation authorisation = done.Tender.Authorisation;
            string summary = done.RequestType + " " + done.Tender.TotalAmount.Value.ToString("0.00", CultureInfo.InvariantCulture) + " " + done.Tender.TotalAmount.Currency
                + " " + authorisation.CardCircuit + " STAN " + done.Terminal.STAN + " " + done.OverallResult;
            if (pos?.PrinterStatusSpecified != true || pos.PrinterStatus != PrinterStatus.PaperEmpty && pos.PrinterStatus != PrinterStatus.Unavailable)
            {
                DeviceRequestOutput printer = Output(DeviceType.Printer, 0, done.RequestType.ToString(),
                    "Terminal " + done.Terminal.TerminalID + "  " + authorisation.TimeStamp.ToString("yyyy-MM-dd HH:mm:ss"),
                    authorisation.CardCircuit + "  " + authorisation.MaskedCardNumber,
                    done.Tender.TotalAmount.Value.ToString("0.00", CultureInfo.InvariantCulture) + " " + done.Tender.TotalAmount.Currency,
                    "Approval " + (authorisation.ApprovalCode ?? "-") + "  STAN " + done.Terminal.STAN + "  Batch " + authorisation.AcquirerBatch,
                    done.OverallResult == RequestResultType.Success ? "APPROVED" : "DECLINED");
                OutputTextLine[] receipt = CustomLines(pos?.LocalPrinterTicketHeader).Concat(printer.TextLine.Cast<OutputTextLine>())
                    .Concat(CustomLines(pos?.LocalPrinterTicketFooter)).ToArray();
                printer.TextLine.Clear();
                printer.TextLine.AddRange(receipt);
                // The forecourt's ticket waits at the POS for the next swipe of the card.
                printer.ReceiptCopies = done.RequestType == CardRequestType.CardFinancialAdvice ? 0 : 1;
                printer.ReceiptCopiesSpecified = true;
                printer.RequestSignature = printer.RequestSignatureSpecified = extras.Contains("signature");
                printer.RequestIdentification = printer.RequestIdentificationSpecified = extras.Contains("identification");
                Show(transaction, printer);
            }
            if (pos?.JournalPrinterStatusSpecified == true && pos.JournalPrinterStatus != JournalPrinterStatus.PaperEmpty && pos.JournalPrinterStatus != JournalPrinterStatus.Unavailable)
            {
                Show(transaction, Output(DeviceType.JournalPrinter, 0, authorisation.TimeStamp.ToString("yyyy-MM-dd HH:mm:ss") + " " + summary));
            }
            if (pos?.EJournalStatusSpecified == true && pos.EJournalStatus != EJournalStatus.Unavailable)
            {
                XmlElement record = new XmlDocument().CreateElement("E-Journal", "http://www.nrf-arts.org/IXRetail/namespace");
                record.SetAttribute("RequestID", done.RequestID);
                record.SetAttribute("TerminalID", done.Terminal.TerminalID);
                record.SetAttribute("STAN", done.Terminal.STAN);
                record.InnerText = summary;
                Show(transaction, new DeviceRequestOutput(DeviceType.EJournal) { EJournal = record, EJournalSpecified = true });
            }
        }

        static IEnumerable<OutputTextLine> CustomLines(List<PrinterTicketCustomTextLine> lines) =>
            (lines ?? new List<PrinterTicketCustomTextLine>()).Where(l => !string.IsNullOrEmpty(l?.TextLine)).Select(l => new OutputTextLine
            {
                Value = l.TextLine,
                Width = l.Width == "Double" ? WidthType.Double : WidthType.Single,
                WidthSpecified = l.Width == "Double",
                Height = l.Height == "Double" ? HeightType.Double : HeightType.Single,
                HeightSpecified = l.Height == "Double",
            });

        static DeviceRequestOutput Output(DeviceType target, int timeOut, params string[] lines)
        {
            var output = new DeviceRequestOutput(target);
            output.TextLine.AddRange(lines.Select(line => new OutputTextLine { Value = line, TimeOut = timeOut }).ToArray());
            return output;
        }

        DeviceResponse Show(Transaction transaction, DeviceRequestOutput output) =>
            Ask(transaction, new DeviceRequest { RequestType = DeviceRequestType.Output, Output = { output } });

        /// <summary>
        /// Sends a device request and waits for the POS's answer. Classic sends it to the POS-side
        /// listener (the request's DeviceChannel, else --pos-host/--pos-port) and falls back to the
        /// request's own connection when nothing listens there; FlatMode and Http use their exchange.
        /// </summary>
        DeviceResponse Ask(Transaction transaction, DeviceRequest request)
        {
            request.RequestID = Interlocked.Increment(ref deviceRequestId).ToString();
            request.WorkstationID = transaction.Request.WorkstationID;
            request.POPID = transaction.Request.POPID;
            request.ApplicationSender = "StandIn";
            request.TerminalID = Options.TerminalId;
            if (transaction.Link.Stream != null && !transaction.Link.Flat && !Options.SameConnection)
            {
                CardServiceRequestDeviceChannel channel = transaction.Request.DeviceChannel;
                string host = string.IsNullOrEmpty(channel?.Host) ? Options.PosHost : channel.Host;
                int port = int.TryParse(channel?.PortNumber, out int given) ? given : Options.PosPort;
                var client = new TcpClient();
                try
                {
                    client.Connect(host, port);
                    var listener = new Link(client.GetStream(), "pos-listener");
                    listener.Send(request, 0);
                    byte[] data = Wire.ReadFrame(listener.Stream, out _, out _);
                    var reply = data == null ? null : Wire.Deserialize(data) as DeviceResponse;
                    if (reply != null)
                    {
                        Wire.Log("<-", listener.Via, reply);
                    }
                    return reply;
                }
                catch (SocketException e) when (!client.Connected)
                {
                    Wire.Say("!! POS listener " + host + ":" + port + " not reached (" + e.Message + "), using the request's connection");
                }
                finally
                {
                    client.Close();
                }
            }
            // FlatMode device requests go out on channel 2, the one the POS answers them on.
            transaction.Link.Send(request, 2);
            return transaction.Link.Await(request.RequestID, transaction.Abort.Token);
        }

        ServiceResponse HandleService(ServiceRequest request)
        {
            var response = new ServiceResponse
            {
                RequestType = request.RequestType, RequestTypeSpecified = true, RequestID = request.RequestID,
                WorkstationID = request.WorkstationID, POPID = request.POPID, ApplicationID = request.ApplicationID,
                Terminal = new ServiceResponseTerminal { TerminalID = Options.TerminalId, TerminalBatch = batch.ToString() },
            };
            lock (gate)
            {
                switch (request.RequestType)
                {
                    case ServiceRequestType.GetCardCircuits:
                        // The circuits offered are always the four fixed entries of circuits, not
                        // read from any configuration.
                        response.CardCircuitCollection = circuits.Select(c => new CardServiceCardCircuit { CardCircuit = c[0], DisplayName = c[1], Module = "StandIn" }).ToList();
                        break;
                    case ServiceRequestType.Reconciliation:
                    case ServiceRequestType.ReconciliationWithClosure:
                        response.Reconciliation = new ServiceResponseReconciliation
                        {
                            ShiftNumber = request.POSdata?.ShiftNumber,
                            ClerkId = request.POSdata?.ClerkID,
                            Status = request.RequestType == ServiceRequestType.ReconciliationWithClosure ? "Closed" : "Open",
                            FirstTransactionDate = bookings.Count > 0 ? bookings.Min(b => b.Time) : DateTime.Now,
                            LastTransactionDate = bookings.Count > 0 ? bookings.Max(b => b.Time) : DateTime.Now,
                            CircuitTotal = bookings.GroupBy(b => (b.Circuit, b.Currency)).Select(g => new ServiceResponseReconciliationCircuitTotal
                            {
                                CardCircuit = g.Key.Circuit,
                                Acquirer = "STANDIN",
                                NumberOfPayments = g.Count(),
                                TotalAmount = new OpiTotalAmount { Value = g.Sum(b => b.Amount), CurrencyCode = g.Key.Currency, CurrencyCodeSpecified = true },
                            }).ToList(),
                        };
                        if (request.RequestType == ServiceRequestType.ReconciliationWithClosure)
                        {
                            bookings.Clear();
                            batch++;
                        }
                        break;
                    case ServiceRequestType.GetOfflineTransactionStatus:
                        // The offline limits are fixed at 500 entries and an amount of 10000. The
                        // free values are what the current bookings leave of them.
                        response.OfflineTransactionStatus = new OfflineTransactionStatus
                        {
                            MaxBatchSize = 500, FreeBatchEntries = 500 - bookings.Count,
                            MaxBatchAmount = 10000, FreeBatchAmount = 10000 - (int)bookings.Sum(b => Math.Abs(b.Amount)),
                        };
                        break;
                    case ServiceRequestType.OnlineAgent when request.ApplicationID == "Flexo" && request.Flexo != null:
                        response.Flexo = new ServiceRequestFlexo
                        {
                            ServiceName = request.Flexo.ServiceName,
                            ScriptName = request.Flexo.ScriptName,
                            paramArrayCollection = AcceptedArticles(request.Flexo.paramCollection, request.Flexo.paramArrayCollection),
                        };
                        break;
                }
            }
            return response;
        }

        /// <summary>
        /// Flexo: the articles asked for (ParamArray MVVartNumbers/MVVquantity, or Param
        /// artNumbers/quantity for one article) with a quantity above zero are available.
        /// </summary>
        static ParamArrayCollection AcceptedArticles(ParamCollection single, ParamArrayCollection multi)
        {
            bool many = multi != null && multi.Count > 0;
            List<string> numbers = many ? Values(multi, "MVVartNumbers") : Values(single, "artNumbers");
            List<string> quantities = many ? Values(multi, "MVVquantity") : Values(single, "quantity");
            var available = new ParamArrayValue();
            var quantity = new ParamArrayValue();
            for (int i = 0; i < Math.Min(numbers.Count, quantities.Count); i++)
            {
                if (decimal.TryParse(quantities[i], NumberStyles.Number, CultureInfo.InvariantCulture, out decimal count) && count > 0)
                {
                    available.Add(numbers[i]);
                    quantity.Add(quantities[i]);
                }
            }
            return new ParamArrayCollection
            {
                new ParamArray { Name = "MVVartAvailable", Value = available },
                new ParamArray { Name = "MVVquantity", Value = quantity },
            };
        }

        static List<string> Values(ParamArrayCollection arrays, string name) =>
            arrays.Cast<ParamArray>().Where(a => a.Name?.Trim() == name).SelectMany(a => a.Value?.Cast<string>() ?? new string[0]).Select(v => v?.Trim()).ToList();

        static List<string> Values(ParamCollection parameters, string name) =>
            (parameters?.Cast<Param>() ?? new Param[0]).Where(p => p.Name?.Trim() == name).Select(p => p.Value?.Trim()).ToList();
    }
}
