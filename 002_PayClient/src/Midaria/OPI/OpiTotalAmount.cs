/*
 * Holds a total amount as element text, with optional Currency, DCCCurrency and CashBackAmount
 * attributes. Each attribute is written only when its Specified flag is true.
 */
using System.Xml.Serialization;

namespace Midaria.OPI
{
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
	public class OpiTotalAmount
	{
		[System.Xml.Serialization.XmlAttributeAttribute("Currency")]
		public CurrencyCode CurrencyCode;

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool CurrencyCodeSpecified;

		[System.Xml.Serialization.XmlAttributeAttribute("DCCCurrency")]
		public CurrencyCode DCCCurrencyCode;

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool DCCCurrencyCodeSpecified;

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool CashBackAmountSpecified;

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public decimal CashBackAmount;

		/// <summary>
		/// E.g. Value 12.50 with only CurrencyCodeSpecified set gives element text 12.50 and a
		/// single Currency attribute.
		/// </summary>
		[System.Xml.Serialization.XmlTextAttribute()]
		public decimal Value;
	}
}
