/*
 * Plain data for one product: code, name, unit of measure, unit price and tax code, all as public
 * fields.
 */
using Midaria.OpiCom.Opi;

namespace Midaria.OpiCom.Entity
{
    public class ProductRecord
    {
        public int ProductCode;
        public string ProductName;
        public UnitOfMeasureCode UnitMeasure;
        public decimal UnitPrice;
        public int TaxCode;

        public ProductRecord()
        {
        }

        /// <summary>
        /// The arguments come name first and product code last, which is not the order of the
        /// fields.
        /// </summary>
        public ProductRecord(string productName, UnitOfMeasureCode unitMeasure, decimal unitprice, int taxCode, int productCode)
        {
            ProductName = productName;
            UnitMeasure = unitMeasure;
            UnitPrice = unitprice;
            TaxCode = taxCode;
            ProductCode = productCode;
        }
    }
}
