/*
 * Builds a card service request for the petrol indoor screen and hands it to ProcessMessages for
 * sending. StartTransaction first maps the selected transaction type to a card request type and
 * checks the password. It then fills in the amount and currency, the circuit list from MopString,
 * the optional fields whose panels are visible and filled in, and sale items from the user
 * control's sold products. The sold products array is stored on ProcessMessages just before the
 * request is sent.
 */
using System;
using Midaria.OPI;

namespace PayClient
{
	public class PosControllerPetrolIndoor : PosController
	{
		/// <summary>
		/// Created in the constructor; every text field and panel that StartTransaction reads comes
		/// from this control.
		/// </summary>
		private UserControlPetrolIndoor userControlPetrolIndoor;

		public string MopString => userControlPetrolIndoor.AdditionalTransactionOptions.txtMop.Text;

		public override UserControlPos UserControlPos => userControlPetrolIndoor;

		public PosControllerPetrolIndoor(FormPos pos, PosConfig config)
			: base(pos, config)
		{
			userControlPetrolIndoor = new UserControlPetrolIndoor(this);
		}

		public override void StartTransaction(string currency, decimal amount)
		{
			CardRequestType cardRequestType;
			// PreAuthorisation and any unlisted type both fall back to CardPayment, so they send
			// the same request type as Payment.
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
			// A failed password check returns before the form amount is set or any request is
			// built.
			if (!checkPassWord(PosConfig, cardRequestType))
			{
				return;
			}
			CardServiceRequest cardServiceRequest = ProcessMessages.CreateCardServiceRequest(cardRequestType);
			// The form gets the amount as entered, and only the request amount is zeroed for
			// Validity below: entering 25.00 shows 25.00 on the form but sends 0.
			FormPos.SetCurrencyAndAmount(currency, amount);
			cardServiceRequest.TotalAmount = new OpiTotalAmount();
			if (TransactionType == TransactionType.Validity)
			{
				amount = decimal.Zero;
			}
			cardServiceRequest.TotalAmount.Value = amount;
			// Enum.Parse throws ArgumentException for a currency that is not a CurrencyCode name;
			// nothing here catches it, so no request is sent.
			cardServiceRequest.TotalAmount.CurrencyCode = (CurrencyCode)Enum.Parse(typeof(CurrencyCode), currency, ignoreCase: true);
			cardServiceRequest.TotalAmount.CurrencyCodeSpecified = true;
			// Both ';' and ' ' separate entries, and adjacent separators give empty entries: "A;
			// B" splits into "A", "" and "B".
			string[] mopStrings = MopString.Split(';', ' ');
			cardServiceRequest.CardCircuitCollection = CreateCardCircuitCollection(mopStrings);
			if (userControlPetrolIndoor.AdditionalTransactionOptions.pnlManualPan.Visible && userControlPetrolIndoor.AdditionalTransactionOptions.txtManualPan.Text.Trim() != "")
			{
				cardServiceRequest.CardValue = new CardServiceRequestCardValue();
				cardServiceRequest.CardValue.CardPAN = userControlPetrolIndoor.AdditionalTransactionOptions.txtManualPan.Text.Trim();
				// Slashes and backslashes are removed, so MM/YY becomes MMYY.
				cardServiceRequest.CardValue.ExpiryDate = userControlPetrolIndoor.AdditionalTransactionOptions.txtManualPanExpiry.Text.Trim().Replace("/", "").Replace("\\", "");
			}
			if (userControlPetrolIndoor.AdditionalTransactionOptions.pnlVoiceReferral.Visible && userControlPetrolIndoor.AdditionalTransactionOptions.txtVoiceReferral.Text.Trim() != "")
			{
				cardServiceRequest.POSdata.VoiceReferral = true;
				cardServiceRequest.POSdata.VoiceReferralSpecified = true;
				cardServiceRequest.POSdata.ApprovalCode = userControlPetrolIndoor.AdditionalTransactionOptions.txtVoiceReferral.Text;
			}
			// This also writes ApprovalCode, so when both the voice referral and the authorisation
			// code are filled in, the authorisation code wins.
			if (userControlPetrolIndoor.AdditionalTransactionOptions.pnlAuthorisationCode.Visible && userControlPetrolIndoor.AdditionalTransactionOptions.txtAuthorisationCode.Text.Trim() != "")
			{
				cardServiceRequest.POSdata.ApprovalCode = userControlPetrolIndoor.AdditionalTransactionOptions.txtAuthorisationCode.Text;
			}
			if (userControlPetrolIndoor.AdditionalTransactionOptions.pnlMerchantReference.Visible && userControlPetrolIndoor.AdditionalTransactionOptions.txtMerchantReference.Text.Trim() != "")
			{
				cardServiceRequest.POSdata.MerchantReference = userControlPetrolIndoor.AdditionalTransactionOptions.txtMerchantReference.Text;
			}
			if (userControlPetrolIndoor.AdditionalTransactionOptions.pnlAcquirerDiscretionaryData.Visible && userControlPetrolIndoor.AdditionalTransactionOptions.txtAcquirerDiscretionaryData.Text.Trim() != "")
			{
				cardServiceRequest.POSdata.AcquirerDiscretionaryData = userControlPetrolIndoor.AdditionalTransactionOptions.txtAcquirerDiscretionaryData.Text;
			}
			// Products are read from index 0 up to the first null. SaleItem gets the full
			// SoldProducts length, so with 3 products in a 10-slot array, SaleItem slots 3 to 9
			// stay null.
			if (userControlPetrolIndoor.SoldProducts[0] != null)
			{
				cardServiceRequest.SaleItem = new CardServiceRequestSaleItem[userControlPetrolIndoor.SoldProducts.Length];
				int i = 0;
				ProductSoldRecord[] soldProducts = userControlPetrolIndoor.SoldProducts;
				foreach (ProductSoldRecord productSoldRecord in soldProducts)
				{
					if (productSoldRecord == null)
					{
						break;
					}
					cardServiceRequest.SaleItem[i] = new CardServiceRequestSaleItem();
					cardServiceRequest.SaleItem[i].ItemID = (i + 1).ToString();
					cardServiceRequest.SaleItem[i].ProductCode = productSoldRecord.ProductCode.ToString();
					cardServiceRequest.SaleItem[i].Amount = productSoldRecord.TotalAmount;
					cardServiceRequest.SaleItem[i].Quantity = productSoldRecord.Quantity;
					// Under XmlSerializer's Specified convention, a quantity or unit price of zero
					// or less is left out of the XML, while UnitMeasure is always written.
					cardServiceRequest.SaleItem[i].QuantitySpecified = productSoldRecord.Quantity > decimal.Zero;
					cardServiceRequest.SaleItem[i].UnitPrice = productSoldRecord.UnitPrice;
					cardServiceRequest.SaleItem[i].UnitPriceSpecified = productSoldRecord.UnitPrice > decimal.Zero;
					cardServiceRequest.SaleItem[i].UnitMeasure = productSoldRecord.UnitMeasure;
					cardServiceRequest.SaleItem[i].UnitMeasureSpecified = true;
					cardServiceRequest.SaleItem[i].TaxCode = productSoldRecord.TaxCode.ToString();
					i++;
				}
			}
			// Stored even when no sale items were added, right before the request goes out.
			ProcessMessages.Soldproducts = userControlPetrolIndoor.SoldProducts;
			ProcessMessages.SendCardServiceRequest(cardServiceRequest);
		}
	}
}
