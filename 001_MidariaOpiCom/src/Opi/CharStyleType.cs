/*
 * Character styles for printed or displayed text.
 */
using System.Xml.Serialization;
namespace Midaria.OpiCom.Opi
{
	[XmlType(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
	public enum CharStyleType
	{
		Normal,
		Bold,
		Italic,
		Underlined
	}
}
