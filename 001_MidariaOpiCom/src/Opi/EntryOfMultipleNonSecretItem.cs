/*
 * Non-secret items a customer can be asked to enter, such as mileage.
 */
namespace Midaria.OpiCom.Opi
{
	public enum EntryOfMultipleNonSecretItem
	{
		StopOk,
		PumpNumber,
		Mileage,
		DriverCode,
		VehicleCode,
		AdditionalInfo,
		ClientReference,
		ClientMessage,
		DriverVehicleCode,
		ReplacementCar,
		CarRegistrationNumber
	}
}
