/*
 * Fills a list with the product table and, on OK or a double-click on the list, turns the selected
 * row plus the entered quantity into a ProductSoldRecord for the caller to read. Each row keeps
 * its ProductRecord in Tag, so the record built on OK copies values from the record rather than
 * parsing the shown text.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using Midaria.OpiCom.Entity;

namespace PayClient.Forms
{
    /// <summary>
    /// Picks one product of the product table and a quantity. ProductSelected stays null unless OK
    /// was pressed with a product selected.
    /// </summary>
    public partial class FormSelectProduct : Form
    {
        public ProductSoldRecord ProductSelected { get; private set; }

        public FormSelectProduct(ProductRecord[] productTable)
        {
            InitializeComponent();

            if (productTable == null)
            {
                return;
            }
            foreach (ProductRecord product in productTable)
            {
                if (product == null)
                {
                    continue;
                }
                // Unit prices are shown with three decimals in the current culture, but only the
                // record in Tag feeds the result.
                ListViewItem item = new ListViewItem(new[]
                {
                    product.ProductCode.ToString(CultureInfo.CurrentCulture),
                    product.ProductName,
                    product.UnitPrice.ToString("N3", CultureInfo.CurrentCulture),
                    product.UnitMeasure.ToString()
                });
                // The tag also carries TaxCode, which has no column but is copied into the sold
                // record.
                item.Tag = product;
                lvProducts.Items.Add(item);
            }
        }

        /// <summary>
        /// The total is the quantity times the unit price, rounded to cents.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // With nothing selected the dialog stays open and ProductSelected keeps its previous
            // value.
            if (lvProducts.SelectedItems.Count == 0)
            {
                return;
            }
            ProductRecord product = (ProductRecord)lvProducts.SelectedItems[0].Tag;
            ProductSelected = new ProductSoldRecord
            {
                ProductCode = product.ProductCode,
                ProductName = product.ProductName,
                UnitMeasure = product.UnitMeasure,
                UnitPrice = product.UnitPrice,
                TaxCode = product.TaxCode,
                Quantity = nudQuantity.Value,
                TotalAmount = Math.Round(nudQuantity.Value * product.UnitPrice, 2, MidpointRounding.AwayFromZero)
            };
            DialogResult = DialogResult.OK;
        }
    }
}
