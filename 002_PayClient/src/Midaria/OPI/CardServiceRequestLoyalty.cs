/*
 * Defines the loyalty part of a card service request. It holds a loyalty card with track bytes and
 * a LoyaltyPAN attribute, an MOPrule element carrying a card PAN and circuit, an optional amount
 * and a flag attribute.
 */
using System;
using System.Xml.Serialization;

namespace Midaria.OPI
{
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
	public class CardServiceRequestLoyaltyMOPrule
	{
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string CardPAN;

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string CardCircuit;
	}

	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(CardServiceRequestLoyaltyLoyaltyCard))]
	public class CardTrack
	{
		[System.Xml.Serialization.XmlElement("Byte")]
		public byte[] Byte;
	}

	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
	public class CardServiceRequestLoyaltyLoyaltyCard : CardTrack
	{
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string LoyaltyPAN;
	}

	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
	public class CardServiceRequestLoyalty
	{
		public CardServiceRequestLoyaltyLoyaltyCard LoyaltyCard;

		public CardServiceRequestLoyaltyMOPrule MOPrule;

		/// <summary>
		/// Written only when LoyaltyAmountSpecified is true; after reading, that flag tells whether
		/// the element was present.
		/// </summary>
		public float LoyaltyAmount;

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool LoyaltyAmountSpecified;

		/// <summary>
		/// Has no Specified flag, so it is always written, as false when unset.
		/// </summary>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public bool LoyaltyFlag;
	}
}
