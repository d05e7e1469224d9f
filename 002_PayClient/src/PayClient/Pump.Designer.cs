namespace PayClient
{
    partial class Pump
    {
        private System.ComponentModel.IContainer components;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Pump));
            this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.cbbProducts = new System.Windows.Forms.ComboBox();
            this.nudLiter = new System.Windows.Forms.NumericUpDown();
            this.lblTotalAmount = new System.Windows.Forms.Label();
            this.lblLiterCost = new System.Windows.Forms.Label();
            this.lblPump = new System.Windows.Forms.Label();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.sendCommandToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemClaim = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemTakeNozzle = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemFreePump = new System.Windows.Forms.ToolStripMenuItem();
            this.resetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.btnTank = new System.Windows.Forms.Button();
            this.lblPumpState = new System.Windows.Forms.Label();
            this.btnNozzle = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.autoRefillTimer = new System.Windows.Forms.Timer(this.components);
            this.lblAuthAmount = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.nudLiter)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // backgroundWorker
            // 
            this.backgroundWorker.WorkerReportsProgress = true;
            this.backgroundWorker.WorkerSupportsCancellation = true;
            this.backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker_DoWork);
            this.backgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker_ProgressChanged);
            // 
            // cbbProducts
            // 
            this.cbbProducts.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbProducts.Enabled = false;
            this.cbbProducts.Font = new System.Drawing.Font("MS Mincho", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbbProducts.FormattingEnabled = true;
            this.cbbProducts.Location = new System.Drawing.Point(3, 107);
            this.cbbProducts.MaxDropDownItems = 13;
            this.cbbProducts.Name = "cbbProducts";
            this.cbbProducts.Size = new System.Drawing.Size(114, 19);
            this.cbbProducts.TabIndex = 33;
            this.cbbProducts.SelectedIndexChanged += new System.EventHandler(this.cbbProducts_SelectedIndexChanged);
            // 
            // nudLiter
            // 
            this.nudLiter.BackColor = System.Drawing.Color.White;
            this.nudLiter.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.nudLiter.DecimalPlaces = 1;
            this.nudLiter.Enabled = false;
            this.nudLiter.Font = new System.Drawing.Font("MS Mincho", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nudLiter.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.nudLiter.Location = new System.Drawing.Point(29, 50);
            this.nudLiter.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.nudLiter.Name = "nudLiter";
            this.nudLiter.Size = new System.Drawing.Size(59, 12);
            this.nudLiter.TabIndex = 35;
            this.nudLiter.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudLiter.ValueChanged += new System.EventHandler(this.nudLiter_ValueChanged);
            // 
            // lblTotalAmount
            // 
            this.lblTotalAmount.BackColor = System.Drawing.Color.White;
            this.lblTotalAmount.Enabled = false;
            this.lblTotalAmount.Font = new System.Drawing.Font("MS Mincho", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotalAmount.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblTotalAmount.Location = new System.Drawing.Point(28, 28);
            this.lblTotalAmount.Name = "lblTotalAmount";
            this.lblTotalAmount.Size = new System.Drawing.Size(59, 13);
            this.lblTotalAmount.TabIndex = 30;
            this.lblTotalAmount.Text = "0,00";
            this.lblTotalAmount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblLiterCost
            // 
            this.lblLiterCost.BackColor = System.Drawing.Color.White;
            this.lblLiterCost.Enabled = false;
            this.lblLiterCost.Font = new System.Drawing.Font("MS Mincho", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLiterCost.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblLiterCost.Location = new System.Drawing.Point(36, 74);
            this.lblLiterCost.Name = "lblLiterCost";
            this.lblLiterCost.Size = new System.Drawing.Size(51, 13);
            this.lblLiterCost.TabIndex = 24;
            this.lblLiterCost.Text = "0,000";
            this.lblLiterCost.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblPump
            // 
            this.lblPump.BackColor = System.Drawing.Color.White;
            this.lblPump.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblPump.ContextMenuStrip = this.contextMenuStrip1;
            this.lblPump.Enabled = false;
            this.lblPump.Font = new System.Drawing.Font("MS Mincho", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPump.Location = new System.Drawing.Point(43, 3);
            this.lblPump.Name = "lblPump";
            this.lblPump.Size = new System.Drawing.Size(32, 15);
            this.lblPump.TabIndex = 40;
            this.lblPump.Text = "1";
            this.lblPump.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sendCommandToolStripMenuItem,
            this.resetToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.ShowImageMargin = false;
            this.contextMenuStrip1.Size = new System.Drawing.Size(136, 48);
            // 
            // sendCommandToolStripMenuItem
            // 
            this.sendCommandToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemClaim,
            this.toolStripMenuItemTakeNozzle,
            this.toolStripMenuItemFreePump});
            this.sendCommandToolStripMenuItem.Name = "sendCommandToolStripMenuItem";
            this.sendCommandToolStripMenuItem.Size = new System.Drawing.Size(135, 22);
            this.sendCommandToolStripMenuItem.Text = "&Send Command";
            // 
            // toolStripMenuItemClaim
            // 
            this.toolStripMenuItemClaim.Name = "toolStripMenuItemClaim";
            this.toolStripMenuItemClaim.Size = new System.Drawing.Size(246, 22);
            this.toolStripMenuItemClaim.Text = "&Claim Pump";
            this.toolStripMenuItemClaim.Click += new System.EventHandler(this.toolStripMenuItemClaim_Click);
            // 
            // toolStripMenuItemTakeNozzle
            // 
            this.toolStripMenuItemTakeNozzle.Name = "toolStripMenuItemTakeNozzle";
            this.toolStripMenuItemTakeNozzle.Size = new System.Drawing.Size(246, 22);
            this.toolStripMenuItemTakeNozzle.Text = "&Take Nozzle (Send FillingStarted)";
            this.toolStripMenuItemTakeNozzle.Click += new System.EventHandler(this.toolStripMenuItemTakeNozzle_Click);
            // 
            // toolStripMenuItemFreePump
            // 
            this.toolStripMenuItemFreePump.Name = "toolStripMenuItemFreePump";
            this.toolStripMenuItemFreePump.Size = new System.Drawing.Size(246, 22);
            this.toolStripMenuItemFreePump.Text = "&Free Pump (Send advice)";
            this.toolStripMenuItemFreePump.Click += new System.EventHandler(this.toolStripMenuItemFreePump_Click);
            // 
            // resetToolStripMenuItem
            // 
            this.resetToolStripMenuItem.Name = "resetToolStripMenuItem";
            this.resetToolStripMenuItem.Size = new System.Drawing.Size(135, 22);
            this.resetToolStripMenuItem.Text = "&Reset";
            this.resetToolStripMenuItem.Click += new System.EventHandler(this.resetToolStripMenuItem_Click);
            // 
            // timer
            // 
            this.timer.Interval = 30000;
            // 
            // btnTank
            // 
            this.btnTank.AutoSize = true;
            this.btnTank.Enabled = false;
            this.btnTank.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnTank.Image = ((System.Drawing.Image)(resources.GetObject("btnTank.Image")));
            this.btnTank.Location = new System.Drawing.Point(64, 129);
            this.btnTank.Name = "btnTank";
            this.btnTank.Size = new System.Drawing.Size(30, 32);
            this.btnTank.TabIndex = 19;
            this.btnTank.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnTank.UseVisualStyleBackColor = true;
            this.btnTank.Click += new System.EventHandler(this.btnTank_Click);
            // 
            // lblPumpState
            // 
            this.lblPumpState.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblPumpState.ContextMenuStrip = this.contextMenuStrip1;
            this.lblPumpState.Enabled = false;
            this.lblPumpState.Location = new System.Drawing.Point(27, 197);
            this.lblPumpState.Name = "lblPumpState";
            this.lblPumpState.Size = new System.Drawing.Size(67, 17);
            this.lblPumpState.TabIndex = 41;
            this.lblPumpState.Text = "Idle";
            this.lblPumpState.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnNozzle
            // 
            this.btnNozzle.Enabled = false;
            this.btnNozzle.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNozzle.Image = ((System.Drawing.Image)(resources.GetObject("btnNozzle.Image")));
            this.btnNozzle.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnNozzle.Location = new System.Drawing.Point(27, 129);
            this.btnNozzle.Name = "btnNozzle";
            this.btnNozzle.Size = new System.Drawing.Size(30, 32);
            this.btnNozzle.TabIndex = 17;
            this.btnNozzle.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnNozzle.UseVisualStyleBackColor = true;
            this.btnNozzle.Click += new System.EventHandler(this.btnNozzle_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.ContextMenuStrip = this.contextMenuStrip1;
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox1.Image = global::PayClient.Properties.Resources.pump2;
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.MaximumSize = new System.Drawing.Size(120, 180);
            this.pictureBox1.MinimumSize = new System.Drawing.Size(120, 180);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(120, 180);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 39;
            this.pictureBox1.TabStop = false;
            // 
            // autoRefillTimer
            // 
            this.autoRefillTimer.Tick += new System.EventHandler(this.autoRefillTimer_Tick);
            // 
            // lblAuthAmount
            // 
            this.lblAuthAmount.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblAuthAmount.ContextMenuStrip = this.contextMenuStrip1;
            this.lblAuthAmount.Enabled = false;
            this.lblAuthAmount.Location = new System.Drawing.Point(27, 180);
            this.lblAuthAmount.Name = "lblAuthAmount";
            this.lblAuthAmount.Size = new System.Drawing.Size(67, 17);
            this.lblAuthAmount.TabIndex = 42;
            this.lblAuthAmount.Text = "€ 0,00";
            this.lblAuthAmount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Pump
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ContextMenuStrip = this.contextMenuStrip1;
            this.Controls.Add(this.lblAuthAmount);
            this.Controls.Add(this.lblPump);
            this.Controls.Add(this.lblPumpState);
            this.Controls.Add(this.nudLiter);
            this.Controls.Add(this.lblLiterCost);
            this.Controls.Add(this.btnNozzle);
            this.Controls.Add(this.btnTank);
            this.Controls.Add(this.lblTotalAmount);
            this.Controls.Add(this.cbbProducts);
            this.Controls.Add(this.pictureBox1);
            this.Name = "Pump";
            this.Size = new System.Drawing.Size(119, 216);
            ((System.ComponentModel.ISupportInitialize)(this.nudLiter)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.ComponentModel.BackgroundWorker backgroundWorker;
        private System.Windows.Forms.ComboBox cbbProducts;
        private System.Windows.Forms.Button btnNozzle;
        private System.Windows.Forms.Button btnTank;
        private System.Windows.Forms.NumericUpDown nudLiter;
        private System.Windows.Forms.Label lblTotalAmount;
        private System.Windows.Forms.Label lblLiterCost;
        private System.Windows.Forms.Label lblPump;
        private System.Windows.Forms.Timer timer;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label lblPumpState;
        private System.Windows.Forms.Timer autoRefillTimer;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem sendCommandToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem resetToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemClaim;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemTakeNozzle;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemFreePump;
        private System.Windows.Forms.Label lblAuthAmount;
    }
}
