/*
 * Runs vending-machine card transactions. StartTransaction turns the current transaction type into
 * a card service request, adds a product sale item, token requests or a stored reservation's
 * original data, and sends it. ProcessCardServiceResponse keeps the reservation list in step with
 * successful reservations and payments, and turns a successful detection in
 * CardDetectionAndPayment mode into a follow-up payment. ProcessDeviceRequest blocks on a
 * delivery-box output until DeliveryBox reports the outcome or two minutes pass; the two share
 * _deliveryWaitHandle and _lastDeliveryResult. Reservations are matched to the control's selection
 * by their display text.
 */
namespace PayClient.Controllers
{
    using System;
    using System.Collections.Generic;
    using System.Threading;

    using Midaria.OpiCom;
    using Midaria.OpiCom.Opi;
    using Midaria.OpiCom.Opi.Channel;

    using PayClient;
    using PayClient.Config;
    using PayClient.Forms;
    using PayClient.UserControls;

    public class PosControllerVending : PosController
    {
        private readonly UserControlVending _userControlVending;
        /// <summary>
        /// Reservations confirmed by the host and not yet paid. The control's reservation list is
        /// rebuilt from this list after each add or remove.
        /// </summary>
        private readonly List<Reservation> _reservations = new List<Reservation>();

        /// <summary>
        /// Reservation tied to the request in flight. It is set when a reservation is requested or
        /// a stored one is paid, and read when the response arrives.
        /// </summary>
        private Reservation _currentReservation;
        /// <summary>
        /// Type used to build the next request. It equals the configured type, except between a
        /// successful detection and the follow-up payment in CardDetectionAndPayment mode.
        /// </summary>
        private TransactionType _actualTransactionType;
        /// <summary>
        /// Kept so the follow-up payment can reuse the currency and amount of the detection.
        /// </summary>
        private string _transactionCurrency;
        private decimal _transactionAmount;

        private ManualResetEvent _deliveryWaitHandle;
        private bool _lastDeliveryResult;

        public PosControllerVending(FormPos formPos, OpiCommConfig posConfig, PayClientConfig payClientConfig)
            : base(formPos, posConfig, payClientConfig)
        {
            _userControlVending = new UserControlVending(this);
        }

        public override UserControlPos UserControlPos => _userControlVending;

        /// <summary>
        /// Setting the type also resets _actualTransactionType and updates the controls shown for
        /// that type.
        /// </summary>
        public override TransactionType TransactionType
        {
            set
            {
                transactionType = value;
                _actualTransactionType = value;
                _userControlVending.SetControls(transactionType);
            }
        }

        /// <summary>
        /// Returns false only when the password check fails; otherwise the request is sent and true
        /// is returned.
        /// </summary>
        public override bool StartTransaction(string currency, decimal amount)
        {
            _transactionCurrency = currency;
            _transactionAmount = amount;

            CardRequestType msgType;
            // Switching on _actualTransactionType rather than the configured type makes the
            // follow-up call after a detection fall into the default branch and send a
            // CardPayment.
            switch (_actualTransactionType)
            {
                case TransactionType.CardDetection:
                    msgType = CardRequestType.CardDetection;
                    break;
                case TransactionType.CardDetectionAndPayment:
                    msgType = CardRequestType.CardDetection;
                    break;
                case TransactionType.Reservation:
                    msgType = CardRequestType.CardReservation;
                    break;
                case TransactionType.Cancellation:
                    msgType = CardRequestType.PaymentReversal;
                    break;
                case TransactionType.Refund:
                    msgType = CardRequestType.PaymentRefund;
                    break;
                case TransactionType.Validity:
                    msgType = CardRequestType.CardValidation;
                    break;
                case TransactionType.CashAdvance:
                    msgType = CardRequestType.CashAdvance;
                    break;
                case TransactionType.PreAuthorisation:
                    msgType = CardRequestType.CardPreAuthorisation;
                    break;
                case TransactionType.Consultation:
                    msgType = CardRequestType.TransactionConsultation;
                    break;
                case TransactionType.BalanceInquiry:
                    msgType = CardRequestType.CardBalanceQuery;
                    break;
                case TransactionType.ActivateCard:
                    msgType = CardRequestType.ActivateCard;
                    break;
                case TransactionType.Load:
                    msgType = CardRequestType.Load;
                    break;
                default:
                    msgType = CardRequestType.CardPayment;
                    break;
            }

            if (!CheckPassWord(msgType))
            {
                return false;
            }

            var request = ProcessMessages.CreateCardServiceRequest(msgType, null, TransMeta);

            // The form shows the amount passed in, even for a validity check whose request is sent
            // with 0.
            FormPos.SetCurrencyAndAmount(currency, amount);

            request.TotalAmount = new OpiTotalAmount();

            if (TransactionType == TransactionType.Validity)
            {
                amount = 0;
            }
            request.TotalAmount.Value = amount;
            request.TotalAmount.CurrencyCode = (CurrencyCode)Enum.Parse(typeof(CurrencyCode), currency, true);
            request.TotalAmount.CurrencyCodeSpecified = true;

            string[] cards = _userControlVending.MopString.Split(new [] {';', ' '});
            request.CardCircuitCollection = CreateCardCircuitCollection(cards);

            request.POSdata.RequestPinpadErrorCode = PayClientConfiguration.PinpadErrorCodeEnabled;
            request.POSdata.RequestPinpadErrorCodeSpecified = PayClientConfiguration.PinpadErrorCodeEnabled;

            if (request.RequestType == CardRequestType.CardPayment)
            {
                if (!string.IsNullOrEmpty(_userControlVending.ReservationString))
                {
                    // Finds the stored reservation whose text equals the selected one and sends
                    // its original transaction data. The loop does not stop at the first match, so
                    // with two reservations for the same product name, the later one in the list
                    // is used.
                    foreach (Reservation res in _reservations)
                    {
                        if (res.ReservationString != _userControlVending.ReservationString) continue;
                        _currentReservation = res;
                        request.OriginalTransaction = _currentReservation.OriginalTransactionData;
                    }
                }
                else
                {
                    // Clearing the current reservation keeps a later successful payment from
                    // removing a stored reservation.
                    _currentReservation = null;
                }
            }
            else if (request.RequestType == CardRequestType.CardDetection)
            {
                // The token choice is copied from the control. AddTokenRequests clears the
                // Specified flag again when no token is wanted.
                request.POSdata.RequestToken = _userControlVending.RequestToken;
                request.POSdata.RequestTokenSpecified = true;
                AddTokenRequests(request);
            }
            else if (request.RequestType == CardRequestType.CardValidation)
            {
                request.POSdata.RequestToken = _userControlVending.RequestToken;
                request.POSdata.RequestTokenSpecified = true;
                if (_userControlVending.ValidationModePinOnly)
                {
                    request.ValidateMode = CardValidationMode.PinOnly;
                    request.ValidateModeSpecified = true;
                }

                AddTokenRequests(request);
            }
            else if (request.RequestType == CardRequestType.CardReservation)
            {
                // The reservation receives its original transaction data only once the host
                // confirms it in ProcessCardServiceResponse.
                _currentReservation = new Reservation(_userControlVending.Product, amount);
            }

            // Adds one sale item at quantity 1, so Amount equals UnitPrice. The unit price is only
            // marked as present when it is above zero.
            if (_userControlVending.Product != null)
            {
                const int ItemIndex = 0;
                request.SaleItem = new CardServiceRequestSaleItem[1];
                request.SaleItem[ItemIndex] = new CardServiceRequestSaleItem
                {
                    ItemID = "1",
                    ProductCode = _userControlVending.Product.ProductCode.ToString(),
                    Amount = _userControlVending.Product.UnitPrice,
                    Quantity = 1,
                    QuantitySpecified = true,
                    UnitPrice = _userControlVending.Product.UnitPrice,
                    UnitPriceSpecified = _userControlVending.Product.UnitPrice > 0,
                    UnitMeasure = _userControlVending.Product.UnitMeasure,
                    UnitMeasureSpecified = true,
                    TaxCode = _userControlVending.Product.TaxCode.ToString()
                };
            }
            // The detection reference is used once: the next request carries it, and it is then
            // cleared so later requests do not.
            if (CardDetectionOriginalRequestId != null)
            {
                request.ReferenceNumber = CardDetectionOriginalRequestId;
                CardDetectionOriginalRequestId = null;
            }

            ProcessMessages.SendCardServiceRequest(request);
            return true;
        }

        /// <summary>
        /// Creates the private data and token list only when they are missing, then adds one token
        /// item for each token kind ticked in the control. The transaction token is the only one
        /// added without a secret id.
        /// </summary>
        private void AddTokenRequests(CardServiceRequest request)
        {
            if (request.PrivateData == null)
            {
                request.PrivateData = new CardServiceRequestPrivateData();
            }

            if (request.PrivateData.TokenItems == null)
            {
                request.PrivateData.TokenItems = new List<TokenItem>();
            }

            if (!request.POSdata.RequestToken)
            {
                request.POSdata.RequestTokenSpecified = false;
            }

            if (_userControlVending.RequestWebToken)
            {
                request.PrivateData.TokenItems.Add(new TokenItem {TokenPurpose = "Web", SecretId = "1234"});
            }

            if (_userControlVending.RequestCommunityToken)
            {
                request.PrivateData.TokenItems.Add(new TokenItem { TokenPurpose = "Community", SecretId = "1234"});
            }

            if (_userControlVending.RequestTransactionToken)
            {
                request.PrivateData.TokenItems.Add(new TokenItem {TokenPurpose = "Transaction"});
            }

            if (_userControlVending.RequestTrackingToken)
            {
                request.PrivateData.TokenItems.Add(new TokenItem { TokenPurpose = "Tracking", SecretId = "1234" });
            }
        }

        /// <summary>
        /// Each DeliveryBox output enables the box in the control and blocks the calling thread for
        /// up to two minutes, so DeliveryBox has to be called from another thread. The result is
        /// written into the passed response, which is also the one returned. Requests without such
        /// an output go to the base class.
        /// </summary>
        public override DeviceResponse ProcessDeviceRequest(IOpiChannel2 channel, DeviceRequest request, DeviceResponse response)
        {
            var deviceResponse = response;
            var responded = false;
            if (request.RequestType == DeviceRequestType.Output)
            {
                for (var i = 0; i < request.Output.Count; i++)
                {
                    var output = request.Output[i];
                    if (output.OutDeviceTarget == DeviceType.DeliveryBox)
                    {
                        _userControlVending.EnableDeliveryBox();

                        // Releases any earlier wait that is still pending, and the handle, before
                        // a new handle replaces it.
                        if (_deliveryWaitHandle != null)
                        {
                            _deliveryWaitHandle.Set();
                            _deliveryWaitHandle.Dispose();
                        }
                        _deliveryWaitHandle = new ManualResetEvent(false);
                        // WaitOne returns false on timeout, which makes the result Failure
                        // whatever _lastDeliveryResult holds.
                        bool confirmed = _deliveryWaitHandle.WaitOne(TimeSpan.FromMinutes(2));

                        // A delivery not confirmed in time fails; an earlier delivery's result is
                        // not reused.
                        response.OverallResult = confirmed && _lastDeliveryResult ? RequestResultType.Success : RequestResultType.Failure;

                        responded = true;
                    }
                }
            }
            if (!responded)
            {
                base.ProcessDeviceRequest(channel, request, response);
            }
            return deviceResponse;
        }

        /// <summary>
        /// A successful reservation stores its STAN, terminal id and authorisation time stamp as
        /// original transaction data. A later payment of that reservation sends this data.
        /// </summary>
        public override void ProcessCardServiceResponse(CardServiceResponse response)
        {
            if (response.RequestType == CardRequestType.CardReservation && response.OverallResult == RequestResultType.Success)
            {
                var stan = new CardServiceRequestOriginalTransaction();
                stan.STAN = response.Terminal.STAN;
                stan.TerminalID = response.Terminal.TerminalID;
                stan.TimeStamp = response.Tender.Authorisation.TimeStamp;

                _currentReservation.OriginalTransactionData = stan;

                _reservations.Add(_currentReservation);
                _userControlVending.ResetReservationList(_reservations);
            }
            else if (response.RequestType == CardRequestType.CardPayment &&
                     response.OverallResult == RequestResultType.Success &&
                     _currentReservation != null)
            {
                _reservations.Remove(_currentReservation);
                _userControlVending.ResetReservationList(_reservations);
            }

            _userControlVending.SetTokenResult(response);

            // Base processing runs before any follow-up payment is started.
            base.ProcessCardServiceResponse(response);

            // Trace for CardDetectionAndPayment: the detection succeeds, the type becomes Payment,
            // and StartTransaction sends a CardPayment with the stored currency and amount. When
            // that reply arrives, the else branch restores the configured type. A failed detection
            // restores it at once.
            if (_actualTransactionType == TransactionType.CardDetectionAndPayment &&
                response.OverallResult == RequestResultType.Success)
            {
                _actualTransactionType = TransactionType.Payment;
                this.StartTransaction(_transactionCurrency, _transactionAmount);
            }
            else
            {
                _actualTransactionType = this.TransactionType;
            }
        }

        /// <summary>
        /// Stores the result before signalling, so the waiting ProcessDeviceRequest reads this
        /// call's result. It expects a delivery-box request to have created the handle.
        /// </summary>
        public void DeliveryBox(bool success)
        {
            _lastDeliveryResult = success;

            _deliveryWaitHandle.Set();
            _userControlVending.SetDeliveryBoxResult(success);
        }

        /// <summary>
        /// Clears only the delivery-box and token results; stored reservations stay.
        /// </summary>
        public override void Clear()
        {
            _userControlVending.ResetDeliveryBoxResult();
            _userControlVending.ResetTokenResult();
        }
    }

    /// <summary>
    /// A reservation is identified by its display text, which StartTransaction compares with the
    /// control's selection.
    /// </summary>
    public class Reservation
    {
        private readonly Midaria.OpiCom.Entity.ProductRecord _product;
        private readonly decimal _amount;

        public CardServiceRequestOriginalTransaction OriginalTransactionData;
        public string ReservationString
        {
            get
            {
                // Without a product, the text is built from the amount in the current culture's
                // currency format and the authorisation time stamp, so OriginalTransactionData
                // must already be set.
                if (_product == null)
                {
                    return "No Product - " + _amount.ToString("C") + " - " + OriginalTransactionData.TimeStamp;
                }

                // With a product, only its name is used, so two reservations for the same product
                // share one text.
                return _product.ProductName;
            }
        }

        public Reservation(Midaria.OpiCom.Entity.ProductRecord prod, decimal amount)
        {
            _product = prod;
            _amount = amount;
        }
    }
}
