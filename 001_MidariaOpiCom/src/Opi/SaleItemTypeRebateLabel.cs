/*
 * Ownership label for a sale item rebate.
 */
namespace Midaria.OpiCom.Opi
{
	public enum SaleItemTypeRebateLabel
	{
		CompanyOwned,
		DealerOwned,
		ThirdPartyOwned
	}
}
