/*
 * Result of reading a swiped card, from Ok to specific read errors.
 */
using System.Xml.Serialization;
namespace Midaria.OpiCom.Opi
{
	public enum SwipeCardStatus
	{
		Ok,
		OkCleaned,
		NoDataError,
		NoStartSentinelError,
		NoEndSentinelError,
		LrcError,
		ParityError
	}
}
