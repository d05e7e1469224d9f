/*
 * Keeps the basket of an indoor petrol sale in a fixed array of up to 18 product records and shows
 * it in a list view below the transaction options panel. The add button opens a product picker,
 * then either merges the pick into a record with the same code or puts it in the first free slot.
 * The remove button deletes the focused row by shifting later records down. Used records always
 * fill the front of the array with nulls after them, so a list row index equals its array index.
 * After each change the list is rebuilt and the basket total is sent to the POS form.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using Midaria.OpiCom.Entity;
using Midaria.OpiCom.Opi;
using PayClient.Controllers;
using PayClient.Forms;

namespace PayClient.UserControls
{
    public partial class UserControlPetrolIndoor : UserControlPos
    {
        readonly PosControllerPetrolIndoor posController;
        private AdditionalTransactionOptions additionalTransactionOptions;
        /// <summary>
        /// Fixed capacity of 18 records. Unused slots stay null and always come after the used
        /// ones, which the add loops' break on null and the remove shift both rely on.
        /// </summary>
        ProductSoldRecord[] soldProducts = new ProductSoldRecord[18];

        /// <summary>
        /// The options panel is created after InitializeComponent and docked to the top, while the
        /// product group is docked to the bottom, so the two stack without overlapping.
        /// </summary>
        public UserControlPetrolIndoor(PosControllerPetrolIndoor posController)
        {
            this.posController = posController;
            InitializeComponent();

            additionalTransactionOptions = new AdditionalTransactionOptions(posController.PayClientConfiguration);
            additionalTransactionOptions.Dock = DockStyle.Top;

            // make sure grpProducts always shows underneath the AdditionalTransactionOptions
            grpProducts.Top = additionalTransactionOptions.Bottom;
            grpProducts.Left = Left;

            grpProducts.Dock = DockStyle.Bottom;

            Controls.Add(additionalTransactionOptions);
        }

        public override AdditionalTransactionOptions AdditionalTransactionOptions
        {
            get { return additionalTransactionOptions; }
        }

        /// <summary>
        /// Returns the live array, not a copy, so a caller sees and can change the same records the
        /// list shows.
        /// </summary>
        public ProductSoldRecord[] SoldProducts
        {
            get { return soldProducts; }
        }

        private void btnAddProduct_Click(object sender, EventArgs e)
        {
            using FormSelectProduct formSelectProduct = new FormSelectProduct(posController.PayClientConfiguration.ProductTable);
            formSelectProduct.ShowDialog();

            // Nothing is added when the picker is closed without a choice or when the chosen line
            // totals zero or less.
            if (formSelectProduct.ProductSelected != null
                     && formSelectProduct.ProductSelected.TotalAmount > 0)
            {
                int selectedIndex = 0;
                bool productAlreadyInList = false;

                // Sums the current basket, stopping at the first empty slot.
                decimal totalAmount = 0;
                foreach (ProductSoldRecord psr in SoldProducts)
                {
                    if (psr == null)
                    {
                        break;
                    }
                    totalAmount += psr.TotalAmount;
                }

                // The new total must stay below 100000.00. For example, a basket of 99950.00 plus
                // a pick of 60.00 gives 100010.00 and is refused with a message.
                if (totalAmount + formSelectProduct.ProductSelected.TotalAmount
                                            < 100000.00m)
                {
                    // selectedIndex counts records with a different code. When no match is found
                    // it ends as the number of used slots, which is the index of the first free
                    // slot.
                    foreach (ProductSoldRecord psr in SoldProducts)
                    {
                        if (psr == null)
                        {
                            break;
                        }

                        if (psr.ProductCode == formSelectProduct.ProductSelected.ProductCode)
                        {
                            // A product already in the basket is merged: its amount and quantity
                            // are added to the existing record instead of taking a new slot.
                            psr.TotalAmount += formSelectProduct.ProductSelected.TotalAmount;
                            psr.Quantity += formSelectProduct.ProductSelected.Quantity;
                            productAlreadyInList = true;
                        }
                        else
                        {
                            selectedIndex++;
                        }
                    }

                    if (!productAlreadyInList)
                    {
                        // When all 18 slots are used the product is refused with a message, but
                        // the list is still redrawn.
                        if (selectedIndex < SoldProducts.Length)
                        {
                            SoldProducts[selectedIndex] = new ProductSoldRecord(formSelectProduct.ProductSelected);
                        }
                        else
                        {
                            MessageBox.Show(this, "To many products (max=" + SoldProducts.Length + ")");
                        }
                    }
                    displayProducts();
                }
                else
                {
                    MessageBox.Show(this, "Amount Exceeds the limit of € 99.999,99");
                }
            }
        }

        /// <summary>
        /// Rebuilds every row from the array, so the list order matches the array order. It then
        /// sends the sum of all amounts to the POS form with a null currency argument.
        /// </summary>
        private void displayProducts()
        {
            decimal totalAmount = 0;
            lvProducts.Items.Clear();

            foreach (ProductSoldRecord psr in SoldProducts)
            {
                if (psr != null)
                {
                    // Columns are the code padded to three characters (7 becomes "  7"), the name,
                    // the quantity followed by " L" for litres or " x" otherwise, and the amount
                    // in the current culture's number format.
                    lvProducts.Items.Add(new ListViewItem(new string[]
                                                              {
                                                                  psr.ProductCode.ToString().PadLeft(3), psr.ProductName, 
                                                                  psr.Quantity + (psr.UnitMeasure == Midaria.OpiCom.Opi.UnitOfMeasureCode.LTR ? " L" : " x"), 
                                                                  psr.TotalAmount.ToString("N", CultureInfo.CurrentCulture)
                                                              }));
                    totalAmount += psr.TotalAmount;
                }
            }

            posController.FormPos.SetCurrencyAndAmount(null, totalAmount);
        }

        private void btnRemoveProduct_Click(object sender, EventArgs e)
        {
            // Acts only on a row that is both focused and selected.
            if (lvProducts.FocusedItem != null
                && lvProducts.FocusedItem.Selected
                && lvProducts.FocusedItem.Index < SoldProducts.Length)
            {
                int index = lvProducts.FocusedItem.Index;

                // shift all ProductSoldRecords:
                for (; index < SoldProducts.Length - 1; index++)
                {
                    // Each later record moves down one slot. Removing slot 1 of three used slots
                    // moves slot 2 to slot 1 and the null from slot 3 to slot 2, keeping the used
                    // records together at the front.
                    SoldProducts[index] = SoldProducts[index + 1];
                }
                // The loop stops at the last slot, which is cleared because its record has already
                // been copied one place down.
                SoldProducts[index] = null;

                displayProducts();
            }
        }

        private void grpProducts_Enter(object sender, EventArgs e)
        {
        }
    }
}
