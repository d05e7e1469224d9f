using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using Midaria.OpiCom.Utility;

namespace PayClient.Forms
{
    /// <summary>
    /// Delegate newMessageDelegate
    /// </summary>
    /// <param name="record">The record.</param>
    public delegate void newMessageDelegate(SessionRecord record);

    /// <summary>
    /// TransactionType enum
    /// </summary>
    public enum TransactionType
    {
        /// <summary>
        /// The payment
        /// </summary>
        Payment,
        /// <summary>
        /// The card detection
        /// </summary>
        CardDetection,
        /// <summary>
        /// The card detection and payment
        /// </summary>
        CardDetectionAndPayment,
        /// <summary>
        /// The reservation
        /// </summary>
        Reservation,
        /// <summary>
        /// The refund
        /// </summary>
        Refund,
        /// <summary>
        /// The cancellation
        /// </summary>
        Cancellation,
        /// <summary>
        /// The validity
        /// </summary>
        Validity,
        /// <summary>
        /// The cash advance
        /// </summary>
        CashAdvance,
        /// <summary>
        /// The pre authorisation
        /// </summary>
        PreAuthorisation,
        /// <summary>
        /// The consultation
        /// </summary>
        Consultation,
        /// <summary>
        /// The balance inquiry
        /// </summary>
        BalanceInquiry,
        /// <summary>
        /// The activate card
        /// </summary>
        ActivateCard,
        /// <summary>
        /// The load
        /// </summary>
        Load,
        /// <summary>
        /// The cancel reservation
        /// </summary>
        CancelReservation,
        /// <summary>
        /// The reservation adjustment
        /// </summary>
        ReservationAdjustment,
    }
}

namespace PayClient.Controllers
{
    /// <summary>
    /// CardIndexActions enum
    /// </summary>
    public enum CardIndexActions
    {
        /// <summary>
        /// The new refuel
        /// </summary>
        NewRefuel,
        /// <summary>
        /// The print ticket
        /// </summary>
        PrintTicket,
        /// <summary>
        /// The stop refueling
        /// </summary>
        StopRefueling,
    }
}
