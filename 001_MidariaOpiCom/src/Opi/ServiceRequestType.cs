/*
 * Service request kinds, from login, logoff and diagnosis to reconciliation, offline transaction
 * handling, transparent mode and status queries; None is zero, the default.
 */
using System.Xml.Serialization;
namespace Midaria.OpiCom.Opi
{
	[XmlType(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
	public enum ServiceRequestType
	{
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
		Suspend,
		GetStatus
	}
}
