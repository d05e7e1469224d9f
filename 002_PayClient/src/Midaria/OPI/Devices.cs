/*
 * Defines the XmlSerializer shapes for device exchanges: a DeviceRequest asks devices for output
 * or input or reports an event, and a DeviceResponse answers it. DeviceRequest.CreateResponse
 * builds that answer by copying the header fields and echoing one success result per requested
 * output, in order. Output lines are OutputTextLine objects, and their runtime type (plain,
 * barcode or logo) chooses the element name. Bitmap lines can be copied without their image bytes
 * before sending. Optional value members are gated by bool XSpecified fields that must be set
 * along with the value.
 */
namespace Midaria.OPI {

    #region

    /// <summary>
    /// Root request document. Output maps to repeated Output elements with no wrapper, Event and
    /// Input are left out when null, and SequenceID is a string of XSD integer text.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.nrf-arts.org/IXRetail/namespace", IsNullable = false)]
    public class DeviceRequest : OpiHeader
    {
        [System.Xml.Serialization.XmlElementAttribute("Output")]
        public DeviceRequestOutputCollection Output;
        public Event Event;
        public DeviceRequestInput Input;
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public DeviceRequestType RequestType;
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TerminalID;
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string SequenceID;
        public Midaria.OPI.CardServiceRequestOriginalTransaction OriginalTransaction;

        /// <summary>
        /// Starting Output as an empty collection lets code that builds a request add entries at
        /// once. The null check in CreateResponse still covers a caller that assigns null.
        /// </summary>
        public DeviceRequest()
        {
            Output = new DeviceRequestOutputCollection();
        }

        /// <summary>
        /// Create a DeviceResponse appropriate for this DeviceRequest. ApplicationID, 
        /// ApplicationSender, RequestID and RequestType are copied from the request.
        /// </summary>
        /// <param name="overallResult">The result of the operation</param>
        /// <returns>The DeviceResponse</returns>
        public DeviceResponse CreateResponse(RequestResultType overallResult)
        {
            // Copies the identifying header fields so the receiver can match the response to its
            // request. WorkstationID and POPID are copied in addition to those the summary names,
            // while TerminalID, SequenceID and ReferenceRequestID stay null.
            DeviceResponse response = new DeviceResponse();
            response.RequestID = this.RequestID;
            response.RequestType = this.RequestType;
            response.ApplicationSender = this.ApplicationSender;
            response.WorkstationID = this.WorkstationID;
            response.POPID = this.POPID;
            response.ApplicationID = this.ApplicationID;
            response.OverallResult = overallResult;
            // The response carries no printer status element.
            response.PrinterStatusSpecified = false;
            // A null Output leaves response.Output null, so no Output elements are written.
            // Otherwise each entry is echoed in order with its target and a Success result
            // whatever overallResult is. For example, two requested outputs give a two-element
            // array, both marked Success, even when overallResult is not Success.
            if (Output != null)
            {
                response.Output = new DeviceResponseOutput[Output.Count];
                for (int i = 0; i < Output.Count; i++)
                {
                    response.Output[i] = new DeviceResponseOutput();
                    response.Output[i].OutDeviceTarget = Output[i].OutDeviceTarget;
                    response.Output[i].OutResult = RequestResultType.Success;
                }
            }
            return response;
        }
    
    }

    /// <summary>
    /// EventData is a child element, and EventType is an attribute that is always written.
    /// </summary>
    public class Event
    {
        [System.Xml.Serialization.XmlElementAttribute()]
        public EventData EventData;
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public EventType EventType;
    }

    public class EventData
    {
        /// <summary>
        /// When reading, the element name chooses which of the five types item holds; when writing,
        /// the runtime type chooses the name. An object of any other type makes serialization fail.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("KeyboardKeyPressEventNotification", typeof(Midaria.OPI.OpiTransparant.KeyboardKeyPressEventNotification))]
        [System.Xml.Serialization.XmlElementAttribute("IcCardReaderEvent", typeof(Midaria.OPI.OpiTransparant.IcCardReaderEvent))]
        [System.Xml.Serialization.XmlElementAttribute("TransparentMode", typeof(Midaria.OPI.OpiTransparant.TransparentMode))]
        [System.Xml.Serialization.XmlElementAttribute("KeyboardWaitInputNotification", typeof(Midaria.OPI.OpiTransparant.KeyboardWaitInputNotification))]
        [System.Xml.Serialization.XmlElementAttribute("SwipeCardReaderEvent", typeof(Midaria.OPI.OpiTransparant.SwipeCardReaderEvent))]
        public object item;
        /// <summary>
        /// Dispenser and ProductCode are plain ints, written only when their flags are set.
        /// </summary>
        public int Dispenser;
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DispenserSpecified;
        public int ProductCode;
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ProductCodeSpecified;
        public CardValueType CardIdent;
        /// <summary>
        /// Each byte array becomes its own CardIndex element with hex-encoded content, so a list of
        /// two arrays gives two CardIndex elements.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(DataType = "hexBinary")]
        public System.Collections.Generic.List<byte[]> CardIndex;
        /// <summary>
        /// DualCard and Key are likewise written only when their Specified flags are true.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DualCardSpecified;
        [System.Xml.Serialization.XmlElementAttribute()]
        public bool DualCard;
        [System.Xml.Serialization.XmlElementAttribute()]
        public Midaria.OPI.OpiTransparant.Keys Key;
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool KeySpecified;
    }

    /// <summary>
    /// One output instruction for the device named by OutDeviceTarget. It is also a root type, so
    /// it can be serialized on its own as well as inside a DeviceRequest.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.nrf-arts.org/IXRetail/namespace", IsNullable = false)]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
    public class DeviceRequestOutput
    {
        /// <summary>
        /// Each receipt and print option below is written only when its Specified flag is true.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ReceiptCopiesSpecified;
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int ReceiptCopies;
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RequestSignatureSpecified;
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool RequestSignature;
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RequestIdentificationSpecified;
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool RequestIdentification;
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RequestMerchantSignatureSpecified;
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool RequestMerchantSignature;
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SuppressPrintVatSpecified;
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool SuppressPrintVat;
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SuppressPrintAmountSpecified;
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool SuppressPrintAmount;
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EJournalSpecified;
        /// <summary>
        /// EJournal takes any element named E-Journal as raw XML, so its content passes through
        /// without typed mapping.
        /// </summary>
        [System.Xml.Serialization.XmlAnyElementAttribute(Name = "E-Journal")]
        public System.Xml.XmlElement EJournal;
        /// <summary>
        /// The exact runtime type of each entry picks its element name: OutputBarcode gives
        /// Barcode, OutputLogo gives Logo, and a base OutputTextLine gives TextLine. Entries keep
        /// their list order, so mixed kinds interleave as added.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Barcode", typeof(OutputBarcode))]
        [System.Xml.Serialization.XmlElementAttribute("TextLine", typeof(OutputTextLine))]
        [System.Xml.Serialization.XmlElementAttribute("Logo", typeof(OutputLogo))]
        public OutputTextLineCollection TextLine;
        public DeviceRequestOutputBuzzer Buzzer;
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public DeviceType OutDeviceTarget;
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool InputSynchronize;
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool InputSynchronizeSpecified;
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool Complete;
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CompleteSpecified;
        /// <summary>
        /// Sale items repeat as SaleItem elements with no wrapper and reuse the card-service sale
        /// item shape.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("SaleItem")]
        public Midaria.OPI.CardServiceResponseSaleItem[] SaleItem;
        [System.Xml.Serialization.XmlElementAttribute()]
        public Midaria.OPI.OpiTransparant.PinpadData PinpadData;
        /// <summary>
        /// TicketType is written only when TicketTypeSpecified is true.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public TicketType TicketType;
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TicketTypeSpecified;
        public DeviceRequestOutputMainText MainText;
        public string SubText;

        /// <summary>
        /// XmlSerializer uses this constructor, and it leaves TextLine null. The targeted
        /// constructor below starts TextLine as an empty list ready for lines.
        /// </summary>
        public DeviceRequestOutput()
        {
        }

        public DeviceRequestOutput(DeviceType outDeviceTarget)
        {
            this.OutDeviceTarget = outDeviceTarget;
            this.TextLine = new OutputTextLineCollection();
        }

        internal DeviceRequestOutput Clone()
        {
            // The memberwise copy is given its own TextLine list, so adding or removing lines on
            // the clone leaves the original's list untouched. The line objects themselves, and
            // SaleItem, Buzzer, PinpadData, MainText and EJournal, stay shared with the original,
            // so editing one of them changes both.
            DeviceRequestOutput clone = (DeviceRequestOutput)this.MemberwiseClone();
            clone.TextLine = new OutputTextLineCollection();
            clone.TextLine.AddRange(this.TextLine);
            return clone;
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
    public class OutputTextLine
    {

        /// <summary>
        /// Backing value for TimeOut, kept in step with TimeOutSpecified by the setter.
        /// </summary>
        private int timeout;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int TimeOut
        {
            get { return timeout; }
            // Setting TimeOut also sets TimeOutSpecified. A positive value such as 30 makes the
            // attribute appear, while 0 or a negative value leaves it out. Writing
            // TimeOutSpecified directly afterwards overrides this.
            set
            {
                timeout = value;
                if (timeout > 0)
                    TimeOutSpecified = true;
                else
                    TimeOutSpecified = false;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TimeOutSpecified;
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ColorType Color;
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ColorSpecified;
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public AlignmentType Alignment;
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AlignmentSpecified;
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public HeightType Height;
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HeightSpecified;
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public WidthType Width;
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WidthSpecified;
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CharStyleType CharStyle1;
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CharStyle1Specified;
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CharStyleType CharStyle2;
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CharStyle2Specified;
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CharStyleType CharStyle3;
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CharStyle3Specified;
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int MenuItem;
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MenuItemSpecified;
        /// <summary>
        /// Type is a string yet still gated by TypeSpecified, so a non-null Type is left out until
        /// the flag is set.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Type;
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TypeSpecified;
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value;

        /// <summary>
        /// DoubleWidth and DoubleHeight are read-only views of Width and Height that the serializer
        /// ignores. They test only the enum value, not whether WidthSpecified or HeightSpecified is
        /// set.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DoubleWidth
        {
            get
            {
                return Width == WidthType.Double;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DoubleHeight
        {
            get
            {
                return Height == HeightType.Double;
            }
        }
    }

    /// <summary>
    /// Base for lines that carry an image. The bitmap bytes sit in BmpData and are written as a
    /// base64 attribute when non-null.
    /// </summary>
    public class BitmapOutputTextLine : OutputTextLine
    {
        // the image.
        // Contains binary BMP data which represents the picture
        [System.Xml.Serialization.XmlAttribute("BmpData")]
        public byte[] BmpData;

        /// <summary>
        /// CreateObjectForSending creates a shallow copy of this object to be send to the OPI terminal.
        /// It removes the BmpData.
        /// </summary>
        /// <returns>Copy of this object ready for sending.</returns>
        internal BitmapOutputTextLine CreateObjectForSending()
        {
            // MemberwiseClone keeps the runtime type, so a barcode or logo copy keeps its element
            // name. Only the copy loses BmpData; the original keeps its bytes.
            BitmapOutputTextLine clone = (BitmapOutputTextLine)this.MemberwiseClone();
            clone.BmpData = null;
            return clone;
        }
    }

    /// <summary>
    /// OutputBarcode and OutputLogo add no members. Their type alone makes the TextLine list write
    /// them as Barcode or Logo elements.
    /// </summary>
    public class OutputBarcode : BitmapOutputTextLine
    {
    }

    public class OutputLogo : BitmapOutputTextLine
    {
    }

    /// <summary>
    /// The main text is the element content with an optional TextID attribute. LanguageCode has no
    /// flag and is always written.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
    public class DeviceRequestOutputMainText
    {
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value;
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TextID;
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public LanguageCode LanguageCode;
    }

    /// <summary>
    /// The three timing values are strings of XSD integer text, left out when null. Value, the
    /// element text, is a bool.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
    public class DeviceRequestOutputBuzzer
    {
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string DurationBeep;
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string CounterBeep;
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string DurationPause;
        [System.Xml.Serialization.XmlTextAttribute()]
        public bool Value;
    }

    /// <summary>
    /// Describes one input to request from InDeviceTarget. PinpadData, LogoBitmap and BarcodeBitmap
    /// are child elements left out when null.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
    public class DeviceRequestInput
    {
        public DeviceRequestInputCommand Command;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public DeviceType InDeviceTarget;
        public Midaria.OPI.OpiTransparant.PinpadData PinpadData;
        public string LogoBitmap;
        public BarcodeBitmap BarcodeBitmap;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
    public class BarcodeBitmap
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Type;
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value;
    }

    /// <summary>
    /// Lenght, MinLenght and MaxLenght are serialized under exactly those names because the
    /// attributes take the member name, so renaming a field changes the XML. Lenght and Decimals
    /// have no flags and are always written, 0 when unset. The command kind is the element text,
    /// held in Value.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
    public class DeviceRequestInputCommand
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Lenght;
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int MinLenght;
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MinLenghtSpecified;
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int MaxLenght;
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MaxLenghtSpecified;
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Decimals;
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public SeparatorType Separator;
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SeparatorSpecified;
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int TimeOut;
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TimeOutSpecified;
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CardReadType CardReadElement;
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CardReadElementSpecified;
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CurrencyCode Currency;
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CurrencySpecified;
        [System.Xml.Serialization.XmlTextAttribute()]
        public CommandType Value;
    }

    /// <summary>
    /// Root answer to a DeviceRequest, as built by CreateResponse. Output is an array written as
    /// repeated Output elements, and each of the three status elements needs its flag below to be
    /// written.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.nrf-arts.org/IXRetail/namespace", IsNullable = false)]
    public class DeviceResponse : OpiHeader
    {
        [System.Xml.Serialization.XmlElementAttribute("Output")]
        public DeviceResponseOutput[] Output;
        public DeviceResponseInput Input;
        public DeviceResponseEventResult EventResult;
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public DeviceRequestType RequestType;
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TerminalID;
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string SequenceID;
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ReferenceRequestID;
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public RequestResultType OverallResult;
        public PrinterStatus PrinterStatus;
        public JournalPrinterStatus JournalPrinterStatus;
        public EJournalStatus EJournalStatus;
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PrinterStatusSpecified;
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool JournalPrinterStatusSpecified;
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EJournalStatusSpecified;
    }

    /// <summary>
    /// One result per output target. CreateResponse fills only OutDeviceTarget and OutResult,
    /// leaving PinpadData null.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
    public class DeviceResponseOutput
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public DeviceType OutDeviceTarget;
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public RequestResultType OutResult;
        public Midaria.OPI.OpiTransparant.PinpadData PinpadData;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
    public class DeviceResponseInput
    {
        /// <summary>
        /// BitmapData is a byte array written as base64 element text, while LogoBitmap is a plain
        /// string.
        /// </summary>
        public InputValueType InputValue;
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public DeviceType InDeviceTarget;
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public RequestResultType InResult;
        public Midaria.OPI.OpiTransparant.PinpadData PinpadData;
        public string LogoBitmap;
        public BarcodeBitmap BarcodeBitmap;
        public byte[] BitmapData;
    }

    /// <summary>
    /// Dispenser and ProductCode lists repeat as elements with no wrappers, and AskProduct is
    /// written only when its flag is set.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
    public class DeviceResponseEventResult
    {
        [System.Xml.Serialization.XmlElementAttribute("Dispenser")]
        public System.Collections.Generic.List<EventPetrolProduct> Dispenser;
        [System.Xml.Serialization.XmlElementAttribute("ProductCode")]
        public System.Collections.Generic.List<EventPetrolProduct> ProductCode;
        public bool AskProduct;
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AskProductSpecified;
    }

    #endregion
}
