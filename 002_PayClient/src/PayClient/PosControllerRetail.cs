/*
 * Builds a card service request for the retail screen from the amount, the currency and the
 * additional transaction option controls, then passes it to ProcessMessages. Besides the base
 * amount and optional POS fields, it adds a DCC currency, PIN-only validation, token and reference
 * fields, and adjustment and forced acceptance flags. It also adds cash back, a reservation amount
 * and a reference to an earlier card detection. Several fields are set from checkboxes and text
 * whether or not their panels are visible. The reverse-last option drops the whole total amount at
 * the end.
 */
using System;
using System.Globalization;
using Midaria.OPI;

namespace PayClient
{
	public class PosControllerRetail : PosController
	{
		private UserControlRetail userControlRetail;

		public string MopString => userControlRetail.AdditionalTransactionOptions.txtMop.Text;

		public override UserControlPos UserControlPos => userControlRetail;

		public PosControllerRetail(FormPos pos, PosConfig config)
			: base(pos, config)
		{
			userControlRetail = new UserControlRetail(this);
		}

		/// <summary>
		/// Builds a card service request from the amount, currency and the option panels, then
		/// sends it. Any exception stops the request, and its message is shown to the user.
		/// </summary>
		public override void StartTransaction(string currency, decimal amount)
		{
			try
			{
				CardRequestType cardRequestType;
				// PreAuthorisation and unlisted types fall back to CardPayment.
				switch (TransactionType)
				{
				case TransactionType.Payment:
					cardRequestType = CardRequestType.CardPayment;
					break;
				case TransactionType.CardDetection:
					cardRequestType = CardRequestType.CardDetection;
					break;
				case TransactionType.Reservation:
					cardRequestType = CardRequestType.CardReservation;
					break;
				case TransactionType.Cancellation:
					cardRequestType = CardRequestType.PaymentReversal;
					break;
				case TransactionType.Refund:
					cardRequestType = CardRequestType.PaymentRefund;
					break;
				case TransactionType.Validity:
					cardRequestType = CardRequestType.CardValidation;
					break;
				case TransactionType.CashAdvance:
					cardRequestType = CardRequestType.CashAdvance;
					break;
				case TransactionType.PreAuthorisation:
					cardRequestType = CardRequestType.CardPayment;
					break;
				case TransactionType.Consultation:
					cardRequestType = CardRequestType.TransactionConsultation;
					break;
				default:
					cardRequestType = CardRequestType.CardPayment;
					break;
				}
				// On a failed password check the method returns without a message and leaves
				// CardDetectionOriginalRequestId untouched.
				if (!checkPassWord(PosConfig, cardRequestType))
				{
					return;
				}
				CardServiceRequest cardServiceRequest = ProcessMessages.CreateCardServiceRequest(cardRequestType);
				// Set before Validity zeroes the request amount, so the form keeps the amount as
				// entered.
				FormPos.SetCurrencyAndAmount(currency, amount);
				cardServiceRequest.TotalAmount = new OpiTotalAmount();
				if (TransactionType == TransactionType.Validity)
				{
					amount = decimal.Zero;
				}
				cardServiceRequest.TotalAmount.Value = amount;
				// An unknown currency name throws here; the outer catch shows the message, and
				// nothing is sent.
				cardServiceRequest.TotalAmount.CurrencyCode = (CurrencyCode)Enum.Parse(typeof(CurrencyCode), currency, ignoreCase: true);
				cardServiceRequest.TotalAmount.CurrencyCodeSpecified = true;
				// The DCC currency is optional. Empty or unknown text makes Enum.Parse throw,
				// which only clears DCCCurrencyCodeSpecified, so the request still goes out
				// without it.
				try
				{
					cardServiceRequest.TotalAmount.DCCCurrencyCode = (CurrencyCode)Enum.Parse(typeof(CurrencyCode), userControlRetail.additionalTransactionOptions.txtDCCCurrency.Text, ignoreCase: true);
					cardServiceRequest.TotalAmount.DCCCurrencyCodeSpecified = true;
				}
				catch
				{
					cardServiceRequest.TotalAmount.DCCCurrencyCodeSpecified = false;
				}
				string[] mopStrings = MopString.Split(';', ' ');
				cardServiceRequest.CardCircuitCollection = CreateCardCircuitCollection(mopStrings);
				if (userControlRetail.additionalTransactionOptions.pnlManualPan.Visible && userControlRetail.additionalTransactionOptions.txtManualPan.Text.Trim() != "")
				{
					cardServiceRequest.CardValue = new CardServiceRequestCardValue();
					cardServiceRequest.CardValue.CardPAN = userControlRetail.additionalTransactionOptions.txtManualPan.Text.Trim();
					cardServiceRequest.CardValue.ExpiryDate = userControlRetail.additionalTransactionOptions.txtManualPanExpiry.Text.Trim().Replace("/", "").Replace("\\", "");
				}
				if (userControlRetail.additionalTransactionOptions.pnlVoiceReferral.Visible && userControlRetail.additionalTransactionOptions.txtVoiceReferral.Text.Trim() != "")
				{
					cardServiceRequest.POSdata.VoiceReferral = true;
					cardServiceRequest.POSdata.VoiceReferralSpecified = true;
					cardServiceRequest.POSdata.ApprovalCode = userControlRetail.additionalTransactionOptions.txtVoiceReferral.Text;
				}
				// Overwrites the voice referral's ApprovalCode when both panels are filled in.
				if (userControlRetail.additionalTransactionOptions.pnlAuthorisationCode.Visible && userControlRetail.additionalTransactionOptions.txtAuthorisationCode.Text.Trim() != "")
				{
					cardServiceRequest.POSdata.ApprovalCode = userControlRetail.additionalTransactionOptions.txtAuthorisationCode.Text;
				}
				if (userControlRetail.additionalTransactionOptions.pnlMerchantReference.Visible && userControlRetail.additionalTransactionOptions.txtMerchantReference.Text.Trim() != "")
				{
					cardServiceRequest.POSdata.MerchantReference = userControlRetail.additionalTransactionOptions.txtMerchantReference.Text;
				}
				if (userControlRetail.AdditionalTransactionOptions.pnlValidationMode.Visible && userControlRetail.AdditionalTransactionOptions.checkBoxValidatePinOnly.Checked)
				{
					cardServiceRequest.ValidateMode = CardValidationMode.PinOnly;
					cardServiceRequest.ValidateModeSpecified = true;
				}
				if (userControlRetail.additionalTransactionOptions.pnlAcquirerDiscretionaryData.Visible && userControlRetail.additionalTransactionOptions.txtAcquirerDiscretionaryData.Text.Trim() != "")
				{
					cardServiceRequest.POSdata.AcquirerDiscretionaryData = userControlRetail.additionalTransactionOptions.txtAcquirerDiscretionaryData.Text;
				}
				// RequestToken is only ever set to true here, and no Specified flag is touched.
				if (userControlRetail.additionalTransactionOptions.pnlRequestToken.Visible && userControlRetail.additionalTransactionOptions.ckbRequestToken.Checked)
				{
					cardServiceRequest.POSdata.RequestToken = true;
				}
				// Set on every request, whether or not the panels are visible. Either adjustment
				// box makes Adjustment true and present; with neither checked it is false and
				// omitted.
				cardServiceRequest.POSdata.AdjustmentSpecified = userControlRetail.additionalTransactionOptions.chkbEp2Adjustment.Checked || userControlRetail.additionalTransactionOptions.chkReservationAdjustment.Checked;
				cardServiceRequest.POSdata.Adjustment = cardServiceRequest.POSdata.AdjustmentSpecified;
				cardServiceRequest.POSdata.ForceAcceptanceSpecified = userControlRetail.additionalTransactionOptions.chkbEp2ForcedAcceptance.Checked;
				cardServiceRequest.POSdata.ForceAcceptance = cardServiceRequest.POSdata.ForceAcceptanceSpecified;
				// IsNullOrEmpty does not trim, so a field holding only spaces still counts as
				// present and is sent as is.
				cardServiceRequest.POSdata.TrxReferenceNumberSpecified = !string.IsNullOrEmpty(userControlRetail.additionalTransactionOptions.txtEp2TrxReferenceNumber.Text);
				cardServiceRequest.POSdata.TrxReferenceNumber = userControlRetail.additionalTransactionOptions.txtEp2TrxReferenceNumber.Text;
				cardServiceRequest.POSdata.TokenSpecified = !string.IsNullOrEmpty(userControlRetail.additionalTransactionOptions.txtToken.Text);
				cardServiceRequest.POSdata.Token = userControlRetail.additionalTransactionOptions.txtToken.Text;
				cardServiceRequest.POSdata.OrderTypeSpecified = !string.IsNullOrEmpty(userControlRetail.additionalTransactionOptions.cmbEp2Ordertype.Text);
				cardServiceRequest.POSdata.OrderType = userControlRetail.additionalTransactionOptions.cmbEp2Ordertype.Text;
				// Cash back needs a Payment, Ep2 in the POS config and non-empty text.
				if (transactionType == TransactionType.Payment && base.PosConfig.Ep2 && !string.IsNullOrEmpty(userControlRetail.additionalTransactionOptions.txtEp2CashBackAmount.Text))
				{
					string cashBackString = userControlRetail.additionalTransactionOptions.txtEp2CashBackAmount.Text.Trim();
					// IndexOf gives -1 for a missing separator. With ',' as the decimal and '.' as
					// the group separator, "1.234,50" (5 > 1) and "5,00" (1 > -1) parse in the
					// current culture. "5.00" (-1 < 1) and "5" (-1 = -1) take the invariant path
					// with ',' turned into '.', giving 5.00 and 5.
					if (cashBackString.IndexOf(CultureInfo.CurrentCulture.NumberFormat.CurrencyDecimalSeparator) > cashBackString.IndexOf(CultureInfo.CurrentCulture.NumberFormat.CurrencyGroupSeparator))
					{
						cardServiceRequest.TotalAmount.CashBackAmount = Convert.ToDecimal(cashBackString);
					}
					else
					{
						// Text that fails to parse on either path raises FormatException, which
						// the outer handler catches.
						cardServiceRequest.TotalAmount.CashBackAmount = Convert.ToDecimal(cashBackString.Replace(',', '.'), CultureInfo.InvariantCulture);
					}
					cardServiceRequest.TotalAmount.CashBackAmountSpecified = true;
				}
				// The reservation amount is parsed in the current culture; malformed text throws
				// into the outer catch.
				cardServiceRequest.ReservationAmountSpecified = !string.IsNullOrEmpty(userControlRetail.additionalTransactionOptions.txtEp2ReservationAmount.Text);
				if (cardServiceRequest.ReservationAmountSpecified)
				{
					cardServiceRequest.ReservationAmount = new OpiReservationAmount
					{
						Value = Convert.ToDecimal(userControlRetail.additionalTransactionOptions.txtEp2ReservationAmount.Text)
					};
				}
				if (userControlRetail.additionalTransactionOptions.chkbEp2ReverseLast.Checked)
				{
					// This runs after all amount fields are filled in, so reverse-last discards
					// the total amount, currency, DCC currency and cash back together.
					cardServiceRequest.TotalAmount = null;
				}
				// The earlier card detection id is used once: it is copied into ReferenceNumber
				// and cleared so the next request does not reuse it. An exception before this
				// point leaves it set.
				if (CardDetectionOriginalRequestId != null)
				{
					cardServiceRequest.ReferenceNumber = CardDetectionOriginalRequestId;
					CardDetectionOriginalRequestId = null;
				}
				ProcessMessages.SendCardServiceRequest(cardServiceRequest);
			}
			catch (Exception ex)
			{
				// Exceptions from building and from sending the request both end here, and the
				// user sees only the exception message.
				System.Windows.Forms.MessageBox.Show(ex.Message, "Transaction not started", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
			}
		}
	}
}
