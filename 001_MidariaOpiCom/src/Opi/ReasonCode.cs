/*
 * Reason codes with gaps: unlisted members continue from the last explicit value, so
 * KeyEntryTimeout is 21 and SessionLimitWithAcquirer is 32.
 */
namespace Midaria.OpiCom.Opi
{
	public enum ReasonCode
	{
		NoError = 0,
		ExternalDeviceCommunicationError,
		AmountToLow,
		FillingStartedTimeout = 5,
		ExternalDeviceInternalError,
		PowerFailure = 8,
		CommunicationError,
		AbortedByClient = 20,
		KeyEntryTimeout,
		FillingCompletedTimeout,
		HostRefusal,
		TransactionLost,
		AmountZeroNoVolume,
		InternalError,
		CardRefusal,
		PinTryExhaustion,
		AbortedByMerchant,
		CardRemoved,
		ParameterNotUpToDate,
		SessionLimitWithAcquirer
	}
}
