/*
 * Holds one card's refuel state: the card index byte arrays it is matched by, its pump, stored
 * ticket lines, sold product, original-transaction key, and whether a swipe stopped refuelling.
 */
using Midaria.OpiCom.Entity;
using Midaria.OpiCom.Opi;
using PayClient.UserControls;
using System.Collections.Generic;

namespace PayClient.Controllers
{
    public class Transaction
    {
        public List<byte[]> cardIndex;
        public Pump pump;
        public OutputTextLineCollection ticketLines = new OutputTextLineCollection();
        public ProductSoldRecord productSoldRecord;
        public CardServiceRequestOriginalTransaction originalTransactionData;
        public bool stopRefueling;

        public Transaction(List<byte[]> index)
        {
            cardIndex = index;
        }
    }
}
