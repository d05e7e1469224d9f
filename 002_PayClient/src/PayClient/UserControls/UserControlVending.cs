/*
 * The Vending panel fills its product and method-of-payment combos from the configuration, exposes
 * the user's choices as read-only properties, and reports product changes and delivery results
 * back to PosControllerVending. The methods that change controls route their work through RunOnUi.
 * RunOnUi queues the work on the UI thread when called from elsewhere, so those methods can return
 * before the controls change. The delivery box stays disabled until EnableDeliveryBox, and
 * SetDeliveryBoxResult or ResetDeliveryBoxResult disables it again.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using Midaria.OpiCom.Entity;
using Midaria.OpiCom.Opi;
using PayClient.Config;
using PayClient.Controllers;
using PayClient.Forms;

namespace PayClient.UserControls
{
    /// <summary>
    /// The Vending panel: product, method of payment, open reservations, token options and
    /// results, and the delivery box. The controller reads the choices when a transaction starts
    /// and calls the Set and Reset methods from its own threads.
    /// </summary>
    public partial class UserControlVending : UserControlPos
    {
        private readonly PosControllerVending posController;
        /// <summary>
        /// Holds only the non-null configured products, so combo index i maps to products[i - 1],
        /// because index 0 is the "(none)" item.
        /// </summary>
        private readonly List<ProductRecord> products = new List<ProductRecord>();
        /// <summary>
        /// AddMethodsOfPayment fills this list in the same order as cmbMop's items, so
        /// cmbMop.SelectedIndex indexes it directly.
        /// </summary>
        private readonly List<MethodOfPayment> methodsOfPayment = new List<MethodOfPayment>();

        public UserControlVending(PosControllerVending posController)
        {
            this.posController = posController;
            InitializeComponent();

            PayClientConfig config = posController.PayClientConfiguration;
            // This placeholder makes Product return null until a real product is picked.
            cmbProduct.Items.Add("(none)");
            if (config.ProductTable != null)
            {
                foreach (ProductRecord product in config.ProductTable)
                {
                    if (product != null)
                    {
                        products.Add(product);
                        // For code "A1", name "Water" and unit price 1.5, the item reads "A1 -
                        // Water - 1.50" in a culture whose decimal separator is a point.
                        cmbProduct.Items.Add(product.ProductCode + " - " + product.ProductName + " - " + product.UnitPrice.ToString("N2", CultureInfo.CurrentCulture));
                    }
                }
            }
            cmbProduct.SelectedIndex = 0;
            // The handler is attached only after index 0 is selected, so building the panel does
            // not fire it.
            cmbProduct.SelectedIndexChanged += cmbProduct_SelectedIndexChanged;

            // When at least one method exists, this selects index 0. That fires
            // cmbMop_SelectedIndexChanged and fills txtMop; methodsOfPayment is already filled by
            // then, because each entry is added to it before its combo item.
            AdditionalTransactionOptions.AddMethodsOfPayment(cmbMop, methodsOfPayment, config);
        }

        public string MopString
        {
            // txtMop is editable, so this returns whatever is in the box, which may differ from
            // the selected table entry.
            get { return txtMop.Text; }
        }

        /// <summary>
        /// The selected reservation, or empty when none is selected.
        /// </summary>
        public string ReservationString
        {
            get { return cmbReservation.SelectedItem as string ?? ""; }
        }

        public bool RequestToken
        {
            get { return ckbRequestToken.Checked; }
        }

        public bool ValidationModePinOnly
        {
            get { return ckbValidationModePinOnly.Checked; }
        }

        public bool RequestWebToken
        {
            get { return ckbWebToken.Checked; }
        }

        public bool RequestCommunityToken
        {
            get { return ckbCommunityToken.Checked; }
        }

        public bool RequestTransactionToken
        {
            get { return ckbTransactionToken.Checked; }
        }

        public bool RequestTrackingToken
        {
            get { return ckbTrackingToken.Checked; }
        }

        /// <summary>
        /// The selected product, or null for none.
        /// </summary>
        public ProductRecord Product
        {
            // A SelectedIndex of 0 or -1 both give null.
            get { return cmbProduct.SelectedIndex > 0 ? products[cmbProduct.SelectedIndex - 1] : null; }
        }

        /// <summary>
        /// Reservations are paid with a Payment; tokens go with validity and card detection, PIN
        /// only with validity. The token results stay readable.
        /// </summary>
        public void SetControls(TransactionType transactionType)
        {
            RunOnUi(() =>
            {
                // For example, Payment enables only the reservations, while Validity disables them
                // and enables every token box and PIN-only.
                grpReservation.Enabled = transactionType == TransactionType.Payment;
                bool tokens = transactionType == TransactionType.Validity
                              || transactionType == TransactionType.CardDetection
                              || transactionType == TransactionType.CardDetectionAndPayment;
                foreach (CheckBox checkBox in new[] { ckbRequestToken, ckbWebToken, ckbCommunityToken, ckbTransactionToken, ckbTrackingToken })
                {
                    checkBox.Enabled = tokens;
                }
                ckbValidationModePinOnly.Enabled = transactionType == TransactionType.Validity;
            });
        }

        /// <summary>
        /// The terminal waits for the delivery: the buttons report the result to the controller.
        /// </summary>
        public void EnableDeliveryBox()
        {
            RunOnUi(() =>
            {
                lblDeliveryResult.Text = "Delivery requested";
                btnDeliverySuccess.Enabled = true;
                btnDeliveryFailure.Enabled = true;
            });
        }

        public void SetDeliveryBoxResult(bool success)
        {
            RunOnUi(() =>
            {
                lblDeliveryResult.Text = success ? "Delivered" : "Not delivered";
                btnDeliverySuccess.Enabled = false;
                btnDeliveryFailure.Enabled = false;
            });
        }

        public void ResetDeliveryBoxResult()
        {
            RunOnUi(() =>
            {
                lblDeliveryResult.Text = "";
                btnDeliverySuccess.Enabled = false;
                btnDeliveryFailure.Enabled = false;
            });
        }

        /// <summary>
        /// The names are taken before the list is handed to the UI thread, as the controller goes
        /// on changing it.
        /// </summary>
        public void ResetReservationList(List<Reservation> reservations)
        {
            List<string> names = new List<string>();
            foreach (Reservation reservation in reservations)
            {
                names.Add(reservation.ReservationString);
            }
            RunOnUi(() =>
            {
                cmbReservation.Items.Clear();
                // The empty first item, selected below, makes ReservationString return empty until
                // the user picks a reservation.
                cmbReservation.Items.Add("");
                foreach (string name in names)
                {
                    cmbReservation.Items.Add(name);
                }
                cmbReservation.SelectedIndex = 0;
            });
        }

        public void SetTokenResult(CardServiceResponse response)
        {
            // When either PrivateData or its TokenItems is null, the list view is only cleared.
            List<CardServiceResponseTokenItem> tokenItems = response.PrivateData == null ? null : response.PrivateData.TokenItems;
            RunOnUi(() =>
            {
                lvTokenResult.Items.Clear();
                if (tokenItems == null)
                {
                    return;
                }
                foreach (CardServiceResponseTokenItem tokenItem in tokenItems)
                {
                    lvTokenResult.Items.Add(new ListViewItem(new[]
                    {
                        tokenItem.TokenPurpose,
                        tokenItem.TokenResultCode.ToString(CultureInfo.InvariantCulture),
                        tokenItem.Token
                    }));
                }
            });
        }

        public void ResetTokenResult()
        {
            RunOnUi(() => lvTokenResult.Items.Clear());
        }

        /// <summary>
        /// BeginInvoke queues the action without waiting. Off the UI thread, callers therefore
        /// return before the controls change; on the UI thread the action runs at once.
        /// </summary>
        private void RunOnUi(MethodInvoker action)
        {
            if (InvokeRequired)
            {
                BeginInvoke(action);
            }
            else
            {
                action();
            }
        }

        private void cmbProduct_SelectedIndexChanged(object sender, EventArgs e)
        {
            ProductRecord product = Product;
            if (product != null)
            {
                // Choosing "(none)" leaves the controller's amount as it was.
                posController.SetAmount(product.UnitPrice);
            }
        }

        private void cmbMop_SelectedIndexChanged(object sender, EventArgs e)
        {
            // An index of -1 empties txtMop; otherwise the MopString at the same index is shown,
            // which the user may then edit.
            txtMop.Text = cmbMop.SelectedIndex < 0 ? "" : methodsOfPayment[cmbMop.SelectedIndex].MopString;
        }

        private void btnDeliverySuccess_Click(object sender, EventArgs e)
        {
            // The click only reports to the controller. The buttons stay enabled until
            // SetDeliveryBoxResult or ResetDeliveryBoxResult disables them.
            posController.DeliveryBox(true);
        }

        private void btnDeliveryFailure_Click(object sender, EventArgs e)
        {
            posController.DeliveryBox(false);
        }
    }
}
