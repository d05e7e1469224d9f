/*
 * Defines the XmlSerializer shapes for card and service exchanges. ServiceRequest is a root
 * document that a caller fills and serializes, and ServiceResponse is the root document read back;
 * their terminal, authorisation, reconciliation and card-circuit parts are plain field holders.
 * The tender, loyalty and sale-item types hold the pieces of a card response. Most optional value
 * members are paired with a bool XSpecified field. XmlSerializer reads that flag when writing,
 * where false leaves X out, and sets it when reading, so the flag must be set together with the
 * value or the value is silently dropped. ServiceRequest.RequestType is the only member here with
 * logic.
 */
namespace Midaria.OPI {

    #region

    /// <summary>
    /// The tender amount itself travels as the element's text through Value. The payment, cash-back
    /// and original amounts and the two currencies are optional attributes, each written only when
    /// its own Specified flag is true.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
    public class CardServiceResponseTenderTotalAmount
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal PaymentAmount;
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PaymentAmountSpecified;
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal CashBackAmount;
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CashBackAmountSpecified;
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal OriginalAmount;
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OriginalAmountSpecified;
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CurrencyCode Currency;
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CurrencySpecified;
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CurrencyCode DCCCurrency;
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DCCCurrencySpecified;
        [System.Xml.Serialization.XmlTextAttribute()]
        public decimal Value;
    }

    /// <summary>
    /// Most authorisation details are attributes. CardPAN, CardBrandId, CountryCode and ExpiryDate
    /// have no attribute mapping, so they are written as child elements. Null strings are left out,
    /// while TimeStamp has no Specified flag and is always written, as DateTime.MinValue if never
    /// set.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
    public class CardServiceResponseTenderAuthorisation
    {
        [System.Xml.Serialization.XmlAttribute()]
        public string AcquirerID;
        [System.Xml.Serialization.XmlElement()]
        public string CardPAN;
        [System.Xml.Serialization.XmlAttribute()]
        public System.DateTime TimeStamp;
        [System.Xml.Serialization.XmlAttribute()]
        public string ApprovalCode;
        [System.Xml.Serialization.XmlAttribute()]
        public string Token;
        [System.Xml.Serialization.XmlAttribute()]
        public string AcquirerBatch;

        [System.Xml.Serialization.XmlAttribute()]
        public string CardCircuit;
        [System.Xml.Serialization.XmlAttribute()]
        public string MaskedCardNumber;
        [System.Xml.Serialization.XmlAttribute()]
        public string CardToken;
        [System.Xml.Serialization.XmlAttribute()]
        public string TransactionToken;

        /// <summary>
        /// Each bool and int option from here on is written only when its own Specified flag is
        /// set, so an explicit false or zero can be told apart from an absent value.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute()]
        public bool FiscalReceipt;
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FiscalReceiptSpecified;
        [System.Xml.Serialization.XmlAttribute()]
        public bool TimeDisplay;
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TimeDisplaySpecified;
        [System.Xml.Serialization.XmlAttribute()]
        public bool LoyaltyAllowed;
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LoyaltyAllowedSpecified;
        [System.Xml.Serialization.XmlIgnore()]
        public bool ReceiptCopiesSpecified;
        [System.Xml.Serialization.XmlAttribute()]
        public int ReceiptCopies;
        [System.Xml.Serialization.XmlIgnore()]
        public bool RequestIdentificationSpecified;
        [System.Xml.Serialization.XmlAttribute()]
        public bool RequestIdentification;
        [System.Xml.Serialization.XmlIgnore()]
        public bool RequestMerchantSignatureSpecified;
        [System.Xml.Serialization.XmlAttribute()]
        public bool RequestMerchantSignature;
        [System.Xml.Serialization.XmlIgnore()]
        public bool RequestSignatureSpecified;
        [System.Xml.Serialization.XmlAttribute()]
        public bool RequestSignature;
        [System.Xml.Serialization.XmlIgnore()]
        public bool SuppressPrintVatSpecified;
        [System.Xml.Serialization.XmlAttribute()]
        public bool SuppressPrintVat;
        [System.Xml.Serialization.XmlIgnore()]
        public bool SuppressPrintAmountSpecified;
        [System.Xml.Serialization.XmlAttribute()]
        public bool SuppressPrintAmount;
        [System.Xml.Serialization.XmlIgnore()]
        public bool AcquirerBatchPendingSpecified;
        [System.Xml.Serialization.XmlAttribute()]
        public bool AcquirerBatchPending;
        [System.Xml.Serialization.XmlIgnore()]
        public bool RelatedRequestTypeSpecified;
        [System.Xml.Serialization.XmlAttribute()]
        public CardServiceResponseTenderAuthorisationRelatedRequestType RelatedRequestType;
        [System.Xml.Serialization.XmlIgnore()]
        public bool TransactionHostIncidentCodeSpecified;
        [System.Xml.Serialization.XmlAttribute()]
        public int TransactionHostIncidentCode;
        [System.Xml.Serialization.XmlIgnore()]
        public bool TerminalTreatmentResultSpecified;
        [System.Xml.Serialization.XmlAttribute()]
        public int TerminalTreatmentResult;
        [System.Xml.Serialization.XmlIgnore()]
        public bool CardBrandIdSpecified;
        /// <summary>
        /// CardBrandId and CountryCode serialize as elements, and their Specified flags above still
        /// decide whether they appear.
        /// </summary>
        public int CardBrandId;
        [System.Xml.Serialization.XmlIgnore()]
        public bool CountryCodeSpecified;
        public int CountryCode;
        /// <summary>
        /// ExpiryDate is kept as raw text; nothing here parses it or checks its format.
        /// </summary>
        public string ExpiryDate;
    }

    /// <summary>
    /// The three child objects are written only when non-null. LoyaltyFlag is always written as an
    /// attribute, and LoyaltyTimeStamp only when LoyaltyTimeStampSpecified is true.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
    public class CardServiceResponseLoyalty
    {
        public CardServiceResponseLoyaltyLoyaltyCard LoyaltyCard;
        public CardServiceResponseLoyaltyLoyaltyAmount LoyaltyAmount;
        public CardServiceResponseLoyaltyLoyaltyApprovalCode LoyaltyApprovalCode;
        [System.Xml.Serialization.XmlAttribute()]
        public bool LoyaltyFlag;
        [System.Xml.Serialization.XmlAttribute()]
        public System.DateTime LoyaltyTimeStamp;
        [System.Xml.Serialization.XmlIgnore]
        public bool LoyaltyTimeStampSpecified;
    }

    /// <summary>
    /// Takes its card-track members from CardTrack and adds LoyaltyPAN as an attribute beside them.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
    public class CardServiceResponseLoyaltyLoyaltyCard : CardTrack
    {
        [System.Xml.Serialization.XmlAttribute()]
        public string LoyaltyPAN;
    }

    /// <summary>
    /// The loyalty amount is the element text, and OriginalLoyaltyAmount is an optional attribute
    /// gated by its flag.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
    public class CardServiceResponseLoyaltyLoyaltyAmount
    {
        [System.Xml.Serialization.XmlAttribute()]
        public float OriginalLoyaltyAmount;
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OriginalLoyaltyAmountSpecified;
        [System.Xml.Serialization.XmlTextAttribute()]
        public float Value;
    }

    /// <summary>
    /// The approval code is the element text, with the acquirer ID and batch carried as attributes.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
    public class CardServiceResponseLoyaltyLoyaltyApprovalCode
    {
        [System.Xml.Serialization.XmlAttribute()]
        public string LoyaltyAcquirerID;
        [System.Xml.Serialization.XmlAttribute()]
        public string LoyaltyAcquirerBatch;
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value;
    }

    /// <summary>
    /// ItemID, ProductCode and AdditionalProductCode are strings carrying the XSD types ID, integer
    /// and positiveInteger. XmlSerializer maps those XSD types only to string members, so callers
    /// must supply text in the matching lexical form.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
    public class CardServiceResponseSaleItem
    {
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "ID")]
        public string ItemID;
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool Accepted;
        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string ProductCode;
        /// <summary>
        /// Amount, unlike UnitPrice and Quantity, has no Specified flag and is always written, as 0
        /// when unset.
        /// </summary>
        public decimal Amount;
        public UnitOfMeasureCode UnitMeasure;
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UnitMeasureSpecified;
        public decimal UnitPrice;
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UnitPriceSpecified;
        public decimal Quantity;
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QuantitySpecified;
        public string TaxCode;
        [System.Xml.Serialization.XmlElementAttribute(DataType = "positiveInteger")]
        public string AdditionalProductCode;
    }

    /// <summary>
    /// Root request document. Optional SendOfflineTransactionsMode and Agent are gated by their
    /// flags, and object-valued parts are left out when null.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.nrf-arts.org/IXRetail/namespace", IsNullable = false)]
    public class ServiceRequest : OpiHeader
    {
        public SendOfflineTransactionsMode SendOfflineTransactionsMode;
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SendOfflineTransactionsModeSpecified;
        public ServiceRequestPOSdata POSdata;
        public OpiTotalAmount TotalAmount;
        public CardServiceRequestOriginalTransaction OriginalTransaction;
        public AgentOnlineType Agent;
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AgentSpecified;

        /// <summary>
        /// Cached enum form of RequestTypeString; the enum's default value here means "not yet
        /// known".
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        private ServiceRequestType requestType;

        /// <summary>
        /// The serializer ignores this property; the wire attribute is RequestTypeString.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public ServiceRequestType RequestType
        {
            get
            {
                // When the cache still holds the default, the getter parses RequestTypeString.
                // That is the case after deserialization, which fills only the string. A null,
                // unknown or differently cased string makes Enum.Parse throw; the empty catch
                // swallows it and the default is returned. Parsing is retried on every read while
                // the cache stays default, including when the string names the default member
                // itself. Enum.Parse also accepts numeric text, so "7" yields the value 7 whether
                // or not a member has it.
                if (requestType == default(ServiceRequestType))
                {
                    try
                    {
                        requestType = (ServiceRequestType)System.Enum.Parse(typeof(ServiceRequestType), RequestTypeString);
                    }
                    catch
                    {
                    }
                }
                return requestType;
            }
            set
            {
                // The setter writes both the cache and the string, so a value assigned in code is
                // what gets serialized. Assigning RequestTypeString directly afterwards does not
                // refresh a cache that is no longer default, and the getter then returns the old
                // value.
                requestType = value;
                RequestTypeString = value.ToString();
            }
        }

        /// <summary>
        /// This field, not the property, is written as the RequestType attribute. It is null until
        /// the setter runs or a document is read.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("RequestType")]
        public string RequestTypeString;
        public ServiceRequestFlexo Flexo;
    }

    /// <summary>
    /// POSTimeStamp has no flag and is always written. ShiftNumber and ClerkID are strings holding
    /// XSD integer text.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
    public class ServiceRequestPOSdata
    {
        public System.DateTime POSTimeStamp;
        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string ShiftNumber;
        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string ClerkID;
        public System.Nullable<int> Mode;

        /// <summary>
        /// The flag is computed from Mode, so Mode is written only when it holds a value. The empty
        /// setter makes any assignment, including the serializer's own while reading, change
        /// nothing.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ModeSpecified
        {
            get
            {
                return Mode.HasValue;
            }
            set
            {
            }
        }
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public LanguageCode LanguageCode;
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LanguageCodeSpecified;
        /// <summary>
        /// Each of the three status elements is written only when its matching flag below is true.
        /// </summary>
        public Midaria.OPI.PrinterStatus PrinterStatus;
        public Midaria.OPI.JournalPrinterStatus JournalPrinterStatus;
        public Midaria.OPI.EJournalStatus EJournalPrinterStatus;
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PrinterStatusSpecified;
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool JournalPrinterStatusSpecified;
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EJournalPrinterStatusSpecified;
        /// <summary>
        /// DateOfShift is written only when DateOfShiftSpecified is true.
        /// </summary>
        public System.DateTime DateOfShift;
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DateOfShiftSpecified;
    }

    /// <summary>
    /// Shared response header, also used as the type of ServiceResponse.OriginalHeader.
    /// OverallResult has no flag and is always written. RequestType here is a plain enum attribute
    /// rather than the string-backed one on ServiceRequest, so an unknown RequestType value in
    /// incoming XML makes deserialization throw.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
    public class ServiceResponseHeader : OpiHeader
    {
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RequestTypeSpecified;
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ServiceRequestType RequestType;
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public RequestResultType OverallResult;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.nrf-arts.org/IXRetail/namespace", IsNullable = false)]
    public class ServiceResponse : ServiceResponseHeader
    {
        public ServiceResponseTerminal Terminal;
        public ServiceResponseAuthorisation Authorisation;
        public ServiceResponseReconciliation Reconciliation;

        /// <summary>
        /// Serialized as a CardCircuitCollection wrapper holding one CardCircuit element per list
        /// entry. A null list omits the wrapper.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("CardCircuit")]
        [System.Xml.Serialization.XmlArrayAttribute("CardCircuitCollection")]
        public System.Collections.Generic.List<CardServiceCardCircuit> CardCircuitCollection;

        /// <summary>
        /// OriginalHeader nests a second header typed as ServiceResponseHeader, so only header
        /// fields of the original response are carried.
        /// </summary>
        public ServiceResponseHeader OriginalHeader;
        public OfflineTransactionStatus OfflineTransactionStatus;
    }

    /// <summary>
    /// Four plain int fields with no XML attributes, so each is written as a child element and is
    /// always present, 0 when unset.
    /// </summary>
    public class OfflineTransactionStatus
    {
        public int MaxBatchSize;
        public int FreeBatchEntries;
        public int MaxBatchAmount;
        public int FreeBatchAmount;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
    public class ServiceResponseTerminal
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TerminalID;
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TerminalBatch;
        /// <summary>
        /// STAN is a string holding XSD integer text.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string STAN;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
    public class ServiceResponseAuthorisation
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string AcquirerID;
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime TimeStamp;
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ApprovalCode;
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string AcquirerBatch;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
    public class ServiceResponseReconciliation
    {
        /// <summary>
        /// ShiftNumber, ClerkId and Status are plain strings. The two DateTime fields have no flags
        /// and are always written.
        /// </summary>
        public string ShiftNumber;
        public string ClerkId;
        public string Status;
        public System.DateTime FirstTransactionDate;
        public System.DateTime LastTransactionDate;

        /// <summary>
        /// Wrapped in a CircuitTotals element holding one CircuitTotal element per entry.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("CircuitTotal")]
        [System.Xml.Serialization.XmlArrayAttribute("CircuitTotals")]
        public System.Collections.Generic.List<ServiceResponseReconciliationCircuitTotal> CircuitTotal;
    }

    /// <summary>
    /// NumberOfPayments is always written as an attribute. TotalAmount is a child element that is
    /// left out when null.
    /// </summary>
    public class ServiceResponseReconciliationCircuitTotal
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string CardCircuit;
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int NumberOfPayments;
        public OpiTotalAmount TotalAmount;
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Acquirer;
    }

    /// <summary>
    /// The amount is the element text and NumberPayments is integer text held in a string.
    /// CardCircuit is gated by CardCircuitSpecified even though it is a string, so a non-null
    /// CardCircuit is still left out until that flag is true.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
    public class ServiceResponseReconciliationTotalAmount
    {
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string NumberPayments;
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public PaymentType PaymentType;
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CurrencyCode Currency;
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CurrencySpecified;
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string CardCircuit;
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CardCircuitSpecified;
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Acquirer;
        [System.Xml.Serialization.XmlTextAttribute()]
        public decimal Value;

    }

    #endregion
}
