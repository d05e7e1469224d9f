/*
 * Asks the user for one amount, a money sum or a volume in litres depending on the product's unit.
 * Typing builds the value from the right, like a till, in the big button's text. Enter or a click
 * on that button parses the text into TotalAmount. The caller reads TotalAmount after the dialog
 * closes, and it stays 0 if nothing was accepted.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Midaria.OpiCom.Entity;
using Midaria.OpiCom.Opi;
using Keys = System.Windows.Forms.Keys;

namespace PayClient.Forms
{

	public class FormAmount : Form
	{
		private System.ComponentModel.IContainer components;
		private Label lblProduct;
		private Button btnAmount;
		private Label lblCurrency;
    private Label lblVolume;
    public decimal TotalAmount = 0.0M;

		public FormAmount(ProductRecord product)
		{
			InitializeComponent();

			// Litre products show the "L" unit on the right; any other unit is treated as money
			// and shows the euro sign on the left.
			if (product.UnitMeasure == UnitOfMeasureCode.LTR)
			{
        Text = "Volume";
        lblVolume.Text = "L";
      }
      else
			{
        Text = "Bedrag";
        lblCurrency.Text = "€";
      }

			lblProduct.Text = product.ProductName;
			btnAmount.Text = "0,00";
		}

		/// <summary>
		/// A click accepts and closes in one step, while Enter only stores the value, so clicking
		/// is the way to finish with the mouse.
		/// </summary>
		private void btnAmount_Click(object sender, EventArgs e)
		{
      //close form, and return the total amount
      if (btnAmount.Text.Length > 0)
        TotalAmount = Convert.ToDecimal(btnAmount.Text);

      Close();
		}

		/// <summary>
		/// Wired to both the form and the button, so keys are handled whichever one has focus. Each
		/// digit shifts the value one place left and adds the digit in the hundredths place: "1,23"
		/// becomes 12,3 plus 4/100, which is "12,34". KeyChar minus 48 turns the digit character
		/// into its value. The Length check counts separators too, which caps how many digits can
		/// be entered.
		/// </summary>
		private void FormAmount_KeyPress(object sender, KeyPressEventArgs e)
		{
			//pressing numbers: max total amount > 9.999.999,99
			if (char.IsDigit(e.KeyChar) && btnAmount.Text.Length < 9)
			{
				//convert amount to decimal, and multiple by 10 (number moves to the left)
				decimal amount = Convert.ToDecimal(btnAmount.Text) * 10;

				//add new entered number at the end
				amount += (decimal)(e.KeyChar - 48) / (100);

				//convert decimal to string
				btnAmount.Text = amount.ToString("N");
			}
			//backspace, remove last number
			else if (e.KeyChar == (char)8)
			{
				if (btnAmount.Text.Length > 0)
				{
					// Dividing by ten drops the last digit, and subtracting 0.0049 makes the
					// two-decimal "N" format round down. For example, "12,34" / 10 = 1,234, minus
					// 0,0049 = 1,2291, which shows as "1,23".
					decimal amount = (Convert.ToDecimal(btnAmount.Text) / 10) - (Convert.ToDecimal(0.0049));
					btnAmount.Text = amount.ToString("N");
				}
			}
			//enter key, take over the amount
      else if (e.KeyChar == (char)Keys.Enter)
			{
        if (btnAmount.Text.Length > 0)
          TotalAmount = Convert.ToDecimal(btnAmount.Text);
      }
		//escape key, cancel the amount entry
			else if (e.KeyChar == (char)Keys.Escape)
			{
				// Closes without touching TotalAmount, so it keeps any value stored by an earlier
				// Enter, or else 0.
				Close();
			}

			// Marks every key as handled, so no typed character goes to the focused control by
			// default.
			e.Handled = true;
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAmount));
            lblProduct = new Label();
            btnAmount = new Button();
            lblCurrency = new Label();
            lblVolume = new Label();
            SuspendLayout();
            // 
            // lblProduct
            // 
            lblProduct.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
            | AnchorStyles.Right)));
            lblProduct.BackColor = System.Drawing.Color.White;
            lblProduct.BorderStyle = BorderStyle.Fixed3D;
            lblProduct.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F);
            lblProduct.Location = new System.Drawing.Point(12, 9);
            lblProduct.Name = "lblProduct";
            lblProduct.Size = new System.Drawing.Size(250, 28);
            lblProduct.TabIndex = 0;
            lblProduct.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // btnAmount
            // 
            btnAmount.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
            | AnchorStyles.Right)));
            btnAmount.BackColor = System.Drawing.Color.White;
            btnAmount.FlatStyle = FlatStyle.Flat;
            btnAmount.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F);
            btnAmount.Location = new System.Drawing.Point(49, 40);
            btnAmount.Name = "btnAmount";
            btnAmount.Size = new System.Drawing.Size(176, 45);
            btnAmount.TabIndex = 1;
            btnAmount.TextAlign = ContentAlignment.MiddleRight;
            btnAmount.UseVisualStyleBackColor = false;
            btnAmount.Click += new EventHandler(btnAmount_Click);
            btnAmount.KeyPress += new KeyPressEventHandler(FormAmount_KeyPress);
            // 
            // lblCurrency
            // 
            lblCurrency.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F, System.Drawing.FontStyle.Bold);
            lblCurrency.Location = new System.Drawing.Point(12, 40);
            lblCurrency.Name = "lblCurrency";
            lblCurrency.Size = new System.Drawing.Size(31, 45);
            lblCurrency.TabIndex = 2;
            lblCurrency.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblVolume
            // 
            lblVolume.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            lblVolume.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F, System.Drawing.FontStyle.Bold);
            lblVolume.Location = new System.Drawing.Point(231, 40);
            lblVolume.Name = "lblVolume";
            lblVolume.Size = new System.Drawing.Size(31, 45);
            lblVolume.TabIndex = 3;
            lblVolume.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // FormAmount
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(274, 97);
            Controls.Add(lblVolume);
            Controls.Add(lblCurrency);
            Controls.Add(btnAmount);
            Controls.Add(lblProduct);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Icon = (System.Drawing.Icon)(resources.GetObject("$this.Icon"));
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormAmount";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Amount";
            KeyPress += new KeyPressEventHandler(FormAmount_KeyPress);
            ResumeLayout(false);
        }
	}
}
