namespace PayClient.UserControls
{
    partial class UserControlVending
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
            this.grpProduct = new System.Windows.Forms.GroupBox();
            this.cmbProduct = new System.Windows.Forms.ComboBox();
            this.grpMop = new System.Windows.Forms.GroupBox();
            this.cmbMop = new System.Windows.Forms.ComboBox();
            this.txtMop = new System.Windows.Forms.TextBox();
            this.grpReservation = new System.Windows.Forms.GroupBox();
            this.cmbReservation = new System.Windows.Forms.ComboBox();
            this.grpToken = new System.Windows.Forms.GroupBox();
            this.ckbRequestToken = new System.Windows.Forms.CheckBox();
            this.ckbValidationModePinOnly = new System.Windows.Forms.CheckBox();
            this.ckbWebToken = new System.Windows.Forms.CheckBox();
            this.ckbCommunityToken = new System.Windows.Forms.CheckBox();
            this.ckbTransactionToken = new System.Windows.Forms.CheckBox();
            this.ckbTrackingToken = new System.Windows.Forms.CheckBox();
            this.lvTokenResult = new System.Windows.Forms.ListView();
            this.chTokenPurpose = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.chTokenResultCode = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.chToken = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.grpDeliveryBox = new System.Windows.Forms.GroupBox();
            this.btnDeliverySuccess = new System.Windows.Forms.Button();
            this.btnDeliveryFailure = new System.Windows.Forms.Button();
            this.lblDeliveryResult = new System.Windows.Forms.Label();
            this.grpProduct.SuspendLayout();
            this.grpMop.SuspendLayout();
            this.grpReservation.SuspendLayout();
            this.grpToken.SuspendLayout();
            this.grpDeliveryBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpProduct
            // 
            this.grpProduct.Controls.Add(this.cmbProduct);
            this.grpProduct.Location = new System.Drawing.Point(3, 3);
            this.grpProduct.Name = "grpProduct";
            this.grpProduct.Size = new System.Drawing.Size(374, 48);
            this.grpProduct.TabIndex = 0;
            this.grpProduct.TabStop = false;
            this.grpProduct.Text = "Product";
            // 
            // cmbProduct
            // 
            this.cmbProduct.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbProduct.FormattingEnabled = true;
            this.cmbProduct.Location = new System.Drawing.Point(10, 18);
            this.cmbProduct.Name = "cmbProduct";
            this.cmbProduct.Size = new System.Drawing.Size(354, 21);
            this.cmbProduct.TabIndex = 0;
            // 
            // grpMop
            // 
            this.grpMop.Controls.Add(this.txtMop);
            this.grpMop.Controls.Add(this.cmbMop);
            this.grpMop.Location = new System.Drawing.Point(3, 54);
            this.grpMop.Name = "grpMop";
            this.grpMop.Size = new System.Drawing.Size(374, 72);
            this.grpMop.TabIndex = 1;
            this.grpMop.TabStop = false;
            this.grpMop.Text = "Method of payment";
            // 
            // cmbMop
            // 
            this.cmbMop.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMop.FormattingEnabled = true;
            this.cmbMop.Location = new System.Drawing.Point(10, 18);
            this.cmbMop.Name = "cmbMop";
            this.cmbMop.Size = new System.Drawing.Size(354, 21);
            this.cmbMop.TabIndex = 0;
            this.cmbMop.SelectedIndexChanged += new System.EventHandler(this.cmbMop_SelectedIndexChanged);
            // 
            // txtMop
            // 
            this.txtMop.Location = new System.Drawing.Point(10, 45);
            this.txtMop.Name = "txtMop";
            this.txtMop.Size = new System.Drawing.Size(354, 20);
            this.txtMop.TabIndex = 1;
            // 
            // grpReservation
            // 
            this.grpReservation.Controls.Add(this.cmbReservation);
            this.grpReservation.Location = new System.Drawing.Point(3, 129);
            this.grpReservation.Name = "grpReservation";
            this.grpReservation.Size = new System.Drawing.Size(374, 48);
            this.grpReservation.TabIndex = 2;
            this.grpReservation.TabStop = false;
            this.grpReservation.Text = "Reservations";
            // 
            // cmbReservation
            // 
            this.cmbReservation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbReservation.FormattingEnabled = true;
            this.cmbReservation.Location = new System.Drawing.Point(10, 18);
            this.cmbReservation.Name = "cmbReservation";
            this.cmbReservation.Size = new System.Drawing.Size(354, 21);
            this.cmbReservation.TabIndex = 0;
            // 
            // grpToken
            // 
            this.grpToken.Controls.Add(this.lvTokenResult);
            this.grpToken.Controls.Add(this.ckbTrackingToken);
            this.grpToken.Controls.Add(this.ckbTransactionToken);
            this.grpToken.Controls.Add(this.ckbCommunityToken);
            this.grpToken.Controls.Add(this.ckbWebToken);
            this.grpToken.Controls.Add(this.ckbValidationModePinOnly);
            this.grpToken.Controls.Add(this.ckbRequestToken);
            this.grpToken.Location = new System.Drawing.Point(3, 180);
            this.grpToken.Name = "grpToken";
            this.grpToken.Size = new System.Drawing.Size(374, 190);
            this.grpToken.TabIndex = 3;
            this.grpToken.TabStop = false;
            this.grpToken.Text = "Token";
            // 
            // ckbRequestToken
            // 
            this.ckbRequestToken.AutoSize = true;
            this.ckbRequestToken.Location = new System.Drawing.Point(10, 19);
            this.ckbRequestToken.Name = "ckbRequestToken";
            this.ckbRequestToken.Size = new System.Drawing.Size(170, 17);
            this.ckbRequestToken.TabIndex = 0;
            this.ckbRequestToken.Text = "Request token";
            this.ckbRequestToken.UseVisualStyleBackColor = true;
            // 
            // ckbValidationModePinOnly
            // 
            this.ckbValidationModePinOnly.AutoSize = true;
            this.ckbValidationModePinOnly.Location = new System.Drawing.Point(190, 19);
            this.ckbValidationModePinOnly.Name = "ckbValidationModePinOnly";
            this.ckbValidationModePinOnly.Size = new System.Drawing.Size(170, 17);
            this.ckbValidationModePinOnly.TabIndex = 1;
            this.ckbValidationModePinOnly.Text = "Validate PIN only";
            this.ckbValidationModePinOnly.UseVisualStyleBackColor = true;
            // 
            // ckbWebToken
            // 
            this.ckbWebToken.AutoSize = true;
            this.ckbWebToken.Location = new System.Drawing.Point(10, 42);
            this.ckbWebToken.Name = "ckbWebToken";
            this.ckbWebToken.Size = new System.Drawing.Size(170, 17);
            this.ckbWebToken.TabIndex = 2;
            this.ckbWebToken.Text = "Web token";
            this.ckbWebToken.UseVisualStyleBackColor = true;
            // 
            // ckbCommunityToken
            // 
            this.ckbCommunityToken.AutoSize = true;
            this.ckbCommunityToken.Location = new System.Drawing.Point(190, 42);
            this.ckbCommunityToken.Name = "ckbCommunityToken";
            this.ckbCommunityToken.Size = new System.Drawing.Size(170, 17);
            this.ckbCommunityToken.TabIndex = 3;
            this.ckbCommunityToken.Text = "Community token";
            this.ckbCommunityToken.UseVisualStyleBackColor = true;
            // 
            // ckbTransactionToken
            // 
            this.ckbTransactionToken.AutoSize = true;
            this.ckbTransactionToken.Location = new System.Drawing.Point(10, 65);
            this.ckbTransactionToken.Name = "ckbTransactionToken";
            this.ckbTransactionToken.Size = new System.Drawing.Size(170, 17);
            this.ckbTransactionToken.TabIndex = 4;
            this.ckbTransactionToken.Text = "Transaction token";
            this.ckbTransactionToken.UseVisualStyleBackColor = true;
            // 
            // ckbTrackingToken
            // 
            this.ckbTrackingToken.AutoSize = true;
            this.ckbTrackingToken.Location = new System.Drawing.Point(190, 65);
            this.ckbTrackingToken.Name = "ckbTrackingToken";
            this.ckbTrackingToken.Size = new System.Drawing.Size(170, 17);
            this.ckbTrackingToken.TabIndex = 5;
            this.ckbTrackingToken.Text = "Tracking token";
            this.ckbTrackingToken.UseVisualStyleBackColor = true;
            // 
            // lvTokenResult
            // 
            this.lvTokenResult.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chTokenPurpose,
            this.chTokenResultCode,
            this.chToken});
            this.lvTokenResult.FullRowSelect = true;
            this.lvTokenResult.Location = new System.Drawing.Point(10, 88);
            this.lvTokenResult.Name = "lvTokenResult";
            this.lvTokenResult.Size = new System.Drawing.Size(354, 92);
            this.lvTokenResult.TabIndex = 6;
            this.lvTokenResult.UseCompatibleStateImageBehavior = false;
            this.lvTokenResult.View = System.Windows.Forms.View.Details;
            // 
            // chTokenPurpose
            // 
            this.chTokenPurpose.Text = "Purpose";
            this.chTokenPurpose.Width = 100;
            // 
            // chTokenResultCode
            // 
            this.chTokenResultCode.Text = "Result";
            this.chTokenResultCode.Width = 60;
            // 
            // chToken
            // 
            this.chToken.Text = "Token";
            this.chToken.Width = 180;
            // 
            // grpDeliveryBox
            // 
            this.grpDeliveryBox.Controls.Add(this.lblDeliveryResult);
            this.grpDeliveryBox.Controls.Add(this.btnDeliveryFailure);
            this.grpDeliveryBox.Controls.Add(this.btnDeliverySuccess);
            this.grpDeliveryBox.Location = new System.Drawing.Point(3, 373);
            this.grpDeliveryBox.Name = "grpDeliveryBox";
            this.grpDeliveryBox.Size = new System.Drawing.Size(374, 52);
            this.grpDeliveryBox.TabIndex = 4;
            this.grpDeliveryBox.TabStop = false;
            this.grpDeliveryBox.Text = "Delivery box";
            // 
            // btnDeliverySuccess
            // 
            this.btnDeliverySuccess.Enabled = false;
            this.btnDeliverySuccess.Location = new System.Drawing.Point(10, 19);
            this.btnDeliverySuccess.Name = "btnDeliverySuccess";
            this.btnDeliverySuccess.Size = new System.Drawing.Size(100, 23);
            this.btnDeliverySuccess.TabIndex = 0;
            this.btnDeliverySuccess.Text = "Delivered";
            this.btnDeliverySuccess.UseVisualStyleBackColor = true;
            this.btnDeliverySuccess.Click += new System.EventHandler(this.btnDeliverySuccess_Click);
            // 
            // btnDeliveryFailure
            // 
            this.btnDeliveryFailure.Enabled = false;
            this.btnDeliveryFailure.Location = new System.Drawing.Point(116, 19);
            this.btnDeliveryFailure.Name = "btnDeliveryFailure";
            this.btnDeliveryFailure.Size = new System.Drawing.Size(100, 23);
            this.btnDeliveryFailure.TabIndex = 1;
            this.btnDeliveryFailure.Text = "Not delivered";
            this.btnDeliveryFailure.UseVisualStyleBackColor = true;
            this.btnDeliveryFailure.Click += new System.EventHandler(this.btnDeliveryFailure_Click);
            // 
            // lblDeliveryResult
            // 
            this.lblDeliveryResult.Location = new System.Drawing.Point(222, 24);
            this.lblDeliveryResult.Name = "lblDeliveryResult";
            this.lblDeliveryResult.Size = new System.Drawing.Size(145, 13);
            this.lblDeliveryResult.TabIndex = 2;
            // 
            // UserControlVending
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpDeliveryBox);
            this.Controls.Add(this.grpToken);
            this.Controls.Add(this.grpReservation);
            this.Controls.Add(this.grpMop);
            this.Controls.Add(this.grpProduct);
            this.Name = "UserControlVending";
            this.Size = new System.Drawing.Size(380, 430);
            this.grpProduct.ResumeLayout(false);
            this.grpMop.ResumeLayout(false);
            this.grpMop.PerformLayout();
            this.grpReservation.ResumeLayout(false);
            this.grpToken.ResumeLayout(false);
            this.grpToken.PerformLayout();
            this.grpDeliveryBox.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox grpProduct;
        private System.Windows.Forms.ComboBox cmbProduct;
        private System.Windows.Forms.GroupBox grpMop;
        private System.Windows.Forms.ComboBox cmbMop;
        private System.Windows.Forms.TextBox txtMop;
        private System.Windows.Forms.GroupBox grpReservation;
        private System.Windows.Forms.ComboBox cmbReservation;
        private System.Windows.Forms.GroupBox grpToken;
        private System.Windows.Forms.CheckBox ckbRequestToken;
        private System.Windows.Forms.CheckBox ckbValidationModePinOnly;
        private System.Windows.Forms.CheckBox ckbWebToken;
        private System.Windows.Forms.CheckBox ckbCommunityToken;
        private System.Windows.Forms.CheckBox ckbTransactionToken;
        private System.Windows.Forms.CheckBox ckbTrackingToken;
        private System.Windows.Forms.ListView lvTokenResult;
        private System.Windows.Forms.ColumnHeader chTokenPurpose;
        private System.Windows.Forms.ColumnHeader chTokenResultCode;
        private System.Windows.Forms.ColumnHeader chToken;
        private System.Windows.Forms.GroupBox grpDeliveryBox;
        private System.Windows.Forms.Button btnDeliverySuccess;
        private System.Windows.Forms.Button btnDeliveryFailure;
        private System.Windows.Forms.Label lblDeliveryResult;
    }
}
