/*
 * Service response message: extends ServiceResponseHeader with terminal, authorisation,
 * reconciliation, card circuit list, original header, offline transaction status and Flexo parts,
 * each omitted when null. Reconciliation carries per-circuit totals, each holding an
 * OpiTotalAmount. Lists are written inside named wrapper elements such as CardCircuitCollection
 * and CircuitTotals, with one child element per entry.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Midaria.OpiCom.Opi
{
    /// <summary>
    /// Root element; the attributes from ServiceResponseHeader sit on it, and CardCircuitCollection
    /// below becomes a wrapper element holding one CardCircuit element per list entry.
    /// </summary>
    [XmlType(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
    [XmlRoot (Namespace="http://www.nrf-arts.org/IXRetail/namespace", IsNullable=false)]
    public class ServiceResponse : ServiceResponseHeader
    {
        /// <remarks/>
        public ServiceResponseTerminal Terminal;

        /// <remarks/>
        public ServiceResponseAuthorisation Authorisation;

        /// <remarks/>
        public ServiceResponseReconciliation Reconciliation;

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("CardCircuit")]
        [System.Xml.Serialization.XmlArray("CardCircuitCollection")]
        public List<CardServiceCardCircuit> CardCircuitCollection;

        /// <summary>
        /// Nested header of type ServiceResponseHeader, written as its own element with the same
        /// attributes.
        /// </summary>
        public ServiceResponseHeader OriginalHeader;

        ///<remarks/>
        public OfflineTransactionStatus OfflineTransactionStatus;

        ///<remarks/>
        public ServiceRequestFlexo Flexo;
    }

    /// <summary>
    /// Offline batch counts and amounts as four int elements with no flags, so all are written, as
    /// 0 when unset.
    /// </summary>
    public class OfflineTransactionStatus
    {
        ///<remarks/>
        public int MaxBatchSize;

        ///<remarks/>
        public int FreeBatchEntries;

        ///<remarks/>
        public int MaxBatchAmount;

        ///<remarks/>
        public int FreeBatchAmount;
    }

    /// <summary>
    /// Terminal data: ID, batch and STAN attributes, with STAN a string typed as xs:integer.
    /// </summary>
    [XmlType(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
    public class ServiceResponseTerminal
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TerminalID;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TerminalBatch;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string STAN;
    }

    /// <summary>
    /// Authorisation data as attributes; TimeStamp has no flag and is always written.
    /// </summary>
    [XmlType(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
    public class ServiceResponseAuthorisation
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string AcquirerID;
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime TimeStamp;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ApprovalCode;
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string AcquirerBatch;
    }

    /// <summary>
    /// Reconciliation data: shift, clerk and status strings and the first and last transaction
    /// dates as elements; CircuitTotal is written as a CircuitTotals wrapper holding one
    /// CircuitTotal element per entry, and a null list drops the wrapper.
    /// </summary>
    [XmlType(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
    public class ServiceResponseReconciliation
    {
        /// <remarks/>
        public string ShiftNumber;

        /// <remarks/>
        public string ClerkId;

        /// <remarks/>
        public string Status;

        /// <remarks/>
        public System.DateTime FirstTransactionDate;

        /// <remarks/>
        public System.DateTime LastTransactionDate;

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("CircuitTotal")]
        [System.Xml.Serialization.XmlArray("CircuitTotals")]
        public List<ServiceResponseReconciliationCircuitTotal> CircuitTotal;
    }

    /// <summary>
    /// Totals for one card circuit: circuit and acquirer as attributes, NumberOfPayments with no
    /// flag so always written, and the amount as a nested OpiTotalAmount.
    /// </summary>
    public class ServiceResponseReconciliationCircuitTotal
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string CardCircuit;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int NumberOfPayments;

        /// <remarks/>
        public OpiTotalAmount TotalAmount;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Acquirer;
    }

    /// <summary>
    /// Total amount as element text, with payment count, payment type, acquirer and optional
    /// currency and circuit attributes.
    /// </summary>
    [XmlType(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
    public class ServiceResponseReconciliationTotalAmount
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string NumberPayments;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public PaymentType PaymentType;

        [XmlIgnore()]
        public bool CurrencySpecified;
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CurrencyCode Currency;

        /// <summary>
        /// CardCircuit is a string yet still gated by this flag: when false the attribute is
        /// dropped even if the string is set.
        /// </summary>
        [XmlIgnore()]
        public bool CardCircuitSpecified;
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string CardCircuit;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Acquirer;

        /// <remarks/>
        [System.Xml.Serialization.XmlTextAttribute()]
        public decimal Value;
    }
}
