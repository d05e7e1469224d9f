/*
 * Declares the delegates and enumerations the pay client shares. newMessageDelegate passes a
 * SessionRecord, and the two incoming delegates receive the OpiChannel involved. The enums
 * classify transactions, channels, controllers, card index actions and logged session events.
 */
using System.Windows.Forms;
using System.Net.Sockets;
using System.Xml.Serialization;
using Midaria.OPI;

namespace PayClient
{
    public delegate void newMessageDelegate(SessionRecord record);
    /// <summary> Method to handle incoming connection. </summary>
    public delegate void IncommingConnection(OpiChannel channel);

    /// <summary> Method to handle incoming OPI message. </summary>
    public delegate void IncommingMessage(OpiChannel channel, OpiHeader message);

    public enum CardIndexActions
    {
        NewRefuel,
        PrintTicket,
        StopRefueling
    }

    public enum TransactionType
    {
        Payment,
        CardDetection,
        Reservation,
        Refund,
        Cancellation,
        Validity,
        CashAdvance,
        PreAuthorisation,
        Consultation
    }

    public enum OpiChannelType
    {
        CardService,
        Service,
        Device
    }

    public enum SessionAction
    {
        /// <summary>
        /// None is the zero value, so a SessionAction left unassigned reads as None rather than as
        /// any socket or XML event.
        /// </summary>
        None,
        SocketAccept,
        SocketConnect,
        SocketDisconnect,
        SocketSend,
        SocketReceive,
        XmlError,
        XmlRequest,
        XmlResponse,
        SessionInfo,
        SessionError
    }

    public enum ControllerType 
    {
        Retail,
        PetrolIndoor,
        PetrolOutdoor,
        Vending,
    }
}
