/*
 * Fills the configuration form's terminal controls from the selected terminal, and runs the Flexo
 * quick-start grids, where articles are dragged from the article grid into the quick-start grid
 * with a quantity. GetCurrentSelectedTerminal reads from _payClientConfig.TerminalConfig and then
 * enables or disables printer settings from the ITS box it has just set. A drag starts in the cell
 * mouse-down handler, which packs a row into a FlexoArticles object. It ends in the drop handler,
 * which asks for a quantity, checks the running total with TotalAmountExceedsMaximum, and then
 * either merges into a row with the same name or adds a new row. The other handlers cap the number
 * of article rows, switch between article and parameter views, write the keep-transaction-fields
 * flag straight into the configuration, and dispose the designer components.
 */
using System;
using System.Windows.Forms;
using PayClient.Config;

namespace PayClient.Forms
{
    /// <summary>
    ///     WinForm for setting configuration
    /// </summary>
    public partial class FormConfig : Form
    {
        /// <summary>
        /// Apart from the header and footer padding below, this only writes to controls and does
        /// not change the configuration, so calling it again just shows the same terminal again.
        /// </summary>
        private void GetCurrentSelectedTerminal()
        {
            Config.Terminal selectedTerminal = _payClientConfig.TerminalConfig.GetSelectedTerminal();

            //General settings
            txtbTerminalName.Text = selectedTerminal.Name;

            //Midaria Settings
            txtMIDARIAPosIpAddress.Text = selectedTerminal.IpAddress;
            txtMIDARIAPosIpPort.Text = selectedTerminal.Port;
            txtDevicePort.Text = selectedTerminal.DevicePort;
            // The enum value's name becomes the combo box text, so it must match one of the
            // combo's entries to show as a selection.
            cmbActiveOpiChannelMode.Text = selectedTerminal.ChannelMode.ToString();
            // A stored port below 1 is shown as 1, for example 0 becomes 1. A NumericUpDown throws
            // if its Value is set below its Minimum. The stored Comport itself is left as it is.
            nudComPort.Value = selectedTerminal.Comport < 1 ? 1 : selectedTerminal.Comport;
            chkAbortOverCardServiceSocket.Checked = selectedTerminal.MidariaPosAbortOverCardServiceSocket;

            txtHostHttpEndPoint.Text = selectedTerminal.HostHttpEndPoint;
            txtModeHttpTerminalId.Text = selectedTerminal.ModeHttpTerminalId;

            //Actual printing
            chkbEp2.Checked = selectedTerminal.Ep2;
            chkbIts.Checked = selectedTerminal.Its;
            chkbTicketPrintLocal.Checked = selectedTerminal.Printers.TicketPrintLocal;
            chkbJournalPrinter.Checked = selectedTerminal.Printers.JournalPrinter;
            chkbJournalPrintLocal.Checked = selectedTerminal.Printers.JournalPrintLocal;
			chkbEJournalPrinter.Checked = selectedTerminal.Printers.EJournal;			
            chkbTicketPrintLocalFooter.Checked = selectedTerminal.Printers.TicketPrintLocalFooter;
            chkbTicketPrintLocalHeader.Checked = selectedTerminal.Printers.TicketPrintLocalHeader;

            // An array of fewer than five lines is padded with blank lines so the indexes 0 to 4
            // below are valid. The padding is written into the selected terminal's configuration
            // itself.
            if (selectedTerminal.Printers.TicketPrintLocalHeaderLines.Length < 5)
            {
                // Array.Resize keeps the existing elements and leaves the new slots null, which
                // the loop then fills. An array of five or more lines is not resized, and only its
                // first five lines are shown.
                Array.Resize(ref selectedTerminal.Printers.TicketPrintLocalHeaderLines, 5);

                for (int i = 0; i < selectedTerminal.Printers.TicketPrintLocalHeaderLines.Length; i++)
                {
                    // The ?? operator keeps every existing line and replaces only null entries.
                    // These are the new slots and any null already in the array.
                    selectedTerminal.Printers.TicketPrintLocalHeaderLines[i] = selectedTerminal.Printers.TicketPrintLocalHeaderLines[i] ?? new Midaria.OpiCom.Opi.PrinterTicketCustomTextLine();
                }
            }
            txtTicketPrintLocalHeaderLine1.Text = selectedTerminal.Printers.TicketPrintLocalHeaderLines[0].TextLine;
            txtTicketPrintLocalHeaderLine2.Text = selectedTerminal.Printers.TicketPrintLocalHeaderLines[1].TextLine;
            txtTicketPrintLocalHeaderLine3.Text = selectedTerminal.Printers.TicketPrintLocalHeaderLines[2].TextLine;
            txtTicketPrintLocalHeaderLine4.Text = selectedTerminal.Printers.TicketPrintLocalHeaderLines[3].TextLine;
            txtTicketPrintLocalHeaderLine5.Text = selectedTerminal.Printers.TicketPrintLocalHeaderLines[4].TextLine;

            // Only the exact, case-sensitive string "Double" ticks a box. Any other width or
            // height, including null, leaves it unticked.
            chkbTicketPrintLocalHeaderDoubleWidthLine1.Checked = (selectedTerminal.Printers.TicketPrintLocalHeaderLines[0].Width == "Double");
            chkbTicketPrintLocalHeaderDoubleWidthLine2.Checked = (selectedTerminal.Printers.TicketPrintLocalHeaderLines[1].Width == "Double");
            chkbTicketPrintLocalHeaderDoubleWidthLine3.Checked = (selectedTerminal.Printers.TicketPrintLocalHeaderLines[2].Width == "Double");
            chkbTicketPrintLocalHeaderDoubleWidthLine4.Checked = (selectedTerminal.Printers.TicketPrintLocalHeaderLines[3].Width == "Double");
            chkbTicketPrintLocalHeaderDoubleWidthLine5.Checked = (selectedTerminal.Printers.TicketPrintLocalHeaderLines[4].Width == "Double");

            chkbTicketPrintLocalHeaderDoubleHeigthLine1.Checked = (selectedTerminal.Printers.TicketPrintLocalHeaderLines[0].Height == "Double");
            chkbTicketPrintLocalHeaderDoubleHeigthLine2.Checked = (selectedTerminal.Printers.TicketPrintLocalHeaderLines[1].Height == "Double");
            chkbTicketPrintLocalHeaderDoubleHeigthLine3.Checked = (selectedTerminal.Printers.TicketPrintLocalHeaderLines[2].Height == "Double");
            chkbTicketPrintLocalHeaderDoubleHeigthLine4.Checked = (selectedTerminal.Printers.TicketPrintLocalHeaderLines[3].Height == "Double");
            chkbTicketPrintLocalHeaderDoubleHeigthLine5.Checked = (selectedTerminal.Printers.TicketPrintLocalHeaderLines[4].Height == "Double");

            // The footer lines follow the same rule as the header lines: an array of fewer than
            // five lines is padded with blank lines.
            if (selectedTerminal.Printers.TicketPrintLocalFooterLines.Length < 5)
            {
                Array.Resize(ref selectedTerminal.Printers.TicketPrintLocalFooterLines, 5);

                for (int i = 0; i < selectedTerminal.Printers.TicketPrintLocalFooterLines.Length; i++)
                {
                    selectedTerminal.Printers.TicketPrintLocalFooterLines[i] = selectedTerminal.Printers.TicketPrintLocalFooterLines[i] ?? new Midaria.OpiCom.Opi.PrinterTicketCustomTextLine();
                }
            }
            txtTicketPrintLocalFooterLine1.Text = selectedTerminal.Printers.TicketPrintLocalFooterLines[0].TextLine;
            txtTicketPrintLocalFooterLine2.Text = selectedTerminal.Printers.TicketPrintLocalFooterLines[1].TextLine;
            txtTicketPrintLocalFooterLine3.Text = selectedTerminal.Printers.TicketPrintLocalFooterLines[2].TextLine;
            txtTicketPrintLocalFooterLine4.Text = selectedTerminal.Printers.TicketPrintLocalFooterLines[3].TextLine;
            txtTicketPrintLocalFooterLine5.Text = selectedTerminal.Printers.TicketPrintLocalFooterLines[4].TextLine;

            chkbTicketPrintLocalFooterDoubleWidthLine1.Checked = (selectedTerminal.Printers.TicketPrintLocalFooterLines[0].Width == "Double");
            chkbTicketPrintLocalFooterDoubleWidthLine2.Checked = (selectedTerminal.Printers.TicketPrintLocalFooterLines[1].Width == "Double");
            chkbTicketPrintLocalFooterDoubleWidthLine3.Checked = (selectedTerminal.Printers.TicketPrintLocalFooterLines[2].Width == "Double");
            chkbTicketPrintLocalFooterDoubleWidthLine4.Checked = (selectedTerminal.Printers.TicketPrintLocalFooterLines[3].Width == "Double");
            chkbTicketPrintLocalFooterDoubleWidthLine5.Checked = (selectedTerminal.Printers.TicketPrintLocalFooterLines[4].Width == "Double");

            chkbTicketPrintLocalFooterDoubleHeigthLine1.Checked = (selectedTerminal.Printers.TicketPrintLocalFooterLines[0].Height == "Double");
            chkbTicketPrintLocalFooterDoubleHeigthLine2.Checked = (selectedTerminal.Printers.TicketPrintLocalFooterLines[1].Height == "Double");
            chkbTicketPrintLocalFooterDoubleHeigthLine3.Checked = (selectedTerminal.Printers.TicketPrintLocalFooterLines[2].Height == "Double");
            chkbTicketPrintLocalFooterDoubleHeigthLine4.Checked = (selectedTerminal.Printers.TicketPrintLocalFooterLines[3].Height == "Double");
            chkbTicketPrintLocalFooterDoubleHeigthLine5.Checked = (selectedTerminal.Printers.TicketPrintLocalFooterLines[4].Height == "Double");

            //Check ITS and set/unset printer settings enabled
            if (chkbIts.Checked)
            {
                EnablePrinterSettings();
            }
            else
            {
                DisablePrinterSettings();
            }

            // The zero-based index is shown one-based, for example index 0 gives "Terminal 1".
            grbTerminal.Text = "Terminal " + (_payClientConfig.TerminalConfig.GetSelectedTerminalIndex() + 1);

        }


        #region keepTrxFields

        private void chbKeepTrxFieldsEnabled_CheckedChanged(object sender, EventArgs e)
        {
            // The flag goes into the configuration object on every toggle, not when the form is
            // saved.
            _payClientConfig.KeepTrxFieldsEnabled = chbKeepTrxFieldsEnabled.Checked;
        }

        #endregion

        #region Flexo Quickstart

        /// <summary>
        /// This handles drops onto the quick-start grid, which accepts only FlexoArticles data
        /// built by the article grid's mouse-down handler.
        /// </summary>
        private void dgvQuickStartArticles_DragDrop(object sender, DragEventArgs e)
        {
            var dragData = e.Data.GetData(typeof(FlexoArticles)) as FlexoArticles;

            // Data of another type makes the as-cast give null. That case, and an article with any
            // field missing, ends the drop with no message.
            if (dragData == null || dragData.ArticleName == null || dragData.ArticleNumber == null || dragData.UnitPrice == null)
            {
                return;
            }

            // Open modal for quantity; closing it without OK drops nothing.
            string quantity;
            using (var articleQuantity = new FormArticleQuantity())
            {
                if (articleQuantity.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                quantity = articleQuantity.Result;
            }

            // Quantity and unit price are multiplied as decimal, so no rounding happens before the
            // limit check. For example, 3 × 12,50 gives 37,50. Commas are read as decimal points,
            // so a price stored with '.' and one stored with ',' give the same value in any culture.
            decimal totalAmount = Convert.ToInt32(quantity) * FlexoConfig.ReadUnitPrice(dragData.UnitPrice);
            // The limit is checked before the merge-or-add step, so both a merged quantity and a
            // new row are held to the same limit.
            if (TotalAmountExceedsMaximum(totalAmount))
            {
                return;
            }

            // Rows are matched on their trimmed article name only. The first match takes the whole
            // quantity, and its article number and unit price are not compared.
            for (int i = 0; i < dgvQuickStartArticles.Rows.Count; i++)
            {
                if (dgvQuickStartArticles.Rows[i].Cells[ArticleNameSubItemIndex].Value.ToString().Trim() == dragData.ArticleName.Trim())
                {
                    // The merged quantity is written back as a string, the same form a new row
                    // gets from the quantity dialog.
                    dgvQuickStartArticles.Rows[i].Cells[QuantitySubItemIndex].Value = (Convert.ToInt32(dgvQuickStartArticles.Rows[i].Cells[QuantitySubItemIndex].Value) + Convert.ToInt32(quantity)).ToString();
                    return;
                }
            }

            // The unit price goes into the grid with ',' as its decimal separator.
            // TotalAmountExceedsMaximum later reads cell 2 with its commas read as decimal points.
            dgvQuickStartArticles.Rows.Add(dragData.ArticleName, dragData.ArticleNumber, dragData.UnitPrice.Replace('.', ','), quantity);
        }

        /// <summary>
        /// Adds unit price times quantity over every quick-start row, adds the new amount, and
        /// returns true after showing a message when the sum reaches 100000.00. The limit is
        /// inclusive. For example, rows totalling 99990.00 plus 10.00 give 100000.00 and are
        /// refused, while plus 9.99 is accepted.
        /// </summary>
        private bool TotalAmountExceedsMaximum(decimal amountToAdd)
        {
            decimal currentAmount = 0;
            for (int i = 0; i < dgvQuickStartArticles.Rows.Count; i++)
            {
                currentAmount += FlexoConfig.ReadUnitPrice(dgvQuickStartArticles.Rows[i].Cells[UnitPriceSubItemIndex].Value.ToString()) * Convert.ToInt32(dgvQuickStartArticles.Rows[i].Cells[QuantitySubItemIndex].Value);
            }
            if (currentAmount + amountToAdd >= 100000.00M)
            {
                MessageBox.Show(this, @"Total Amount Exceeds the limit of € 99.999,99");
                return true;
            }
            return false;
        }

        /// <summary>
        /// A drag starts only for the left button on a data row, because the header row has
        /// RowIndex -1. The row is read from dgvFlexoArticles.
        /// </summary>
        private void dgvFlexoParameters_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && e.RowIndex >= 0)
            {
                // A row with any empty cell, such as the grid's blank new row, starts no drag.
                if (dgvFlexoArticles.Rows[e.RowIndex].Cells[ArticleNameSubItemIndex].Value != null &&
                    dgvFlexoArticles.Rows[e.RowIndex].Cells[ArticleNumberSubItemIndex].Value != null &&
                    dgvFlexoArticles.Rows[e.RowIndex].Cells[UnitPriceSubItemIndex].Value != null)
                {
                    var dragData = new FlexoArticles
                    {
                        ArticleName = dgvFlexoArticles.Rows[e.RowIndex].Cells[ArticleNameSubItemIndex].Value.ToString().Trim(),
                        ArticleNumber = dgvFlexoArticles.Rows[e.RowIndex].Cells[ArticleNumberSubItemIndex].Value.ToString().Trim(),
                        UnitPrice = dgvFlexoArticles.Rows[e.RowIndex].Cells[UnitPriceSubItemIndex].Value.ToString().Trim()
                    };


                    // The Copy effect offered here matches the one the quick-start grid sets on
                    // DragEnter, which lets the drop happen.
                    dgvFlexoArticles.DoDragDrop(dragData, DragDropEffects.Copy);
                }
            }
        }

        private void dgvQuickStartArticles_DragEnter(object sender, DragEventArgs e)
        {
            // Any dragged data is accepted here. Checking the data is left to the drop handler.
            e.Effect = DragDropEffects.Copy;
        }

        #endregion

        private void dgvFlexoArticles_UserAddedRow(object sender, DataGridViewRowEventArgs e)
        {
            // While adding is allowed, RowCount includes the blank new row, so RowCount - 1 is the
            // number of real rows. When that number reaches FlexoConfig.MaxNumberArticles, the
            // blank row is removed so no further row can be typed in.
            if (dgvFlexoArticles.RowCount - 1 >= FlexoConfig.MaxNumberArticles)
            {
                dgvFlexoArticles.AllowUserToAddRows = false;
            }
        }

        private void dgvFlexoArticles_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            // One deletion always brings the count back below the maximum, so adding is allowed
            // again without checking the count.
            dgvFlexoArticles.AllowUserToAddRows = true;
        }

        private void chkbArticles_CheckedChanged(object sender, EventArgs e)
        {
            // The check box selects which of the two Flexo views is shown: ticked shows articles,
            // unticked shows parameters.
            if (chkbArticles.Checked)
            {
                SwitchToArticles();
            }
            else
            {
                SwitchToParameters();
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Designer-created components are disposed only on an explicit Dispose, not from the
            // finalizer path. The base Form is then disposed in either case.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
