/*
 * Pinpad error codes with explicit values grouped by hundreds: 1xx for card insertion and the
 * reader, 2xx for MOP matching, 3xx for Ctap, 4xx for Ck, then 999 for an unknown error and 1000
 * for NotSet.
 */
using System.Xml.Serialization;
namespace Midaria.OpiCom.Opi
{
	[XmlType(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
	public enum PinpadErrorCodes
	{
		/// <summary>
		/// NoError is zero, so an unset field reads as NoError, not NotSet.
		/// </summary>
		NoError = 0,
		ChPressedStop = 101,
		UVMCancelledWaitingOnCard = 104,
		NoCommWithCardreader = 105,
		CardreaderReportedError = 106,
		MidariaPosDetectedTimeoutCardInsertion = 108,
		CardPartiallyStuck = 109,
		CardFullyStuck = 110,
		NoMopForInsertedCard = 201,
		MismatchMops = 202,
		CtapApplicationDisabled = 301,
		/// <summary>
		/// Members are not in numeric order: 355 and 356 come before 312, so never rely on
		/// declaration order for ranges.
		/// </summary>
		CtapChStop1stPinAttempt = 311,
		CtapChStop2nd3thPinAttempt = 355,
		CtapChTimeout2nd3thPinAttempt = 356,
		CtapChTimeout1stPinAttempt = 312,
		CtapUVMCancelledDuringFirstPinEntry = 314,
		CtapChStopAmountApproval = 321,
		CtapChTimeoutAmountApproval = 322,
		CtapUVMCancelAmountApproval = 324,
		TimeoutEftTicket = 332,
		UvmAbortEftTicket = 333,
		MagstripErrorInsertRemoval = 341,
		NoMatchTrackDataCST = 345,
		CtapHostConnectionFailed = 351,
		CtapHostTimeoutReply = 353,
		CtapHostNegativeAuthorisation = 354,
		TrxReversedPrintingFailed = 358,
		TrxReversedPrintingTimeout = 359,
		CkApplicationDisabled = 401,
		CkTrxFailedBeforeAmountApproval = 402,
		CkChStopAmountApproval = 403,
		CkChTimeoutAmountApproval = 404,
		CkUVMCancelAmountApproval = 406,
		CkTrxFailedAfterAmountApproval = 408,
		CkBatchFull = 410,
		UnknownError = 999,
		NotSet = 1000
	}
}
