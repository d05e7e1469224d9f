/*
 * Builds and sends a card service request for the indoor petrol point of sale, taking its inputs
 * from the UserControlPetrolIndoor screen that the controller creates and owns. StartTransaction
 * maps the selected transaction type to a card request type and returns false if the password
 * check fails. Otherwise it fills the amount, currency, allowed payment methods, optional manual
 * card data, referral and reference fields, and sale items, then passes the request and the sold
 * products to ProcessMessages.
 */
using System;
using Midaria.OpiCom.Opi;
using PayClient.Config;
using PayClient.UserControls;

namespace PayClient.Controllers
{
    public class PosControllerPetrolIndoor : PosController
    {
        private readonly UserControlPetrolIndoor _userControlPetrolIndoor;

        /// <summary>
        /// Read live from the text box on each access, so StartTransaction sees whatever the user
        /// has typed at that moment.
        /// </summary>
        public string MopString { get { return _userControlPetrolIndoor.AdditionalTransactionOptions.txtMop.Text; } } 

        public PosControllerPetrolIndoor(Forms.FormPos pos, Midaria.OpiCom.OpiCommConfig config, PayClientConfig payClientConfig)
			: base(pos, config, payClientConfig)
		{
			// Passing this lets the control reach back into the controller; the field is set after
			// the base constructor has run.
			_userControlPetrolIndoor = new UserControlPetrolIndoor(this);
		}

        public override UserControlPos UserControlPos
        {
            get { return _userControlPetrolIndoor; }
        }

		public override bool StartTransaction(string currency, decimal amount)
		{
			CardRequestType crt;
			// Any transaction type not listed here, including plain payment, falls through to the
			// default and becomes CardPayment.
			switch (TransactionType)
			{
				case Forms.TransactionType.CardDetection:
					crt = CardRequestType.CardDetection;
					break;
				case Forms.TransactionType.Reservation:
					crt = CardRequestType.CardReservation;
					break;
				case Forms.TransactionType.Cancellation:
					crt = CardRequestType.PaymentReversal;
					break;
				case Forms.TransactionType.Refund:
					crt = CardRequestType.PaymentRefund;
					break;
				case Forms.TransactionType.Validity:
					crt = CardRequestType.CardValidation;
					break;
				case Forms.TransactionType.CashAdvance:
					crt = CardRequestType.CashAdvance;
					break;
				case Forms.TransactionType.Consultation:
					crt = CardRequestType.TransactionConsultation;
					break;
				case Forms.TransactionType.BalanceInquiry:
					crt = CardRequestType.CardBalanceQuery;
					break;
				case Forms.TransactionType.ActivateCard:
					crt = CardRequestType.ActivateCard;
					break;
				case Forms.TransactionType.Load:
					crt = CardRequestType.Load;
					break;
				case Forms.TransactionType.CancelReservation:
					crt = CardRequestType.CancelReservation;
					break;
				default:
					crt = CardRequestType.CardPayment;
					break;
			}

			// When the check fails no request is built or sent, and the caller gets false.
			if (!CheckPassWord(crt))
				return false;

			var csr = ProcessMessages.CreateCardServiceRequest(crt, null, TransMeta);
			
            FormPos.SetCurrencyAndAmount(currency, amount);
		    csr.TotalAmount = new OpiTotalAmount();

            // The form was already given the entered amount above, but a validity check always
            // sends zero in the request.
            if (TransactionType == Forms.TransactionType.Validity)
		        amount = 0;
                
		    csr.TotalAmount.Value = amount;
			// Enum.Parse ignores case here, so "eur" and "EUR" give the same member; a name that
			// is not a CurrencyCode member makes Parse throw an ArgumentException. The Specified
			// flag marks the optional value as present for serialization.
			csr.TotalAmount.CurrencyCode = (CurrencyCode) Enum.Parse(typeof (CurrencyCode), currency, true);
			csr.TotalAmount.CurrencyCodeSpecified = true;

            // Splitting on both separators keeps empty entries, so "A; B" gives "A", "" and "B".
            string[] MopArray = MopString.Split(new char[] { ';', ' ' });
			csr.CardCircuitCollection = CreateCardCircuitCollection(MopArray);

            if (_userControlPetrolIndoor.AdditionalTransactionOptions.pnlManualPan.Visible && _userControlPetrolIndoor.AdditionalTransactionOptions.txtManualPan.Text.Trim() != "")
			{
                // Slashes and backslashes are stripped from the expiry, so "MM/YY" is sent as
                // "MMYY".
                csr.CardValue = new CardServiceRequestCardValue
                {
                    CardPAN = _userControlPetrolIndoor.AdditionalTransactionOptions.txtManualPan.Text.Trim(),
                    ExpiryDate = _userControlPetrolIndoor.AdditionalTransactionOptions.txtManualPanExpiry.Text.Trim().Replace("/", "").Replace("\\", "")
				};
			}

            // Each optional field is used only when its panel is shown and its trimmed text is not
            // empty; the text itself is copied untrimmed.
            if (_userControlPetrolIndoor.AdditionalTransactionOptions.pnlVoiceReferral.Visible && _userControlPetrolIndoor.AdditionalTransactionOptions.txtVoiceReferral.Text.Trim() != "")
			{
				csr.POSdata.VoiceReferral = true;
				csr.POSdata.VoiceReferralSpecified = true;
				csr.POSdata.ApprovalCode = _userControlPetrolIndoor.AdditionalTransactionOptions.txtVoiceReferral.Text;
			}

            // This runs after the voice referral block, so when both are filled the authorisation
            // code replaces the referral's approval code.
            if (_userControlPetrolIndoor.AdditionalTransactionOptions.pnlAuthorisationCode.Visible && _userControlPetrolIndoor.AdditionalTransactionOptions.txtAuthorisationCode.Text.Trim() != "")
				csr.POSdata.ApprovalCode = _userControlPetrolIndoor.AdditionalTransactionOptions.txtAuthorisationCode.Text;

            if (_userControlPetrolIndoor.AdditionalTransactionOptions.pnlMerchantReference.Visible && _userControlPetrolIndoor.AdditionalTransactionOptions.txtMerchantReference.Text.Trim() != "")
				csr.POSdata.MerchantReference = _userControlPetrolIndoor.AdditionalTransactionOptions.txtMerchantReference.Text;

            if (_userControlPetrolIndoor.AdditionalTransactionOptions.pnlAcquirerDiscretionaryData.Visible && _userControlPetrolIndoor.AdditionalTransactionOptions.txtAcquirerDiscretionaryData.Text.Trim() != "")
                csr.POSdata.AcquirerDiscretionaryData = _userControlPetrolIndoor.AdditionalTransactionOptions.txtAcquirerDiscretionaryData.Text;
			
            if (_userControlPetrolIndoor.SoldProducts[0] != null)
            {
                // The array is sized to the whole SoldProducts array, so any slots after the first
                // null product stay null.
                csr.SaleItem = new CardServiceRequestSaleItem[_userControlPetrolIndoor.SoldProducts.Length];
                int i = 0;
                foreach (var soldProduct in _userControlPetrolIndoor.SoldProducts)
                {
                    if (soldProduct == null)
                        break;
                    // ItemID numbers the items from 1; quantity and unit price are flagged as
                    // present only when greater than zero.
                    csr.SaleItem[i] = new CardServiceRequestSaleItem
                                          {
                                              ItemID = (i + 1).ToString(),
                                              ProductCode = soldProduct.ProductCode.ToString(),
                                              Amount = soldProduct.TotalAmount,
                                              Quantity = soldProduct.Quantity,
                                              QuantitySpecified = soldProduct.Quantity > 0,
                                              UnitPrice = soldProduct.UnitPrice,
                                              UnitPriceSpecified = soldProduct.UnitPrice > 0,
                                              UnitMeasure = soldProduct.UnitMeasure,
                                              UnitMeasureSpecified = true,
                                              TaxCode = soldProduct.TaxCode.ToString()
                                          };
                    ++i;
                }
            }

            // The full SoldProducts array, including its null slots, is handed over before the
            // request is sent.
            ProcessMessages.Soldproducts = _userControlPetrolIndoor.SoldProducts;
			ProcessMessages.SendCardServiceRequest(csr); 
			
            // True means only that the request was passed to SendCardServiceRequest, not that the
            // card host accepted it.
            return true;
		}

    }
}
