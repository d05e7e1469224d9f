/*
 * Maps one card circuit entry to XML. The circuit text becomes the element content, and the state,
 * display name and module become attributes.
 */
using System.Xml.Serialization;

namespace Midaria.OPI
{
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
	public class CardServiceCardCircuit
	{
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public CardServiceCardCircuitState CardCircuitState;

		/// <summary>
		/// Computed rather than stored, so the serializer writes CardCircuitState only when it
		/// differs from Accepted. The empty setter ignores whatever the serializer assigns while
		/// reading.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public bool CardCircuitStateSpecified
		{
			get
			{
				return (CardCircuitState != CardServiceCardCircuitState.Accepted) ? true : false;
			}
			set
			{
			}
		}

		[System.Xml.Serialization.XmlTextAttribute()]
		public string CardCircuit;

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string DisplayName;

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string Module;
	}
}
