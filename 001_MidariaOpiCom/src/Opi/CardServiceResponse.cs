/*
 * Models the card service response for XmlSerializer: a root element extends the response header
 * and nests terminal, tender, loyalty, sale item, diagnosis, original header, token and Flexo
 * parts. Each public field or property maps to an attribute, an element or element text according
 * to its attribute marker. Optional value-type members are paired with an XmlIgnore'd XxxSpecified
 * bool: true writes the member, false omits it, and reading sets it true when the item was
 * present. Reference members are left out when null.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Midaria.OpiCom.Opi
{
    /// <summary>
    /// Root element of the response; the header attributes come from CardServiceResponseHeader.
    /// SaleItem is a flat run of repeated SaleItem elements with no wrapper element.
    /// </summary>
    [XmlType(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
    [XmlRoot (Namespace="http://www.nrf-arts.org/IXRetail/namespace", IsNullable=false)]
    public class CardServiceResponse : CardServiceResponseHeader
    {
        /// <remarks/>
        public CardServiceResponseTerminal Terminal;

        /// <remarks/>
        public CardServiceResponseTender Tender;
        /// <remarks/>
        public CardServiceResponseLoyalty Loyalty;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("SaleItem")]
        public CardServiceResponseSaleItem[] SaleItem;

        /// <remarks/>
        public Diagnosis Diagnosis;
        /// <remarks/>
        public CardServiceResponseHeader OriginalHeader;

        /// <remarks/>
        public CardServiceResponsePrivateData PrivateData;

        /// <remarks/>
        public CardServiceRequestFlexo Flexo;
    }

    /// <summary>
    /// Explains a declined or failed result through three attributes naming the module and the host
    /// or terminal decline reason; any left null is omitted.
    /// </summary>
    [XmlType(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
    public class Diagnosis
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Module;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string HostDeclineReason;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TerminalDeclineReason;
    }

    /// <summary>
    /// Terminal identification in the response; STAN is kept as a string but typed as xs:integer.
    /// </summary>
    [XmlType(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
    public class CardServiceResponseTerminal
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TerminalID;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TerminalBatch;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string STAN;
    }

    /// <summary>
    /// Container for returned tokens; it has no attributes of its own.
    /// </summary>
    [XmlType(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
    public class CardServiceResponsePrivateData
    {
        /// <summary>
        /// XmlElement on the list writes each item as its own TokenItem element directly under
        /// PrivateData with no wrapper, and a null list writes nothing.
        /// </summary>
        [XmlElement("TokenItem")]
        public List<CardServiceResponseTokenItem> TokenItems { get; set; }
    }

    [XmlType(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
    public class CardServiceResponseTokenItem
    {
        [XmlAttribute("TokenPurpose")]
        public string TokenPurpose { get; set; }

        /// <summary>
        /// An int with no Specified flag, so it is written on every serialization, as 0 when never
        /// set.
        /// </summary>
        [XmlAttribute("TokenResultCode")]
        public int TokenResultCode { get; set; }

        /// <summary>
        /// The XML attribute name SecretID differs in case from the property name; the attribute
        /// name is what appears in the XML.
        /// </summary>
        [XmlAttribute("SecretID")]
        public string SecretId { get; set; }

        [XmlAttribute("Token")]
        public string Token { get; set; }
    }

    /// <summary>
    /// Tender outcome: total amount and authorisation as child elements, restriction codes as
    /// repeated RestrictionCodes elements, and language and pinpad error code as attributes.
    /// </summary>
    [XmlType(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
    public class CardServiceResponseTender
    {
        /// <remarks/>
        public CardServiceResponseTenderTotalAmount TotalAmount;

        /// <remarks/>
        public CardServiceResponseTenderAuthorisation Authorisation;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("RestrictionCodes")]
        public int[] RestrictionCodes;

        /// <summary>
        /// LanguageCode is written only when this is true.
        /// </summary>
        [XmlIgnore()]
        public bool LanguageCodeSpecified;
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public LanguageCode LanguageCode;


        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]

        public string PinpadErrorCode;

        /// <summary>
        /// Write-only helper that stores an enum as the string kept in PinpadErrorCode; with no
        /// getter and XmlIgnore it never appears in XML itself, and its name differs from the field
        /// only by letter case.
        /// </summary>
        [XmlIgnore()]
        public PinpadErrorCodes PinpadErrorcode
        {
            set
            {
                // D3 pads the enum's integer value to at least three digits: 7 becomes "007", 42
                // becomes "042", and 1234 stays "1234".
                PinpadErrorCode = String.Format("{0:D3}", (Int32)value);
            }
        }

    }

    /// <summary>
    /// Total amounts of the tender: the main amount is the element text (Value), always written,
    /// and the other amounts and currencies are optional attributes.
    /// </summary>
    [XmlType(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
    public class CardServiceResponseTenderTotalAmount
    {
        /// <summary>
        /// Each flag in this class gates the attribute that follows it; a flag left false drops
        /// that attribute even if its value was set.
        /// </summary>
        [XmlIgnore()]
        public bool PaymentAmountSpecified;
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal PaymentAmount;

        [XmlIgnore()]
        public bool CashBackAmountSpecified;
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal CashBackAmount;

        [XmlIgnore()]
        public bool OriginalAmountSpecified;
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal OriginalAmount;

        [XmlIgnore()]
        public bool CurrencySpecified;
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CurrencyCode Currency;

        [XmlIgnore()]
        public bool DCCCurrencySpecified;
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CurrencyCode DCCCurrency;

        /// <remarks/>
        [System.Xml.Serialization.XmlTextAttribute()]
        public decimal Value;
    }

    /// <summary>
    /// Authorisation details, mostly attributes; CardPAN, CardBrandId, CountryCode and ExpiryDate
    /// are written as child elements. String members are omitted when null, and TimeStamp has no
    /// flag, so it is always written.
    /// </summary>
    [XmlType(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
    public class CardServiceResponseTenderAuthorisation
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string AcquirerID;

        /// <remarks/>
        [System.Xml.Serialization.XmlElement()]
        public string CardPAN;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime TimeStamp;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ApprovalCode;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Token;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string AcquirerBatch;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string CardCircuit;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string MaskedCardNumber;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string CardToken;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TransactionToken;

        /// <summary>
        /// From here on, each bool or int attribute is paired with a Specified flag and written
        /// only when that flag is true; on reading, the flag becomes true when the attribute was
        /// present.
        /// </summary>
        [XmlIgnore()]
        public bool FiscalReceiptSpecified;
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool FiscalReceipt;

        [XmlIgnore()]
        public bool TimeDisplaySpecified;
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool TimeDisplay;

        [XmlIgnore()]
        public bool LoyaltyAllowedSpecified;
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool LoyaltyAllowed;

        [XmlIgnore()]
        public bool ReceiptCopiesSpecified;
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int ReceiptCopies;

        [XmlIgnore()]
        public bool RequestIdentificationSpecified;
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool RequestIdentification;

        [XmlIgnore()]
        public bool RequestMerchantSignatureSpecified;
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool RequestMerchantSignature;

        [XmlIgnore()]
        public bool RequestSignatureSpecified;
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool RequestSignature;

        [XmlIgnore()]
        public bool SuppressPrintVatSpecified;
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool SuppressPrintVat;

        [XmlIgnore()]
        public bool SuppressPrintAmountSpecified;
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool SuppressPrintAmount;

        [XmlIgnore()]
        public bool AcquirerBatchPendingSpecified;
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool AcquirerBatchPending;

        [XmlIgnore()]
        public bool RelatedRequestTypeSpecified;
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CardServiceResponseTenderAuthorisationRelatedRequestType RelatedRequestType;

        [XmlIgnore()]
        public bool TransactionHostIncidentCodeSpecified;
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int TransactionHostIncidentCode;

        [XmlIgnore()]
        public bool TerminalTreatmentResultSpecified;
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int TerminalTreatmentResult;

        /// <summary>
        /// CardBrandId and CountryCode carry no XmlAttribute, so when their flags are true they
        /// appear as child elements, not attributes.
        /// </summary>
        [XmlIgnore()]
        public bool CardBrandIdSpecified;
        public int CardBrandId;

        [XmlIgnore()]
        public bool CountryCodeSpecified;
        public int CountryCode;

        /// <summary>
        /// Plain string element, left out when null.
        /// </summary>
        public string ExpiryDate;
    }

    /// <summary>
    /// Loyalty outcome: card, amount and approval code as child elements, a flag attribute with no
    /// Specified pair that is always written, and an optional timestamp attribute.
    /// </summary>
    [XmlType(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
    public class CardServiceResponseLoyalty
    {
        /// <remarks/>
        public CardServiceResponseLoyaltyLoyaltyCard LoyaltyCard;

        /// <remarks/>
        public CardServiceResponseLoyaltyLoyaltyAmount LoyaltyAmount;

        /// <remarks/>
        public CardServiceResponseLoyaltyLoyaltyApprovalCode LoyaltyApprovalCode;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool LoyaltyFlag;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime LoyaltyTimeStamp;

        /// <summary>
        /// Sits after its field yet still gates LoyaltyTimeStamp, because the serializer pairs
        /// flags with members by name, not by position.
        /// </summary>
        [XmlIgnore()]
        public bool LoyaltyTimeStampSpecified;
    }

    /// <summary>
    /// Loyalty card data in the response, shaped like the request's loyalty card: CardTrack bytes
    /// plus a LoyaltyPAN attribute.
    /// </summary>
    [XmlType(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
    public class CardServiceResponseLoyaltyLoyaltyCard : CardTrack
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string LoyaltyPAN;
    }

    /// <summary>
    /// Loyalty amount as float element text, with an optional original amount attribute gated by
    /// its flag.
    /// </summary>
    [XmlType(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
    public class CardServiceResponseLoyaltyLoyaltyAmount
    {
        [XmlIgnore()]
        public bool OriginalLoyaltyAmountSpecified;
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float OriginalLoyaltyAmount;

        /// <remarks/>
        [System.Xml.Serialization.XmlTextAttribute()]
        public float Value;
    }

    /// <summary>
    /// Approval code as element text, with acquirer and batch as attributes.
    /// </summary>
    [XmlType(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
    public class CardServiceResponseLoyaltyLoyaltyApprovalCode
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string LoyaltyAcquirerID;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string LoyaltyAcquirerBatch;

        /// <remarks/>
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value;
    }

    /// <summary>
    /// Per-item result: carries the same line fields as a request sale item plus ItemID and an
    /// Accepted attribute, which has no flag and so is always written, as false when unset.
    /// </summary>
    [XmlType(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
    public class CardServiceResponseSaleItem
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "ID")]
        public string ItemID;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool Accepted;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string ProductCode;

        /// <remarks/>
        public decimal Amount;

        /// <remarks/>
        public UnitOfMeasureCode UnitMeasure;

        [XmlIgnore()]
        public bool UnitMeasureSpecified;
        /// <remarks/>
        public decimal UnitPrice;

        [XmlIgnore()]
        public bool UnitPriceSpecified;
        /// <remarks/>
        public decimal Quantity;

        [XmlIgnore()]
        public bool QuantitySpecified;
        /// <remarks/>
        public string TaxCode;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType = "positiveInteger")]
        public string AdditionalProductCode;
    }
}
