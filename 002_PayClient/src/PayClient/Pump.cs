/*
 * Simulates one fuel pump as a user control that moves through Idle, Claimed, Nozzle and Fueling.
 * Claim moves an idle pump to Claimed with an authorised amount and a list of products. The nozzle
 * button fixes the product and lifts the nozzle. The tank button starts or stops a background
 * worker, which steps the litre counter until it is stopped or the cost reaches the authorised
 * amount. Going back to Idle sends a financial advice through the shared controller, unless a
 * reset suppressed it. An optional auto-refill timer calls the same click handlers to run a whole
 * cycle, and every state change goes through SetState.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Midaria.Lib;
using Midaria.OPI;

namespace PayClient
{
    public partial class Pump : UserControl
    {
        #region Members

        /// <summary>
        /// Supplies the pump-to-product mapping, the product table and the delays in seconds that
        /// the timers use.
        /// </summary>
        private PosConfig posConfig;
        /// <summary>
        /// Product fixed when the nozzle is taken. The price calculations and the advice use it; it
        /// stays null until the first nozzle takeoff or the demo free-pump menu.
        /// </summary>
        private ProductRecord product;
        private Int32 pumpNumber;
        /// <summary>
        /// Authorised amount from Claim. It caps fueling and supplies the currency for the advice.
        /// </summary>
        private CardServiceResponseTenderTotalAmount cardServiceResponseTenderTotalAmount;
        private List<byte[]> cardIndex;

        private PosControllerPetrolOutdoor posControllerPetrolOutdoor;

        /// <summary>
        /// Set by AutoRefuel; decides whether Claim and the timer tick restart autoRefillTimer.
        /// </summary>
        private bool autoRefuel;
        /// <summary>
        /// Cleared by the reset menu for exactly one Idle transition; SetState(Idle) sets it back
        /// to true.
        /// </summary>
        private bool sendAdvice = true;

        /// <summary>
        /// Starts as Idle, the first enum value, so a new pump reports itself as free.
        /// </summary>
        private PumpStates pumpState;

        private enum PumpStates
        {
            Idle,
            Claimed,
            Nozzle,
            Fueling
        }

        #endregion

        /// <summary>
        /// pumpIndex becomes the number shown on the pump label and matched against
        /// PumpProductConfig entries.
        /// </summary>
        public Pump(int pumpIndex, PosConfig config, PosControllerPetrolOutdoor controllerPetrolOutdoor)
        {
            InitializeComponent();

            pumpNumber = pumpIndex;
            posConfig = config;
            posControllerPetrolOutdoor = controllerPetrolOutdoor;

            lblPump.Text = pumpNumber.ToString();
        }

        #region Public Properties

        /// <summary>
        /// Built on each read. Every PumpProductConfig entry for this pump contributes its codes,
        /// and each code is looked up in ProductTable. Codes with no table entry are skipped, so
        /// codes {2, 5} with only 2 in the table give one record. A null config gives an empty
        /// array, and repeated entries for the same pump can add duplicates.
        /// </summary>
        public ProductRecord[] SupportedProducts
        {
            get
            {
                List<ProductRecord> supportedProductRecords = new List<ProductRecord>();

                if (posConfig.PumpProductConfig != null)
                {
                    foreach (PumpProductConfig pumpProduct in posConfig.PumpProductConfig)
                    {
                        if (pumpProduct.PumpNumber == pumpNumber)
                        {
                            foreach (int productCode in pumpProduct.Product)
                            {
                                foreach (ProductRecord product in posConfig.ProductTable)
                                {
                                    if (product.ProductCode == productCode)
                                    {
                                        supportedProductRecords.Add(product);

                                        // Only the first table record with a given code is taken.
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }

                return supportedProductRecords.ToArray();
            }
        }

        public int PumpNumber
        {
            get { return pumpNumber; }
        }

        /// <summary>
        /// Only Idle counts as free; Claimed, Nozzle and Fueling all hold the pump.
        /// </summary>
        public bool IsPumpFree
        {
            get { return pumpState == PumpStates.Idle; }
        }

        public List<byte[]> CardIndex
        {
            get { return cardIndex; }
        }

        #endregion

        /// <summary>
        /// Claims an idle pump for an authorised amount and fills the product list with the
        /// requested products this pump supports. Returns false and changes nothing if the pump is
        /// not idle, and returns false with the pump left idle if it supports none of the
        /// products. Calls from other threads are marshalled to the UI thread, and the result is
        /// passed back through the captured local.
        /// </summary>
        public bool Claim(CardServiceResponseTenderTotalAmount totalAmount, ProductRecord[] products, List<byte[]> index)
        {
            System.Windows.Forms.MethodInvoker methodInvoker;

            if (this.InvokeRequired)
            {
                bool claim = false;

                methodInvoker = delegate { claim = Claim(totalAmount, products, index); };

                this.Invoke(methodInvoker);

                return claim;
            }

            if (pumpState != PumpStates.Idle)
            {
                return false;
            }

            cardIndex = index;

            // Clears the litre count left over from the previous transaction.
            nudLiter.Value = 0;
            cardServiceResponseTenderTotalAmount = totalAmount;
            lblAuthAmount.Text = "€ " + totalAmount.Value.ToString("F2");

            // Remembers the name of the previous selection so that a new claim keeps the same
            // product if it is still offered.
            string currentItem = null;

            if (cbbProducts.SelectedIndex >= 0)
            {
                currentItem = cbbProducts.Items[cbbProducts.SelectedIndex] as String;
            }

            cbbProducts.Items.Clear();

            object selectedItem = null;

            // Items follow the order of the supported products, and a product requested twice is
            // listed twice.
            foreach (ProductRecord productRecord in this.SupportedProducts)
            {
                foreach (ProductRecord request in products)
                {
                    if (request.ProductCode == productRecord.ProductCode)
                    {
                        cbbProducts.Items.Add(request.ProductName);

                        if (request.ProductName == currentItem)
                        {
                            selectedItem = cbbProducts.Items[cbbProducts.Items.Count - 1];
                        }
                    }
                }
            }

            if (selectedItem != null)
            {
                cbbProducts.SelectedItem = selectedItem;
            }
            else if (cbbProducts.Items.Count > 0)
            {
                // Falls back to the first entry.
                cbbProducts.SelectedItem = cbbProducts.Items[0];
            }
            else
            {
                // None of the requested products is supported by the pump, so the claim is
                // declined.
                return false;
            }

            SetState(PumpStates.Claimed);

            // The interval was already set by AutoRefuel, so the first tick comes one
            // nozzle-takeoff delay after the claim.
            if (autoRefuel)
            {
                autoRefillTimer.Start();
            }

            return true;
        }

        /// <summary>
        /// Applies the control changes for the target state, then records it. Fueling returns early
        /// without recording when the worker is still busy, so callers can't assume the state
        /// changed.
        /// </summary>
        private void SetState(PumpStates state)
        {
            decimal amount;

            switch (state)
            {
                case PumpStates.Idle:
                    // Reads the displayed total back as the advice amount; if the text doesn't
                    // parse, amount is 0.
                    decimal.TryParse(lblTotalAmount.Text, out amount);

                    backgroundWorker.CancelAsync();

                    if (sendAdvice)
                    {
                        posControllerPetrolOutdoor.SendFinancialAdvice(this, amount, cardServiceResponseTenderTotalAmount.Currency,
                            nudLiter.Value, product);
                    }

                    btnNozzle.Image = Properties.Resources.nozzleIn;
                    btnNozzle.Enabled = false;
                    btnTank.Enabled = false;
                    nudLiter.Enabled = false;
                    lblPump.Enabled = false;
                    lblAuthAmount.Enabled = false;
                    lblPumpState.Enabled = false;
                    cbbProducts.Enabled = false;
                    sendAdvice = true;
                    break;

                case PumpStates.Claimed:
                    // The delay is in seconds, so 2.5 becomes 2500 ms; btnNozzle_Click switches
                    // this timer off.
                    timer.Interval = (int)(posConfig.NozzleTakeoffDelay * 1000);
                    cbbProducts.Enabled = true;
                    timer.Enabled = true;
                    lblPump.Enabled = true;
                    lblAuthAmount.Enabled = true;
                    lblPumpState.Enabled = true;
                    // Enables the whole control, which the child controls need in order to
                    // respond.
                    this.Enabled = true;
                    break;

                case PumpStates.Nozzle:
                    btnNozzle.Image = Properties.Resources.nozzleOut;
                    cbbProducts.Enabled = false;
                    btnTank.Enabled = true;
                    nudLiter.Enabled = true;
                    break;

                case PumpStates.Fueling:
                    // Does not start a second worker while the last one is still finishing its
                    // cancellation; the pump then keeps its state.
                    if (!backgroundWorker.IsBusy)
                    {
                        // Progress reports arrive on the UI thread through
                        // backgroundWorker_ProgressChanged.
                        backgroundWorker.RunWorkerAsync();

                        btnTank.Image = Properties.Resources.refuelStart;
                        btnNozzle.Enabled = false;
                    }
                    else
                    {
                        return;
                    }
                    break;

                default:
                    throw new ArgumentOutOfRangeException("state");
            }

            pumpState = state;
            lblPumpState.Text = state.ToString();
        }

        #region Gui events

        /// <summary>
        /// Enables the nozzle once a product is chosen; it never disables it.
        /// </summary>
        private void cbbProducts_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbbProducts.SelectedItem != null)
            {
                btnNozzle.Enabled = true;
            }
        }

        /// <summary>
        /// In Claimed it takes the nozzle; in Nozzle it hangs up, which goes to Idle and sends the
        /// advice. It does nothing in Idle or Fueling.
        /// </summary>
        private void btnNozzle_Click(object sender, EventArgs e)
        {
            if (pumpState == PumpStates.Claimed)
            {
                timer.Enabled = false;

                this.product = null;
                // Matches by name without breaking, so the last table entry with that name wins.
                foreach (ProductRecord item in posConfig.ProductTable)
                {
                    if (item.ProductName == (string) this.cbbProducts.SelectedItem)
                    {
                        this.product = item;
                    }
                }

                // When no table entry has the selected name, the nozzle stays in.
                if (this.product == null)
                {
                    return;
                }
                // Shows the unit price with three decimals, for example 1.459.
                lblLiterCost.Text = product.UnitPrice.ToString("F3");

                SetState(PumpStates.Nozzle);
            }
            else if (pumpState == PumpStates.Nozzle)
            {
                SetState(PumpStates.Idle);
            }
        }

        /// <summary>
        /// Toggles fueling. Stopping cancels the worker and goes back to Nozzle. If the litres
        /// already cost at least the authorised amount, the tank button stays disabled, so fueling
        /// can't resume: 10 L at 1.45 against 14.50 disables it.
        /// </summary>
        private void btnTank_Click(object sender, EventArgs e)
        {
            if (pumpState == PumpStates.Fueling)
            {
                backgroundWorker.CancelAsync();

                btnTank.Image = Properties.Resources.refuelStop;
                btnNozzle.Enabled = true;

                // SetState(Nozzle) enables the tank button again, so the limit check has to follow
                // it.
                SetState(PumpStates.Nozzle);

                if ((nudLiter.Value * this.product.UnitPrice) >= cardServiceResponseTenderTotalAmount.Value)
                {
                    btnTank.Enabled = false;
                }
            }
            else if (pumpState == PumpStates.Nozzle)
            {
                SetState(PumpStates.Fueling);
            }
        }

        #endregion

        /// <summary>
        /// Blocks until the UI thread has run the call, then frees the pump through Idle, which
        /// sends the advice.
        /// </summary>
        public void FreePump()
        {
            MethodInvoker methodInvoker = null;

            if (this.InvokeRequired)
            {
                if (methodInvoker == null)
                {
                    methodInvoker = delegate { FreePump(); };
                }

                this.Invoke(methodInvoker);

                return;
            }

            SetState(PumpStates.Idle);
        }

        #region Background Processing

        /// <summary>
        /// Runs on the worker thread and asks for a step about every 5 ms. The loop ends only on
        /// cancellation.
        /// </summary>
        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;

            if (worker != null)
            {
                while (!worker.CancellationPending)
                {
                    // Reads the control on the UI thread; stepping stops at the 10000 maximum while
                    // the loop keeps waiting for cancellation.
                    if ((bool)this.Invoke(new Func<bool>(() => nudLiter.Value < nudLiter.Maximum)))
                    {
                        // The percentage value is never read by the handler.
                        worker.ReportProgress(1);
                    }

                    System.Threading.Thread.Sleep(5);
                }
            }
        }

        /// <summary>
        /// Runs on the UI thread for each reported step.
        /// </summary>
        private void backgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Steps still queued when fueling stopped are dropped.
            if (pumpState != PumpStates.Fueling)
            {
                return;
            }

            // Raises the litre counter by one increment, which also updates the total through
            // nudLiter_ValueChanged.
            nudLiter.UpButton();

            // Stops fueling once the cost reaches the authorised amount: at 2.00 per litre and
            // 10.00 authorised, it stops at 5 litres.
            if ((nudLiter.Value * this.product.UnitPrice) >= cardServiceResponseTenderTotalAmount.Value)
            {
                btnTank_Click(sender, null);
            }
        }

        #endregion

        /// <summary>
        /// Total is litres times unit price with two decimals, so 4 × 1.459 shows 5.84.
        /// SetState(Idle) parses this text back for the advice.
        /// </summary>
        private void nudLiter_ValueChanged(object sender, EventArgs e)
        {
            lblTotalAmount.Text = (nudLiter.Value * product.UnitPrice).ToString("F2");
        }

        /// <summary>
        /// Enabling only stores the target amount in the timer Tag and sets the interval, and Claim
        /// starts the timer. Disabling stops any pending tick.
        /// </summary>
        public void AutoRefuel(bool enabled, decimal amount)
        {
            autoRefuel = enabled;

            if (autoRefuel)
            {
                autoRefillTimer.Interval = (int) (posConfig.NozzleTakeoffDelay*1000);
                autoRefillTimer.Tag = amount;
            }
            else
            {
                autoRefillTimer.Stop();
            }
        }

        /// <summary>
        /// Runs a two-tick cycle. The tick in Claimed takes the nozzle, starts fueling and waits
        /// for the refill delay. The next tick stops fueling, fixes the litres from the target
        /// amount, hangs up and sends the advice. It then waits for the next claim.
        /// </summary>
        private void autoRefillTimer_Tick(object sender, EventArgs e)
        {
            if (pumpState == PumpStates.Claimed)
            {
                autoRefillTimer.Stop();

                // If no product matches the selected name, the pump stays Claimed and the tank
                // click does nothing.
                this.btnNozzle_Click(sender, e);
                this.btnTank_Click(sender, e);

                autoRefillTimer.Interval = (int)(posConfig.RefillCompleteDelay * 1000);

                if (autoRefuel)
                {
                    autoRefillTimer.Start();
                }
            }
            else if (pumpState == PumpStates.Fueling || pumpState == PumpStates.Nozzle)
            {
                autoRefillTimer.Stop();

                // Fueling may already have stopped at the authorised amount, leaving the pump in
                // Nozzle with the litres it counted.
                if (pumpState == PumpStates.Fueling)
                {
                    btnTank_Click(sender, e);

                    // Sets the litres so the total equals the target: a target of 30 at 2.00 per
                    // litre gives 15 litres and a total of 30.00.
                    nudLiter.Value = ((decimal) autoRefillTimer.Tag)/product.UnitPrice;
                }

                // The pump is now in Nozzle, so this hangs up and goes to Idle.
                this.btnNozzle_Click(sender, e);

                autoRefillTimer.Interval = (int)(posConfig.NozzleTakeoffDelay*1000);

                if (autoRefuel)
                {
                    autoRefillTimer.Start();
                }
            }
        }

        /// <summary>
        /// Manual free: supplies a demo product if none was chosen and a new EUR amount object, so
        /// that the advice has a product and a currency.
        /// </summary>
        private void toolStripMenuItemFreePump_Click(object sender, EventArgs e)
        {
            if (product == null)
            {
                product = new ProductRecord("DemoProduct", UnitOfMeasureCode.LTR, 1.45m, 2, 666);
            }

            cardServiceResponseTenderTotalAmount = new CardServiceResponseTenderTotalAmount();
            cardServiceResponseTenderTotalAmount.Currency = CurrencyCode.EUR;

            SetState(PumpStates.Idle);
        }

        /// <summary>
        /// Demo claim with a default amount, one demo product and one 20-byte card index entry. The
        /// result is ignored, and the claim succeeds only if this pump supports a product with the
        /// demo product's code.
        /// </summary>
        private void toolStripMenuItemClaim_Click(object sender, EventArgs e)
        {
            Claim(new CardServiceResponseTenderTotalAmount(), new ProductRecord[] {new ProductRecord("DemoProduct", UnitOfMeasureCode.LTR, 6.66m, 2, 666)}, new List<byte[]> { new byte[20] });
        }

        /// <summary>
        /// Only asks the controller to send filling-started for this pump; the pump state stays as
        /// it is.
        /// </summary>
        private void toolStripMenuItemTakeNozzle_Click(object sender, EventArgs e)
        {
            posControllerPetrolOutdoor.SendFillingStarted(this, true);
        }

        /// <summary>
        /// Returns to Idle without an advice, clears the display and drops this pump's transaction
        /// from the controller.
        /// </summary>
        private void resetToolStripMenuItem_Click(object sender, EventArgs e)
        {
            sendAdvice = false;

            SetState(PumpStates.Idle);

            // Setting the value after Idle recomputes the total label through
            // nudLiter_ValueChanged.
            nudLiter.Value = 0;

            lblLiterCost.Text = "0,000";
            lblAuthAmount.Text = "€ 0,00";

            // Delete shopping record
            posControllerPetrolOutdoor.RemoveTransaction(this);
        }
    }
}
