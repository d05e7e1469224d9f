using System;
using System.Collections.Generic;
using System.Windows.Forms;
using PayClient.Config;

namespace PayClient.UserControls
{
    /// <summary>
    /// The optional fields of a Retail or Petrol Indoor transaction. The controller shows or hides
    /// the panels per transaction type and reads the fields when the transaction starts; hidden
    /// panels collapse because they are docked.
    /// </summary>
    public partial class AdditionalTransactionOptions : UserControl
    {
        private readonly List<MethodOfPayment> methodsOfPayment = new List<MethodOfPayment>();

        /// <summary>
        /// Offers the default and the terminal method-of-payment tables and the sample card PANs
        /// of the configuration.
        /// </summary>
        public AdditionalTransactionOptions(PayClientConfig config)
        {
            InitializeComponent();

            AddMethodsOfPayment(cmbMop, methodsOfPayment, config);

            cmbCardPan.Items.Add("");
            if (config.CardPan != null)
            {
                foreach (string cardPan in config.CardPan)
                {
                    if (!string.IsNullOrEmpty(cardPan))
                    {
                        cmbCardPan.Items.Add(cardPan);
                    }
                }
            }
        }

        /// <summary>
        /// Empties the per-transaction fields. txtMop goes back to the selected method of payment.
        /// </summary>
        public void Clear()
        {
            foreach (TextBox textBox in new[]
            {
                txtManualPan, txtManualPanExpiry, txtVoiceReferral, txtAuthorisationCode, txtStanCode,
                txtMerchantReference, txtAcquirerDiscretionaryData, txtDCCCurrency, txtToken,
                txtEp2TrxReferenceNumber, txtEp2AcqID, txtEp2CashBackAmount
            })
            {
                textBox.Clear();
            }
            foreach (CheckBox checkBox in new[]
            {
                checkBoxValidatePinOnly, ckbRequestToken, ckbReverseLast, chkbEp2Adjustment,
                chkReservationAdjustment, chkbEp2ForcedAcceptance
            })
            {
                checkBox.Checked = false;
            }
            cmbEp2Ordertype.SelectedIndex = -1;
            cmbEp2Ordertype.Text = "";
            cmbCardPan.SelectedIndex = -1;
            cmbMop_SelectedIndexChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Lists the default and then the terminal method-of-payment tables in the combo (by
        /// description, at the same index as in methodsOfPayment) and selects the first.
        /// </summary>
        internal static void AddMethodsOfPayment(ComboBox cmbMop, List<MethodOfPayment> methodsOfPayment, PayClientConfig config)
        {
            foreach (MethodOfPayment[] table in new[] { config.DefaultMopTable, config.TerminalMopTable })
            {
                foreach (MethodOfPayment methodOfPayment in table ?? new MethodOfPayment[0])
                {
                    if (methodOfPayment != null)
                    {
                        methodsOfPayment.Add(methodOfPayment);
                        cmbMop.Items.Add(methodOfPayment.Description);
                    }
                }
            }
            if (cmbMop.Items.Count > 0)
            {
                cmbMop.SelectedIndex = 0;
            }
        }

        private void cmbMop_SelectedIndexChanged(object sender, EventArgs e)
        {
            txtMop.Text = cmbMop.SelectedIndex < 0 ? "" : methodsOfPayment[cmbMop.SelectedIndex].MopString;
        }

        /// <summary>
        /// A sample card is written "PAN=expiry".
        /// </summary>
        private void cmbCardPan_SelectedIndexChanged(object sender, EventArgs e)
        {
            string cardPan = cmbCardPan.SelectedItem as string;
            if (string.IsNullOrEmpty(cardPan))
            {
                return;
            }
            string[] parts = cardPan.Split('=');
            txtManualPan.Text = parts[0];
            txtManualPanExpiry.Text = parts.Length > 1 ? parts[1] : "";
        }
    }
}
