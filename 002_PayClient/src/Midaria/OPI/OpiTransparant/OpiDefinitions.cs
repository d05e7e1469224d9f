using System;

namespace Midaria.OPI.OpiTransparant
{
	public enum InputState
	{
        /// <summary>
        /// Members after this one take implicit values 1, 2, 3 and so on; inserting a member shifts
        /// every later value.
        /// </summary>
        PinEntryStarted = 0,        //Indicates that pin entry device is ready to receive pin.s
        AmountApprovalStarted,      //Indicates that amount approval is ready to enter values.
        InfoRequested,              //Indicates that information can be entered.

        StopOk,                     //Information about the client StopOk  is available.
        Mileage,                    //Information about the client Mileage is available.
        DriverCode,                 //Information about the client DriverCode  is available.
        VehicleCode,                //Information about the client VehicleCode  is available.
        AdditionalInfo,             //Information about the client AdditionalInfo  is available.
        ClientReference,            //Information about the client ClientReference  is available.
        ClientMessage,              //Information about the client ClientMessage  is available.
        DriverVehicleCode,          //Information about the client driver and vehicle code is available.
        ReplacementCar,             //Information about replacement car is available.
        CarRegistrationNumber,      //Information about the client car registration no. is available.

        /// <summary>
        /// Has no matching EntryOfMultipleNonSecretItem member, and PumpNumber has no InputState,
        /// so the two enums' numeric values differ from Mileage onward.
        /// </summary>
        OfflinePinVerification,
    }

    /// <summary>
    /// Numbering counts attempts; None (0) means no PIN attempt is pending.
    /// </summary>
    public enum PinTry
    {
        None,                                       //No pin try status.
        First,                                      //Indicates that pin input is required for the first time.
        Next,                                       //Indicates that pin input is required for the second time.
        Last                                        //Indicates that pin input is required for the last time.
    }

    public enum Mode
    {
        Mac,
        Mab,
    }

    /// <summary>
    /// Despite the "flag" wording below, these are sequential values 0 to 10 without [Flags], so
    /// they cannot be combined with bitwise OR.
    /// </summary>
    public enum EntryOfMultipleNonSecretItem
    {
        /// <summary>
        /// The StopOk flag switches on the request for OK at the end of client approvals.
        /// </summary>
        StopOk,

        /// <summary>
        /// The PumpNumber flag switches on the request for the PumpNumber during client approvals.
        /// </summary>
        PumpNumber,

        /// <summary>
        /// The Mileage flag switches on the request for the Mileage during client approvals.
        /// </summary>
        Mileage,

        /// <summary>
        /// The DriverCode flag switches on the request for the DriverCode
        /// during client approvals.
        /// </summary>
        DriverCode,

        /// <summary>
        /// The VehicleCode flag switches on the request for the VehicleCode
        /// during client approvals.
        /// </summary>
        VehicleCode,

        /// <summary>
        /// The AdditionalInfo flag switches on the request for the AdditionalInfo
        /// during client approvals.
        /// </summary>
        AdditionalInfo,

        /// <summary>
        /// The Reference flag switches on the request for the ClientReference
        /// during client approvals.
        /// </summary>
        ClientReference,

        /// <summary>
        /// The ClientMessage flag switches on the request for the ClientMessage
        /// during client approvals.
        /// </summary>
        ClientMessage,

        /// <summary>
        /// The DriverCode and VehicleCode flag together switches on the request for
        /// both the DriverCode and VehicleCode in one screen
        /// during client approvals.
        /// </summary>
        DriverVehicleCode,

        /// <summary>
        /// The ReplacementCar flag switches on the request for YES/NO info
        /// if the vehicle is a replacement car
        /// during client approvals.
        /// </summary>
        ReplacementCar,

        /// <summary>
        /// The CarRegistrationNumber flag switches on the request for the CarRegistrationNumber
        /// if the vehicle is no replacement car.
        /// during client approvals.
        /// </summary>
        CarRegistrationNumber,
    };

	/// <summary>
	/// Implicit values 0 to 3; the order must stay fixed wherever the numeric value is stored or
	/// sent.
	/// </summary>
	public enum Algorithm
	{
        /// <summary>
        /// Select ANSI X9.8 algorithm. This includes the parity fixing and filtering.
        /// </summary>
        AnsiX98,

        /// <summary>
        /// Select the default decimalisation algorithm. This converts the encrypted data until length is reached.
        /// </summary>
        DefaultDecimalisation,

        /// <summary>
        /// Select the non-default decimalisation algorithm. This converts only FxH characters until length is reached.
        /// </summary>
        NonDefaultDecimalisation,

        /// <summary>
        /// Select the EMBA decimalisation algorithm. in case of an hex simulation the upper nibble of each bit is filtered.
        /// </summary>
        EmbaDecimalisation,
	}

    public enum Method
    {
        AnsiX98,
        AdditionWithoutCarry,
        AdditionWithCarry,
    }

    /// <summary>
    /// Although marked [Flags], these are plain codes 0 to 5: Ok is 0 and F3 (3) equals Corr |
    /// Stop, so compare with == rather than HasFlag.
    /// </summary>
    [Flags]
	public enum Keys : short
	{
        Ok			= 0,
        Corr		= 1,
        Stop		= 2,
        F3			= 3,
        F2			= 4,
        F1			= 5,
	}

	/// <summary>
	/// Values are explicit and non-contiguous, so each must be kept exactly; a new selector cannot
	/// be derived from its neighbours.
	/// </summary>
	public enum TextSelector
	{
        ApproveAmount = 9,
        ApprovePinnen = 130,
        ApproveCash = 133,
        ApproveRefund = 137,
	}

	public enum Validation
	{
        /// <summary>
        /// With AutoOK the customer skips the OK press before the confirm screen.
        /// </summary>
        AutoOK = 0,     //Automatically goes to Confirm screen
        ManualOK = 1    //Customer has to press OK to go to comfirm screen
	}

    /// <summary>
    /// Implicit values 0 to 3, in the order given.
    /// </summary>
    public enum PinPacFlag
    {
        VerifyPinOnly,                          //No PAC support. Verify pin only.
        VerifyPacOnly,                          //Only PAC support. No pin will be requested.
        SeparatePinPac,                         //Prompt cardholder separately for PIN and PAC.
        CombinedPinPac                          //Prompt cardholder for PIN+PAC in one go.
    }

    /// <summary>
    /// CashierAbort differs from Stop: both come from CORR, but CashierAbort is reported when the
    /// key is pressed outside the entry time window.
    /// </summary>
    public enum PinpadApprovalCode
    {
        Ok = 0,                     //Entry of PIN or OK                    Btn Grn
        Stop = 1,                   //Entry of STOP                         CORR
        TimeOut = 2,                //The PIN entry timeout has passed      Timeout occured Error
        Error = 3,                  //Any other failure, such as PIN PAC    Error occured Error
        CashierAbort = 4,           //Entry of CORR out of time range
        ICCRemoved = 5              //ICC card removed.

    }

    /// <summary>
    /// Only Ok and OkCleaned (0 and 1) mean a usable read; 2 and above are read errors.
    /// </summary>
    public enum SwipeCardStatus
    {
        Ok = 0,
        OkCleaned = 1,
        NoDataError = 2,
        NoStartSentinelError = 3,
        NoEndSentinelError = 4,
        LrcError = 5,
        ParityError = 6
    }

    /// <summary>
    /// The CardSlotNo identifies a card slot. 
    /// Slot 0 is the customer reader, slots 1-4 are SAM card slots
    /// </summary>
    public enum CardSlotNo
    {
        CustomerCardReader = 0,
        SAM1 = 1,
        SAM2 = 2,
        SAM3 = 3,
        SAM4 = 4
    }

    public enum CardProtocol
    {
        T0 = 0,
        T1 = 1
    }
    /// <summary>
    /// Values rise with insertion depth: physical contact (1) comes before electrical contact (2).
    /// </summary>
    public enum CardStatus
    {
        NoCardIn = 0,
        CardPhysicalIn = 1,
        CardElectricalIn = 2
    }
    public enum EnableDisableReset
    {
        Enable,
        Disable,
        Reset
    }
    public enum EnableDisable
    {
        Enable,
        Disable
    }
    public enum BuzzerCommandMode
    {
        NormalBeep = 0,
        ErrorBeep = 1,
        RequestBeep = 2,
        SuccessBeep = 3,
        FailureBeep = 4
    }
}
