/*
 * Optional shift number and clerk id, each null when unset.
 */
namespace Midaria.OpiCom.Entity
{
    public struct TransactionMetadata
    {
        public int? ShiftNumber { get; set; }
        public int? ClerkId { get; set; }
    }
}
