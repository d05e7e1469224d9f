/*
 * Drives retail card transactions through a UserControlRetail panel that the controller owns and
 * builds with a reference back to itself. StartTransaction turns the current TransactionType into
 * a card request type, checks the password and lets ProcessMessages create the request. For types
 * that carry an amount it adds amount, currency, DCC currency and card circuits, then copies the
 * optional panel fields and the Ep2 fields, and finally sends the request. A pending
 * CardDetectionOriginalRequestId from the base controller is used as reference once and then
 * cleared. Any exception ends the attempt with false and a message in the status box.
 */
using System;
using System.Globalization;
using System.IO.Ports;
using System.Linq;
using Midaria.OpiCom;
using Midaria.OpiCom.Entity;
using Midaria.OpiCom.Opi;
using PayClient.Config;
using PayClient.Forms;
using PayClient.UserControls;

namespace PayClient.Controllers
{
    public class PosControllerRetail : PosController
    {
        /// <summary>
        /// Read live from the panel on each use, so an edit in the text box applies to the next
        /// transaction without any refresh.
        /// </summary>
        public string MopString
        {
            get
            {
                return userControlRetail.AdditionalTransactionOptions.txtMop.Text;
            }
        }

        UserControlRetail userControlRetail = null;

        /// <summary>
        /// The panel is made only after the base constructor returns, so during that constructor
        /// userControlRetail is still null.
        /// </summary>
        public PosControllerRetail(FormPos pos, OpiCommConfig posConfig, PayClientConfig payClientConfig)
            : base(pos, posConfig, payClientConfig)
        {
            this.userControlRetail = new UserControlRetail(this);
        }

        public override UserControlPos UserControlPos
        {
            get  { return userControlRetail; }
        }

        public override void RefreshUserControl(PayClientConfig payClientConfig)
        {
            userControlRetail.RefreshOptions(payClientConfig);
        }

        /// <summary>
        /// Builds a card service request from the transaction type, amount and the optional fields
        /// in the retail panel, and sends it. Returns false when the password check fails or
        /// anything throws; the error is then shown in the status box.
        /// </summary>
        public override bool StartTransaction(string currency, decimal amount)
        {
            try
            {
                CardRequestType cardRequestType;
                // Each listed type maps to its own request type; Payment and any type not listed
                // fall through to CardPayment.
                switch (TransactionType)
                {
                    case TransactionType.CardDetection: 
                        cardRequestType = CardRequestType.CardDetection; break;
                    case TransactionType.Reservation: 
                        cardRequestType = CardRequestType.CardReservation; break;
                    case TransactionType.Cancellation: 
                        cardRequestType = CardRequestType.PaymentReversal; break;
                    case TransactionType.Refund: 
                        cardRequestType = CardRequestType.PaymentRefund; break;
                    case TransactionType.Validity: 
                        cardRequestType = CardRequestType.CardValidation; break;
                    case TransactionType.CashAdvance: 
                        cardRequestType = CardRequestType.CashAdvance; break;
                    case TransactionType.Consultation: 
                        cardRequestType = CardRequestType.TransactionConsultation; break;
                    case TransactionType.BalanceInquiry: 
                        cardRequestType = CardRequestType.CardBalanceQuery; break;
                    case TransactionType.ActivateCard:
                        cardRequestType = CardRequestType.ActivateCard; break;
                    case TransactionType.Load: 
                        cardRequestType = CardRequestType.Load; break;
                    case TransactionType.CancelReservation: 
                        cardRequestType = CardRequestType.CancelReservation; break;
                    default : 
                        cardRequestType = CardRequestType.CardPayment; break;
                }

                // Returns before any request is built, and outside the catch, so no status message
                // is shown here for a failed check.
                if (!CheckPassWord(cardRequestType))
                {
                    return false;
                }
                
                CardServiceRequest cardServiceRequest = ProcessMessages.CreateCardServiceRequest(cardRequestType, null, TransMeta);

                // Balance inquiry, card activation and reservation cancel carry no amount: the
                // form's amount display is left as is, and TotalAmount and the card circuit list
                // stay unset.
                if ((TransactionType != TransactionType.BalanceInquiry) &&
                    (TransactionType != TransactionType.ActivateCard) &&
                    (TransactionType != TransactionType.CancelReservation)) {
                
                    // Runs before the validity zeroing below, so the form shows the entered amount
                    // while the request carries 0.
                    FormPos.SetCurrencyAndAmount(currency, amount);

                    cardServiceRequest.TotalAmount = new OpiTotalAmount();
                    if (TransactionType == TransactionType.Validity)
                    {
                        // Don't send an amount with validity, since some terminals (V400m) will do advice if amount is higher than the limit
                        amount = 0;
                    }
                    cardServiceRequest.TotalAmount.Value = amount;
                    // Throws for a currency text that is not a CurrencyCode name, which the outer
                    // catch shows and turns into a false return.
                    cardServiceRequest.TotalAmount.CurrencyCode = (CurrencyCode)Enum.Parse(typeof(CurrencyCode), currency, true);
                    cardServiceRequest.TotalAmount.CurrencyCodeSpecified = true;
                    // Enum.Parse throws for a blank or unknown DCC text. The catch makes DCC
                    // optional, so an empty box simply leaves DCCCurrencyCode out of the request.
                    try
                    {
                        cardServiceRequest.TotalAmount.DCCCurrencyCode = (CurrencyCode)Enum.Parse(typeof(CurrencyCode), userControlRetail.additionalTransactionOptions.txtDCCCurrency.Text, true);
                        cardServiceRequest.TotalAmount.DCCCurrencyCodeSpecified = true;
                    }
                    catch
                    {
                        cardServiceRequest.TotalAmount.DCCCurrencyCodeSpecified = false;
                    }

                    // Splitting on both ';' and ' ' keeps empty entries: "MAES; VPAY; VIEL" gives
                    // MAES, an empty string, VPAY, an empty string and VIEL, and all five go to
                    // CreateCardCircuitCollection.
                    string[] mopStringArray = MopString.Split(new char[] {';', ' '});
                    cardServiceRequest.CardCircuitCollection = CreateCardCircuitCollection(mopStringArray);
                }

                // A manual PAN is sent only when its panel is visible and the trimmed text is not
                // empty. The expiry loses every slash and backslash, so "12/34" is sent as "1234".
                if (userControlRetail.additionalTransactionOptions.pnlManualPan.Visible && userControlRetail.additionalTransactionOptions.txtManualPan.Text.Trim() != "")
                {
                    cardServiceRequest.CardValue = new CardServiceRequestCardValue()
                                                       {
                                                           CardPAN =
                                                               userControlRetail.additionalTransactionOptions.
                                                               txtManualPan.Text.Trim(),
                                                           ExpiryDate =
                                                               userControlRetail.additionalTransactionOptions.
                                                               txtManualPanExpiry.Text.Trim().
                                                               Replace("/", "").Replace(@"\", "")
                                                       };
                }

                // Voice referral and authorisation code both fill ApprovalCode; when both panels
                // are visible and filled, the authorisation code wins because it is written later.
                // The emptiness tests here trim the text, but the raw text is what gets stored.
                if (userControlRetail.additionalTransactionOptions.pnlVoiceReferral.Visible && userControlRetail.additionalTransactionOptions.txtVoiceReferral.Text.Trim() != "")
                {
                    cardServiceRequest.POSdata.VoiceReferral = true;
                    cardServiceRequest.POSdata.VoiceReferralSpecified = true;
                    cardServiceRequest.POSdata.ApprovalCode = userControlRetail.additionalTransactionOptions.txtVoiceReferral.Text;
                }

                if (userControlRetail.additionalTransactionOptions.pnlAuthorisationCode.Visible && userControlRetail.additionalTransactionOptions.txtAuthorisationCode.Text.Trim() != "")
                {
                    cardServiceRequest.POSdata.ApprovalCode = userControlRetail.additionalTransactionOptions.txtAuthorisationCode.Text;
                }

                if (userControlRetail.additionalTransactionOptions.pnlStanCode.Visible && userControlRetail.additionalTransactionOptions.txtStanCode.Text.Trim() != "")
                {
                    cardServiceRequest.POSdata.STAN = userControlRetail.additionalTransactionOptions.txtStanCode.Text;
                }

                if (userControlRetail.additionalTransactionOptions.pnlMerchantReference.Visible && userControlRetail.additionalTransactionOptions.txtMerchantReference.Text.Trim() != "")
                {
                    cardServiceRequest.POSdata.MerchantReference = userControlRetail.additionalTransactionOptions.txtMerchantReference.Text;
                }

                // Pin-only validation is set only when the validation panel is visible and the box
                // is checked; otherwise ValidateMode stays unspecified.
                if (userControlRetail.AdditionalTransactionOptions.pnlValidationMode.Visible && userControlRetail.AdditionalTransactionOptions.checkBoxValidatePinOnly.Checked)
                {
                    cardServiceRequest.ValidateMode = CardValidationMode.PinOnly;
                    cardServiceRequest.ValidateModeSpecified = true;
                }

                if (userControlRetail.additionalTransactionOptions.pnlAcquirerDiscretionaryData.Visible && userControlRetail.additionalTransactionOptions.txtAcquirerDiscretionaryData.Text.Trim() != "")
                {
                    cardServiceRequest.POSdata.AcquirerDiscretionaryData = userControlRetail.additionalTransactionOptions.txtAcquirerDiscretionaryData.Text;
                }

                if (userControlRetail.additionalTransactionOptions.pnlRequestToken.Visible && userControlRetail.additionalTransactionOptions.ckbRequestToken.Checked)
                {
                    cardServiceRequest.POSdata.RequestToken = true;
                    cardServiceRequest.POSdata.RequestTokenSpecified = true;
                }

                // From here on, fields are taken from the panel whether or not their panels are
                // visible. Each XSpecified flag decides whether XmlSerializer writes X, so with
                // neither adjustment box checked both flags are false and the element is left out.
                cardServiceRequest.POSdata.AdjustmentSpecified = userControlRetail.additionalTransactionOptions.chkbEp2Adjustment.Checked ||
                                                                 userControlRetail.additionalTransactionOptions.chkReservationAdjustment.Checked;

                cardServiceRequest.POSdata.Adjustment = cardServiceRequest.POSdata.AdjustmentSpecified; 

                cardServiceRequest.POSdata.ForceAcceptanceSpecified = userControlRetail.additionalTransactionOptions.chkbEp2ForcedAcceptance.Checked;
                cardServiceRequest.POSdata.ForceAcceptance          = cardServiceRequest.POSdata.ForceAcceptanceSpecified;

                // An empty text box gives Specified false, so the empty value that is still
                // assigned is not written.
                cardServiceRequest.POSdata.TrxReferenceNumberSpecified  = (string.IsNullOrEmpty(userControlRetail.additionalTransactionOptions.txtEp2TrxReferenceNumber.Text) == false);
                cardServiceRequest.POSdata.TrxReferenceNumber           = userControlRetail.additionalTransactionOptions.txtEp2TrxReferenceNumber.Text;

                cardServiceRequest.POSdata.AcquirerIdentifierSpecified  = (string.IsNullOrEmpty(userControlRetail.additionalTransactionOptions.txtEp2AcqID.Text) == false);
                cardServiceRequest.POSdata.AcquirerIdentifier           = userControlRetail.additionalTransactionOptions.txtEp2AcqID.Text;

                cardServiceRequest.POSdata.TokenSpecified               = (string.IsNullOrEmpty(userControlRetail.additionalTransactionOptions.txtToken.Text) == false);
                cardServiceRequest.POSdata.Token                        = userControlRetail.additionalTransactionOptions.txtToken.Text;

                cardServiceRequest.POSdata.OrderTypeSpecified           = (string.IsNullOrEmpty(userControlRetail.additionalTransactionOptions.cmbEp2Ordertype.Text) == false);
                cardServiceRequest.POSdata.OrderType                    = userControlRetail.additionalTransactionOptions.cmbEp2Ordertype.Text;

                // Cash back is added only for a payment on an Ep2 terminal. A payment always
                // passes through the amount block above, so TotalAmount exists here.
                if (transactionType == TransactionType.Payment &&
                    PayClientConfiguration.IsEp2Terminal() &&
                    !string.IsNullOrEmpty(userControlRetail.additionalTransactionOptions.txtEp2CashBackAmount.Text))
                {
                    //EP2 BackEnd should handle 1,00 and 1.00, not as currently is handled where 1,00 = 100
                    string cashBackString = userControlRetail.additionalTransactionOptions.txtEp2CashBackAmount.Text.Trim();
                    // With a culture whose decimal is ',' and group '.', "1,50" has ',' at 1 and
                    // '.' at -1, so it parses in the current culture as 1.50. "1.50" has ',' at -1
                    // and '.' at 1, so it takes the invariant branch and also gives 1.50. Text
                    // with neither separator, such as "5", compares -1 with -1 and takes the
                    // invariant branch. Unparsable text throws a FormatException, which the outer
                    // catch handles.
                    if (cashBackString.IndexOf(CultureInfo.CurrentCulture.NumberFormat.CurrencyDecimalSeparator) >
                        cashBackString.IndexOf(CultureInfo.CurrentCulture.NumberFormat.CurrencyGroupSeparator))
                    {
                        cardServiceRequest.TotalAmount.CashBackAmount = Convert.ToDecimal(cashBackString);
                    }
                    else
                    {
                        cardServiceRequest.TotalAmount.CashBackAmount = Convert.ToDecimal(cashBackString.Replace(',', '.'),
                                                                                          CultureInfo.InvariantCulture);
                    }

                    cardServiceRequest.TotalAmount.CashBackAmountSpecified = true;
                }

                // Checked after cash back is set, so removing TotalAmount also drops any cash back
                // amount.
                if (userControlRetail.additionalTransactionOptions.ckbReverseLast.Checked)
                {
                    cardServiceRequest.TotalAmount = null; // Remove TotalAmount from xml for testing reverse last
                }

                // The reference is used for this one request and then cleared, so later requests
                // go without it. An exception earlier in this method leaves it set for the next
                // attempt.
                if (CardDetectionOriginalRequestId != null)
                {
                    cardServiceRequest.ReferenceNumber = CardDetectionOriginalRequestId;
                    CardDetectionOriginalRequestId = null;
                }

                // A true result means the request was handed to ProcessMessages, not that the
                // terminal approved it.
                ProcessMessages.SendCardServiceRequest(cardServiceRequest);

                return true;
            }
            catch (Exception exception)
            {
                // The reason shows in the status box, as a request error does.
                FormPos.DisplayCardServiceResponse(exception.Message);
                return false;
            }
        }
    }
}
