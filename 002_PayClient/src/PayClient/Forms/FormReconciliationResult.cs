/*
 * Fills the reconciliation dialog in its constructor: header labels first, then one list row per
 * non-null circuit total. Dates and numbers use the current culture.
 */
using System.Globalization;
using System.Windows.Forms;
using Midaria.OpiCom.Opi;

namespace PayClient.Forms
{
    /// <summary>
    /// Shows the totals of a successful reconciliation. A missing reconciliation, circuit list or
    /// amount leaves the fields empty.
    /// </summary>
    public partial class FormReconciliationResult : Form
    {
        public FormReconciliationResult(ServiceResponseReconciliation reconciliation)
        {
            InitializeComponent();

            // A null reconciliation returns right after InitializeComponent, so the dialog still
            // opens with empty labels and an empty list.
            if (reconciliation == null)
            {
                return;
            }
            lblShiftNumberValue.Text = reconciliation.ShiftNumber;
            lblClerkIdValue.Text = reconciliation.ClerkId;
            lblStatusValue.Text = reconciliation.Status;
            lblFirstTransactionValue.Text = reconciliation.FirstTransactionDate.ToString("G", CultureInfo.CurrentCulture);
            lblLastTransactionValue.Text = reconciliation.LastTransactionDate.ToString("G", CultureInfo.CurrentCulture);

            // The header labels are already filled, so a null circuit list leaves only the list
            // view empty.
            if (reconciliation.CircuitTotal == null)
            {
                return;
            }
            foreach (ServiceResponseReconciliationCircuitTotal total in reconciliation.CircuitTotal)
            {
                // Null entries are skipped rather than shown as blank rows.
                if (total == null)
                {
                    continue;
                }
                string amount = "";
                string currency = "";
                if (total.TotalAmount != null)
                {
                    // "N" groups digits and uses the culture's default decimals, e.g. 1234.5 shows
                    // as 1,234.50 under en-US.
                    amount = total.TotalAmount.Value.ToString("N", CultureInfo.CurrentCulture);
                    // The currency code is shown only when CurrencyCodeSpecified is true;
                    // otherwise the column stays blank.
                    currency = total.TotalAmount.CurrencyCodeSpecified ? total.TotalAmount.CurrencyCode.ToString() : "";
                }
                lvCircuitTotals.Items.Add(new ListViewItem(new[]
                {
                    total.CardCircuit,
                    total.Acquirer,
                    total.NumberOfPayments.ToString(CultureInfo.CurrentCulture),
                    amount,
                    currency
                }));
            }
        }
    }
}
