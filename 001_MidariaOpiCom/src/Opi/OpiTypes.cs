/*
 * Holds the data types that the XmlSerializer turns into and reads back from OPI device request
 * and response messages. Most classes are in the IXRetail XML namespace, and the [XmlIgnore]
 * boolean fields named after a member plus "Specified" tell the serializer whether that optional
 * member is written. Response and event types carry device results, and the typed CollectionBase
 * subclasses hold repeated child elements. PinpadData is a single slot for one of many pinpad
 * commands, and the serializer picks the element name from the runtime type of the object stored
 * there. Some constructors and field initializers create nested objects up front, so those
 * elements are written even when the caller sets nothing.
 */
namespace Midaria.OpiCom.Opi
{
  using System;
  using System.Xml.Serialization;
  using System.Collections;
  using System.Collections.Generic;

  #region OutputText

  [XmlTypeAttribute(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
  public class OutputTextLine
  {
    /// <summary>
    /// Has no serialization attribute, so the serializer treats it as a child element.
    /// </summary>
    public object _dummy;
    /// <summary>
    /// Each flag below works with the attribute of the same name minus "Specified": while the flag
    /// is false, the serializer leaves that attribute out even if the field holds a value.
    /// </summary>
    [XmlIgnore]
    public bool TimeOutSpecified;
    [XmlIgnore]
    public bool ColorSpecified;
    [XmlIgnore]
    public bool AlignmentSpecified;
    [XmlIgnore]
    public bool HeightSpecified;
    [XmlIgnore]
    public bool WidthSpecified;
    [XmlIgnore]
    public bool CharStyle1Specified;
    [XmlIgnore]
    public bool CharStyle2Specified;
    [XmlIgnore]
    public bool CharStyle3Specified;
    [XmlIgnore]
    public bool MenuItemSpecified;
    [XmlIgnore]
    public bool TypeSpecified;

    /// <summary>
    /// Backing store for TimeOut, so that setting the timeout also updates TimeOutSpecified.
    /// </summary>
    private int timeout;

    [XmlAttribute]
    public ColorType Color;

    [XmlAttribute]
    public AlignmentType Alignment;

    [XmlAttribute]
    public HeightType Height;

    [XmlAttribute]
    public WidthType Width;

    [XmlAttribute]
    public CharStyleType CharStyle1;

    [XmlAttribute]
    public CharStyleType CharStyle2;

    [XmlAttribute]
    public CharStyleType CharStyle3;

    [XmlAttribute]
    public int MenuItem;

    /// <summary>
    /// Unlike the enum and int attributes above, this has no Specified flag, so it is left out only
    /// when it is null.
    /// </summary>
    [XmlAttribute]
    public string Type;

    /// <summary>
    /// The line's printable text, written as the element's content rather than as an attribute.
    /// </summary>
    [XmlText]
    public string Value;

    [XmlAttribute]
    public int TimeOut
    {
      get { return timeout; }
      set 
      {
        timeout = value;
        // Writes the attribute only for positive values: TimeOut = 30 sets the flag and emits
        // TimeOut="30", while 0 or -5 clears it and the attribute is dropped.
        TimeOutSpecified = (timeout > 0);
      }
    }

    /// <summary>
    /// Derived from Width, read-only and never serialized; DoubleHeight below follows the same
    /// pattern for Height.
    /// </summary>
    [XmlIgnore]
    public bool DoubleWidth
    {
      get { return Width == WidthType.Double; }
    }

    [XmlIgnore]
    public bool DoubleHeight
    {
      get { return Height == HeightType.Double; }
    }
  }

  public class BitmapOutputTextLine : OutputTextLine
  {

    /// <summary>
    /// A byte array in an XML attribute is written by the serializer as base64 text, and a null
    /// array leaves the attribute out.
    /// </summary>
    [XmlAttribute("BmpData")]
    public byte[] BmpData;

    /// <summary>
    /// Returns a shallow copy with BmpData cleared, so the outgoing message carries no bitmap bytes
    /// while this instance keeps them. MemberwiseClone keeps the runtime type, so an OutputLogo
    /// stays an OutputLogo. All other reference fields are shared between the two objects.
    /// </summary>
    internal BitmapOutputTextLine CreateObjectForSending()
    {
      BitmapOutputTextLine newBitmapOutput = (BitmapOutputTextLine)MemberwiseClone();
      newBitmapOutput.BmpData = null;
      return newBitmapOutput;
    }

  }

  /// <summary>
  /// Adds no members; only the runtime type tells a barcode line apart from a logo line.
  /// </summary>
  public class OutputBarcode : BitmapOutputTextLine
  {
  }

  
  public class OutputLogo : BitmapOutputTextLine
  {
  }

  [XmlTypeAttribute(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
  public class BitmapData
  {
    [XmlAttribute]
    public string BitmapHash;
      
    /// <summary>
    /// The bitmap bytes become the element's text, encoded as base64.
    /// </summary>
    [XmlText(DataType = "base64Binary")]
    public byte[] bitmap;
  }

  public class OutputLogoBitmap : OutputTextLine
  {
    [XmlAttribute]
    public string Name;

    [XmlElement]
    public BitmapData BitmapData;
  }

  [XmlTypeAttribute(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
  public class DeviceRequestOutputMainText
  {
    [XmlAttribute]
    public LanguageCode LanguageCode;

    [XmlText]
    public string Value;

    [XmlAttribute]
    public string TextID;
  }

  [XmlType(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
  public class DeviceRequestOutputBuzzer
  {

    /// <summary>
    /// These integer attributes are stored as strings and written as they are, so they must hold
    /// decimal integer text such as "200".
    /// </summary>
    [XmlAttribute(DataType = "integer")]
    public string DurationBeep;

    [XmlAttribute(DataType = "integer")]
    public string CounterBeep;

    [XmlAttribute(DataType = "integer")]
    public string DurationPause;

    /// <summary>
    /// Element content is written as "true" or "false".
    /// </summary>
    [XmlText]
    public bool Value;
  }
  #endregion

  #region DeviceRequest


  [XmlTypeAttribute(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
  public class DeviceRequestInput
  {

    /// <summary>
    /// Has no XmlAttribute, so the command becomes a child element and its own attributes describe
    /// the input to collect.
    /// </summary>
    public DeviceRequestInputCommand Command;

    [XmlAttribute]
    public DeviceType InDeviceTarget;

    public PinpadData PinpadData;

    public string LogoBitmap;

    public BarcodeBitmap BarcodeBitmap;
  }


  [XmlTypeAttribute(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
  public class BarcodeBitmap
  {

    [XmlAttribute]
    public string Type;

    [XmlText]
    public string Value;
  }


  [XmlTypeAttribute(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
  public class DeviceRequestInputCommand
  {
    /// <summary>
    /// The "Lenght" spelling is used here to match the field names. Lenght and Decimals have no
    /// flag, so they are always written.
    /// </summary>
    [XmlIgnore]
    public bool MinLenghtSpecified;
    [XmlIgnore]
    public bool MaxLenghtSpecified;
    [XmlIgnore]
    public bool SeparatorSpecified;
    [XmlIgnore]
    public bool TimeOutSpecified;
    [XmlIgnore]
    public bool CardReadElementSpecified;
    [XmlIgnore]
    public bool CurrencySpecified;

    [XmlAttribute]
    public int Lenght;

    [XmlAttribute]
    public int MinLenght;

    [XmlAttribute]
    public int MaxLenght;

    [XmlAttribute]
    public int Decimals;

    [XmlAttribute]
    public SeparatorType Separator;

    [XmlAttribute]
    public int TimeOut;

    [XmlAttribute]
    public CardReadType CardReadElement;

    [XmlAttribute]
    public CurrencyCode Currency;

    /// <summary>
    /// The command kind is written as the element's text, using the enum member's XML name.
    /// </summary>
    [XmlText]
    public CommandType Value;
  }

  [XmlRootAttribute(Namespace = "http://www.nrf-arts.org/IXRetail/namespace", IsNullable = false)]
  [XmlTypeAttribute(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
  public class DeviceResponse : OpiHeader
  {
    [XmlIgnore]
    public bool PrinterStatusSpecified;
    [XmlIgnore]
    public bool JournalPrinterStatusSpecified;
    [XmlIgnore]
    public bool EJournalStatusSpecified;

    /// <summary>
    /// Each entry becomes its own repeated Output element with no wrapper element around them.
    /// </summary>
    [XmlElement("Output")]
    public DeviceResponseOutput[] Output;

    public DeviceResponseInput Input;

    public DeviceResponseEventResult EventResult;

    [XmlAttribute]
    public DeviceRequestType RequestType;

    [XmlAttribute]
    public string TerminalID;

    /// <summary>
    /// Kept as a string so the serializer writes the text unchanged under the XML integer type.
    /// </summary>
    [XmlAttribute(DataType = "integer")]
    public string SequenceID;

    [XmlAttribute]
    public string ReferenceRequestID;

    [XmlAttribute]
    public RequestResultType OverallResult;

    public PrinterStatus PrinterStatus;

    public JournalPrinterStatus JournalPrinterStatus;

    public EJournalStatus EJournalStatus;

    /// <summary>
    /// Gives the name of the RequestType enum member, for example the text form of
    /// DeviceRequestType.Output.
    /// </summary>
    public override string GetRequestType()
    {
      return RequestType.ToString();
    }
  }

  /// <summary>
  /// Wraps a device response under a request type and id of its own, kept in the inherited
  /// RequestID and RequestType.
  /// </summary>
  public class DeferredResponse : DeviceResponse
  {
    /// <summary>
    /// Only stores the three values; no header field other than RequestID and RequestType is set
    /// here.
    /// </summary>
    public DeferredResponse(DeviceRequestType deviceRequestType, string requestId, DeviceResponse response)
    {
      this.RequestID = requestId;
      this.RequestType = deviceRequestType;
      this.Response = response;
    }

    public DeviceResponse Response { get; set; }
  }

  [XmlTypeAttribute(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
  public class DeviceResponseOutput
  {

    [XmlAttribute]
    public DeviceType OutDeviceTarget;

    [XmlAttribute]
    public RequestResultType OutResult;

    public PinpadData PinpadData;
  }

  [XmlTypeAttribute(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
  public class DeviceResponseInput
  {

    public InputValueType InputValue;

    [XmlAttribute]
    public DeviceType InDeviceTarget;

    [XmlAttribute]
    public RequestResultType InResult;

    public PinpadData PinpadData;

    public string LogoBitmap;

    public BarcodeBitmap BarcodeBitmap;

    public byte[] BitmapData;
  }

  [XmlTypeAttribute(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
  public class DeviceResponseEventResult
  {

    /// <summary>
    /// XmlElement on a List writes one Dispenser element per item, with no wrapper; ProductCode
    /// below works the same way.
    /// </summary>
    [XmlElement("Dispenser")]
    public List<EventPetrolProduct> Dispenser;

    [XmlElement("ProductCode")]
    public List<EventPetrolProduct> ProductCode;

    /// <summary>
    /// Written only when AskProductSpecified is true, so false and "not sent" can be told apart.
    /// </summary>
    public bool AskProduct;
    [XmlIgnore]
    public bool AskProductSpecified;
  }

  public class EventPetrolProduct
  {
    /// <summary>
    /// The serializer needs this parameterless constructor to create instances while reading.
    /// </summary>
    public EventPetrolProduct() { }

    /// <summary>
    /// For example, new EventPetrolProduct(3, "Diesel") inside Dispenser is written as
    /// &lt;Dispenser Name="Diesel"&gt;3&lt;/Dispenser&gt;.
    /// </summary>
    public EventPetrolProduct(int id, string name) 
    {
      this.Name = name;
      this.Id = id;
    }

    [XmlAttribute()]
    public string Name;
    [XmlText()]
    public int Id;
  }

  [XmlTypeAttribute(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
  public class InputValueType
  {
    /// <summary>
    /// InBoolean and InNumber are written only when their flags are set. Barcode and InString have
    /// no flag and are left out only when null.
    /// </summary>
    [XmlIgnore]
    public bool InBooleanSpecified;
    [XmlIgnore]
    public bool InNumberSpecified;


    /// <summary>
    /// Each byte is a separate child element: { 0x25, 0x42 } becomes
    /// &lt;Track1&gt;&lt;Byte&gt;37&lt;/Byte&gt;&lt;Byte&gt;66&lt;/Byte&gt;&lt;/Track1&gt;. Track2
    /// and Track3 are written the same way.
    /// </summary>
    [System.Xml.Serialization.XmlArrayItem("Byte", IsNullable = false)]
    public byte[] Track1;

    [System.Xml.Serialization.XmlArrayItem("Byte", IsNullable = false)]
    public byte[] Track2;

    [System.Xml.Serialization.XmlArrayItem("Byte", IsNullable = false)]
    public byte[] Track3;

    public string Barcode;

    public bool InBoolean;

    public decimal InNumber;

    public string InString;
  }

  #endregion

  #region Collections

  /// <summary>
  /// A typed wrapper over CollectionBase's untyped List. The typed Add and Insert accept only
  /// DeviceRequestOutput, and the indexer casts items back to that type.
  /// </summary>
  [Serializable]
  public class DeviceRequestOutputCollection : CollectionBase
  {
    public DeviceRequestOutput this[int index]
    {
      get { return ((DeviceRequestOutput)(List[index])); }
      set { List[index] = value; }
    }

    public int Add(DeviceRequestOutput value)
    {
      // Returns the index of the new item; duplicates and null are accepted.
      return List.Add(value);
    }

    public void AddRange(DeviceRequestOutput[] value)
    {
      // A null array throws NullReferenceException on Length before anything is added. A failure
      // part way through keeps the items already added.
      for (int i = 0; (i < value.Length); i = (i + 1))
      {
        this.Add(value[i]);
      }
    }

    public void AddRange(DeviceRequestOutputCollection value)
    {
      for (int i = 0; (i < value.Count); i = (i + 1))
      {
        this.Add(value[i]);
      }
    }

    public bool Contains(DeviceRequestOutput value)
    {
      // Compares with Equals, which for classes that do not override it means the same instance,
      // not equal contents.
      return List.Contains(value);
    }

    public void Insert(int index, DeviceRequestOutput value)
    {
      // CollectionBase throws ArgumentOutOfRangeException when index is negative or greater than
      // Count; index == Count appends.
      List.Insert(index, value);
    }
  }

  /// <summary>
  /// Has the same typed-wrapper rules as DeviceRequestOutputCollection, plus a shortcut for adding
  /// receipt text.
  /// </summary>
  [Serializable]
  public class OutputTextLineCollection : CollectionBase
  {
    public OutputTextLine this[int index]
    {
      get { return ((OutputTextLine)(List[index])); }
      set { List[index] = value; }
    }

    public int Add(OutputTextLine value)
    {
      return List.Add(value);
    }

    public void AddRange(OutputTextLine[] value)
    {
      for (int i = 0; (i < value.Length); i = (i + 1))
      {
        this.Add(value[i]);
      }
    }

    public void AddRange(OutputTextLineCollection value)
    {
      for (int i = 0; (i < value.Count); i = (i + 1))
      {
        this.Add(value[i]);
      }
    }

    public bool Contains(OutputTextLine value)
    {
      return List.Contains(value);
    }

    public void Insert(int index, OutputTextLine value)
    {
      List.Insert(index, value);
    }

    /// <summary>
    /// Creates a new line holding only size and text. Every other field keeps its default value,
    /// and all Specified flags stay false.
    /// </summary>
    public void AddTicketText(WidthType width, HeightType height, string text)
    {
      OutputTextLine line = new OutputTextLine();
      line.Height = height;
      line.Width = width;
      line.Value = text;
      Add(line);
    }

  }
  
  [Serializable]
  public class ServiceRequestFlexo
  {
    [XmlAttribute]
    public string ServiceName;
    [XmlAttribute]
    public string ScriptName;
    /// <summary>
    /// On a collection field, XmlElement writes each item as its own repeated Param element with no
    /// wrapper; paramArrayCollection below is written the same way.
    /// </summary>
    [XmlElement("Param", typeof(Param))]
    public ParamCollection paramCollection;
    [XmlElement("ParamArray", typeof(ParamArray))]
    public ParamArrayCollection paramArrayCollection;
  }

  /// <summary>
  /// A typed CollectionBase wrapper holding Param items, with the same Add, AddRange, Contains and
  /// Insert rules as the other collections here.
  /// </summary>
  public class ParamCollection : CollectionBase
  {
    public Param this[int index]
    {
      get { return ((Param)(List[index])); }
      set { List[index] = value; }
    }

    public int Add(Param value)
    {
      return List.Add(value);
    }

    public void AddRange(Param[] value)
    {
      for (int i = 0; (i < value.Length); i = (i + 1))
      {
        this.Add(value[i]);
      }
    }

    public void AddRange(ParamCollection value)
    {
      for (int i = 0; (i < value.Count); i = (i + 1))
      {
        this.Add(value[i]);
      }
    }

    public bool Contains(Param value)
    {
      return List.Contains(value);
    }

    public void Insert(int index, Param value)
    {
      List.Insert(index, value);
    }
  }

  /// <summary>
  /// Written as &lt;Param Name="..."&gt;value&lt;/Param&gt;.
  /// </summary>
  public class Param
  {
    [XmlAttribute]
    public string Name;
    [XmlText]
    public string Value;
  }

  /// <summary>
  /// A typed CollectionBase wrapper for ParamArray items; note that its AddRange overload for
  /// collections reads from "values".
  /// </summary>
  public class ParamArrayCollection : CollectionBase
  {
    public ParamArray this[int index]
    {
      get { return ((ParamArray)(List[index])); }
      set { List[index] = value; }
    }

    public int Add(ParamArray value)
    {
      return List.Add(value);
    }

    public void AddRange(ParamArray[] value)
    {
      for (int i = 0; (i < value.Length); i = (i + 1))
      {
        this.Add(value[i]);
      }
    }

    public void AddRange(ParamArrayCollection values)
    {
      for (int i = 0; (i < values.Count); i = (i + 1))
      {
        this.Add(values[i]);
      }
    }

    public bool Contains(ParamArray value)
    {
      return List.Contains(value);
    }

    public void Insert(int index, ParamArray value)
    {
      List.Insert(index, value);
    }
  }

  public class ParamArray
  {
    [XmlAttribute]
    public string Name;
    /// <summary>
    /// Each string in the collection becomes its own repeated Value element inside the ParamArray
    /// element.
    /// </summary>
    [XmlElement("Value", typeof(string))]
    public ParamArrayValue Value;
  }

  /// <summary>
  /// Holds strings, so unlike the other collections, Contains matches by string value rather than
  /// by instance.
  /// </summary>
  public class ParamArrayValue : CollectionBase
  {
    public string this[int index]
    {
      get { return ((string)(List[index])); }
      set { List[index] = value; }
    }

    public int Add(string value)
    {
      return List.Add(value);
    }

    public void AddRange(string[] values)
    {
      for (int i = 0; (i < values.Length); i = (i + 1))
      {
        Add(values[i]);
      }
    }

    public bool Contains(string value)
    {
      return List.Contains(value);
    }

    public void Insert(int index, string value)
    {
      List.Insert(index, value);
    }
  }

  #endregion
  
  #region Ancillary fiscal objects.

  public class TokenItem
  {
    [XmlAttribute]
    public string TokenPurpose { get; set; }
    /// <summary>
    /// The property is named SecretId, but the XML attribute is named SecretID.
    /// </summary>
    [XmlAttribute("SecretID")]
    public string SecretId { get; set; }
  }

  public class CardValueType
  {

    public CardTrack Track1;

    public CardTrack Track2;

    public CardTrack Track3;

    /// <summary>
    /// Each inner array becomes one Hex element written as hexadecimal text, so { 0x9F, 0x02 }
    /// becomes &lt;Hex&gt;9F02&lt;/Hex&gt;.
    /// </summary>
    [XmlArrayItem("Hex", DataType = "hexBinary", IsNullable = false)]
    public Byte[][] ICC;

    public string Barcode;

    public string InString;
    
    public string CardPAN;

    public string StartDate;

    public string EndDate;

    public CardCircuitType CardCircuit;

    /// <summary>
    /// CardCircuit is written only while this flag is true.
    /// </summary>
    [XmlIgnore]
    public bool CardCircuitSpecified;
  }
  #endregion

  #region DeviceResponseOutput

  public class SaleItemType
  {
    /// <summary>
    /// These flags cover UnitMeasure, UnitPrice, Quantity, TypeMovement and SaleChannel. Amount has
    /// no flag and is always written.
    /// </summary>
    [XmlIgnore]
    public bool UnitMeasureSpecified;
    [XmlIgnore]
    public bool UnitPriceSpecified;
    [XmlIgnore]
    public bool QuantitySpecified;
    [XmlIgnore]
    public bool TypeMovementSpecified;
    [XmlIgnore]
    public bool SaleChannelSpecified;

    /// <summary>
    /// Kept as a string so the text is written unchanged under the XML integer type.
    /// AdditionalProductCode below uses positiveInteger the same way.
    /// </summary>
    [XmlElement(DataType = "integer")]
    public string ProductCode;

    public decimal Amount;

    public UnitOfMeasureCode UnitMeasure;

    public decimal UnitPrice;

    public float Quantity;

    public string TaxCode;

    [XmlElement(DataType = "positiveInteger")]
    public string AdditionalProductCode;

    public string AdditionalProductInfo;

    public SaleItemTypeTypeMovement TypeMovement;
    public SaleItemTypeSaleChannel SaleChannel;

    /// <summary>
    /// Each label becomes its own repeated RebateLabel element.
    /// </summary>
    [XmlElement("RebateLabel")]
    public SaleItemTypeRebateLabel[] RebateLabel;
    /// <summary>
    /// Written as an attribute of XML type ID, so its text has to be a valid XML name.
    /// </summary>
    [XmlAttribute(DataType = "ID")]
    public string ItemID;
  }
  #endregion

  #region PinpadData

  [XmlTypeAttribute(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
  public class PinpadData
  {
    /// <summary>
    /// TimeOut and LanguageCode are written only while their flags are true.
    /// </summary>
    [XmlIgnore]
    public bool TimeOutSpecified;
    [XmlIgnore]
    public bool LanguageCodeSpecified;

    [XmlAttribute]
    public int TimeOut;

    [XmlAttribute]
    public LanguageCode LanguageCode;

    /// <summary>
    /// Each XmlElement below maps one runtime type to an element name. When writing, the object's
    /// exact type chooses the name, and storing a type not in this list makes serialization throw
    /// InvalidOperationException. When reading, the element name chooses the type. Most names match
    /// their type name, but EntryOfMultipleNonSecretNumericDataItemsResponse is written as
    /// EntryOfMultipleNonSecretItemResponse. VerifyPinPanMethodRepuest gets its own name even
    /// though it derives from VerifyPinPanMethodRequest.
    /// </summary>
    [XmlElement("IcCardApduCommandRequest", typeof(IcCardApduCommandRequest))]
    [XmlElement("EntryOfMultipleNonSecretNumericDataItemsRequest", typeof(EntryOfMultipleNonSecretNumericDataItemsRequest))]
    [XmlElement("StartTransactionRequest", typeof(StartTransactionRequest))]
    [XmlElement("GetPinRequest", typeof(GetPinRequest))]
    [XmlElement("CalculateMacRequest", typeof(CalculateMacRequest))]
    [XmlElement("VerifyMacRequest", typeof(VerifyMacRequest))]
    [XmlElement("EncryptDataRequest", typeof(EncryptDataRequest))]
    [XmlElement("DecryptDataRequest", typeof(DecryptDataRequest))]
    [XmlElement("ChangePINRequest", typeof(ChangePINRequest))]
    [XmlElement("AbortCurrentCommand", typeof(AbortCurrentCommand))]
    [XmlElement("IcCardReaderStatusResponse", typeof(IcCardReaderStatusResponse))]
    [XmlElement("IcCardReaderControlResponse", typeof(IcCardReaderControlResponse))]
    [XmlElement("IcCardReaderStatusRequest", typeof(IcCardReaderStatusRequest))]
    [XmlElement("VerifyPinGeneralMethodResponse", typeof(VerifyPinGeneralMethodResponse))]
    [XmlElement("VerifyPinPvvMethodResponse", typeof(VerifyPinPvvMethodResponse))]
    [XmlElement("VerifyPinPanMethodResponse", typeof(VerifyPinPanMethodResponse))]
    [XmlElement("VerifyPinPacMethodResponse", typeof(VerifyPinPacMethodResponse))]
    [XmlElement("GetCurrentLanguageResponse", typeof(GetCurrentLanguageResponse))]
    [XmlElement("ApproveTransactionAmountResponse", typeof(ApproveTransactionAmountResponse))]
    [XmlElement("EntryOfMultipleNonSecretItemResponse", typeof(EntryOfMultipleNonSecretNumericDataItemsResponse))]
    [XmlElement("StartTransactionResponse", typeof(StartTransactionResponse))]
    [XmlElement("GetPinResponse", typeof(GetPinResponse))]
    [XmlElement("CalculateMacResponse", typeof(CalculateMacResponse))]
    [XmlElement("VerifyMacResponse", typeof(VerifyMacResponse))]
    [XmlElement("EncryptDataResponse", typeof(EncryptDataResponse))]
    [XmlElement("DecryptDataResponse", typeof(DecryptDataResponse))]
    [XmlElement("ChangePINResponse", typeof(ChangePINResponse))]
    [XmlElement("ErrorResponse", typeof(ErrorResponse))]
    [XmlElement("TransparentMode", typeof(TransparentMode))]
    [XmlElement("IcCardApduCommandResponse", typeof(IcCardApduCommandResponse))]
    [XmlElement("KeyboardControlCommand", typeof(KeyboardControlCommand))]
    [XmlElement("VerifyPinGeneralMethodRequest", typeof(VerifyPinGeneralMethodRequest))]
    [XmlElement("VerifyPinPvvMethodRequest", typeof(VerifyPinPvvMethodRequest))]
    [XmlElement("VerifyPinPacMethodRequest", typeof(VerifyPinPacMethodRequest))]
    [XmlElement("VerifyPinPanMethodRequest", typeof(VerifyPinPanMethodRequest))]
    [XmlElement("VerifyPinPanMethodRepuest", typeof(VerifyPinPanMethodRepuest))]    
    [XmlElement("VerifyIccPin", typeof(VerifyIccPin))]
    [XmlElement("VerifyIccPinResponse", typeof(VerifyIccPinResponse))]
    [XmlElement("SetCurrentLanguageCommand", typeof(SetCurrentLanguageCommand))]
    [XmlElement("GetCurrentLanguageRequest", typeof(GetCurrentLanguageRequest))]
    [XmlElement("ApproveTransactionAmountRequest", typeof(ApproveTransactionAmountRequest))]
    [XmlElement("PinpadDisplayCommand", typeof(PinpadDisplayCommand))]
    [XmlElement("BuzzerCommand", typeof(BuzzerCommand))]
    [XmlElement("SwipeCardReaderControlCommand", typeof(SwipeCardReaderControlCommand))]
    [XmlElement("IcCardReaderControlRequest", typeof(IcCardReaderControlRequest))]

    public object Item;

  }

  /// <summary>
  /// Has no members; the element alone carries the command. SetCurrentLanguageCommand and
  /// GetCurrentLanguageRequest below work the same way.
  /// </summary>
  public class AbortCurrentCommand
  {
  }

  public class PinpadDisplayCommand
  {

    /// <summary>
    /// Starts as an empty collection, so it is not null unless replaced. Each line becomes its own
    /// repeated TextLine element.
    /// </summary>
    [XmlElement("TextLine")]
    public OutputTextLineCollection TextLine = new OutputTextLineCollection();
  }

  public class BuzzerCommand
  {

    public BuzzerCommandMode Mode;
  }

  public class SwipeCardReaderControlCommand
  {

    public EnableDisableReset Mode;

    /// <summary>
    /// Created up front, so the element is written even when the caller sets nothing; KeysEnabled
    /// in KeyboardControlCommand works the same way.
    /// </summary>
    public SwipeCardReaderControlCommandTrackEnabled TrackEnabled = new SwipeCardReaderControlCommandTrackEnabled();
  }

  public class IcCardReaderControlRequest
  {

    public CardSlotNo CardSlotNo;

    public EnableDisableReset ControlByte;
  }

  public class IcCardReaderStatusRequest 
  {
    public CardSlotNo CardSlotNo;
  }


  public class IcCardApduCommandRequest
  {

    public CardSlotNo CardSlotNo;

    /// <summary>
    /// Hex-encoded in the XML, so { 0x00, 0xA4 } is written as 00A4. A null array leaves the
    /// element out.
    /// </summary>
    [XmlElement(DataType = "hexBinary")]
    public byte[] ApduCommand;
  }

  public class KeyboardControlCommand
  {

    public EnableDisable Mode;

    public KeysEnabled KeysEnabled = new KeysEnabled();
  }

  public class VerifyPinGeneralMethodRequest
  {

    [XmlElement(DataType = "hexBinary")]
    public byte[] PVDBlock;

    public int DriverInsertionPoint;

    public string LabelName;

    /// <summary>
    /// Every nested object here starts as its own new instance. DecimalisationTable and
    /// ThirdPartyKey reuse the PinVerificationKey type, but none of them share an object.
    /// </summary>
    public PinTr PinTry = new PinTr();

    public TotalAmount TotalAmount = new TotalAmount();

    public PinBlock PinBlock = new PinBlock();

    public PinVerificationKey PinVerificationKey = new PinVerificationKey();

    public PinVerificationKey DecimalisationTable = new PinVerificationKey();

    public PinVerificationKey ThirdPartyKey = new PinVerificationKey();
  }

  public class VerifyPinPvvMethodRequest
  {
    [XmlElement]
    public int PinType;

    public string LabelName;

    public PinTr PinTry = new PinTr();

    public TotalAmount TotalAmount = new TotalAmount();

    public PinVerificationKey PinVerificationKey = new PinVerificationKey();

    public PinVerificationKey ThirdPartyKey = new PinVerificationKey();

    public Track2 Track2 = new Track2();
  }

  public class Track2
  {

    public string Ascii;
  }

  public class VerifyIccPin
  {

    public string LabelName;

    public PinTr PinTry = new PinTr();
  }

  public class VerifyPinPacMethodRequest
  {

    [XmlElement(DataType = "hexBinary")]
    public byte[] PVDBlock;

    public string LabelName;

    public PinTr PinTry = new PinTr();

    public TotalAmount TotalAmount = new TotalAmount();

    public PacBlock PacBlock = new PacBlock();

    public PinVerificationKey PinVerificationKey = new PinVerificationKey();

    public PinVerificationKey PacKey = new PinVerificationKey();

    public PinVerificationKey ThirdPartyKey = new PinVerificationKey();
  }

  public class VerifyPinPanMethodRequest
  {

    [XmlElement(DataType = "hexBinary")]
    public byte[] InputBlock1;

    [XmlElement(DataType = "hexBinary")]
    public byte[] InputBlock2;

    [XmlElement(DataType = "hexBinary")]
    public byte[] CardPvv;

    /// <summary>
    /// The property below is what gets serialized, after checking the value; this field is private
    /// and not written.
    /// </summary>
    private int panPinType;

    public int PanPinType
    {
      get
      {
        return this.panPinType;
      }
      set
      {
        // Only 0 through 3 are accepted. A value of 4 or -1 throws ArgumentOutOfRangeException,
        // also when the serializer sets it while reading a message.
        if (((value < 0)
              || (value >= 4)))
        {
          throw new System.ArgumentOutOfRangeException("PanPinType", "Has to be greater or equal to 0 and less then 4");
        }
        this.panPinType = value;
      }
    }

    public string LabelName;

    public PinTr PinTry = new PinTr();

    public TotalAmount TotalAmount = new TotalAmount();

    public PinVerificationKey PinVerificationKey = new PinVerificationKey();

    public PinVerificationKey ThirdPartyKey = new PinVerificationKey();
  }

  /// <summary>
  /// Has the same members as its base, and exists only so that the PinpadData mapping can give it a
  /// separate element name.
  /// </summary>
  public class VerifyPinPanMethodRepuest : VerifyPinPanMethodRequest
  {
  }

  public class SetCurrentLanguageCommand
  {
  }

  public class GetCurrentLanguageRequest
  {
  }

  public class ApproveTransactionAmountRequest
  {

    public TextSelector TextSelector;

    /// <summary>
    /// Written as an Amount element of type TotalAmount, created up front.
    /// </summary>
    public TotalAmount Amount = new TotalAmount();
  }

  public class EntryOfMultipleNonSecretNumericDataItemsRequest
  {
    public string LabelName;

    /// <summary>
    /// Each prompt becomes its own repeated Prompt element; the list starts empty instead of null.
    /// </summary>
    [XmlElement]
    public System.Collections.Generic.List<EntryOfMultipleNonSecretPrompt> Prompt = new System.Collections.Generic.List<EntryOfMultipleNonSecretPrompt>();
  }

  public class StartTransactionRequest
  {
    [XmlElement(DataType = "hexBinary")]
    public byte[] KeySetID;
  }

  public class GetPinRequest
  {

    /// <summary>
    /// The hexBinary arrays in this and the following request classes are written as hexadecimal
    /// text, and each one that is null is left out.
    /// </summary>
    [XmlElement(DataType = "hexBinary")]
    public byte[] SecureMessageId;

    [XmlElement(DataType = "hexBinary")]
    public byte[] AccountNumber;

    public PinTr PinTry = new PinTr();

    public TotalAmount TotalAmount = new TotalAmount();
  }

  public class CalculateMacRequest
  {

    [XmlElement(DataType = "hexBinary")]
    public byte[] SecureMessageId;

    /// <summary>
    /// Written as a child element holding the name of the Mode value.
    /// </summary>
    public Mode Mode;

    [XmlElement(DataType = "hexBinary")]
    public byte[] Data;
  }

  public class VerifyMacRequest
  {

    [XmlElement(DataType = "hexBinary")]
    public byte[] SecureMessageId;

    public Mode Mode;

    [XmlElement(DataType = "hexBinary")]
    public byte[] Mac;

    [XmlElement(DataType = "hexBinary")]
    public byte[] Data;
  }

  public class EncryptDataRequest
  {

    [XmlElement(DataType = "hexBinary")]
    public byte[] SecureMessageId;

    [XmlElement(DataType = "hexBinary")]
    public byte[] Data;
  }

  public class DecryptDataRequest
  {

    [XmlElement(DataType = "hexBinary")]
    public byte[] SecureMessageId;

    [XmlElement(DataType = "hexBinary")]
    public byte[] Data;
  }

  #endregion
}
