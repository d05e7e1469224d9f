/*
 * Holds the tender part of a card service response: total amount, authorisation, repeated
 * RestrictionCodes elements, a language and a pinpad error code attribute.
 */
using System.Xml.Serialization;

namespace Midaria.OPI
{
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
	public class CardServiceResponseTender
	{
		public CardServiceResponseTenderTotalAmount TotalAmount;

		public CardServiceResponseTenderAuthorisation Authorisation;

		[System.Xml.Serialization.XmlElementAttribute("RestrictionCodes")]
		public int[] RestrictionCodes;

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool LanguageCodeSpecified;

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public LanguageCode LanguageCode;

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string PinpadErrorCode;

		/// <summary>
		/// Write-only helper that stores the enum's numeric value with at least three digits, e.g.
		/// 7 becomes "007" and 1234 stays "1234". Only the string is serialized.
		/// </summary>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public PinpadErrorCodes PinpadErrorcode
		{
			set
			{
				this.PinpadErrorCode = string.Format("{0:D3}", (int)value);
			}
		}
	}
}
