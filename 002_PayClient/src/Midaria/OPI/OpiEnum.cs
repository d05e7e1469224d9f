/*
 * Defines the value sets used by the OPI message classes. Enums marked with XmlType are placed in
 * the IXRetail namespace when XmlSerializer handles them. By default their member names are
 * written as the XML text, so renaming a member changes the serialized form. Most members take
 * implicit values counting up from zero; TextType packs bit fields and ReasonCode fixes explicit
 * numeric codes.
 */
using System;
using System.Xml.Serialization;

namespace Midaria.OPI
{
    [XmlType(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
    public enum RequestResultType
    {
        /// <summary>
        /// Success is the zero value, so an unassigned field of this type holds Success.
        /// </summary>
        Success,
        PartialFailure,
        Failure,
        DeviceUnavailable,
        Aborted,
        TimedOut,
        FormatError,
        ParsingError,
        ValidationError,
        MissingMandatoryData,
        PrintLastTicket,
        Management,
        Loggedout,
        Busy
    }

    public enum SaleItemTypeRebateLabel
    {
        CompanyOwned,
        DealerOwned,
        ThirdPartyOwned
    }
    
    public enum SaleItemTypeSaleChannel
    {
        CompanyOwned,
        DealerOwned,
        ThirdPartyOwned
    }
    
    public enum SaleItemTypeTypeMovement
    {
        /// <summary>
        /// XmlEnum makes XmlSerializer write and read the text "0" instead of the member name
        /// Item0; the next three members map the same way to "1", "2" and "3".
        /// </summary>
        [XmlEnumAttribute("0")]
        Item0,

        [XmlEnumAttribute("1")]
        Item1,

        [XmlEnumAttribute("2")]
        Item2,

        [XmlEnumAttribute("3")]
        Item3
    }

    [XmlType(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
    public enum SendOfflineTransactionsMode
    {
        Direct,
        Schedule
    }

    /// <summary>
    /// Attribute to indicate if the decimal separator is a dot or a comma
    /// </summary>
    [XmlType(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
    public enum SeparatorType
    {
        Dot,
        Comma,
    }


    [XmlType(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
    public enum ServiceRequestType
    {
        /// <summary>
        /// None is the zero value, so an unset field of this type holds None.
        /// </summary>
        None,
        Diagnosis,
        SendOfflineTransactions,
        Reconciliation,
        ReconciliationWithClosure,
        Login,
        Logoff,
        OnlineAgent,
        RepeatLastMessage,
        ActivateTransparentMode,
        ActivateTransparentModeNoCard,
        FillingStarted,
        GetCardCircuits,
        GetOfflineTransactionStatus,
    }

    /// <summary>
    /// Text display attributes
    /// </summary> 
    [Flags]
    public enum TextType
    {
        /// <summary>
        /// Bits 0-1 select the size, and Large (3) equals Wide | High; bits 4-5 hold the alignment
        /// and bits 8-10 are independent styles. For example, Large | Center | Bold is 3 + 32 + 256
        /// = 291.
        /// </summary>
        Normal = 0,
        Wide = 1,
        High = 2,
        Large = 3,

        Right = 1 << 4,
        Center = 2 << 4,

        Bold = 1 << 8,
        Italic = 1 << 9,
        Underlined = 1 << 10,
    }

    /// <summary>
    /// Valid types of tickets to be printed
    /// </summary>
    [XmlType(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
    public enum TicketType
    {
        DccOffer,
        MerchantReceipt,
    }

    [XmlType(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
    public enum UnitOfMeasureCode
    {
        /// <summary>
        /// No XmlEnum attributes are given, so these unit codes appear in the XML exactly as the
        /// member names are spelled.
        /// </summary>
        EA,
        FOT,
        GLI,
        GLL,
        GRM,
        INH,
        KGM,
        LBR,
        LTR,
    }

    /// <summary>
    /// Attribute to indicate if single width or double width or characters must be used
    /// </summary>
    [XmlType(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
    public enum WidthType
    {
        Single,
        Double,
    }

    public enum ReasonCode : int
    {
        /// <summary>
        /// Numbers are fixed explicitly and skip some integers. Casting a skipped integer, such as
        /// 3, to this type yields a value with no name, for which Enum.IsDefined returns false.
        /// </summary>
        NoError						                    = 0,
        ExternalDeviceCommunicationError                = 1,
        AmountToLow                                     = 2,
        FillingStartedTimeout                           = 5,
        ExternalDeviceInternalError                     = 6,
        PowerFailure                                    = 8,
        CommunicationError                              = 9,
        AbortedByClient                                 = 20,
        KeyEntryTimeout                                 = 21,
        FillingCompletedTimeout                         = 22,
        HostRefusal                                     = 23,
        TransactionLost                                 = 24,
        AmountZeroNoVolume                              = 25,
        InternalError                                   = 26,
        CardRefusal                                     = 27,
        PinTryExhaustion                                = 28,
        AbortedByMerchant                               = 29,
        CardRemoved                                     = 30,
        ParameterNotUpToDate                            = 31,
        SessionLimitWithAcquirer                        = 32
    }
}
