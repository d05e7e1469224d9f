/*
 * Simulates one fuel pump as a Windows Forms control that moves through the states Idle, Claimed,
 * Nozzle and Fueling. Claim can be called from any thread: it takes an authorised amount and a
 * product list from the POS side and enables the product choice. The nozzle and tank buttons, or
 * the auto-refill timer, then step the state forward. While fuelling, a background worker moves
 * the litre counter on the UI thread until the stop button or the authorised amount ends it.
 * Returning to Idle reports the counted amount, litres and product through the outdoor POS
 * controller, unless Reset suppressed it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Midaria.OpiCom.Entity;
using Midaria.OpiCom.Opi;
using PayClient.Config;
using PayClient.Controllers;
using PayClient.Forms;

namespace PayClient.UserControls
{
	public partial class Pump : UserControl
	{
		private readonly PayClientConfig payClientConfig;
		private ProductRecord product;
		private int pumpNumber;
		private CardServiceResponseTenderTotalAmount cardServiceResponseTenderTotalAmount;
		private List<byte[]> cardIndex;
		private PosControllerPetrolOutdoor posControllerPetrolOutdoor;
		private PumpStates pumpState;
		private Boolean autoRefuel;
		/// <summary>
		/// Only Reset clears this, so that its next Idle transition sends no financial advice;
		/// SetState sets it back to true on every Idle transition.
		/// </summary>
		private bool sendAdvice = true;

		public Pump(int pumpIndex, PayClientConfig config, PosControllerPetrolOutdoor controllerPetrolOutdoor)
		{
			InitializeComponent();
			pumpNumber = pumpIndex;
			payClientConfig = config;
			
			posControllerPetrolOutdoor = controllerPetrolOutdoor;
			
			lblPump.Text = pumpNumber.ToString();
		}

		/// <summary>
		/// Rebuilt on every read. Each product code configured for this pump maps to the first
		/// ProductTable entry with that code, codes missing from the table are skipped, and a null
		/// PumpProductConfig gives an empty array.
		/// </summary>
		public ProductRecord[] SupportedProducts
		{
			get
			{
				var products = new List<ProductRecord>();
				if (payClientConfig.PumpProductConfig != null)
				{
					foreach (var productConfig in payClientConfig.PumpProductConfig)
					{
						if (productConfig.PumpNumber == pumpNumber)
						{
							foreach (var productCode in productConfig.Product)
							{
								foreach (var product in payClientConfig.ProductTable)
								{
									if (product.ProductCode == productCode)
									{
										products.Add(product);
										break;
									}
								}
							}
						}
					}
				}

				return products.ToArray();
			}
		}

		public int PumpNumber
		{
			get { return pumpNumber; }
		}

		public bool IsPumpFree
		{
			get
			{
				if (pumpState == PumpStates.Idle)
				{
					return true;
				}
				return false;
			}
		}

		public List<byte[]> CardIndex
		{
			get { return cardIndex; }
		}

		/// <summary>
		/// From a non-UI thread, the call runs again synchronously on the UI thread through Invoke,
		/// and the closure captures its result. Returns true only when the pump moved to Claimed.
		/// </summary>
		public Boolean Claim(CardServiceResponseTenderTotalAmount totalAmount, ProductRecord[] products,
		                     List<byte[]> index)
		{
			if (InvokeRequired)
			{
				var result = false;
				Invoke(new MethodInvoker(() => { result = Claim(totalAmount, products, index); }));
				return result;
			}
			else
			{
				// A pump can only be claimed while Idle and for an offered product it supports. Any
				// other claim is refused, and no field is changed.
				if (pumpState != PumpStates.Idle || !Array.Exists(SupportedProducts, s => Array.Exists(products, p => p.ProductCode == s.ProductCode)))
				{
					return false;
				}

				cardIndex = index;
				nudLiter.Value = new decimal(0);
				cardServiceResponseTenderTotalAmount = totalAmount;
				lblAuthAmount.Text = "€ " + totalAmount.Value.ToString("F2");
				// Keeps the previous selection so it can be selected again if the same product
				// name is offered; otherwise the first offered product is chosen.
				string preferreditem = null;
				if (cbbProducts.SelectedIndex >= 0)
				{
					preferreditem = cbbProducts.Items[cbbProducts.SelectedIndex] as string;
				}

				cbbProducts.Items.Clear();
				
				object nextselect = null;

				// Items follow the order of SupportedProducts, and only products that are both
				// supported here and present in the offer are listed.
				foreach (var productRecord in SupportedProducts)
				{
					foreach (var product1 in products)
					{
						if (product1.ProductCode == productRecord.ProductCode)
						{
							cbbProducts.Items.Add(product1.ProductName);
							if (product1.ProductName == preferreditem)
							{
								nextselect = cbbProducts.Items[cbbProducts.Items.Count - 1];
							}
						}
					}
				}

				if (nextselect != null)
				{
					cbbProducts.SelectedItem = nextselect;
				}
				else
				{
					// The list holds at least one product, as checked above.
					cbbProducts.SelectedItem = cbbProducts.Items[0];
				}

				SetState(PumpStates.Claimed);

				// AutoRefuel never starts the timer, so the first tick always comes after a claim.
				if (autoRefuel)
				{
					autoRefillTimer.Start();
				}
			}

			return true;
		}


		/// <summary>
		/// Applies the control changes for the target state, then records it; an unknown state
		/// throws before pumpState changes.
		/// </summary>
		private void SetState(PumpStates state)
		{
			decimal amount;
			switch (state)
			{
				case PumpStates.Idle:
					// A total that does not parse leaves amount at zero, so the advice then
					// reports zero.
					Decimal.TryParse(lblTotalAmount.Text, out amount);
					backgroundWorker.CancelAsync();
					if (sendAdvice)
					{
						posControllerPetrolOutdoor.SendFinancialAdvice(this, amount,
						                                               cardServiceResponseTenderTotalAmount.Currency,
						                                               nudLiter.Value, product);
					}

					btnNozzle.Image = PayClient.Properties.Resources.nozzleIn;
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
					// NozzleTakeoffDelay is in seconds, so 2.5 gives 2500 ms.
					timer.Interval = (int) (payClientConfig.NozzleTakeoffDelay*1000);
					cbbProducts.Enabled = true;
					timer.Enabled = true;
					lblPump.Enabled = true;
					lblAuthAmount.Enabled = true;
					lblPumpState.Enabled = true;
					Enabled = true;
					break;
				case PumpStates.Nozzle:
					btnNozzle.Image = PayClient.Properties.Resources.nozzleOut;
					cbbProducts.Enabled = false;
					btnTank.Enabled = true;
					nudLiter.Enabled = true;
					break;
				case PumpStates.Fueling:
					if (!backgroundWorker.IsBusy)
					{
						backgroundWorker.RunWorkerAsync();
						btnTank.Image = PayClient.Properties.Resources.refuelStart;
						btnNozzle.Enabled = false;
					}
					break;
				default:
					throw new ArgumentOutOfRangeException("state");
			}
			pumpState = state;
			lblPumpState.Text = state.ToString();
		}


		private void cbbProducts_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (cbbProducts.SelectedItem != null)
			{
				btnNozzle.Enabled = true;
			}
		}

		private void btnNozzle_Click(object sender, EventArgs e)
		{
			if (pumpState == PumpStates.Claimed)
			{
				timer.Enabled = false;
				// The last product whose name matches the selection wins; when none matches the
				// nozzle stays in.
				product = null;
				foreach (var productRecord in payClientConfig.ProductTable)
				{
				if (productRecord.ProductName == (string)cbbProducts.SelectedItem)
				{
					product = productRecord;
				}
				}
				if (product == null)
				{
					return;
				}
				lblLiterCost.Text = product.UnitPrice.ToString("F3");
				SetState(PumpStates.Nozzle);
			}
			else if (pumpState == PumpStates.Nozzle)
			{
				SetState(PumpStates.Idle);
			}
		}

		private void btnTank_Click(object sender, EventArgs e)
		{
			if (pumpState == PumpStates.Fueling)
			{
				backgroundWorker.CancelAsync();


				btnTank.Image = PayClient.Properties.Resources.refuelStop;
				btnNozzle.Enabled = true;
				SetState(PumpStates.Nozzle);

				// Once the counted cost reaches the authorised amount, the tank button stays
				// disabled so fuelling cannot start again. At 1.600 per litre and 20.00
				// authorised, this happens from 12.5 litres.
				if (nudLiter.Value*product.UnitPrice >= cardServiceResponseTenderTotalAmount.Value)
				{
					btnTank.Enabled = false;
				}
			}
			// Fuelling starts again only once the stopped worker has ended.
			else if (pumpState == PumpStates.Nozzle && !backgroundWorker.IsBusy)
			{
				SetState(PumpStates.Fueling);
			}
		}

		/// <summary>
		/// Returns the pump to Idle from any thread, which sends the financial advice unless Reset
		/// cleared sendAdvice.
		/// </summary>
		public void FreePump()
		{
			if (InvokeRequired)
			{
				Invoke(new MethodInvoker(() =>
				                         	{
				                         		FreePump();
				                         	}));
			}
			else
			{
				SetState(PumpStates.Idle);
			}
		}

		private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
		{
			var worker = sender as BackgroundWorker;
			if (worker != null)
				while (!worker.CancellationPending)
				{
					// Runs off the UI thread and reads no control. The maximum check and the
					// increment happen in ProgressChanged on the UI thread.
					worker.ReportProgress(1);
					Thread.Sleep(5);
				}
		}


		private void backgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			// Reports still queued when fuelling stopped are dropped: they would add volume and,
			// through the tank handler, start fuelling again.
			if (pumpState != PumpStates.Fueling || nudLiter.Value >= nudLiter.Maximum)
			{
				return;
			}
			// UpButton adds one Increment of the control and raises ValueChanged, which refreshes
			// the total.
			nudLiter.UpButton();

			if (nudLiter.Value*product.UnitPrice >= cardServiceResponseTenderTotalAmount.Value)
			{
				btnTank_Click(sender, null);
			}
		}

		private void nudLiter_ValueChanged(object sender, EventArgs e)
		{
			// The total is litres times unit price at two decimals; it needs product, which
			// btnNozzle_Click sets before fuelling can begin.
			lblTotalAmount.Text = (nudLiter.Value*product.UnitPrice).ToString("F2");
		}

		/// <summary>
		/// Stores the target amount in the timer's Tag and the takeoff delay as its interval;
		/// enabling does not start the timer, and disabling stops it at once.
		/// </summary>
		public void AutoRefuel(bool enabled, decimal amount)
		{
			autoRefuel = enabled;
			if (autoRefuel)
			{
				autoRefillTimer.Interval = (int) (payClientConfig.NozzleTakeoffDelay*1000);
				autoRefillTimer.Tag = amount;
			}
			else
			{
				autoRefillTimer.Stop();
			}
		}

		/// <summary>
		/// Drives a full simulated sale. After a claim it takes the nozzle and starts fuelling;
		/// after RefillCompleteDelay it stops, fixes the litres and returns the nozzle, which goes
		/// to Idle and sends the advice.
		/// </summary>
		private void autoRefillTimer_Tick(object sender, EventArgs e)
		{
			if (pumpState == PumpStates.Claimed)
			{
				//dit is niet optimaal maar werkt wel...

				autoRefillTimer.Stop();
				btnNozzle_Click(sender, e);
				btnTank_Click(sender, e);
				autoRefillTimer.Interval = (int) (payClientConfig.RefillCompleteDelay*1000);

				if (autoRefuel)
				{
					autoRefillTimer.Start();
				}
			}
			else if (pumpState == PumpStates.Fueling || pumpState == PumpStates.Nozzle)
			{
				autoRefillTimer.Stop();
				// Fuelling may already have stopped at the authorised amount before the delay,
				// leaving the pump in Nozzle with what it counted.
				if (pumpState == PumpStates.Fueling)
				{
					btnTank_Click(sender, e);
					// Sets the litres so the total equals the stored amount: 20.00 at 1.600 per
					// litre gives 12.5.
					nudLiter.Value = (decimal) autoRefillTimer.Tag/product.UnitPrice;
				}
				btnNozzle_Click(sender, e);
				autoRefillTimer.Interval = (int) (payClientConfig.NozzleTakeoffDelay*1000);

				if (autoRefuel)
				{
					autoRefillTimer.Start();
				}
			}
		}

		private enum PumpStates
		{
			Idle,
			Claimed,
			Nozzle,
			Fueling
		}

		private void toolStripMenuItemFreePump_Click(object sender, EventArgs e)
		{
			if (product == null)
			{
				// Gives the Idle transition a product, if none is set yet, and a fresh EUR total
				// amount to report.
				product = new ProductRecord("DemoProduct", UnitOfMeasureCode.LTR, (decimal) 1.45, 2, 666);
			}
			cardServiceResponseTenderTotalAmount = new CardServiceResponseTenderTotalAmount() { Currency = CurrencyCode.EUR};
			SetState(PumpStates.Idle);
		}

		private void toolStripMenuItemClaim_Click(object sender, EventArgs e)
		{
			// Demo claim with a default total amount and a single new 20-byte card index; it is
			// refused unless this pump supports the demo product.
			var cardServiceResponseTenderTotalAmount = new CardServiceResponseTenderTotalAmount();
			ProductRecord[] productRecords = new[]
				                                 {
					                                 new ProductRecord("DemoProduct", UnitOfMeasureCode.LTR,
					                                                   (decimal) 6.66, 2, 666)
				                                 };
			var cardIndex = new List<byte[]>();
			cardIndex.Add(new byte[20]);
			Claim(cardServiceResponseTenderTotalAmount, productRecords, cardIndex);
		}

		private void toolStripMenuItemTakeNozzle_Click(object sender, EventArgs e)
		{
			posControllerPetrolOutdoor.SendFillingStarted(this, true);
		}

		private void resetToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Skips the advice for this Idle transition only, then clears the displays and asks
			// the controller to drop this pump's transaction.
			sendAdvice = false;
			SetState(PumpStates.Idle);
			nudLiter.Value = new decimal(0);
			lblLiterCost.Text = "0,000";
			lblAuthAmount.Text = "€ 0,00";
			posControllerPetrolOutdoor.RemoveTransaction(this);
		}
	}
}
