/*
 * Input states a terminal may report, from PIN entry and amount approval to entry of individual
 * data items.
 */
namespace Midaria.OpiCom.Opi
{
	public enum InputState
	{
		PinEntryStarted,
		AmountApprovalStarted,
		InfoRequested,
		StopOk,
		Mileage,
		DriverCode,
		VehicleCode,
		AdditionalInfo,
		ClientReference,
		ClientMessage,
		DriverVehicleCode,
		ReplacementCar,
		CarRegistrationNumber,
		OfflinePinVerification
	}
}
