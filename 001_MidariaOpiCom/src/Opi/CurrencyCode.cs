/*
 * Currencies whose explicit values are the matching ISO 4217 numeric codes, so casting to int
 * yields, for example, 978 for EUR and 840 for USD. XmlSerializer writes the member name, so these
 * numbers matter only when a value is cast.
 */
using System.Xml.Serialization;
namespace Midaria.OpiCom.Opi
{
	[XmlType(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
	public enum CurrencyCode
	{
		JPY = 392,
		KRW = 410,
		TRL = 792,
		AED = 784,
		ARS = 32,
		AUD = 36,
		BAM = 977,
		BGL = 100,
		BGN = 975,
		BRL = 986,
		BEF = 56,
		CAD = 124,
		CHF = 756,
		CNY = 156,
		CYP = 196,
		CZK = 203,
		DKK = 208,
		EEK = 233,
		EUR = 978,
		GBP = 826,
		HKD = 344,
		HRK = 191,
		HUF = 348,
		IDR = 360,
		ILS = 376,
		INR = 356,
		ISK = 352,
		LTL = 440,
		LVL = 428,
		MKD = 807,
		MTL = 470,
		MXN = 484,
		MXV = 979,
		MYR = 458,
		NOK = 578,
		NZD = 554,
		PLN = 985,
		ROL = 642,
		RUB = 643,
		RUR = 810,
		SAR = 682,
		SEK = 752,
		SGD = 702,
		SIT = 705,
		SKK = 703,
		THB = 764,
		USD = 840,
		YUM = 891,
		ZAR = 710,
		KWD = 414,
		TRY = 949
	}
}
