/*
 * Lists the card circuits passed in and, while doing so, rebuilds the config's TerminalMopTable
 * from them. The constructor first replaces the table with five empty slots, then for each circuit
 * adds a display-name, module and card-circuit row and merges the circuit into the table. Slot 0
 * collects every circuit, and slots 1 to 4 group circuits by module. The Close button only closes
 * the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Midaria.OpiCom.Opi;
using PayClient.Config;

namespace PayClient.Forms
{
    public class FormGetMethodOfPaymentsResult : Form
    {
        private readonly PayClientConfig _payClientConfig;

        private IContainer components;

        private ListView lvMethodOfPayments;

        private ColumnHeader chDisplayName;

        private ColumnHeader chModule;

        private ColumnHeader chCardCircuit;

        private Button btnOK;

        public FormGetMethodOfPaymentsResult(IEnumerable<CardServiceCardCircuit> cardCircuitCollection, PayClientConfig payClientConfig)
        {
            _payClientConfig = payClientConfig;
            InitializeComponent();
            // A fresh table each time keeps circuits from an earlier query from piling up.
            payClientConfig.TerminalMopTable = new MethodOfPayment[5];

            foreach (CardServiceCardCircuit cardCircuit in cardCircuitCollection)
            {
                lvMethodOfPayments.Items.Add(new ListViewItem(new string[]
			    {
				    cardCircuit.DisplayName,
				    cardCircuit.Module,
				    cardCircuit.CardCircuit
			    }));

                UpdateTerminalMopTable(cardCircuit);
            }
        }

        /// <summary>
        /// Example with circuits A and B of module M1 and C of module M2: slot 0 ends as "Terminal
        /// All" with "A; B; C", slot 1 is made from M1 and A with "; B" appended later, and slot 2
        /// is made from M2 and C.
        /// </summary>
        private void UpdateTerminalMopTable(CardServiceCardCircuit cardCircuit)
        {
            const int MainMopGroupPos = 1;

            if (_payClientConfig.TerminalMopTable[0] == null)
            {
                _payClientConfig.TerminalMopTable[0] = new MethodOfPayment("Terminal All", cardCircuit.CardCircuit);
            }
            else
            {
                _payClientConfig.TerminalMopTable[0].MopString += "; " + cardCircuit.CardCircuit;
            }

            // The first empty slot or the slot whose Description equals the module is used; when
            // slots 1 to 4 already hold four other modules, a fifth module is left out of the
            // groups but is still listed in slot 0.
            for (int i = MainMopGroupPos; i < _payClientConfig.TerminalMopTable.Length; i++)
            {
                if (_payClientConfig.TerminalMopTable[i] == null)
                {
                    _payClientConfig.TerminalMopTable[i] = new MethodOfPayment(
                      cardCircuit.Module,
                      cardCircuit.CardCircuit);
                    break;
                }
                else if (_payClientConfig.TerminalMopTable[i].Description == cardCircuit.Module)
                {
                    _payClientConfig.TerminalMopTable[i].MopString += "; " + cardCircuit.CardCircuit;
                    break;
                }
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormGetMethodOfPaymentsResult));
            this.lvMethodOfPayments = new ListView();
            this.chDisplayName = new ColumnHeader();
            this.chModule = new ColumnHeader();
            this.chCardCircuit = new ColumnHeader();
            this.btnOK = new Button();
            base.SuspendLayout();
            this.lvMethodOfPayments.Columns.AddRange(new ColumnHeader[] {
                this.chDisplayName,
                this.chModule,
                this.chCardCircuit});
            this.lvMethodOfPayments.FullRowSelect = true;
            this.lvMethodOfPayments.Location = new Point(12, 12);
            this.lvMethodOfPayments.Name = "lvMethodOfPayments";
            this.lvMethodOfPayments.Size = new Size(364, 330);
            this.lvMethodOfPayments.TabIndex = 0;
            this.lvMethodOfPayments.UseCompatibleStateImageBehavior = false;
            this.lvMethodOfPayments.View = View.Details;
            this.chDisplayName.Text = "Display Name";
            this.chDisplayName.Width = 133;
            this.chModule.Text = "Module";
            this.chModule.Width = 103;
            this.chCardCircuit.Text = "Card Circuit";
            this.chCardCircuit.Width = 121;
            this.btnOK.Location = new Point(12, 348);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(364, 23);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "Close";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.AutoSize = true;
            base.ClientSize = new Size(388, 383);
            base.Controls.Add(this.btnOK);
            base.Controls.Add(this.lvMethodOfPayments);
            base.Icon = (Icon)resources.GetObject("$this.Icon");
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "FormGetMethodOfPaymentsResult";
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Supported Method of Payments";
            base.ResumeLayout(false);
        }
    }
}
