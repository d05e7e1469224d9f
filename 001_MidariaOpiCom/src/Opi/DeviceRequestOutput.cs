using System.Collections.Generic;
using System.Xml.Serialization;

namespace Midaria.OpiCom.Opi
{
    [XmlType(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
    [XmlRoot (Namespace="http://www.nrf-arts.org/IXRetail/namespace", IsNullable=false)]
	public class DeviceRequestOutput
	{
        /// <summary>
        /// Each Specified flag in this class gates the attribute or element just below it.
        /// </summary>
        [XmlIgnore()]
        public bool ReceiptCopiesSpecified;
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int ReceiptCopies;

        [XmlIgnore()]
        public bool RequestSignatureSpecified;
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool RequestSignature;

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
        public bool SuppressPrintVatSpecified;
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool SuppressPrintVat;

        [XmlIgnore()]
        public bool SuppressPrintAmountSpecified;
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool SuppressPrintAmount;

        /// <summary>
        /// The E-Journal content is held as an untyped XmlElement through XmlAnyElement, so it is
        /// written as built; EJournalSpecified pairs with it by name.
        /// </summary>
        [XmlIgnore()]
        public bool EJournalSpecified;
        /// <remarks/>
        [System.Xml.Serialization.XmlAnyElementAttribute("E-Journal")]
        public System.Xml.XmlElement EJournal;

        /// <remarks/>
        [XmlElement("Barcode", typeof(OutputBarcode)),
        XmlElement("LogoBitmap", typeof(OutputLogoBitmap)),
        XmlElement("Logo", typeof(OutputLogo)),
        XmlElement("TextLine", typeof(OutputTextLine))]
        public OutputTextLineCollection TextLine;

        /// <remarks/>
        public DeviceRequestOutputBuzzer Buzzer;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public DeviceType OutDeviceTarget;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool InputSynchronize;

        /// <summary>
        /// InputSynchronize and Complete are written only when their flags are true.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public bool InputSynchronizeSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool Complete;

        [System.Xml.Serialization.XmlIgnore()]
        public bool CompleteSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("SaleItem")]
        public CardServiceResponseSaleItem[] SaleItem;

        /// <remarks/>
        [System.Xml.Serialization.XmlElement()]
        public PinpadData PinpadData;
 
        /// <summary>
        /// TicketType is written only when TicketTypeSpecified below is true.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public TicketType TicketType;

        [System.Xml.Serialization.XmlIgnore()]
        public bool TicketTypeSpecified;

        /// <remarks/>
        public DeviceRequestOutputMainText MainText;

        /// <summary>
        /// No attribute marker, so SubText is a child element, omitted when null.
        /// </summary>
        public string SubText;

        /// <summary>
        /// Parameterless constructor for the serializer; leaves TextLine null.
        /// </summary>
        public DeviceRequestOutput()
        {
        }

        /// <summary>
        /// Sets the target device and starts an empty line list ready for adding lines.
        /// </summary>
        public DeviceRequestOutput(DeviceType outDeviceTarget)
        {
            this.OutDeviceTarget = outDeviceTarget;
            TextLine = new OutputTextLineCollection();
        }

        /// <summary>
        /// MemberwiseClone copies every field and shares referenced objects such as Buzzer,
        /// SaleItem and EJournal; only TextLine is replaced by a new collection holding the same
        /// line objects, so adding or removing lines on the copy leaves the original list
        /// untouched, while editing a shared line changes both.
        /// </summary>
        internal DeviceRequestOutput Clone()
        {
            DeviceRequestOutput ret = (DeviceRequestOutput)this.MemberwiseClone();
            ret.TextLine = new OutputTextLineCollection();
            ret.TextLine.AddRange(this.TextLine);
            return ret;
        }
	}
}
