/*
 * Units of measure, written to XML by their code names.
 */
using System.Xml.Serialization;
namespace Midaria.OpiCom.Opi
{
	[XmlType(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
	public enum UnitOfMeasureCode
	{
		EA,
		FOT,
		GLI,
		GLL,
		GRM,
		INH,
		KGM,
		LBR,
		LTR
	}
}
