/*
 * Device event payload: Event pairs an EventType attribute with EventData, whose single item
 * element is named after the runtime type of the object stored in it, alongside optional
 * dispenser, product, card and key data.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Midaria.OpiCom.Opi
{
    public class Event
	{
		[XmlElement]
		public EventData EventData;
		[XmlAttribute]
        public EventType EventType;
	}

    public class EventData
	{
		/// <summary>
		/// The element name follows the object's type, so a SwipeCardReaderEvent is written as a
		/// SwipeCardReaderEvent element; an object of a type not listed makes serialization fail.
		/// </summary>
		[XmlElement("SwipeCardReaderEvent", typeof(SwipeCardReaderEvent)),
		XmlElement("KeyboardWaitInputNotification", typeof(KeyboardWaitInputNotification)),
		XmlElement("TransparentMode", typeof(TransparentMode)),
		XmlElement("IcCardReaderEvent", typeof(IcCardReaderEvent)),
		XmlElement("KeyboardKeyPressEventNotification", typeof(KeyboardKeyPressEventNotification))]
		public object item;

        /// <summary>
        /// Dispenser is an integer element written only when this flag is true.
        /// </summary>
        [XmlIgnore()]
		public bool DispenserSpecified;
        /// <remarks/>
        public int Dispenser;

        /// <summary>
        /// ProductCode is gated by this flag; CardIndex below writes each byte array as its own
        /// CardIndex element in hex.
        /// </summary>
        [XmlIgnore()]
        public bool ProductCodeSpecified;
        /// <remarks/>
		public int ProductCode;

        /// <remarks/>
		public CardValueType CardIdent;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType = "hexBinary")]
        public List<byte[]> CardIndex;

        /// <summary>
        /// DualCard and Key likewise depend on their flags; KeySpecified sits after Key, which the
        /// name-based pairing allows.
        /// </summary>
        [XmlIgnore()]
        public bool DualCardSpecified;
        /// <remarks/>
		[XmlElement]
		public bool DualCard;

        /// <remarks/>
		[XmlElement]
		public Keys Key;
        [XmlIgnore()]
        public bool KeySpecified;
	}
}
