/*
 * Defines the XML shapes of card service requests in the IXRetail namespace for XmlSerializer.
 * OpiHeader holds attributes common to each message; its GetRequestType result goes to the channel
 * with the serialized bytes. CardServiceRequest is the root element nesting the other types.
 * Optional values pair with an XmlIgnore'd XSpecified flag that XmlSerializer checks before
 * writing X and sets when X is read.
 */
using System;
using System.Xml.Serialization;
using Midaria.OpiCom.Utility;
using System.Collections.Generic;

namespace Midaria.OpiCom.Opi
{
    #region OpiRequest
    [XmlType(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
    public abstract class OpiHeader
    {
        [XmlAttribute] public string WorkstationID;
        [XmlAttribute] public string POPID;
        [XmlAttribute] public string ApplicationSender;
        /// <summary>
        /// Matched by the device response waiter to pair a reply with its request, and logged with
        /// the type name for each sent or received message.
        /// </summary>
        [XmlAttribute] public string RequestID;
        [XmlAttribute] public string ApplicationID;

        /// <summary>
        /// Each subclass supplies this; for a card service request it is the RequestType attribute
        /// text.
        /// </summary>
        public abstract string GetRequestType();
    }

    [XmlType(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
    public class CardServiceRequestDeviceChannel
    {
        [XmlElement(DataType = "string")]
        public string Host;

        [XmlElement(DataType = "string")]
        public string PortNumber;

    }

    [XmlType(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
    [XmlRoot(Namespace = "http://www.nrf-arts.org/IXRetail/namespace", IsNullable = false)]
    public class CardServiceRequest : OpiHeader
    {
        public CardServiceRequestDeviceChannel DeviceChannel;
        public CardServiceRequestPOSdata POSdata;
        public CardServiceRequestPrivateData PrivateData;
        public CardServiceRequestLoyalty Loyalty;
        public CardServiceRequestOriginalTransaction OriginalTransaction;
        public OpiTotalAmount TotalAmount;

        /// <summary>
        /// Left false, ValidateMode is not written even when set; after reading, it is true only if
        /// the element was present.
        /// </summary>
        [XmlIgnore]
        public bool ValidateModeSpecified;
        public CardValidationMode ValidateMode;

        /// <summary>
        /// Written as repeated SaleItem elements directly inside the request, with no wrapper
        /// element; a null array writes none.
        /// </summary>
        [XmlElement("SaleItem")]
        public CardServiceRequestSaleItem[] SaleItem;

        /// <summary>
        /// Backing value for RequestType only; the XML carries RequestTypeString under the
        /// attribute name RequestType.
        /// </summary>
        [XmlIgnore] private CardRequestType requestType;
        [XmlAttribute("RequestType")]
        public string RequestTypeString;
        [XmlAttribute]
        public string ReferenceNumber;
        public CardServiceRequestCardValue CardValue;

        /// <summary>
        /// None is read as "not parsed yet": the getter parses RequestTypeString once and
        /// keeps the result. A null or unknown string is ignored, and the value stays None,
        /// so it is parsed again on each read.
        /// </summary>
        [XmlIgnore] public CardRequestType RequestType
        {
            get
            {
                if (requestType == CardRequestType.None)
                {
                    try
                    {
                        // Enum.Parse is case-sensitive here, so a string whose case differs from
                        // every member also leaves the value None.
                        requestType = (CardRequestType)Enum.Parse(typeof(CardRequestType), RequestTypeString);
                    }
                    catch
                    {
                    }
                }

                return requestType;
            }
            set
            {
                // Writes both values, so RequestType and RequestTypeString stay in step; setting
                // None writes "None", which parses back to None and so is parsed again on each
                // read.
                requestType = value;
                RequestTypeString = value.ToString();
            }
        }

        /// <summary>
        /// Written as a CardCircuitCollection element holding one CardCircuit element per list
        /// item.
        /// </summary>
        [XmlArrayItem("CardCircuit")]
        [XmlArray("CardCircuitCollection")]
        public List<CardServiceCardCircuit> CardCircuitCollection;

        [XmlIgnore]
        public bool ReasonCodeSpecified;
        public int ReasonCode;
        public CardServiceRequestFlexo Flexo;

        /// <summary>
        /// Returns the raw attribute string, not the parsed enum, so it is null when
        /// RequestTypeString was never set.
        /// </summary>
        public override string GetRequestType()
        {
            return RequestTypeString;
        }
    }


    [Serializable]
    public class CardServiceRequestFlexo
    {
        [XmlAttribute]
        public string ServiceName;
        [XmlAttribute]
        public string ScriptName;

        [XmlElement("Param", typeof(Param))]
        public ParamCollection paramCollection;
        [XmlElement("ParamArray", typeof(ParamArray))]
        public ParamArrayCollection paramArrayCollection;
    }

    [XmlType(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
    public class CardServiceRequestPOSdata
    {
        /// <summary>
        /// Has no Specified flag, so it is always written, as DateTime.MinValue if never assigned.
        /// </summary>
        public DateTime POSTimeStamp;

        [XmlIgnore]
        public bool ServiceLevelSpecified;
        public CardServiceRequestPOSdataServiceLevel ServiceLevel;

        /// <summary>
        /// Kept as a string but typed as XML integer; ClerkID below is declared the same way.
        /// </summary>
        [XmlElement(DataType = "integer")]
        public string ShiftNumber;

        [XmlElement(DataType = "integer")]
        public string ClerkID;

        public bool ChoicePayKind;
        [XmlIgnore]
        public bool ChoicePayKindSpecified;

        [XmlAttribute]
        public LanguageCode LanguageCode;
        [XmlIgnore]
        public bool LanguageCodeSpecified;

        [XmlAttribute]
        public bool RequestTransactionInformation;
        [XmlIgnore]
        public bool RequestTransactionInformationSpecified;

        [XmlAttribute]
        public bool RequestPinpadErrorCode;
        [XmlIgnore]
        public bool RequestPinpadErrorCodeSpecified;

        public PrinterStatus PrinterStatus;
        /// <summary>
        /// Element name E-JournalStatus is set here because the hyphen cannot appear in a C#
        /// identifier.
        /// </summary>
        [XmlElement(ElementName = "E-JournalStatus")]
        public EJournalStatus EJournalStatus;
        public JournalPrinterStatus JournalPrinterStatus;
        /// <summary>
        /// Specified flags pair with their values by name, not by position, so these three govern
        /// the status fields declared just above.
        /// </summary>
        [XmlIgnore]
        public bool PrinterStatusSpecified;
        [XmlIgnore]
        public bool JournalPrinterStatusSpecified;
        [XmlIgnore]
        public bool EJournalStatusSpecified;

        [XmlArrayItem("TextLine")]
        [XmlArray("PrinterTicketHeader")]
        public List<PrinterTicketCustomTextLine> LocalPrinterTicketHeader;

        [XmlArray("PrinterTicketFooter")]
        [XmlArrayItem("TextLine")]
        public List<PrinterTicketCustomTextLine> LocalPrinterTicketFooter;

        [XmlAttribute]
        public string ApprovalCode;
        [XmlAttribute]
        public string STAN;
        [XmlIgnore]
        public bool TrxReferenceNumberSpecified;
        [XmlAttribute]
        public string TrxReferenceNumber;

        [XmlIgnore]
        public bool AcquirerIdentifierSpecified;
        [XmlAttribute]
        public string AcquirerIdentifier;

        [XmlIgnore]
        public bool TokenSpecified;
        [XmlAttribute]
        public string Token;

        [XmlIgnore]
        public bool VoiceReferralSpecified;
        public bool VoiceReferral;

        [XmlIgnore]
        public bool AdjustmentSpecified;
        public Boolean Adjustment;

        [XmlIgnore]
        public bool ForceAcceptanceSpecified;
        public Boolean ForceAcceptance;

        [XmlIgnore]
        public bool OrderTypeSpecified;
        public string OrderType;

        public string MerchantReference;
        public string AcquirerDiscretionaryData;

        // The following fields are used for token requests
        [XmlIgnore]
        public bool RequestTokenSpecified;
        [XmlAttribute]
        public Boolean RequestToken;
        [XmlIgnore]
        public bool RequestFullPANSpecified;
        [XmlAttribute]
        public Boolean RequestFullPAN;

        [XmlIgnore]
        public bool IncludeFlexoSpecified;
        [XmlAttribute]
        public bool IncludeFlexo;

        [XmlIgnore]
        public bool RequestReceiptHeaderSpecified;
        [XmlAttribute]
        public bool RequestReceiptHeader;

        #region Special properties

        /// <summary>
        /// True when an approval code is present and VoiceReferral is false; VoiceReferral is read
        /// whatever VoiceReferralSpecified says.
        /// </summary>
        [XmlIgnore]
        public bool IsApprovalCodeAuthorization
        {
            get { return !string.IsNullOrEmpty(ApprovalCode) && !VoiceReferral; }
        }

        /// <summary>
        /// Example: ApprovalCode "A1" with VoiceReferral true gives this true and
        /// IsApprovalCodeAuthorization false; an empty code makes both false, and the two are never
        /// both true.
        /// </summary>
        [XmlIgnore]
        public bool IsApprovalCodeVoiceReferral
        {
            get { return !string.IsNullOrEmpty(ApprovalCode) && VoiceReferral; }
        }
        #endregion
    }

    [XmlType(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
    public class CardServiceRequestPrivateData
    {
        /// <summary>
        /// Items are written as repeated TokenItem elements directly inside PrivateData; a null
        /// list writes none.
        /// </summary>
        [XmlElement("TokenItem")]
        public List<TokenItem> TokenItems { get; set; }

    }

    [XmlType(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
    public class PrinterTicketCustomTextLine
    {
        [XmlAttribute]
        public string Width;
        [XmlAttribute]
        public string Height;
        /// <summary>
        /// XmlText makes TextLine the element's content, with Width and Height as its attributes.
        /// </summary>
        [XmlText]
        public string TextLine;

        public PrinterTicketCustomTextLine()
        {
            Width = null;
            Height = null;
            TextLine = null;
        }
    }

    [XmlType(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
    public class CardServiceRequestCardValue
    {
        public string CardPAN;
        public string ExpiryDate;
    }
    #endregion    
}
