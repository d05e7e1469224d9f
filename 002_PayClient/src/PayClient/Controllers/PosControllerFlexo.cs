/*
 * Drives Flexo transactions for the POS form. StartTransaction stores the currency and amount,
 * then sends a request based on the message type chosen in UserControlFlexo: either a card service
 * request or an online-agent service request. Both requests carry the script name, service name
 * and parameter collections from the control. Replies to either request are scanned for accepted
 * article numbers and quantities, which are matched against the configured article table and shown
 * in the control before the base class handles the reply. The form holds the displayed amount:
 * GetTotalAmount reads it back and UpdateTransactionAmount writes to it.
 */
namespace PayClient.Controllers
{
    using System;
    using Midaria.OpiCom;
    using Midaria.OpiCom.Opi;
    using Midaria.OpiCom.Opi.Channel;
    using PayClient.Config;
    using PayClient.Forms;
    using PayClient.UserControls;
    using System.Collections.Generic;

    public class PosControllerFlexo : PosController
    {
        private readonly FormPos _formPos;
        private readonly PayClientConfig _payClientConfig;
        private readonly UserControlFlexo _userControlFlexo;
        /// <summary>
        /// Currency and amount of the running transaction. StartTransaction sets them, the card
        /// service request reads them, and UpdateTransactionAmount can change the amount in
        /// between.
        /// </summary>
        private string _transactionCurrency;
        private decimal _transactionAmount;
        /// <summary>
        /// Names of the two parameter arrays in a reply that list accepted article numbers and
        /// their quantities in matching order. Names are compared after trimming.
        /// </summary>
        private const string ArticlesAvailable = "MVVartAvailable";
        private const string Quantity = "MVVquantity";

        /// <summary>
        /// Taken from the form, not from _transactionAmount, so it reflects whatever amount the
        /// form currently shows.
        /// </summary>
        public decimal TotalAmount => GetTotalAmount();

        public PosControllerFlexo(FormPos formPos, OpiCommConfig posConfig, PayClientConfig payClientConfig) : base(formPos, posConfig, payClientConfig)
        {
            _formPos = formPos;
            _payClientConfig = payClientConfig;
            _userControlFlexo = new UserControlFlexo(this, payClientConfig);
        }

        public override UserControlPos UserControlPos
        {
            get
            {
                return _userControlFlexo;
            }
        }

        public override void RefreshUserControl(PayClientConfig payClientConfig)
        {
            _userControlFlexo.RefreshFields(payClientConfig);
        }

        /// <summary>
        /// Only the exact strings "ServiceRequest" and "CardServiceRequest" send anything, and any
        /// other message type sends nothing. True is returned in every case, including when the
        /// password check inside the card path stops the request.
        /// </summary>
        public override bool StartTransaction(string currency, decimal amount)
        {
            _transactionCurrency = currency;
            _transactionAmount = amount;

            if (_userControlFlexo.MessageType == "ServiceRequest")
            {
                BuildAndSendServiceRequest();
            }
            else if (_userControlFlexo.MessageType == "CardServiceRequest")
            {
                BuildAndSendCardServiceRequest();
            }
            return true;
        }

        /// <summary>
        /// Updates both the stored amount and the form, so a later card service request and
        /// TotalAmount agree on the new value.
        /// </summary>
        public void UpdateTransactionAmount(decimal amount)
        {
            _transactionAmount = amount;
            _formPos.SetCurrencyAndAmount(_transactionCurrency, _transactionAmount);
        }

        private decimal GetTotalAmount()
        {
            decimal amount;
            string currency;
            _formPos.GetCurrencyAndAmount(out currency, out amount);
            
            return amount;
        }

        private void BuildAndSendCardServiceRequest()
        {
            // Maps the selected transaction type to a card request type. CardDetectionAndPayment
            // goes out as a plain card detection here, and any type not listed, such as a payment,
            // becomes CardPayment.
            CardRequestType msgType;
            switch (TransactionType)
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

            // If the password check fails, nothing is sent and the form amount is left unchanged,
            // because the form is only updated after this check.
            if (!CheckPassWord(msgType))
            {
                return;
            }

            CardServiceRequest request = ProcessMessages.CreateCardServiceRequest(msgType, null, TransMeta);

            // The form is set before the Validity case zeroes the amount, so the display keeps the
            // entered amount while the request carries 0.
            FormPos.SetCurrencyAndAmount(_transactionCurrency, _transactionAmount);

            request.TotalAmount = new OpiTotalAmount();

            // The zero is written back into _transactionAmount, so after a validity check the
            // stored amount stays 0 until StartTransaction or UpdateTransactionAmount sets it
            // again.
            if (TransactionType == TransactionType.Validity)
            {
                _transactionAmount = 0;
            }
            request.TotalAmount.Value = _transactionAmount;
            // Enum.Parse is called with ignoreCase true, so the currency text may be in any letter
            // case. A currency text that matches no CurrencyCode member throws.
            request.TotalAmount.CurrencyCode = (CurrencyCode)Enum.Parse(typeof(CurrencyCode), _transactionCurrency, true);
            request.TotalAmount.CurrencyCodeSpecified = true;

            // The means-of-payment text may separate card names by semicolons or spaces, so "A;B
            // C" gives three entries. Two separators in a row give an empty entry.
            string[] cards = _userControlFlexo.MopString.Split(new char [] { ';', ' ' });
            request.CardCircuitCollection = CreateCardCircuitCollection(cards);

            // The Specified flag follows the setting, so the pinpad error code request is only
            // sent when the setting is enabled.
            request.POSdata.RequestPinpadErrorCode = PayClientConfiguration.PinpadErrorCodeEnabled;
            request.POSdata.RequestPinpadErrorCodeSpecified = PayClientConfiguration.PinpadErrorCodeEnabled;

            request.Flexo = new CardServiceRequestFlexo
            {
                ScriptName = _userControlFlexo.ScriptName,
                ServiceName = _userControlFlexo.ServiceName,
                paramCollection = _userControlFlexo.ParamCollection,
                paramArrayCollection = _userControlFlexo.ParamArrayCollection
            };

            ProcessMessages.SendCardServiceRequest(request);
        }

        private void BuildAndSendServiceRequest()
        {
            // Online-agent request with an empty POS data block. Unlike the card path, it involves
            // no amount, currency, card list or password check.
            var request = new ServiceRequest
            {
                RequestType = ServiceRequestType.OnlineAgent,
                POSdata = new ServiceRequestPOSdata
                {                    
                }
            };

            request.ApplicationID = "Flexo"; 

            request.Flexo = new ServiceRequestFlexo
            {
                ScriptName = _userControlFlexo.ScriptName,
                ServiceName = _userControlFlexo.ServiceName,
                paramCollection = _userControlFlexo.ParamCollection,
                paramArrayCollection = _userControlFlexo.ParamArrayCollection,
            };

            ProcessMessages.SendServiceRequest(request);
        }

        /// <summary>
        /// Accepted articles are shown before the base class processes the response. A reply
        /// without a Flexo part passes null and changes nothing.
        /// </summary>
        public override void ProcessCardServiceResponse(CardServiceResponse response)
        {
            ShowAcceptedArticles(response.Flexo?.paramArrayCollection);
            base.ProcessCardServiceResponse(response);
        }

        /// <summary>
        /// The Flexo service request's reply carries the accepted articles the same way.
        /// </summary>
        public override void ProcessServiceResponse(ServiceResponse response)
        {
            ShowAcceptedArticles(response.Flexo?.paramArrayCollection);
            base.ProcessServiceResponse(response);
        }

        /// <summary>
        /// Collects both arrays by name from the collection, and if a name occurs more than once
        /// the last array wins. The displayed list is only touched when both arrays were found.
        /// </summary>
        private void ShowAcceptedArticles(ParamArrayCollection paramArrayCollection)
        {
            string[] articles = null;
            string[] quantity = null;
            if (paramArrayCollection != null && paramArrayCollection.Count > 0)
            {
                foreach(ParamArray param in paramArrayCollection)
                {
                    if (param.Name.Trim() == ArticlesAvailable)
                    {
                        int i = 0;
                        articles = new string[param.Value.Count];
                        foreach (string str in param.Value)
                        {
                            articles[i++] = str;
                        }
                    }
                    if (param.Name.Trim() == Quantity)
                    {
                        int i = 0;
                        quantity = new string[param.Value.Count];
                        foreach (string str in param.Value)
                        {
                            quantity[i++] = str;
                        }
                    }
                }
                if (articles != null && quantity != null)
                {
                    UpdateAcceptedArticles(articles, quantity);
                }
            }
        }

        /// <summary>
        /// Pairs article numbers and quantities by position. For example, articles {"100"} with
        /// quantities {"2"} shows the configured article numbered "100" with quantity "2". Lists of
        /// different length leave the current display untouched, because the reset comes after this
        /// check.
        /// </summary>
        private void UpdateAcceptedArticles(IReadOnlyList<string> articles, IReadOnlyList<string> quantity)
        {
            if (articles.Count != quantity.Count)
            {
                return;
            }

            _userControlFlexo.ResetAcceptedArticles();

            for(int i=0;i<articles.Count;i++)
            {
                // Every table entry with a matching number is added, so a number listed twice in
                // the table appears twice. Numbers with no table entry are skipped without notice.
                foreach(FlexoArticles flexoArticle in _payClientConfig.FlexoConfig.FlexoArticlesTable)
                {
                    if (articles[i] == flexoArticle.ArticleNumber)
                    {
                        _userControlFlexo.SetAcceptedArticle(flexoArticle.ArticleName, flexoArticle.ArticleNumber, flexoArticle.UnitPrice, quantity[i]);
                    }
                }
            }
        }


        /// <summary>
        /// Nothing is cleared here. The accepted-article display only changes when a new reply
        /// carries both arrays.
        /// </summary>
        public override void Clear()
        {
        }
    }
}
