/*
 * Service request message built on OpiHeader, with POS data, totals, original transaction, agent
 * and Flexo parts. The request type travels as the raw RequestType attribute string; the
 * RequestType property turns it into the enum on first read and caches it, and setting the
 * property rewrites the string too.
 */
using System;
using System.Xml.Serialization;

namespace Midaria.OpiCom.Opi
{
    [XmlType(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
    [XmlRoot (Namespace="http://www.nrf-arts.org/IXRetail/namespace", IsNullable=false)]
    public class ServiceRequest : OpiHeader
    {
        ///<remarks/>
        public SendOfflineTransactionsMode SendOfflineTransactionsMode;

        /// <summary>
        /// SendOfflineTransactionsMode is written only when this is true.
        /// </summary>
        [XmlIgnore()]
        public bool SendOfflineTransactionsModeSpecified;

        /// <remarks/>
        public CardServiceRequestDeviceChannel DeviceChannel;

        /// <remarks/>
        public ServiceRequestPOSdata POSdata;

        /// <remarks/>
        public OpiTotalAmount TotalAmount;

        /// <remarks/>
        public CardServiceRequestOriginalTransaction OriginalTransaction;

        /// <remarks/>
        public AgentOnlineType Agent;

        /// <summary>
        /// Agent is written only when this is true.
        /// </summary>
        [XmlIgnore()]
        public bool AgentSpecified;

        /// <summary>
        /// Cache for the parsed request type; the default value means not yet parsed.
        /// </summary>
        [XmlIgnore()]
        private ServiceRequestType requestType;

        /// <summary>
        /// XmlIgnore keeps the enum out of XML; only RequestTypeString is serialized.
        /// </summary>
        [XmlIgnore()]
        public ServiceRequestType RequestType
        {
            get
            {
                // Parsing runs whenever the cache holds the default value, so a string naming the
                // default, an unknown name or a null string is parsed again on every read.
                if (this.requestType == default(ServiceRequestType))
                {
                    // Enum.Parse is case-sensitive and also accepts a number string; a null, empty
                    // or unknown name throws, which is swallowed so the default value is returned.
                    try
                    {
                        this.requestType = (ServiceRequestType)Enum.Parse(typeof(ServiceRequestType), RequestTypeString);
                    }
                    catch
                    {
                    }
                }
                return this.requestType;
            }
            set
            {
                // Updates cache and string together so the XML attribute matches the enum.
                this.requestType = value;
                this.RequestTypeString = value.ToString();
            }
        }

        /// <remarks/>
        [XmlAttribute("RequestType")]
        public string RequestTypeString;

        /// <remarks/>
        public ServiceRequestFlexo Flexo;

        /// <summary>
        /// Returns the raw attribute string, which may be null or not a valid enum name.
        /// </summary>
        public override string GetRequestType()
        {
            return RequestTypeString;
        }
    }

    /// <summary>
    /// POS context of a service request: timestamp, shift and clerk numbers, mode, language,
    /// printer statuses and shift date.
    /// </summary>
    [XmlType(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
    public class ServiceRequestPOSdata
    {
        /// <remarks/>
        public System.DateTime POSTimeStamp;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string ShiftNumber;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string ClerkID;

        /// <summary>
        /// Computed from the nullable Mode, so Mode is written only when it has a value; the empty
        /// setter ignores what the serializer assigns on reading.
        /// </summary>
        [XmlIgnore()]
        public bool ModeSpecified
        {
            get { return this.Mode.HasValue; }
            set { }
        }
        /// <remarks/>
        public Nullable<int> Mode;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public LanguageCode LanguageCode;

        /// <summary>
        /// The LanguageCode attribute is written only when this is true.
        /// </summary>
        [XmlIgnore()]
        public bool LanguageCodeSpecified;
        /// <remarks/>
        public PrinterStatus PrinterStatus;

        /// <remarks/>
        public JournalPrinterStatus JournalPrinterStatus;

        /// <remarks/>
        public EJournalStatus EJournalPrinterStatus;

        /// <summary>
        /// These three flags gate the printer, journal printer and e-journal status elements above.
        /// </summary>
        [XmlIgnore()]
        public bool PrinterStatusSpecified;
        [XmlIgnore()]
        public bool JournalPrinterStatusSpecified;
        [XmlIgnore()]
        public bool EJournalPrinterStatusSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public DateTime DateOfShift;

        /// <summary>
        /// DateOfShift is written only when this is true; otherwise its default DateTime is not
        /// sent.
        /// </summary>
        [XmlIgnore()]
        public bool DateOfShiftSpecified;
    }
}
