/*
 * Shows the details of the last card-service response as read-only text: original request header,
 * terminal identity, and tender authorisation data. The constructor copies every field from the
 * response into the text boxes before the form is shown, so the form never changes after that. It
 * colours the result box by the overall result's text: greens for success, salmon for a failed
 * abort, red for anything else. The only action is closing.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using Midaria.OpiCom.Opi;

namespace PayClient.Forms
{
    public class FormRepeatLastMessage : Form
    {
        private System.ComponentModel.IContainer components;
        private Label lblOriginalRequestID;
        private Label lblTerminalID;
        private Label lblSTAN;
        private GroupBox grpbTerminal;
        private GroupBox grpbTransaction;
        private Label lblCardCircuit;
        private Label lblAcquirerBatch;
        private Label lblCardNumber;
        private Label lblApprovalCode;
        private Label lblTimestamp;
        private Label lblAmount;
        private GroupBox grpbOriginalHeader;
        private Label lblRequestType;
        private Label lblTransactionResult;
        private TextBox txtSTAN;
        private TextBox txtTerminalID;
        private TextBox txtTimestamp;
        private TextBox txtAmount;
        private TextBox txtRequestType;
        private TextBox txtRequestID;
        private TextBox txtCardCircuit;
        private TextBox txtAcquirerBatch;
        private TextBox txtCardNumber;
        private TextBox txtApprovalCode;
        private TextBox txtTransactionResult;
        private Button btnOK;

        /// <summary>
        /// Every nested part used here, Tender, its Authorisation and TotalAmount, OriginalHeader
        /// and Terminal, is dereferenced directly, so the response must have them all filled in.
        /// </summary>
        public FormRepeatLastMessage(CardServiceResponse response)
        {
            InitializeComponent();

            // Formats the value with the invariant culture so the decimal point does not depend on
            // the machine's locale, then appends the currency code after a space, e.g. "12.50
            // EUR".
            txtAmount.Text = response.Tender.TotalAmount.Value.ToString(CultureInfo.InvariantCulture) + " " + response.Tender.TotalAmount.Currency;
            txtAcquirerBatch.Text = response.Tender.Authorisation.AcquirerBatch;
            txtApprovalCode.Text = response.Tender.Authorisation.ApprovalCode;
            txtCardCircuit.Text = response.Tender.Authorisation.CardCircuit;
            txtCardNumber.Text = response.Tender.Authorisation.MaskedCardNumber;
            txtRequestID.Text = response.OriginalHeader.RequestID;
            // The request type comes from a method on the header, not from a field, unlike the
            // other values.
            txtRequestType.Text = response.OriginalHeader.GetRequestType();
            txtSTAN.Text = response.Terminal.STAN;
            txtTerminalID.Text = response.Terminal.TerminalID;
            // Invariant culture gives the same date layout on every machine, so the timestamp
            // reads the same whatever the regional settings.
            txtTimestamp.Text = response.Tender.Authorisation.TimeStamp.ToString(CultureInfo.InvariantCulture);
            txtTransactionResult.Text = response.OriginalHeader.OverallResult.ToString();
            // Matches on the exact string the result object gives back, so a change in its wording
            // sends that result to the red default branch. "Success" and "Login Success" share one
            // colour, and a successful abort gets a lighter green to set it apart from a normal
            // success.
            switch (response.OriginalHeader.OverallResult.ToString())
            {
                case "Success":
                case "Login Success":
                    txtTransactionResult.BackColor = System.Drawing.Color.LimeGreen;
                    break;
                case "AbortRequest: Success":
                    txtTransactionResult.BackColor = System.Drawing.Color.LightGreen;
                    break;
                case "AbortRequest: Failure":
                    txtTransactionResult.BackColor = System.Drawing.Color.LightSalmon;
                    break;
                default:
                    txtTransactionResult.BackColor = System.Drawing.Color.IndianRed;
                    break;
            }
        }

        #region event-handlers
        /// <summary>
        /// Only closes the form; the form holds no state to save.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormRepeatLastMessage));
            lblOriginalRequestID = new Label();
            lblTerminalID = new Label();
            lblSTAN = new Label();
            grpbTerminal = new GroupBox();
            txtSTAN = new TextBox();
            txtTerminalID = new TextBox();
            grpbTransaction = new GroupBox();
            txtTimestamp = new TextBox();
            txtAmount = new TextBox();
            lblCardCircuit = new Label();
            lblAcquirerBatch = new Label();
            lblCardNumber = new Label();
            lblApprovalCode = new Label();
            lblTimestamp = new Label();
            lblAmount = new Label();
            grpbOriginalHeader = new GroupBox();
            txtRequestType = new TextBox();
            txtRequestID = new TextBox();
            lblRequestType = new Label();
            lblTransactionResult = new Label();
            txtApprovalCode = new TextBox();
            txtCardNumber = new TextBox();
            txtAcquirerBatch = new TextBox();
            txtCardCircuit = new TextBox();
            txtTransactionResult = new TextBox();
            btnOK = new Button();
            grpbTerminal.SuspendLayout();
            grpbTransaction.SuspendLayout();
            grpbOriginalHeader.SuspendLayout();
            SuspendLayout();
            // 
            // lblOriginalRequestID
            // 
            lblOriginalRequestID.AutoSize = true;
            lblOriginalRequestID.Location = new System.Drawing.Point(6, 16);
            lblOriginalRequestID.Name = "lblOriginalRequestID";
            lblOriginalRequestID.Size = new System.Drawing.Size(64, 13);
            lblOriginalRequestID.TabIndex = 0;
            lblOriginalRequestID.Text = "Request ID:";
            // 
            // lblTerminalID
            // 
            lblTerminalID.AutoSize = true;
            lblTerminalID.Location = new System.Drawing.Point(6, 16);
            lblTerminalID.Name = "lblTerminalID";
            lblTerminalID.Size = new System.Drawing.Size(64, 13);
            lblTerminalID.TabIndex = 1;
            lblTerminalID.Text = "Terminal ID:";
            // 
            // lblSTAN
            // 
            lblSTAN.AutoSize = true;
            lblSTAN.Location = new System.Drawing.Point(6, 38);
            lblSTAN.Name = "lblSTAN";
            lblSTAN.Size = new System.Drawing.Size(39, 13);
            lblSTAN.TabIndex = 2;
            lblSTAN.Text = "STAN:";
            // 
            // grpbTerminal
            // 
            grpbTerminal.Controls.Add(txtSTAN);
            grpbTerminal.Controls.Add(txtTerminalID);
            grpbTerminal.Controls.Add(lblTerminalID);
            grpbTerminal.Controls.Add(lblSTAN);
            grpbTerminal.Location = new System.Drawing.Point(12, 88);
            grpbTerminal.Name = "grpbTerminal";
            grpbTerminal.Size = new System.Drawing.Size(346, 61);
            grpbTerminal.TabIndex = 3;
            grpbTerminal.TabStop = false;
            grpbTerminal.Text = "Terminal";
            // 
            // txtSTAN
            // 
            txtSTAN.Location = new System.Drawing.Point(163, 36);
            txtSTAN.Name = "txtSTAN";
            txtSTAN.Size = new System.Drawing.Size(177, 20);
            txtSTAN.TabIndex = 4;
            txtSTAN.TextAlign = HorizontalAlignment.Right;
            // 
            // txtTerminalID
            // 
            txtTerminalID.Location = new System.Drawing.Point(163, 13);
            txtTerminalID.Name = "txtTerminalID";
            txtTerminalID.Size = new System.Drawing.Size(177, 20);
            txtTerminalID.TabIndex = 3;
            txtTerminalID.TextAlign = HorizontalAlignment.Right;
            // 
            // grpbTransaction
            // 
            grpbTransaction.Controls.Add(txtCardCircuit);
            grpbTransaction.Controls.Add(txtAcquirerBatch);
            grpbTransaction.Controls.Add(txtCardNumber);
            grpbTransaction.Controls.Add(txtApprovalCode);
            grpbTransaction.Controls.Add(txtTimestamp);
            grpbTransaction.Controls.Add(txtAmount);
            grpbTransaction.Controls.Add(lblCardCircuit);
            grpbTransaction.Controls.Add(lblAcquirerBatch);
            grpbTransaction.Controls.Add(lblCardNumber);
            grpbTransaction.Controls.Add(lblApprovalCode);
            grpbTransaction.Controls.Add(lblTimestamp);
            grpbTransaction.Controls.Add(lblAmount);
            grpbTransaction.Location = new System.Drawing.Point(12, 155);
            grpbTransaction.Name = "grpbTransaction";
            grpbTransaction.Size = new System.Drawing.Size(346, 165);
            grpbTransaction.TabIndex = 4;
            grpbTransaction.TabStop = false;
            grpbTransaction.Text = "Transaction";
            // 
            // txtTimestamp
            // 
            txtTimestamp.Location = new System.Drawing.Point(163, 40);
            txtTimestamp.Name = "txtTimestamp";
            txtTimestamp.Size = new System.Drawing.Size(177, 20);
            txtTimestamp.TabIndex = 7;
            txtTimestamp.TextAlign = HorizontalAlignment.Right;
            // 
            // txtAmount
            // 
            txtAmount.Location = new System.Drawing.Point(163, 17);
            txtAmount.Name = "txtAmount";
            txtAmount.Size = new System.Drawing.Size(177, 20);
            txtAmount.TabIndex = 6;
            txtAmount.TextAlign = HorizontalAlignment.Right;
            // 
            // lblCardCircuit
            // 
            lblCardCircuit.AutoSize = true;
            lblCardCircuit.Location = new System.Drawing.Point(6, 136);
            lblCardCircuit.Name = "lblCardCircuit";
            lblCardCircuit.Size = new System.Drawing.Size(64, 13);
            lblCardCircuit.TabIndex = 5;
            lblCardCircuit.Text = "Card Circuit:";
            // 
            // lblAcquirerBatch
            // 
            lblAcquirerBatch.AutoSize = true;
            lblAcquirerBatch.Location = new System.Drawing.Point(6, 112);
            lblAcquirerBatch.Name = "lblAcquirerBatch";
            lblAcquirerBatch.Size = new System.Drawing.Size(80, 13);
            lblAcquirerBatch.TabIndex = 4;
            lblAcquirerBatch.Text = "Acquirer Batch:";
            // 
            // lblCardNumber
            // 
            lblCardNumber.AutoSize = true;
            lblCardNumber.Location = new System.Drawing.Point(6, 89);
            lblCardNumber.Name = "lblCardNumber";
            lblCardNumber.Size = new System.Drawing.Size(72, 13);
            lblCardNumber.TabIndex = 3;
            lblCardNumber.Text = "Card Number:";
            // 
            // lblApprovalCode
            // 
            lblApprovalCode.AutoSize = true;
            lblApprovalCode.Location = new System.Drawing.Point(6, 67);
            lblApprovalCode.Name = "lblApprovalCode";
            lblApprovalCode.Size = new System.Drawing.Size(77, 13);
            lblApprovalCode.TabIndex = 2;
            lblApprovalCode.Text = "ApprovalCode:";
            // 
            // lblTimestamp
            // 
            lblTimestamp.AutoSize = true;
            lblTimestamp.Location = new System.Drawing.Point(6, 43);
            lblTimestamp.Name = "lblTimestamp";
            lblTimestamp.Size = new System.Drawing.Size(61, 13);
            lblTimestamp.TabIndex = 1;
            lblTimestamp.Text = "Timestamp:";
            // 
            // lblAmount
            // 
            lblAmount.AutoSize = true;
            lblAmount.Location = new System.Drawing.Point(6, 20);
            lblAmount.Name = "lblAmount";
            lblAmount.Size = new System.Drawing.Size(46, 13);
            lblAmount.TabIndex = 0;
            lblAmount.Text = "Amount:";
            // 
            // grpbOriginalHeader
            // 
            grpbOriginalHeader.Controls.Add(txtRequestType);
            grpbOriginalHeader.Controls.Add(txtRequestID);
            grpbOriginalHeader.Controls.Add(lblRequestType);
            grpbOriginalHeader.Controls.Add(lblOriginalRequestID);
            grpbOriginalHeader.Location = new System.Drawing.Point(12, 12);
            grpbOriginalHeader.Name = "grpbOriginalHeader";
            grpbOriginalHeader.Size = new System.Drawing.Size(346, 70);
            grpbOriginalHeader.TabIndex = 5;
            grpbOriginalHeader.TabStop = false;
            grpbOriginalHeader.Text = "Original Header";
            // 
            // txtRequestType
            // 
            txtRequestType.Location = new System.Drawing.Point(163, 36);
            txtRequestType.Name = "txtRequestType";
            txtRequestType.Size = new System.Drawing.Size(177, 20);
            txtRequestType.TabIndex = 3;
            txtRequestType.TextAlign = HorizontalAlignment.Right;
            // 
            // txtRequestID
            // 
            txtRequestID.Location = new System.Drawing.Point(163, 13);
            txtRequestID.Name = "txtRequestID";
            txtRequestID.Size = new System.Drawing.Size(177, 20);
            txtRequestID.TabIndex = 2;
            txtRequestID.TextAlign = HorizontalAlignment.Right;
            // 
            // lblRequestType
            // 
            lblRequestType.AutoSize = true;
            lblRequestType.Location = new System.Drawing.Point(6, 39);
            lblRequestType.Name = "lblRequestType";
            lblRequestType.Size = new System.Drawing.Size(77, 13);
            lblRequestType.TabIndex = 1;
            lblRequestType.Text = "Request Type:";
            // 
            // lblTransactionResult
            // 
            lblTransactionResult.AutoSize = true;
            lblTransactionResult.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblTransactionResult.Location = new System.Drawing.Point(17, 330);
            lblTransactionResult.Name = "lblTransactionResult";
            lblTransactionResult.Size = new System.Drawing.Size(146, 20);
            lblTransactionResult.TabIndex = 6;
            lblTransactionResult.Text = "Transaction Result:";
            // 
            // txtApprovalCode
            // 
            txtApprovalCode.Location = new System.Drawing.Point(163, 63);
            txtApprovalCode.Name = "txtApprovalCode";
            txtApprovalCode.Size = new System.Drawing.Size(177, 20);
            txtApprovalCode.TabIndex = 8;
            txtApprovalCode.TextAlign = HorizontalAlignment.Right;
            // 
            // txtCardNumber
            // 
            txtCardNumber.Location = new System.Drawing.Point(163, 86);
            txtCardNumber.Name = "txtCardNumber";
            txtCardNumber.Size = new System.Drawing.Size(177, 20);
            txtCardNumber.TabIndex = 9;
            txtCardNumber.TextAlign = HorizontalAlignment.Right;
            // 
            // txtAcquirerBatch
            // 
            txtAcquirerBatch.Location = new System.Drawing.Point(163, 109);
            txtAcquirerBatch.Name = "txtAcquirerBatch";
            txtAcquirerBatch.Size = new System.Drawing.Size(177, 20);
            txtAcquirerBatch.TabIndex = 10;
            txtAcquirerBatch.TextAlign = HorizontalAlignment.Right;
            // 
            // txtCardCircuit
            // 
            txtCardCircuit.Location = new System.Drawing.Point(163, 133);
            txtCardCircuit.Name = "txtCardCircuit";
            txtCardCircuit.Size = new System.Drawing.Size(177, 20);
            txtCardCircuit.TabIndex = 11;
            txtCardCircuit.TextAlign = HorizontalAlignment.Right;
            // 
            // txtTransactionResult
            // 
            txtTransactionResult.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            txtTransactionResult.Location = new System.Drawing.Point(175, 325);
            txtTransactionResult.Multiline = true;
            txtTransactionResult.Name = "txtTransactionResult";
            txtTransactionResult.Size = new System.Drawing.Size(177, 30);
            txtTransactionResult.TabIndex = 7;
            txtTransactionResult.TextAlign = HorizontalAlignment.Center;
            // 
            // btnOK
            // 
            btnOK.Location = new System.Drawing.Point(12, 361);
            btnOK.Name = "btnOK";
            btnOK.Size = new System.Drawing.Size(346, 23);
            btnOK.TabIndex = 0;
            btnOK.Text = "Close";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += new EventHandler(btnOK_Click);
            // 
            // FormRepeatLastMessage
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(370, 392);
            Controls.Add(btnOK);
            Controls.Add(txtTransactionResult);
            Controls.Add(lblTransactionResult);
            Controls.Add(grpbOriginalHeader);
            Controls.Add(grpbTransaction);
            Controls.Add(grpbTerminal);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Icon = (System.Drawing.Icon)(resources.GetObject("$this.Icon"));
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormRepeatLastMessage";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Last Transaction Result";
            grpbTerminal.ResumeLayout(false);
            grpbTerminal.PerformLayout();
            grpbTransaction.ResumeLayout(false);
            grpbTransaction.PerformLayout();
            grpbOriginalHeader.ResumeLayout(false);
            grpbOriginalHeader.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
