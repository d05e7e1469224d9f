namespace PayClient.Forms
{
    partial class FormReconciliationResult
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.lvCircuitTotals = new System.Windows.Forms.ListView();
            this.lblShiftNumber = new System.Windows.Forms.Label();
            this.lblShiftNumberValue = new System.Windows.Forms.Label();
            this.lblClerkId = new System.Windows.Forms.Label();
            this.lblClerkIdValue = new System.Windows.Forms.Label();
            this.lblStatus = new System.Windows.Forms.Label();
            this.lblStatusValue = new System.Windows.Forms.Label();
            this.lblFirstTransaction = new System.Windows.Forms.Label();
            this.lblFirstTransactionValue = new System.Windows.Forms.Label();
            this.lblLastTransaction = new System.Windows.Forms.Label();
            this.lblLastTransactionValue = new System.Windows.Forms.Label();
            this.chCardCircuit = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.chAcquirer = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.chNumberOfPayments = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.chAmount = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.chCurrency = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblShiftNumber
            // 
            this.lblShiftNumber.AutoSize = true;
            this.lblShiftNumber.Location = new System.Drawing.Point(12, 12);
            this.lblShiftNumber.Name = "lblShiftNumber";
            this.lblShiftNumber.TabIndex = 0;
            this.lblShiftNumber.Text = "Shift number:";
            // 
            // lblShiftNumberValue
            // 
            this.lblShiftNumberValue.Location = new System.Drawing.Point(118, 12);
            this.lblShiftNumberValue.Name = "lblShiftNumberValue";
            this.lblShiftNumberValue.Size = new System.Drawing.Size(290, 13);
            this.lblShiftNumberValue.TabIndex = 1;
            // 
            // lblClerkId
            // 
            this.lblClerkId.AutoSize = true;
            this.lblClerkId.Location = new System.Drawing.Point(12, 32);
            this.lblClerkId.Name = "lblClerkId";
            this.lblClerkId.TabIndex = 2;
            this.lblClerkId.Text = "Clerk id:";
            // 
            // lblClerkIdValue
            // 
            this.lblClerkIdValue.Location = new System.Drawing.Point(118, 32);
            this.lblClerkIdValue.Name = "lblClerkIdValue";
            this.lblClerkIdValue.Size = new System.Drawing.Size(290, 13);
            this.lblClerkIdValue.TabIndex = 3;
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Location = new System.Drawing.Point(12, 52);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.TabIndex = 4;
            this.lblStatus.Text = "Status:";
            // 
            // lblStatusValue
            // 
            this.lblStatusValue.Location = new System.Drawing.Point(118, 52);
            this.lblStatusValue.Name = "lblStatusValue";
            this.lblStatusValue.Size = new System.Drawing.Size(290, 13);
            this.lblStatusValue.TabIndex = 5;
            // 
            // lblFirstTransaction
            // 
            this.lblFirstTransaction.AutoSize = true;
            this.lblFirstTransaction.Location = new System.Drawing.Point(12, 72);
            this.lblFirstTransaction.Name = "lblFirstTransaction";
            this.lblFirstTransaction.TabIndex = 6;
            this.lblFirstTransaction.Text = "First transaction:";
            // 
            // lblFirstTransactionValue
            // 
            this.lblFirstTransactionValue.Location = new System.Drawing.Point(118, 72);
            this.lblFirstTransactionValue.Name = "lblFirstTransactionValue";
            this.lblFirstTransactionValue.Size = new System.Drawing.Size(290, 13);
            this.lblFirstTransactionValue.TabIndex = 7;
            // 
            // lblLastTransaction
            // 
            this.lblLastTransaction.AutoSize = true;
            this.lblLastTransaction.Location = new System.Drawing.Point(12, 92);
            this.lblLastTransaction.Name = "lblLastTransaction";
            this.lblLastTransaction.TabIndex = 8;
            this.lblLastTransaction.Text = "Last transaction:";
            // 
            // lblLastTransactionValue
            // 
            this.lblLastTransactionValue.Location = new System.Drawing.Point(118, 92);
            this.lblLastTransactionValue.Name = "lblLastTransactionValue";
            this.lblLastTransactionValue.Size = new System.Drawing.Size(290, 13);
            this.lblLastTransactionValue.TabIndex = 9;
            // 
            // lvCircuitTotals
            // 
            this.lvCircuitTotals.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chCardCircuit,
            this.chAcquirer,
            this.chNumberOfPayments,
            this.chAmount,
            this.chCurrency});
            this.lvCircuitTotals.FullRowSelect = true;
            this.lvCircuitTotals.Location = new System.Drawing.Point(12, 116);
            this.lvCircuitTotals.Name = "lvCircuitTotals";
            this.lvCircuitTotals.Size = new System.Drawing.Size(430, 180);
            this.lvCircuitTotals.TabIndex = 10;
            this.lvCircuitTotals.UseCompatibleStateImageBehavior = false;
            this.lvCircuitTotals.View = System.Windows.Forms.View.Details;
            // 
            // chCardCircuit
            // 
            this.chCardCircuit.Text = "Circuit";
            this.chCardCircuit.Width = 80;
            // 
            // chAcquirer
            // 
            this.chAcquirer.Text = "Acquirer";
            this.chAcquirer.Width = 110;
            // 
            // chNumberOfPayments
            // 
            this.chNumberOfPayments.Text = "Payments";
            this.chNumberOfPayments.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.chNumberOfPayments.Width = 65;
            // 
            // chAmount
            // 
            this.chAmount.Text = "Amount";
            this.chAmount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.chAmount.Width = 90;
            // 
            // chCurrency
            // 
            this.chCurrency.Text = "Currency";
            this.chCurrency.Width = 60;
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnClose.Location = new System.Drawing.Point(367, 305);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 11;
            this.btnClose.Text = "&Close";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // FormReconciliationResult
            // 
            this.AcceptButton = this.btnClose;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(454, 340);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.lvCircuitTotals);
            this.Controls.Add(this.lblLastTransactionValue);
            this.Controls.Add(this.lblLastTransaction);
            this.Controls.Add(this.lblFirstTransactionValue);
            this.Controls.Add(this.lblFirstTransaction);
            this.Controls.Add(this.lblStatusValue);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.lblClerkIdValue);
            this.Controls.Add(this.lblClerkId);
            this.Controls.Add(this.lblShiftNumberValue);
            this.Controls.Add(this.lblShiftNumber);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormReconciliationResult";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Reconciliation Result";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ListView lvCircuitTotals;
        private System.Windows.Forms.ColumnHeader chCardCircuit;
        private System.Windows.Forms.ColumnHeader chAcquirer;
        private System.Windows.Forms.ColumnHeader chNumberOfPayments;
        private System.Windows.Forms.ColumnHeader chAmount;
        private System.Windows.Forms.ColumnHeader chCurrency;
        private System.Windows.Forms.Label lblShiftNumber;
        private System.Windows.Forms.Label lblShiftNumberValue;
        private System.Windows.Forms.Label lblClerkId;
        private System.Windows.Forms.Label lblClerkIdValue;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Label lblStatusValue;
        private System.Windows.Forms.Label lblFirstTransaction;
        private System.Windows.Forms.Label lblFirstTransactionValue;
        private System.Windows.Forms.Label lblLastTransaction;
        private System.Windows.Forms.Label lblLastTransactionValue;
        private System.Windows.Forms.Button btnClose;
    }
}
