#region Using directives
using System.Collections.Generic;

using Midaria.OPI;
#endregion

namespace PayClient
{
	/// <summary>
	/// Transaction class to store information related to refueling actions
	/// </summary>
	public class Transaction
	{
		/// <summary>
		/// One card can carry several indexes. A match on any one of them identifies this
		/// transaction.
		/// </summary>
		public List<byte[]> cardIndex;
		/// <summary>
		/// Receipt lines kept for later collection. Empty means there is nothing to print.
		/// </summary>
		public OutputTextLineCollection ticketLines = new OutputTextLineCollection();
		public Pump pump;
		public ProductSoldRecord productSoldRecord;
		public CardServiceRequestOriginalTransaction originalTransactionData;
		/// <summary>
		/// Set by a stop swipe, so the final advice gets reason Other.
		/// </summary>
		public bool stopRefueling;
		
		public Transaction(List<byte[]> index)
		{
			cardIndex = index;
		}
	}
}
