namespace Midaria.OpiCom.Opi
{
  // Element types that the pinpad commands, their responses and the device events name.
  // XmlSerializer reflects over each of them when it builds the DeviceRequest serializer;
  // nothing in the program reads their content yet, so they carry no members.

  public class PinTr { }

  public class TotalAmount { }

  public class PacBlock { }

  public class PinBlock { }

  public class PinVerificationKey { }

  public class EntryOfMultipleNonSecretPrompt { }

  public class ChangePINRequest { }

  public class IcCardReaderStatusResponse { }

  public class IcCardReaderControlResponse { }

  public class VerifyPinGeneralMethodResponse { }

  public class VerifyPinPvvMethodResponse { }

  public class VerifyPinPanMethodResponse { }

  public class VerifyPinPacMethodResponse { }

  public class GetCurrentLanguageResponse { }

  public class ApproveTransactionAmountResponse { }

  public class EntryOfMultipleNonSecretNumericDataItemsResponse { }

  public class StartTransactionResponse { }

  public class GetPinResponse { }

  public class CalculateMacResponse { }

  public class VerifyMacResponse { }

  public class EncryptDataResponse { }

  public class DecryptDataResponse { }

  public class ChangePINResponse { }

  public class ErrorResponse { }

  public class TransparentMode { }

  public class IcCardApduCommandResponse { }

  public class VerifyIccPinResponse { }

  public class SwipeCardReaderControlCommandTrackEnabled { }

  public class KeysEnabled { }

  public class SwipeCardReaderEvent { }

  public class KeyboardWaitInputNotification { }

  public class IcCardReaderEvent { }

  public class KeyboardKeyPressEventNotification { }
}
