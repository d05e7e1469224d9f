/*
 * Describes one sale line of a card service request: product codes, amount, optional unit, unit
 * price and quantity, a tax code and an item ID attribute.
 */
using System.Xml.Serialization;

namespace Midaria.OPI
{
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
	public class CardServiceRequestSaleItem
	{

		[System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
		public string ProductCode;

		/// <summary>
		/// Always written; UnitMeasure, UnitPrice and Quantity appear only when their Specified
		/// flags are true.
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

		/// <summary>
		/// Declared xs:positiveInteger here and xs:ID for ItemID in the schema, while both are held
		/// as strings.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(DataType = "positiveInteger")]
		public string AdditionalProductCode;

		[System.Xml.Serialization.XmlAttributeAttribute(DataType = "ID")]
		public string ItemID;


		public CardServiceRequestSaleItem()
		{
		}

	}
}
