/*
 * Service level values S and F for POS data in card service requests.
 */
using System.Xml.Serialization;
namespace Midaria.OpiCom.Opi
{
	[XmlType(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
	public enum CardServiceRequestPOSdataServiceLevel
	{
		S,
		F
	}
}
