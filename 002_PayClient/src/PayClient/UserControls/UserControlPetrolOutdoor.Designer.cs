namespace PayClient.UserControls
{
    partial class UserControlPetrolOutdoor
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.grpPumps = new System.Windows.Forms.GroupBox();
            this.pnlPumps = new System.Windows.Forms.Panel();
            this.grpUTP = new System.Windows.Forms.GroupBox();
            this.puiDisplay = new PayClient.UserControls.PuiControl();
            this.lblCurrency = new System.Windows.Forms.Label();
            this.lblAmount = new System.Windows.Forms.Label();
            this.nudAmount = new System.Windows.Forms.NumericUpDown();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkNormalCardswipeFlow = new System.Windows.Forms.CheckBox();
            this.rbPrintTicket = new System.Windows.Forms.RadioButton();
            this.rbNewRefuel = new System.Windows.Forms.RadioButton();
            this.cbAutoRefuel = new System.Windows.Forms.CheckBox();
            this.grpPumps.SuspendLayout();
            this.grpUTP.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.nudAmount).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpPumps
            // 
            this.grpPumps.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.grpPumps.Controls.Add(this.pnlPumps);
            this.grpPumps.Location = new System.Drawing.Point(6, 93);
            this.grpPumps.Name = "grpPumps";
            this.grpPumps.Size = new System.Drawing.Size(450, 254);
            this.grpPumps.TabIndex = 0;
            this.grpPumps.TabStop = false;
            this.grpPumps.Text = "DeferredSales";
            // 
            // pnlPumps
            // 
            this.pnlPumps.AutoScroll = true;
            this.pnlPumps.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPumps.Location = new System.Drawing.Point(3, 16);
            this.pnlPumps.Name = "pnlPumps";
            this.pnlPumps.Size = new System.Drawing.Size(444, 235);
            this.pnlPumps.TabIndex = 0;
            // 
            // grpUTP
            // 
            this.grpUTP.Controls.Add(this.puiDisplay);
            this.grpUTP.Controls.Add(this.lblCurrency);
            this.grpUTP.Controls.Add(this.lblAmount);
            this.grpUTP.Controls.Add(this.nudAmount);
            this.grpUTP.Controls.Add(this.groupBox1);
            this.grpUTP.Controls.Add(this.cbAutoRefuel);
            this.grpUTP.Controls.Add(this.grpPumps);
            this.grpUTP.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpUTP.Location = new System.Drawing.Point(0, 0);
            this.grpUTP.Name = "grpUTP";
            this.grpUTP.Size = new System.Drawing.Size(462, 470);
            this.grpUTP.TabIndex = 1;
            this.grpUTP.TabStop = false;
            this.grpUTP.Text = "UTP";
            // 
            // puiDisplay
            // 
            this.puiDisplay.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.puiDisplay.Location = new System.Drawing.Point(6, 353);
            this.puiDisplay.Name = "puiDisplay";
            this.puiDisplay.Size = new System.Drawing.Size(447, 111);
            this.puiDisplay.TabIndex = 6;
            // 
            // lblCurrency
            // 
            this.lblCurrency.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCurrency.AutoSize = true;
            this.lblCurrency.Enabled = false;
            this.lblCurrency.Location = new System.Drawing.Point(440, 21);
            this.lblCurrency.Name = "lblCurrency";
            this.lblCurrency.Size = new System.Drawing.Size(13, 13);
            this.lblCurrency.TabIndex = 5;
            this.lblCurrency.Text = "€";
            // 
            // lblAmount
            // 
            this.lblAmount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblAmount.AutoSize = true;
            this.lblAmount.Enabled = false;
            this.lblAmount.Location = new System.Drawing.Point(310, 21);
            this.lblAmount.Name = "lblAmount";
            this.lblAmount.Size = new System.Drawing.Size(43, 13);
            this.lblAmount.TabIndex = 4;
            this.lblAmount.Text = "Amount";
            // 
            // nudAmount
            // 
            this.nudAmount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.nudAmount.DecimalPlaces = 2;
            this.nudAmount.Enabled = false;
            this.nudAmount.Location = new System.Drawing.Point(359, 19);
            this.nudAmount.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.nudAmount.Name = "nudAmount";
            this.nudAmount.Size = new System.Drawing.Size(75, 20);
            this.nudAmount.TabIndex = 3;
            this.nudAmount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudAmount.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.chkNormalCardswipeFlow);
            this.groupBox1.Controls.Add(this.rbPrintTicket);
            this.groupBox1.Controls.Add(this.rbNewRefuel);
            this.groupBox1.Location = new System.Drawing.Point(6, 45);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(450, 42);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Next Cardswipe";
            // 
            // chkNormalCardswipeFlow
            // 
            this.chkNormalCardswipeFlow.AutoSize = true;
            this.chkNormalCardswipeFlow.Checked = true;
            this.chkNormalCardswipeFlow.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkNormalCardswipeFlow.Location = new System.Drawing.Point(10, 19);
            this.chkNormalCardswipeFlow.Name = "chkNormalCardswipeFlow";
            this.chkNormalCardswipeFlow.Size = new System.Drawing.Size(112, 17);
            this.chkNormalCardswipeFlow.TabIndex = 2;
            this.chkNormalCardswipeFlow.Text = "Follow normal flow";
            this.chkNormalCardswipeFlow.UseVisualStyleBackColor = true;
            this.chkNormalCardswipeFlow.CheckedChanged += new System.EventHandler(this.chkNormalCardswipeFlow_CheckedChanged);
            // 
            // rbPrintTicket
            // 
            this.rbPrintTicket.AutoSize = true;
            this.rbPrintTicket.Enabled = false;
            this.rbPrintTicket.Location = new System.Drawing.Point(307, 19);
            this.rbPrintTicket.Name = "rbPrintTicket";
            this.rbPrintTicket.Size = new System.Drawing.Size(79, 17);
            this.rbPrintTicket.TabIndex = 1;
            this.rbPrintTicket.Text = "Print Ticket";
            this.rbPrintTicket.UseVisualStyleBackColor = true;
            // 
            // rbNewRefuel
            // 
            this.rbNewRefuel.AutoSize = true;
            this.rbNewRefuel.Checked = true;
            this.rbNewRefuel.Enabled = false;
            this.rbNewRefuel.Location = new System.Drawing.Point(161, 19);
            this.rbNewRefuel.Name = "rbNewRefuel";
            this.rbNewRefuel.Size = new System.Drawing.Size(81, 17);
            this.rbNewRefuel.TabIndex = 0;
            this.rbNewRefuel.TabStop = true;
            this.rbNewRefuel.Text = "New Refuel";
            this.rbNewRefuel.UseVisualStyleBackColor = true;
            // 
            // cbAutoRefuel
            // 
            this.cbAutoRefuel.AutoSize = true;
            this.cbAutoRefuel.Location = new System.Drawing.Point(12, 20);
            this.cbAutoRefuel.Name = "cbAutoRefuel";
            this.cbAutoRefuel.Size = new System.Drawing.Size(121, 17);
            this.cbAutoRefuel.TabIndex = 1;
            this.cbAutoRefuel.Text = "Automatic Refueling";
            this.cbAutoRefuel.UseVisualStyleBackColor = true;
            this.cbAutoRefuel.CheckedChanged += new System.EventHandler(this.cbAutoRefuel_CheckedChanged);
            // 
            // UserControlPetrolOutdoor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.grpUTP);
            this.Name = "UserControlPetrolOutdoor";
            this.Size = new System.Drawing.Size(462, 470);
            this.grpPumps.ResumeLayout(false);
            this.grpUTP.ResumeLayout(false);
            this.grpUTP.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudAmount)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox grpPumps;
        private System.Windows.Forms.GroupBox grpUTP;
        private System.Windows.Forms.Panel pnlPumps;
        private System.Windows.Forms.GroupBox groupBox1;
        public System.Windows.Forms.RadioButton rbPrintTicket;
        public System.Windows.Forms.RadioButton rbNewRefuel;
        private System.Windows.Forms.Label lblCurrency;
        private System.Windows.Forms.Label lblAmount;
        public System.Windows.Forms.CheckBox cbAutoRefuel;
        public System.Windows.Forms.NumericUpDown nudAmount;
        public System.Windows.Forms.CheckBox chkNormalCardswipeFlow;
        private PuiControl puiDisplay;
    }
}
