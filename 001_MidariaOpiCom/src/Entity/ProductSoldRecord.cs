/*
 * Adds the quantity sold and its total amount to a product record. The copy constructor copies all
 * seven fields one by one, so a field added to either class must be added there too.
 */
namespace Midaria.OpiCom.Entity
{
    public class ProductSoldRecord : ProductRecord
    {
        public ProductSoldRecord()
        {
        }

        public ProductSoldRecord(ProductSoldRecord sold)
        {
            ProductName = sold.ProductName;
            UnitMeasure = sold.UnitMeasure;
            UnitPrice = sold.UnitPrice;
            TaxCode = sold.TaxCode;
            ProductCode = sold.ProductCode;
            Quantity = sold.Quantity;
            TotalAmount = sold.TotalAmount;
        }

        public decimal Quantity;
        public decimal TotalAmount;
    }
}
