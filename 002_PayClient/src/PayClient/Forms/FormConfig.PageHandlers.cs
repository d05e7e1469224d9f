/*
 * Handles the events of the configuration dialog and copies values between its controls and the
 * in-memory client configuration held in _payClientConfig. Both the terminal list and the quick
 * start item list keep a selected entry. Their navigation handlers write the visible fields back
 * into that entry, move the selection, and then reload the fields from the newly selected entry,
 * so edits survive paging. Checkbox handlers enable or disable dependent controls, and a
 * Validating handler blocks invalid printer settings. The OK handler runs validation, stores the
 * current terminal, and then hands both configuration objects on before closing with
 * DialogResult.OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using Midaria.OpiCom;
using Midaria.OpiCom.Opi.Channel;
using PayClient.Config;
using Label = System.Windows.Forms.Label;

namespace PayClient.Forms
{
    public partial class FormConfig : Form
    {
        #region Clickevents 

        /// <summary>
        /// Unchecks all service products in the list and stores the selection.
        /// </summary>
        void btnUncheckItems_Click(object sender, EventArgs e)
        {
            // BeginUpdate suspends redrawing until EndUpdate, so clearing many items repaints once
            // instead of once per item.
            clbProducts.BeginUpdate();
            for (var i = 0; i < clbProducts.Items.Count; i++)
            {
                clbProducts.SetItemChecked(i, false);
            }
            clbProducts.EndUpdate();

            // The cleared selection is persisted right away through the same StorePumpConfig call
            // that the Leave handler uses, so the result does not depend on focus leaving the
            // list.
            StorePumpConfig();
        }

        /// <summary>
        /// By leaving the listbox, the selected items will be stored.
        /// </summary>
        void clbProducts_Leave(object sender, EventArgs e)
        {
            // Leaving the list is the moment user check changes are written back, so checks made
            // and then cancelled by closing the dialog without leaving the list are not stored by
            // this path.
            StorePumpConfig();
        }
        
        private void btnOK_Click(object sender, EventArgs e)
        {
             // ValidateChildren raises Validating on the form's child controls, including
             // tabPrinters_Validating; if any handler sets e.Cancel the method returns false and
             // nothing below runs, so the dialog stays open.
             if(this.ValidateChildren())
             {
                // The terminal currently shown in the fields is stored first, so edits to it are
                // included before the terminal list is checked and saved.
                StoreCurrentSelectedTerminal();
                _payClientConfig.TerminalConfig.ValidateFirstTerminal();
                // Selection is reset to the first terminal, so the saved configuration always
                // points at index 0 regardless of which terminal was on screen.
                _payClientConfig.TerminalConfig.SelectedTerminal = 0;
                SetPayClientConfig(_payClientConfig);
                SetPosConfig(_posConfig);
                 DialogResult = DialogResult.OK;
                 Close();
             }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Setting DialogResult before Close lets the caller of ShowDialog see Cancel; no
            // configuration is written back on this path.
            DialogResult = DialogResult.Cancel;
            Close();
        }


        /// <summary>
        /// On the tabpage printers, the customers can check if it is an ITS-station.
        /// If it is an ITS-station, the printing settings will be shown.
        /// </summary>
        private void chkbITS_CheckedChanged(object sender, EventArgs e)
        {
            // The cast throws InvalidCastException if this handler is wired to anything other than
            // a CheckBox.
            var chkbox = (CheckBox)sender;
            if (chkbox.Checked) EnablePrinterSettings(); else DisablePrinterSettings();
        }

        private void DisablePrinterSettings()
        {
            // Hiding ITS settings also disables the local print group, while enabling below
            // restores only the ITS group and the printer group.
            grpbItsSettings.Visible = false;
            grpbPrinters.Enabled = false;
            grpBPrintLocalSettings.Enabled = false;
        }

        private void EnablePrinterSettings()
        {
            grpbItsSettings.Visible = true;
            grpbPrinters.Enabled = true;
        }

        /// <summary>
        /// Validate events on tab printers.
        /// </summary>
        private void tabPrinters_Validating(object sender, CancelEventArgs e)
        {
            // When ITS is checked, at least one of journal printer or e-journal must be checked,
            // otherwise validation fails with an error on the ITS checkbox.
            if ((chkbIts.Checked) && (!chkbEJournalPrinter.Checked) && (!chkbJournalPrinter.Checked))
            {
                errorProvider.SetError(chkbIts, "Enable JournalPrinter or E-Journal.");
                // Setting Cancel makes the page fail validation, which in turn makes
                // ValidateChildren in btnOK_Click return false.
                e.Cancel = true;
            }
            // The 40 character limit applies only while the custom header is enabled; for example
            // a 41 character text in any one of the five header lines marks the header checkbox
            // and cancels validation.
            if ((chkbTicketPrintLocalHeader.Checked) && ((txtTicketPrintLocalHeaderLine1.Text.Length > 40) || (txtTicketPrintLocalHeaderLine2.Text.Length > 40) || (txtTicketPrintLocalHeaderLine3.Text.Length > 40) || (txtTicketPrintLocalHeaderLine4.Text.Length > 40) || (txtTicketPrintLocalHeaderLine5.Text.Length > 40)))
            {
                errorProvider.SetError(chkbTicketPrintLocalHeader, "Maximum of 40 characters per line.");
                e.Cancel = true;
            }
            // Same 40 character rule as the header, applied to the five footer lines only while
            // the custom footer is enabled.
            if ((chkbTicketPrintLocalFooter.Checked) && ((txtTicketPrintLocalFooterLine1.Text.Length > 40) || (txtTicketPrintLocalFooterLine2.Text.Length > 40) || (txtTicketPrintLocalFooterLine3.Text.Length > 40) || (txtTicketPrintLocalFooterLine4.Text.Length > 40) || (txtTicketPrintLocalFooterLine5.Text.Length > 40)))
            {
                errorProvider.SetError(chkbTicketPrintLocalFooter, "Maximum of 40 characters per line.");
                e.Cancel = true;
            }
        }

        private void chkbJournalPrinter_CheckedChanged(object sender, EventArgs e)
        {
            var chkbox = (CheckBox)sender;
            // Both branches uncheck local journal printing, so toggling the journal printer always
            // clears that option and the user must re-check it after enabling.
            if (chkbox.Checked)
            {
                chkbJournalPrintLocal.Enabled = true;
                chkbJournalPrintLocal.Checked = false;
            }
            else
            {
                chkbJournalPrintLocal.Enabled = false;
                chkbJournalPrintLocal.Checked = false;
            }
        }

        private void chkbTicketPrintLocal_CheckedChanged(object sender, EventArgs e)
        {
            var chkbox = (CheckBox)sender;
            if (chkbox.Checked)
            {
                grpBPrintLocalSettings.Enabled = true;
            }
            else
            {
                // Unchecking local ticket printing also unchecks header and footer; if they were
                // checked, their CheckedChanged handlers run and disable their line fields.
                grpBPrintLocalSettings.Enabled = false;
                chkbTicketPrintLocalHeader.Checked = false;
                chkbTicketPrintLocalFooter.Checked = false;
            }
        }

        private void chkbTicketCustomHeader_CheckedChanged(object sender, EventArgs e)
        {
            var chkbox = (CheckBox)sender;
            // Checking enables all five header text lines together with the per-line double width
            // and double height options; unchecking disables the same fifteen controls without
            // clearing their values.
            if (chkbox.Checked)
            {
                txtTicketPrintLocalHeaderLine1.Enabled = true;
                txtTicketPrintLocalHeaderLine2.Enabled = true;
                txtTicketPrintLocalHeaderLine3.Enabled = true;
                txtTicketPrintLocalHeaderLine4.Enabled = true;
                txtTicketPrintLocalHeaderLine5.Enabled = true;
                chkbTicketPrintLocalHeaderDoubleWidthLine1.Enabled = true;
                chkbTicketPrintLocalHeaderDoubleWidthLine2.Enabled = true;
                chkbTicketPrintLocalHeaderDoubleWidthLine3.Enabled = true;
                chkbTicketPrintLocalHeaderDoubleWidthLine4.Enabled = true;
                chkbTicketPrintLocalHeaderDoubleWidthLine5.Enabled = true;
                chkbTicketPrintLocalHeaderDoubleHeigthLine1.Enabled = true;
                chkbTicketPrintLocalHeaderDoubleHeigthLine2.Enabled = true;
                chkbTicketPrintLocalHeaderDoubleHeigthLine3.Enabled = true;
                chkbTicketPrintLocalHeaderDoubleHeigthLine4.Enabled = true;
                chkbTicketPrintLocalHeaderDoubleHeigthLine5.Enabled = true;
            }
            else
            {
                txtTicketPrintLocalHeaderLine1.Enabled = false;
                txtTicketPrintLocalHeaderLine2.Enabled = false;
                txtTicketPrintLocalHeaderLine3.Enabled = false;
                txtTicketPrintLocalHeaderLine4.Enabled = false;
                txtTicketPrintLocalHeaderLine5.Enabled = false;
                chkbTicketPrintLocalHeaderDoubleWidthLine1.Enabled = false;
                chkbTicketPrintLocalHeaderDoubleWidthLine2.Enabled = false;
                chkbTicketPrintLocalHeaderDoubleWidthLine3.Enabled = false;
                chkbTicketPrintLocalHeaderDoubleWidthLine4.Enabled = false;
                chkbTicketPrintLocalHeaderDoubleWidthLine5.Enabled = false;
                chkbTicketPrintLocalHeaderDoubleHeigthLine1.Enabled = false;
                chkbTicketPrintLocalHeaderDoubleHeigthLine2.Enabled = false;
                chkbTicketPrintLocalHeaderDoubleHeigthLine3.Enabled = false;
                chkbTicketPrintLocalHeaderDoubleHeigthLine4.Enabled = false;
                chkbTicketPrintLocalHeaderDoubleHeigthLine5.Enabled = false;
            }
        }

        private void chkbTicketCustomFooter_CheckedChanged(object sender, EventArgs e)
        {
            var chkbox = (CheckBox)sender;
            // Mirrors the header handler for the five footer lines and their double width and
            // double height options.
            if (chkbox.Checked)
            {
                txtTicketPrintLocalFooterLine1.Enabled = true;
                txtTicketPrintLocalFooterLine2.Enabled = true;
                txtTicketPrintLocalFooterLine3.Enabled = true;
                txtTicketPrintLocalFooterLine4.Enabled = true;
                txtTicketPrintLocalFooterLine5.Enabled = true;
                chkbTicketPrintLocalFooterDoubleWidthLine1.Enabled = true;
                chkbTicketPrintLocalFooterDoubleWidthLine2.Enabled = true;
                chkbTicketPrintLocalFooterDoubleWidthLine3.Enabled = true;
                chkbTicketPrintLocalFooterDoubleWidthLine4.Enabled = true;
                chkbTicketPrintLocalFooterDoubleWidthLine5.Enabled = true;
                chkbTicketPrintLocalFooterDoubleHeigthLine1.Enabled = true;
                chkbTicketPrintLocalFooterDoubleHeigthLine2.Enabled = true;
                chkbTicketPrintLocalFooterDoubleHeigthLine3.Enabled = true;
                chkbTicketPrintLocalFooterDoubleHeigthLine4.Enabled = true;
                chkbTicketPrintLocalFooterDoubleHeigthLine5.Enabled = true;
            }
            else
            {
                txtTicketPrintLocalFooterLine1.Enabled = false;
                txtTicketPrintLocalFooterLine2.Enabled = false;
                txtTicketPrintLocalFooterLine3.Enabled = false;
                txtTicketPrintLocalFooterLine4.Enabled = false;
                txtTicketPrintLocalFooterLine5.Enabled = false;
                chkbTicketPrintLocalFooterDoubleWidthLine1.Enabled = false;
                chkbTicketPrintLocalFooterDoubleWidthLine2.Enabled = false;
                chkbTicketPrintLocalFooterDoubleWidthLine3.Enabled = false;
                chkbTicketPrintLocalFooterDoubleWidthLine4.Enabled = false;
                chkbTicketPrintLocalFooterDoubleWidthLine5.Enabled = false;
                chkbTicketPrintLocalFooterDoubleHeigthLine1.Enabled = false;
                chkbTicketPrintLocalFooterDoubleHeigthLine2.Enabled = false;
                chkbTicketPrintLocalFooterDoubleHeigthLine3.Enabled = false;
                chkbTicketPrintLocalFooterDoubleHeigthLine4.Enabled = false;
                chkbTicketPrintLocalFooterDoubleHeigthLine5.Enabled = false;
            }
        }

        private void btnPaperColor_Click(object sender, EventArgs e)
        {
            // The chosen colour is stored only when the dialog returns OK; cancelling keeps the
            // previous PaperColor.
            if (colorDialogPapelColor.ShowDialog() == DialogResult.OK)
            {
                _payClientConfig.PaperColor = colorDialogPapelColor.Color;
            }
        }
        #endregion

        #region ServiceArticles
        private void InitializeFlexo()
        {
            // Selection is reset before loading, so the quick start fields always open on the
            // first item.
            _payClientConfig.FlexoConfig.ResetSelectedItem();
            GetCurrentSelectedFlexoConfig();

            // The article grid is cleared before filling, so repeated calls do not append
            // duplicate rows.
            dgvFlexoArticles.Rows.Clear();
            // A null article table leaves the grid empty; null entries inside the table are
            // skipped.
            if (_payClientConfig.FlexoConfig.FlexoArticlesTable == null) return;
            foreach (var a in _payClientConfig.FlexoConfig.FlexoArticlesTable)
            {
                if (a == null) continue;
                dgvFlexoArticles.Rows.Add(a.ArticleName, a.ArticleNumber, a.UnitPrice);
            }
        }
        #endregion
        #region OpiChannelMode
        private void cmbActiveOpiChannelMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            ToggleChannelModeFields();
        }
        private void ToggleChannelModeFields()
        {
            // True only when a mode is selected and it is neither Classic nor FlatMode; for
            // example Http or ComPort disables the IP, port and device port fields, while no
            // selection or FlatMode keeps them enabled.
            var disableClassic = (cmbActiveOpiChannelMode.SelectedItem != null && cmbActiveOpiChannelMode.SelectedItem.ToString() != ChannelMode.Classic.ToString() && cmbActiveOpiChannelMode.SelectedItem.ToString() != ChannelMode.FlatMode.ToString());
            lblMIDARIAPosIpAddress.Enabled = !disableClassic;
            txtMIDARIAPosIpAddress.Enabled = !disableClassic;
            lblMIDARIAPosIpPort.Enabled = !disableClassic;
            txtMIDARIAPosIpPort.Enabled = !disableClassic;
            lblDevicePort.Enabled = !disableClassic;
            txtDevicePort.Enabled = !disableClassic;

            // The listen-on group is enabled only for Classic, or when no mode is selected.
            grbListenOn.Enabled = (cmbActiveOpiChannelMode.SelectedItem == null || cmbActiveOpiChannelMode.SelectedItem.ToString() == ChannelMode.Classic.ToString());

            // All three mode groups are hidden first so that only the group matching the selection
            // ends up visible.
            grpbxChannelModeClassic.Visible = false;
            grpbxChannelModeCom.Visible = false;
            grpbxChannelModeHttp.Visible = false;
            // With no mode selected all three conditions hold, so all three groups are shown, and
            // the Http group, brought to front last, ends up on top.
            if (cmbActiveOpiChannelMode.SelectedItem == null || cmbActiveOpiChannelMode.SelectedItem.ToString() == ChannelMode.Classic.ToString())
            {
                grpbxChannelModeClassic.Visible = true;
                grpbxChannelModeClassic.BringToFront();
            }
            if (cmbActiveOpiChannelMode.SelectedItem == null || cmbActiveOpiChannelMode.SelectedItem.ToString() == ChannelMode.ComPort.ToString())
            {
                grpbxChannelModeCom.Visible = true;
                grpbxChannelModeCom.BringToFront();
                // The COM group is moved onto the Classic group's location, so the mode groups
                // share one spot on the page.
                grpbxChannelModeCom.Location = new Point(grpbxChannelModeClassic.Location.X, grpbxChannelModeClassic.Location.Y);
            }
            if (cmbActiveOpiChannelMode.SelectedItem == null || cmbActiveOpiChannelMode.SelectedItem.ToString() == ChannelMode.Http.ToString())
            {
                grpbxChannelModeHttp.Visible = true;
                grpbxChannelModeHttp.BringToFront();
                // The HTTP group is placed at the Classic group's location for the same
                // shared-spot layout.
                grpbxChannelModeHttp.Location = new Point(grpbxChannelModeClassic.Location.X, grpbxChannelModeClassic.Location.Y);
            }
        }
        private void btnPreviousQuickStartItem_Click(object sender, EventArgs e)
        {
            // Store, move, then load: storing first keeps the edits of the item being left, and
            // loading after the move shows the new item.
            StoreCurrentSelectedFlexoConfig();
            _payClientConfig.FlexoConfig.SelectPrevious();
            GetCurrentSelectedFlexoConfig();
        }

        private void btnNextQuickStartItem_Click(object sender, EventArgs e)
        {
            StoreCurrentSelectedFlexoConfig();
            _payClientConfig.FlexoConfig.SelectNext();
            GetCurrentSelectedFlexoConfig();
        }

        private void StoreCurrentSelectedFlexoConfig()
        {
            // Assumes an item is selected; GetSelectedItem returning null would fail on the first
            // assignment below.
            var flexoConfig = _payClientConfig.FlexoConfig.GetSelectedItem();
            flexoConfig.FlexoItemName = txtbQuickStartItemName.Text;
            flexoConfig.FlexoServiceName = txtbServiceName.Text;
            flexoConfig.FlexoScriptName = txtbScriptName.Text;
            flexoConfig.MessageType = cmbMessageType.Text;
            flexoConfig.ArticlesEnabled = chkbArticles.Checked;

            // Both lists are cleared first, so only the list matching the articles checkbox
            // remains stored; if the matching grid has no rows, both stay null.
            flexoConfig.FlexoQuickStartArticles = null;
            flexoConfig.FlexoParameters = null;

            if (flexoConfig.ArticlesEnabled)
            {
                if (dgvQuickStartArticles.Rows.Count <= 0) return;
                // The array has one slot per grid row. A cell left empty is stored as empty text.
                flexoConfig.FlexoQuickStartArticles = new FlexoQuickStartArticles[dgvQuickStartArticles.Rows.Count];
                // Each grid row becomes one article whose four cells are read by their column
                // index constants and trimmed.
                for (var i = 0; i < dgvQuickStartArticles.Rows.Count; i++)
                {
                    flexoConfig.FlexoQuickStartArticles[i] = new FlexoQuickStartArticles
                    {
                        ArticleName = Convert.ToString(dgvQuickStartArticles.Rows[i].Cells[ArticleNameSubItemIndex].Value).Trim(),
                        ArticleNumber = Convert.ToString(dgvQuickStartArticles.Rows[i].Cells[ArticleNumberSubItemIndex].Value).Trim(),
                        UnitPrice = Convert.ToString(dgvQuickStartArticles.Rows[i].Cells[UnitPriceSubItemIndex].Value).Trim(),
                        Quantity = Convert.ToString(dgvQuickStartArticles.Rows[i].Cells[QuantitySubItemIndex].Value).Trim()
                    };
                }
            }
            else
            {
                if (dgvFlexoParameters.Rows.Count <= 0) return;
                flexoConfig.FlexoParameters = new FlexoParameter[dgvFlexoParameters.Rows.Count];
                // The loop stops before the last grid row, so the last array slot stays null;
                // GetCurrentSelectedFlexoConfig skips null entries when loading.
                for (var i = 0; i < dgvFlexoParameters.Rows.Count - 1; i++)
                {
                    flexoConfig.FlexoParameters[i] = new FlexoParameter
                    {
                        Key = Convert.ToString(dgvFlexoParameters.Rows[i].Cells[0].Value).Trim(),
                        Value = Convert.ToString(dgvFlexoParameters.Rows[i].Cells[1].Value).Trim()
                    };
                }
            }
        }

        private void GetCurrentSelectedFlexoConfig()
        {
            // When no item is selected the fields are left as they are.
            var flexoConfig = _payClientConfig.FlexoConfig.GetSelectedItem();
            if (flexoConfig == null) return;
            txtbQuickStartItemName.Text = flexoConfig.FlexoItemName;
            txtbServiceName.Text = flexoConfig.FlexoServiceName;
            txtbScriptName.Text = flexoConfig.FlexoScriptName;
            // An empty message type falls back to the first entry of the combo box, so the combo
            // always shows a value for such items.
            cmbMessageType.Text = flexoConfig.MessageType != "" ? flexoConfig.MessageType : cmbMessageType.Items[0].ToString();
            chkbArticles.Checked = flexoConfig.ArticlesEnabled;

            // The caption uses the zero-based index plus one, so index 0 shows as Quick Start Item
            // 1.
            grbQuickStartItems.Text = "Quick Start Item " + (_payClientConfig.FlexoConfig.GetSelectedItemIndex() + 1);
            // The articles checkbox decides which grid is shown and filled; the other grid is
            // hidden and not reloaded.
            if (flexoConfig.ArticlesEnabled)
            {
                SwitchToArticles();

                // Rows are cleared before filling; a null article list leaves the grid empty and
                // null entries are skipped.
                dgvQuickStartArticles.Rows.Clear();
                if (flexoConfig.FlexoQuickStartArticles == null) return;
                foreach (var a in flexoConfig.FlexoQuickStartArticles)
                {
                    if (a == null) continue;
                    dgvQuickStartArticles.Rows.Add(a.ArticleName, a.ArticleNumber, a.UnitPrice, a.Quantity);
                }
            }
            else
            {
                SwitchToParameters();
                // Same clear-then-fill rule for the parameter grid, so a parameter list stored
                // with a trailing null slot reloads without that slot.
                dgvFlexoParameters.Rows.Clear();
                if (flexoConfig.FlexoParameters == null) return;
                foreach (var p in flexoConfig.FlexoParameters)
                {
                    if (p == null) continue;
                    dgvFlexoParameters.Rows.Add(p.Key, p.Value);
                }
            }
        }

        private void SwitchToParameters()
        {
            grbParameters.BringToFront();
            grbParameters.Visible = true;
            // The parameters group takes the position and height of the quick start articles
            // group, so it occupies the same area when swapped in.
            grbParameters.Location = new Point(grbQuickStartArticles.Location.X, grbQuickStartArticles.Location.Y);
            grbParameters.Height = grbQuickStartArticles.Height;
            dgvFlexoParameters.Enabled = true;

            // Both article grids and their groups are hidden and disabled, so only the parameter
            // grid accepts input in this mode.
            grbQuickStartArticles.Visible = false;
            dgvQuickStartArticles.Enabled = false;
            dgvQuickStartArticles.Visible = false;

            dgvFlexoArticles.Enabled = false;
            dgvFlexoArticles.Visible = false;
            grbFlexoArticles.Visible = false;
        }

        /// <summary>
        /// Reverses SwitchToParameters by showing and enabling both article grids and hiding the
        /// parameter group.
        /// </summary>
        private void SwitchToArticles()
        {
            grbQuickStartArticles.Visible = true;
            grbQuickStartArticles.Enabled = true;
            grbQuickStartArticles.BringToFront();
            dgvQuickStartArticles.Enabled = true;
            dgvQuickStartArticles.Visible = true;

            dgvFlexoArticles.Enabled = true;
            dgvFlexoArticles.Visible = true;
            grbFlexoArticles.Visible = true;

            grbParameters.Visible = false;
            dgvFlexoParameters.Enabled = false;
        }

        private void btnResetQuickStartItems_Click(object sender, EventArgs e)
        {
            // Unlike the navigation buttons, nothing is stored first, so unsaved edits in the
            // fields are dropped and replaced by the reloaded selected item.
            _payClientConfig.FlexoConfig.ClearAll();
            GetCurrentSelectedFlexoConfig();
        }
        #endregion
        #region Terminal
        private void btnPreviousTerminal_Click(object sender, EventArgs e)
        {
            // Store, move, then load, in the same order as the quick start navigation, so the
            // terminal being left keeps its edits.
            StoreCurrentSelectedTerminal();
            _payClientConfig.TerminalConfig.SelectPrevious();
            GetCurrentSelectedTerminal();
        }

        private void btnNextTerminal_Click(object sender, EventArgs e)
        {
            StoreCurrentSelectedTerminal();
            _payClientConfig.TerminalConfig.SelectNext();
            GetCurrentSelectedTerminal();
        }

        private void btnClearAllTerminals_Click(object sender, EventArgs e)
        {
            // Nothing is stored first; the fields are refreshed from the terminal selected after
            // clearing.
            _payClientConfig.TerminalConfig.ClearAll();
            GetCurrentSelectedTerminal();
        }

        private void StoreCurrentSelectedTerminal()
        {
            var terminalConfig = _payClientConfig.TerminalConfig.GetSelectedTerminal();
            // An empty terminal name only clears the stored name and skips every other setting for
            // that terminal.
            if (String.IsNullOrEmpty(txtbTerminalName.Text))
            {
                terminalConfig.Name = "";
                return;
            }
            // The mode is parsed from the combo text; Enum.Parse throws ArgumentException if the
            // text is empty or matches no ChannelMode name.
            var channelMode = (ChannelMode)Enum.Parse(typeof(ChannelMode), cmbActiveOpiChannelMode.Text);
            switch (channelMode)
            {
                case ChannelMode.Classic:
                case ChannelMode.FlatMode:
                    // Classic and FlatMode need both IP address and port; if either is empty the
                    // method returns and the stored terminal is left unchanged, including its
                    // name.
                    if (String.IsNullOrEmpty(txtMIDARIAPosIpAddress.Text) || String.IsNullOrEmpty(txtMIDARIAPosIpPort.Text))
                        return;
                    terminalConfig.Name = txtbTerminalName.Text.Trim();
                    terminalConfig.IpAddress = txtMIDARIAPosIpAddress.Text.Trim();
                    terminalConfig.Port = txtMIDARIAPosIpPort.Text.Trim();
                    terminalConfig.DevicePort = txtDevicePort.Text.Trim();
                    // Settings of the other modes are blanked, so a terminal keeps only the
                    // connection data of its current mode.
                    terminalConfig.HostHttpEndPoint = "";
                    terminalConfig.ModeHttpTerminalId = "";
                    terminalConfig.Comport = 0;
                    break;
                case ChannelMode.Http:
                    // Http needs both endpoint and terminal id; if either is empty nothing is
                    // stored.
                    if (String.IsNullOrEmpty(txtHostHttpEndPoint.Text) || String.IsNullOrEmpty(txtModeHttpTerminalId.Text))
                        return;
                    terminalConfig.HostHttpEndPoint = txtHostHttpEndPoint.Text.Trim();
                    terminalConfig.ModeHttpTerminalId = txtModeHttpTerminalId.Text.Trim();
                    terminalConfig.Comport = 0;
                    terminalConfig.IpAddress = "";
                    terminalConfig.Port = "";
                    terminalConfig.DevicePort = "";
                    break;
                case ChannelMode.ComPort:
                    // A COM port value of 0 counts as unset and stops storing, so any nonzero port
                    // from the numeric control is accepted.
                    if ((int)nudComPort.Value == 0)
                        return;
                    terminalConfig.Comport = (int)nudComPort.Value;
                    terminalConfig.HostHttpEndPoint = "";
                    terminalConfig.ModeHttpTerminalId = "";
                    terminalConfig.IpAddress = "";
                    terminalConfig.Port = "";
                    terminalConfig.DevicePort = "";
                    break;
                default:
                    // Reached only for a parsed ChannelMode value that has no case here.
                    throw new ArgumentOutOfRangeException();
            }
            // Reached only after one of the mode branches passed its checks, so name, mode and
            // printer settings are written together.
            terminalConfig.Name = txtbTerminalName.Text.Trim();
            terminalConfig.ChannelMode = channelMode;
            terminalConfig.MidariaPosAbortOverCardServiceSocket = chkAbortOverCardServiceSocket.Checked;
            terminalConfig.Ep2 = chkbEp2.Checked;
            terminalConfig.Its = chkbIts.Checked;
            terminalConfig.Printers.TicketPrinter = chkbTicketPrinter.Checked;
            // Journal printer and e-journal are stored as true only while ITS is checked, whatever
            // their own checkboxes show.
            terminalConfig.Printers.JournalPrinter = chkbJournalPrinter.Checked && chkbIts.Checked;
            terminalConfig.Printers.EJournal = chkbEJournalPrinter.Checked && chkbIts.Checked;
            terminalConfig.Printers.TicketPrintLocal = chkbTicketPrintLocal.Checked;
            terminalConfig.Printers.JournalPrintLocal = chkbJournalPrintLocal.Checked;
            terminalConfig.Printers.TicketPrintLocalFooter = chkbTicketPrintLocal.Checked;
            terminalConfig.Printers.TicketPrintLocalHeader = chkbTicketPrintLocalHeader.Checked;
            terminalConfig.Printers.TicketPrintLocalFooter = chkbTicketPrintLocalFooter.Checked;
            // Header lines are written only while the custom header is checked; otherwise the
            // previously stored lines stay as they were. Indexes 0 to 4 assume the stored list has
            // at least five entries.
            if (chkbTicketPrintLocalHeader.Checked)
            {
                terminalConfig.Printers.TicketPrintLocalHeaderLines[0].TextLine = txtTicketPrintLocalHeaderLine1.Text;
                terminalConfig.Printers.TicketPrintLocalHeaderLines[1].TextLine = txtTicketPrintLocalHeaderLine2.Text;
                terminalConfig.Printers.TicketPrintLocalHeaderLines[2].TextLine = txtTicketPrintLocalHeaderLine3.Text;
                terminalConfig.Printers.TicketPrintLocalHeaderLines[3].TextLine = txtTicketPrintLocalHeaderLine4.Text;
                terminalConfig.Printers.TicketPrintLocalHeaderLines[4].TextLine = txtTicketPrintLocalHeaderLine5.Text;
                // A checked double width option stores the text Double, an unchecked one stores
                // null; height below follows the same rule.
                terminalConfig.Printers.TicketPrintLocalHeaderLines[0].Width = chkbTicketPrintLocalHeaderDoubleWidthLine1.Checked ? "Double" : null;
                terminalConfig.Printers.TicketPrintLocalHeaderLines[1].Width = chkbTicketPrintLocalHeaderDoubleWidthLine2.Checked ? "Double" : null;
                terminalConfig.Printers.TicketPrintLocalHeaderLines[2].Width = chkbTicketPrintLocalHeaderDoubleWidthLine3.Checked ? "Double" : null;
                terminalConfig.Printers.TicketPrintLocalHeaderLines[3].Width = chkbTicketPrintLocalHeaderDoubleWidthLine4.Checked ? "Double" : null;
                terminalConfig.Printers.TicketPrintLocalHeaderLines[4].Width = chkbTicketPrintLocalHeaderDoubleWidthLine5.Checked ? "Double" : null;
                terminalConfig.Printers.TicketPrintLocalHeaderLines[0].Height = chkbTicketPrintLocalHeaderDoubleHeigthLine1.Checked ? "Double" : null;
                terminalConfig.Printers.TicketPrintLocalHeaderLines[1].Height = chkbTicketPrintLocalHeaderDoubleHeigthLine2.Checked ? "Double" : null;
                terminalConfig.Printers.TicketPrintLocalHeaderLines[2].Height = chkbTicketPrintLocalHeaderDoubleHeigthLine3.Checked ? "Double" : null;
                terminalConfig.Printers.TicketPrintLocalHeaderLines[3].Height = chkbTicketPrintLocalHeaderDoubleHeigthLine4.Checked ? "Double" : null;
                terminalConfig.Printers.TicketPrintLocalHeaderLines[4].Height = chkbTicketPrintLocalHeaderDoubleHeigthLine5.Checked ? "Double" : null;
            }
            // Footer lines follow the header rules: written only while the custom footer is
            // checked, five entries, and Double or null for width and height.
            if (chkbTicketPrintLocalFooter.Checked)
            {
                terminalConfig.Printers.TicketPrintLocalFooterLines[0].TextLine = txtTicketPrintLocalFooterLine1.Text;
                terminalConfig.Printers.TicketPrintLocalFooterLines[1].TextLine = txtTicketPrintLocalFooterLine2.Text;
                terminalConfig.Printers.TicketPrintLocalFooterLines[2].TextLine = txtTicketPrintLocalFooterLine3.Text;
                terminalConfig.Printers.TicketPrintLocalFooterLines[3].TextLine = txtTicketPrintLocalFooterLine4.Text;
                terminalConfig.Printers.TicketPrintLocalFooterLines[4].TextLine = txtTicketPrintLocalFooterLine5.Text;
                terminalConfig.Printers.TicketPrintLocalFooterLines[0].Width = chkbTicketPrintLocalFooterDoubleWidthLine1.Checked ? "Double" : null;
                terminalConfig.Printers.TicketPrintLocalFooterLines[1].Width = chkbTicketPrintLocalFooterDoubleWidthLine2.Checked ? "Double" : null;
                terminalConfig.Printers.TicketPrintLocalFooterLines[2].Width = chkbTicketPrintLocalFooterDoubleWidthLine3.Checked ? "Double" : null;
                terminalConfig.Printers.TicketPrintLocalFooterLines[3].Width = chkbTicketPrintLocalFooterDoubleWidthLine4.Checked ? "Double" : null;
                terminalConfig.Printers.TicketPrintLocalFooterLines[4].Width = chkbTicketPrintLocalFooterDoubleWidthLine5.Checked ? "Double" : null;
                terminalConfig.Printers.TicketPrintLocalFooterLines[0].Height = chkbTicketPrintLocalFooterDoubleHeigthLine1.Checked ? "Double" : null;
                terminalConfig.Printers.TicketPrintLocalFooterLines[1].Height = chkbTicketPrintLocalFooterDoubleHeigthLine2.Checked ? "Double" : null;
                terminalConfig.Printers.TicketPrintLocalFooterLines[2].Height = chkbTicketPrintLocalFooterDoubleHeigthLine3.Checked ? "Double" : null;
                terminalConfig.Printers.TicketPrintLocalFooterLines[3].Height = chkbTicketPrintLocalFooterDoubleHeigthLine4.Checked ? "Double" : null;
                terminalConfig.Printers.TicketPrintLocalFooterLines[4].Height = chkbTicketPrintLocalFooterDoubleHeigthLine5.Checked ? "Double" : null;
            }
        }
        #endregion
    }
}
