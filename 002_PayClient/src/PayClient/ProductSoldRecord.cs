/*
 * A product record extended with a sold quantity and a line total; the copy constructor takes
 * both, plus five inherited product fields.
 */
namespace PayClient
{
    public class ProductSoldRecord : ProductRecord
    {
        public decimal Quantity;
        public decimal TotalAmount;

        public ProductSoldRecord()
        { }

        /// <summary>
        /// Reads every field of the source, so the source must not be null.
        /// </summary>
        public ProductSoldRecord(ProductSoldRecord sold)
        {
            this.ProductName = sold.ProductName;
            this.UnitMeasure = sold.UnitMeasure;
            this.UnitPrice = sold.UnitPrice;
            this.TaxCode = sold.TaxCode;
            this.ProductCode = sold.ProductCode;
            this.Quantity = sold.Quantity;
            this.TotalAmount = sold.TotalAmount;
        }
    }
}
