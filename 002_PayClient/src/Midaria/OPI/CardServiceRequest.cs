/*
 * Describes the root XML element of a card service request, adding payment data, amounts, sale
 * items, card values and circuits to the common header attributes. Optional value-type members are
 * written only when their matching Specified flag is true. The request type travels as a plain
 * string attribute, and the RequestType property converts between that string and the enum and
 * caches the parsed value.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Midaria.OPI
{
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.nrf-arts.org/IXRetail/namespace", IsNullable = false)]
	public class CardServiceRequest : OpiHeader
	{

		public CardServiceRequestPOSdata POSdata;

		public CardServiceRequestLoyalty Loyalty;

		public CardServiceRequestOriginalTransaction OriginalTransaction;

		public OpiTotalAmount TotalAmount;

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool ReservationAmountSpecified;

		public OpiReservationAmount ReservationAmount;

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool ValidateModeSpecified;

		public CardValidationMode ValidateMode;

		[System.Xml.Serialization.XmlElementAttribute("SaleItem")]
		public CardServiceRequestSaleItem[] SaleItem;

		/// <summary>
		/// Cache behind RequestType and not serialized; the string attribute below is what appears
		/// in the XML.
		/// </summary>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		private CardRequestType requestType;

		[System.Xml.Serialization.XmlAttributeAttribute("RequestType")]
		public string RequestTypeString;

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string ReferenceNumber;

		public CardServiceRequestCardValue CardValue;

		[System.Xml.Serialization.XmlArrayAttribute("CardCircuitCollection")]
		[System.Xml.Serialization.XmlArrayItemAttribute("CardCircuit")]
		public List<CardServiceCardCircuit> CardCircuitCollection;

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool ReasonCodeSpecified;

		public int ReasonCode;


		public CardServiceRequest()
		{
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public CardRequestType RequestType
		{
			get
			{
				// Parses only while the cache equals EmptyRequestType, so once a real value is
				// cached, later changes to RequestTypeString are not read again. Enum.Parse is
				// case-sensitive and throws on a null or unknown name; that exception is swallowed
				// and the value stays EmptyRequestType, so the parse is tried again on the next
				// read.
				if (requestType == CardRequestType.EmptyRequestType)
				{
					try
					{
						requestType = (CardRequestType)Enum.Parse(typeof(CardRequestType), RequestTypeString);
					}
					catch (Exception)
					{
					}
				}
				return requestType;
			}
			set
			{
				// Sets both fields so the attribute always matches the enum, e.g. AbortRequest is
				// written as RequestType="AbortRequest".
				requestType = value;
				this.RequestTypeString = value.ToString();
			}
		}
	}
}
