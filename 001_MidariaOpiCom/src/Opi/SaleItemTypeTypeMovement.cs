/*
 * Movement type, written to XML as the digits "0" to "3".
 */
using System.Xml.Serialization;
namespace Midaria.OpiCom.Opi
{
	public enum SaleItemTypeTypeMovement
	{
		[XmlEnum("0")]
		Item0,
		[XmlEnum("1")]
		Item1,
		[XmlEnum("2")]
		Item2,
		[XmlEnum("3")]
		Item3
	}
}
