/*
 * Carries point-of-sale context for a card service request: timestamp, shift and clerk, printer
 * and journal states, ticket header and footer text, approval and reference data, and token
 * options. Most optional members come with a Specified flag. The serializer writes such a member
 * only when its flag is true, and it sets the flag when it reads the member. Two computed
 * properties classify an entered approval code by the VoiceReferral flag.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Midaria.OPI
{
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
	public class CardServiceRequestPOSdata
	{
		/// <summary>
		/// Has no Specified flag, so it is always written; an unset value appears as
		/// DateTime.MinValue.
		/// </summary>
		public DateTime POSTimeStamp;

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool ServiceLevelSpecified;

		public CardServiceRequestPOSdataServiceLevel ServiceLevel;

		/// <summary>
		/// Shift and clerk numbers are held as strings but declared xs:integer in the schema.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
		public string ShiftNumber;

		[System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
		public string ClerkID;

		public bool ChoicePayKind;

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool ChoicePayKindSpecified;

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public LanguageCode LanguageCode;

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool LanguageCodeSpecified;

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public bool RequestTransactionInformation;

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool RequestTransactionInformationSpecified;

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public bool RequestPinpadErrorCode;

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool RequestPinpadErrorCodeSpecified;

		public PrinterStatus PrinterStatus;

        /// <summary>
        /// A hyphen cannot appear in a C# identifier, so the element name is given here.
        /// </summary>
        [System.Xml.Serialization.XmlElement(ElementName="E-JournalStatus")]
		public EJournalStatus EJournalStatus;

		public JournalPrinterStatus JournalPrinterStatus;

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool PrinterStatusSpecified;

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool JournalPrinterStatusSpecified;

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool EJournalStatusSpecified;

		/// <summary>
		/// Serialized as a PrinterTicketHeader element with one TextLine child per entry; a null
		/// list leaves the wrapper out.
		/// </summary>
		[System.Xml.Serialization.XmlArrayAttribute("PrinterTicketHeader")]
		[System.Xml.Serialization.XmlArrayItemAttribute("TextLine")]
		public List<PrinterTicketCustomTextLine> LocalPrinterTicketHeader;

		[System.Xml.Serialization.XmlArrayAttribute("PrinterTicketFooter")]
		[System.Xml.Serialization.XmlArrayItemAttribute("TextLine")]
		public List<PrinterTicketCustomTextLine> LocalPrinterTicketFooter;

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string ApprovalCode;

		/// <summary>
		/// The serializer matches these flags to members by name, including string members, so
		/// TrxReferenceNumber, Token and OrderType are written only when their flag is true, even
		/// if the string is set.
		/// </summary>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool TrxReferenceNumberSpecified;

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string TrxReferenceNumber;

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool TokenSpecified;

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string Token;

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool VoiceReferralSpecified;

		public bool VoiceReferral;

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool AdjustmentSpecified;

		public bool Adjustment;

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool ForceAcceptanceSpecified;

		public bool ForceAcceptance;

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool OrderTypeSpecified;

		public string OrderType;

		/// <summary>
		/// These have no flag; a null string is simply left out of the output.
		/// </summary>
		public string MerchantReference;

		public string AcquirerDiscretionaryData;

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool RequestTokenSpecified;

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public bool RequestToken;

		/// <summary>
		/// True for a non-empty ApprovalCode while VoiceReferral is false. If the VoiceReferral
		/// element was absent when reading, VoiceReferral stays false, so the code counts as an
		/// authorization.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public bool IsApprovalCodeAuthorization
		{
			get { return !string.IsNullOrEmpty(ApprovalCode) && !VoiceReferral; }
		}

		/// <summary>
		/// Mirrors the property above: for a non-empty code exactly one of the two is true, and for
		/// a null or empty code both are false.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public bool IsApprovalCodeVoiceReferral
		{
			get { return !string.IsNullOrEmpty(ApprovalCode) && VoiceReferral; }
		}

	}
}
