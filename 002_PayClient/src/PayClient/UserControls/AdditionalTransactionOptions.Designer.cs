namespace PayClient.UserControls
{
    partial class AdditionalTransactionOptions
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
            this.pnlMop = new System.Windows.Forms.Panel();
            this.lblMop = new System.Windows.Forms.Label();
            this.cmbMop = new System.Windows.Forms.ComboBox();
            this.txtMop = new System.Windows.Forms.TextBox();
            this.pnlManualPan = new System.Windows.Forms.Panel();
            this.lblManualPan = new System.Windows.Forms.Label();
            this.txtManualPan = new System.Windows.Forms.TextBox();
            this.txtManualPanExpiry = new System.Windows.Forms.TextBox();
            this.cmbCardPan = new System.Windows.Forms.ComboBox();
            this.pnlVoiceReferral = new System.Windows.Forms.Panel();
            this.lblVoiceReferral = new System.Windows.Forms.Label();
            this.txtVoiceReferral = new System.Windows.Forms.TextBox();
            this.pnlAuthorisationCode = new System.Windows.Forms.Panel();
            this.lblAuthorisationCode = new System.Windows.Forms.Label();
            this.txtAuthorisationCode = new System.Windows.Forms.TextBox();
            this.pnlStanCode = new System.Windows.Forms.Panel();
            this.lblStanCode = new System.Windows.Forms.Label();
            this.txtStanCode = new System.Windows.Forms.TextBox();
            this.pnlMerchantReference = new System.Windows.Forms.Panel();
            this.lblMerchantReference = new System.Windows.Forms.Label();
            this.txtMerchantReference = new System.Windows.Forms.TextBox();
            this.pnlAcquirerDiscretionaryData = new System.Windows.Forms.Panel();
            this.lblAcquirerDiscretionaryData = new System.Windows.Forms.Label();
            this.txtAcquirerDiscretionaryData = new System.Windows.Forms.TextBox();
            this.pnlDCCCurrency = new System.Windows.Forms.Panel();
            this.lblDCCCurrency = new System.Windows.Forms.Label();
            this.txtDCCCurrency = new System.Windows.Forms.TextBox();
            this.pnlToken = new System.Windows.Forms.Panel();
            this.lblToken = new System.Windows.Forms.Label();
            this.txtToken = new System.Windows.Forms.TextBox();
            this.pnlReservationAdjustment = new System.Windows.Forms.Panel();
            this.chkReservationAdjustment = new System.Windows.Forms.CheckBox();
            this.pnlValidationMode = new System.Windows.Forms.Panel();
            this.checkBoxValidatePinOnly = new System.Windows.Forms.CheckBox();
            this.pnlReverseLast = new System.Windows.Forms.Panel();
            this.ckbReverseLast = new System.Windows.Forms.CheckBox();
            this.pnlRequestToken = new System.Windows.Forms.Panel();
            this.ckbRequestToken = new System.Windows.Forms.CheckBox();
            this.pnlEp2 = new System.Windows.Forms.Panel();
            this.grpbEp2 = new System.Windows.Forms.GroupBox();
            this.grpbEp2Common = new System.Windows.Forms.GroupBox();
            this.lblEp2TrxReferenceNumber = new System.Windows.Forms.Label();
            this.txtEp2TrxReferenceNumber = new System.Windows.Forms.TextBox();
            this.lblEp2AcqID = new System.Windows.Forms.Label();
            this.txtEp2AcqID = new System.Windows.Forms.TextBox();
            this.grpbEp2Sale = new System.Windows.Forms.GroupBox();
            this.pnlEp2CashBackAmount = new System.Windows.Forms.Panel();
            this.lblEp2CashBackAmount = new System.Windows.Forms.Label();
            this.txtEp2CashBackAmount = new System.Windows.Forms.TextBox();
            this.chkbEp2ForcedAcceptance = new System.Windows.Forms.CheckBox();
            this.grpbEp2Reservation = new System.Windows.Forms.GroupBox();
            this.lblEp2Ordertype = new System.Windows.Forms.Label();
            this.cmbEp2Ordertype = new System.Windows.Forms.ComboBox();
            this.chkbEp2Adjustment = new System.Windows.Forms.CheckBox();
            this.grpbEp2CancelReservation = new System.Windows.Forms.GroupBox();
            this.lblEp2CancelReservation = new System.Windows.Forms.Label();
            this.pnlMop.SuspendLayout();
            this.pnlManualPan.SuspendLayout();
            this.pnlVoiceReferral.SuspendLayout();
            this.pnlAuthorisationCode.SuspendLayout();
            this.pnlStanCode.SuspendLayout();
            this.pnlMerchantReference.SuspendLayout();
            this.pnlAcquirerDiscretionaryData.SuspendLayout();
            this.pnlDCCCurrency.SuspendLayout();
            this.pnlToken.SuspendLayout();
            this.pnlReservationAdjustment.SuspendLayout();
            this.pnlValidationMode.SuspendLayout();
            this.pnlReverseLast.SuspendLayout();
            this.pnlRequestToken.SuspendLayout();
            this.pnlEp2.SuspendLayout();
            this.grpbEp2.SuspendLayout();
            this.grpbEp2Common.SuspendLayout();
            this.grpbEp2Sale.SuspendLayout();
            this.pnlEp2CashBackAmount.SuspendLayout();
            this.grpbEp2Reservation.SuspendLayout();
            this.grpbEp2CancelReservation.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMop
            // 
            this.pnlMop.Controls.Add(this.txtMop);
            this.pnlMop.Controls.Add(this.cmbMop);
            this.pnlMop.Controls.Add(this.lblMop);
            this.pnlMop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlMop.Location = new System.Drawing.Point(0, 0);
            this.pnlMop.Name = "pnlMop";
            this.pnlMop.Size = new System.Drawing.Size(380, 54);
            this.pnlMop.TabIndex = 0;
            // 
            // lblMop
            // 
            this.lblMop.Location = new System.Drawing.Point(3, 6);
            this.lblMop.Name = "lblMop";
            this.lblMop.Size = new System.Drawing.Size(150, 13);
            this.lblMop.TabIndex = 0;
            this.lblMop.Text = "Method of payment:";
            // 
            // cmbMop
            // 
            this.cmbMop.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMop.FormattingEnabled = true;
            this.cmbMop.Location = new System.Drawing.Point(160, 3);
            this.cmbMop.Name = "cmbMop";
            this.cmbMop.Size = new System.Drawing.Size(200, 21);
            this.cmbMop.TabIndex = 1;
            this.cmbMop.SelectedIndexChanged += new System.EventHandler(this.cmbMop_SelectedIndexChanged);
            // 
            // txtMop
            // 
            this.txtMop.Location = new System.Drawing.Point(160, 29);
            this.txtMop.Name = "txtMop";
            this.txtMop.Size = new System.Drawing.Size(200, 20);
            this.txtMop.TabIndex = 2;
            // 
            // pnlManualPan
            // 
            this.pnlManualPan.Controls.Add(this.cmbCardPan);
            this.pnlManualPan.Controls.Add(this.txtManualPanExpiry);
            this.pnlManualPan.Controls.Add(this.txtManualPan);
            this.pnlManualPan.Controls.Add(this.lblManualPan);
            this.pnlManualPan.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlManualPan.Location = new System.Drawing.Point(0, 0);
            this.pnlManualPan.Name = "pnlManualPan";
            this.pnlManualPan.Size = new System.Drawing.Size(380, 54);
            this.pnlManualPan.TabIndex = 1;
            // 
            // lblManualPan
            // 
            this.lblManualPan.Location = new System.Drawing.Point(3, 6);
            this.lblManualPan.Name = "lblManualPan";
            this.lblManualPan.Size = new System.Drawing.Size(150, 13);
            this.lblManualPan.TabIndex = 0;
            this.lblManualPan.Text = "Manual PAN / expiry:";
            // 
            // txtManualPan
            // 
            this.txtManualPan.Location = new System.Drawing.Point(160, 3);
            this.txtManualPan.Name = "txtManualPan";
            this.txtManualPan.Size = new System.Drawing.Size(130, 20);
            this.txtManualPan.TabIndex = 1;
            // 
            // txtManualPanExpiry
            // 
            this.txtManualPanExpiry.Location = new System.Drawing.Point(295, 3);
            this.txtManualPanExpiry.Name = "txtManualPanExpiry";
            this.txtManualPanExpiry.Size = new System.Drawing.Size(65, 20);
            this.txtManualPanExpiry.TabIndex = 2;
            // 
            // cmbCardPan
            // 
            this.cmbCardPan.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCardPan.FormattingEnabled = true;
            this.cmbCardPan.Location = new System.Drawing.Point(160, 29);
            this.cmbCardPan.Name = "cmbCardPan";
            this.cmbCardPan.Size = new System.Drawing.Size(200, 21);
            this.cmbCardPan.TabIndex = 3;
            this.cmbCardPan.SelectedIndexChanged += new System.EventHandler(this.cmbCardPan_SelectedIndexChanged);
            // 
            // pnlVoiceReferral
            // 
            this.pnlVoiceReferral.Controls.Add(this.txtVoiceReferral);
            this.pnlVoiceReferral.Controls.Add(this.lblVoiceReferral);
            this.pnlVoiceReferral.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlVoiceReferral.Location = new System.Drawing.Point(0, 0);
            this.pnlVoiceReferral.Name = "pnlVoiceReferral";
            this.pnlVoiceReferral.Size = new System.Drawing.Size(380, 26);
            this.pnlVoiceReferral.TabIndex = 2;
            // 
            // lblVoiceReferral
            // 
            this.lblVoiceReferral.Location = new System.Drawing.Point(3, 6);
            this.lblVoiceReferral.Name = "lblVoiceReferral";
            this.lblVoiceReferral.Size = new System.Drawing.Size(150, 13);
            this.lblVoiceReferral.TabIndex = 0;
            this.lblVoiceReferral.Text = "Voice referral code:";
            // 
            // txtVoiceReferral
            // 
            this.txtVoiceReferral.Location = new System.Drawing.Point(160, 3);
            this.txtVoiceReferral.Name = "txtVoiceReferral";
            this.txtVoiceReferral.Size = new System.Drawing.Size(200, 20);
            this.txtVoiceReferral.TabIndex = 1;
            // 
            // pnlAuthorisationCode
            // 
            this.pnlAuthorisationCode.Controls.Add(this.txtAuthorisationCode);
            this.pnlAuthorisationCode.Controls.Add(this.lblAuthorisationCode);
            this.pnlAuthorisationCode.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlAuthorisationCode.Location = new System.Drawing.Point(0, 0);
            this.pnlAuthorisationCode.Name = "pnlAuthorisationCode";
            this.pnlAuthorisationCode.Size = new System.Drawing.Size(380, 26);
            this.pnlAuthorisationCode.TabIndex = 3;
            // 
            // lblAuthorisationCode
            // 
            this.lblAuthorisationCode.Location = new System.Drawing.Point(3, 6);
            this.lblAuthorisationCode.Name = "lblAuthorisationCode";
            this.lblAuthorisationCode.Size = new System.Drawing.Size(150, 13);
            this.lblAuthorisationCode.TabIndex = 0;
            this.lblAuthorisationCode.Text = "Authorisation code:";
            // 
            // txtAuthorisationCode
            // 
            this.txtAuthorisationCode.Location = new System.Drawing.Point(160, 3);
            this.txtAuthorisationCode.Name = "txtAuthorisationCode";
            this.txtAuthorisationCode.Size = new System.Drawing.Size(200, 20);
            this.txtAuthorisationCode.TabIndex = 1;
            // 
            // pnlStanCode
            // 
            this.pnlStanCode.Controls.Add(this.txtStanCode);
            this.pnlStanCode.Controls.Add(this.lblStanCode);
            this.pnlStanCode.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlStanCode.Location = new System.Drawing.Point(0, 0);
            this.pnlStanCode.Name = "pnlStanCode";
            this.pnlStanCode.Size = new System.Drawing.Size(380, 26);
            this.pnlStanCode.TabIndex = 4;
            // 
            // lblStanCode
            // 
            this.lblStanCode.Location = new System.Drawing.Point(3, 6);
            this.lblStanCode.Name = "lblStanCode";
            this.lblStanCode.Size = new System.Drawing.Size(150, 13);
            this.lblStanCode.TabIndex = 0;
            this.lblStanCode.Text = "STAN:";
            // 
            // txtStanCode
            // 
            this.txtStanCode.Location = new System.Drawing.Point(160, 3);
            this.txtStanCode.Name = "txtStanCode";
            this.txtStanCode.Size = new System.Drawing.Size(200, 20);
            this.txtStanCode.TabIndex = 1;
            // 
            // pnlMerchantReference
            // 
            this.pnlMerchantReference.Controls.Add(this.txtMerchantReference);
            this.pnlMerchantReference.Controls.Add(this.lblMerchantReference);
            this.pnlMerchantReference.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlMerchantReference.Location = new System.Drawing.Point(0, 0);
            this.pnlMerchantReference.Name = "pnlMerchantReference";
            this.pnlMerchantReference.Size = new System.Drawing.Size(380, 26);
            this.pnlMerchantReference.TabIndex = 5;
            // 
            // lblMerchantReference
            // 
            this.lblMerchantReference.Location = new System.Drawing.Point(3, 6);
            this.lblMerchantReference.Name = "lblMerchantReference";
            this.lblMerchantReference.Size = new System.Drawing.Size(150, 13);
            this.lblMerchantReference.TabIndex = 0;
            this.lblMerchantReference.Text = "Merchant reference:";
            // 
            // txtMerchantReference
            // 
            this.txtMerchantReference.Location = new System.Drawing.Point(160, 3);
            this.txtMerchantReference.Name = "txtMerchantReference";
            this.txtMerchantReference.Size = new System.Drawing.Size(200, 20);
            this.txtMerchantReference.TabIndex = 1;
            // 
            // pnlAcquirerDiscretionaryData
            // 
            this.pnlAcquirerDiscretionaryData.Controls.Add(this.txtAcquirerDiscretionaryData);
            this.pnlAcquirerDiscretionaryData.Controls.Add(this.lblAcquirerDiscretionaryData);
            this.pnlAcquirerDiscretionaryData.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlAcquirerDiscretionaryData.Location = new System.Drawing.Point(0, 0);
            this.pnlAcquirerDiscretionaryData.Name = "pnlAcquirerDiscretionaryData";
            this.pnlAcquirerDiscretionaryData.Size = new System.Drawing.Size(380, 26);
            this.pnlAcquirerDiscretionaryData.TabIndex = 6;
            // 
            // lblAcquirerDiscretionaryData
            // 
            this.lblAcquirerDiscretionaryData.Location = new System.Drawing.Point(3, 6);
            this.lblAcquirerDiscretionaryData.Name = "lblAcquirerDiscretionaryData";
            this.lblAcquirerDiscretionaryData.Size = new System.Drawing.Size(150, 13);
            this.lblAcquirerDiscretionaryData.TabIndex = 0;
            this.lblAcquirerDiscretionaryData.Text = "Acquirer discretionary data:";
            // 
            // txtAcquirerDiscretionaryData
            // 
            this.txtAcquirerDiscretionaryData.Location = new System.Drawing.Point(160, 3);
            this.txtAcquirerDiscretionaryData.Name = "txtAcquirerDiscretionaryData";
            this.txtAcquirerDiscretionaryData.Size = new System.Drawing.Size(200, 20);
            this.txtAcquirerDiscretionaryData.TabIndex = 1;
            // 
            // pnlDCCCurrency
            // 
            this.pnlDCCCurrency.Controls.Add(this.txtDCCCurrency);
            this.pnlDCCCurrency.Controls.Add(this.lblDCCCurrency);
            this.pnlDCCCurrency.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlDCCCurrency.Location = new System.Drawing.Point(0, 0);
            this.pnlDCCCurrency.Name = "pnlDCCCurrency";
            this.pnlDCCCurrency.Size = new System.Drawing.Size(380, 26);
            this.pnlDCCCurrency.TabIndex = 7;
            // 
            // lblDCCCurrency
            // 
            this.lblDCCCurrency.Location = new System.Drawing.Point(3, 6);
            this.lblDCCCurrency.Name = "lblDCCCurrency";
            this.lblDCCCurrency.Size = new System.Drawing.Size(150, 13);
            this.lblDCCCurrency.TabIndex = 0;
            this.lblDCCCurrency.Text = "DCC currency:";
            // 
            // txtDCCCurrency
            // 
            this.txtDCCCurrency.Location = new System.Drawing.Point(160, 3);
            this.txtDCCCurrency.Name = "txtDCCCurrency";
            this.txtDCCCurrency.Size = new System.Drawing.Size(200, 20);
            this.txtDCCCurrency.TabIndex = 1;
            // 
            // pnlToken
            // 
            this.pnlToken.Controls.Add(this.txtToken);
            this.pnlToken.Controls.Add(this.lblToken);
            this.pnlToken.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlToken.Location = new System.Drawing.Point(0, 0);
            this.pnlToken.Name = "pnlToken";
            this.pnlToken.Size = new System.Drawing.Size(380, 26);
            this.pnlToken.TabIndex = 8;
            // 
            // lblToken
            // 
            this.lblToken.Location = new System.Drawing.Point(3, 6);
            this.lblToken.Name = "lblToken";
            this.lblToken.Size = new System.Drawing.Size(150, 13);
            this.lblToken.TabIndex = 0;
            this.lblToken.Text = "Token:";
            // 
            // txtToken
            // 
            this.txtToken.Location = new System.Drawing.Point(160, 3);
            this.txtToken.Name = "txtToken";
            this.txtToken.Size = new System.Drawing.Size(200, 20);
            this.txtToken.TabIndex = 1;
            // 
            // pnlReservationAdjustment
            // 
            this.pnlReservationAdjustment.Controls.Add(this.chkReservationAdjustment);
            this.pnlReservationAdjustment.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlReservationAdjustment.Location = new System.Drawing.Point(0, 0);
            this.pnlReservationAdjustment.Name = "pnlReservationAdjustment";
            this.pnlReservationAdjustment.Size = new System.Drawing.Size(380, 26);
            this.pnlReservationAdjustment.TabIndex = 9;
            // 
            // chkReservationAdjustment
            // 
            this.chkReservationAdjustment.AutoSize = true;
            this.chkReservationAdjustment.Location = new System.Drawing.Point(160, 4);
            this.chkReservationAdjustment.Name = "chkReservationAdjustment";
            this.chkReservationAdjustment.Size = new System.Drawing.Size(200, 17);
            this.chkReservationAdjustment.TabIndex = 0;
            this.chkReservationAdjustment.Text = "Reservation adjustment";
            this.chkReservationAdjustment.UseVisualStyleBackColor = true;
            // 
            // pnlValidationMode
            // 
            this.pnlValidationMode.Controls.Add(this.checkBoxValidatePinOnly);
            this.pnlValidationMode.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlValidationMode.Location = new System.Drawing.Point(0, 0);
            this.pnlValidationMode.Name = "pnlValidationMode";
            this.pnlValidationMode.Size = new System.Drawing.Size(380, 26);
            this.pnlValidationMode.TabIndex = 10;
            // 
            // checkBoxValidatePinOnly
            // 
            this.checkBoxValidatePinOnly.AutoSize = true;
            this.checkBoxValidatePinOnly.Location = new System.Drawing.Point(160, 4);
            this.checkBoxValidatePinOnly.Name = "checkBoxValidatePinOnly";
            this.checkBoxValidatePinOnly.Size = new System.Drawing.Size(200, 17);
            this.checkBoxValidatePinOnly.TabIndex = 0;
            this.checkBoxValidatePinOnly.Text = "Validate PIN only";
            this.checkBoxValidatePinOnly.UseVisualStyleBackColor = true;
            // 
            // pnlReverseLast
            // 
            this.pnlReverseLast.Controls.Add(this.ckbReverseLast);
            this.pnlReverseLast.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlReverseLast.Location = new System.Drawing.Point(0, 0);
            this.pnlReverseLast.Name = "pnlReverseLast";
            this.pnlReverseLast.Size = new System.Drawing.Size(380, 26);
            this.pnlReverseLast.TabIndex = 11;
            // 
            // ckbReverseLast
            // 
            this.ckbReverseLast.AutoSize = true;
            this.ckbReverseLast.Location = new System.Drawing.Point(160, 4);
            this.ckbReverseLast.Name = "ckbReverseLast";
            this.ckbReverseLast.Size = new System.Drawing.Size(200, 17);
            this.ckbReverseLast.TabIndex = 0;
            this.ckbReverseLast.Text = "Reverse last (no amount)";
            this.ckbReverseLast.UseVisualStyleBackColor = true;
            // 
            // pnlRequestToken
            // 
            this.pnlRequestToken.Controls.Add(this.ckbRequestToken);
            this.pnlRequestToken.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlRequestToken.Location = new System.Drawing.Point(0, 0);
            this.pnlRequestToken.Name = "pnlRequestToken";
            this.pnlRequestToken.Size = new System.Drawing.Size(380, 26);
            this.pnlRequestToken.TabIndex = 12;
            // 
            // ckbRequestToken
            // 
            this.ckbRequestToken.AutoSize = true;
            this.ckbRequestToken.Location = new System.Drawing.Point(160, 4);
            this.ckbRequestToken.Name = "ckbRequestToken";
            this.ckbRequestToken.Size = new System.Drawing.Size(200, 17);
            this.ckbRequestToken.TabIndex = 0;
            this.ckbRequestToken.Text = "Request token";
            this.ckbRequestToken.UseVisualStyleBackColor = true;
            // 
            // pnlEp2
            // 
            this.pnlEp2.Controls.Add(this.grpbEp2);
            this.pnlEp2.AutoSize = true;
            this.pnlEp2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlEp2.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlEp2.Location = new System.Drawing.Point(0, 0);
            this.pnlEp2.Name = "pnlEp2";
            this.pnlEp2.Size = new System.Drawing.Size(380, 270);
            this.pnlEp2.TabIndex = 13;
            // 
            // grpbEp2
            // 
            this.grpbEp2.Controls.Add(this.grpbEp2CancelReservation);
            this.grpbEp2.Controls.Add(this.grpbEp2Reservation);
            this.grpbEp2.Controls.Add(this.grpbEp2Sale);
            this.grpbEp2.Controls.Add(this.grpbEp2Common);
            this.grpbEp2.AutoSize = true;
            this.grpbEp2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.grpbEp2.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpbEp2.Location = new System.Drawing.Point(0, 0);
            this.grpbEp2.Name = "grpbEp2";
            this.grpbEp2.Size = new System.Drawing.Size(380, 270);
            this.grpbEp2.TabIndex = 0;
            this.grpbEp2.TabStop = false;
            this.grpbEp2.Text = "EP2";
            // 
            // grpbEp2Common
            // 
            this.grpbEp2Common.Controls.Add(this.txtEp2AcqID);
            this.grpbEp2Common.Controls.Add(this.lblEp2AcqID);
            this.grpbEp2Common.Controls.Add(this.txtEp2TrxReferenceNumber);
            this.grpbEp2Common.Controls.Add(this.lblEp2TrxReferenceNumber);
            this.grpbEp2Common.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpbEp2Common.Location = new System.Drawing.Point(3, 16);
            this.grpbEp2Common.Name = "grpbEp2Common";
            this.grpbEp2Common.Size = new System.Drawing.Size(374, 70);
            this.grpbEp2Common.TabIndex = 0;
            this.grpbEp2Common.TabStop = false;
            this.grpbEp2Common.Text = "Common";
            // 
            // lblEp2TrxReferenceNumber
            // 
            this.lblEp2TrxReferenceNumber.Location = new System.Drawing.Point(6, 19);
            this.lblEp2TrxReferenceNumber.Name = "lblEp2TrxReferenceNumber";
            this.lblEp2TrxReferenceNumber.Size = new System.Drawing.Size(148, 13);
            this.lblEp2TrxReferenceNumber.TabIndex = 0;
            this.lblEp2TrxReferenceNumber.Text = "Transaction reference:";
            // 
            // txtEp2TrxReferenceNumber
            // 
            this.txtEp2TrxReferenceNumber.Location = new System.Drawing.Point(154, 16);
            this.txtEp2TrxReferenceNumber.Name = "txtEp2TrxReferenceNumber";
            this.txtEp2TrxReferenceNumber.Size = new System.Drawing.Size(200, 20);
            this.txtEp2TrxReferenceNumber.TabIndex = 1;
            // 
            // lblEp2AcqID
            // 
            this.lblEp2AcqID.Location = new System.Drawing.Point(6, 45);
            this.lblEp2AcqID.Name = "lblEp2AcqID";
            this.lblEp2AcqID.Size = new System.Drawing.Size(148, 13);
            this.lblEp2AcqID.TabIndex = 2;
            this.lblEp2AcqID.Text = "Acquirer id:";
            // 
            // txtEp2AcqID
            // 
            this.txtEp2AcqID.Location = new System.Drawing.Point(154, 42);
            this.txtEp2AcqID.Name = "txtEp2AcqID";
            this.txtEp2AcqID.Size = new System.Drawing.Size(200, 20);
            this.txtEp2AcqID.TabIndex = 3;
            // 
            // grpbEp2Sale
            // 
            this.grpbEp2Sale.Controls.Add(this.chkbEp2ForcedAcceptance);
            this.grpbEp2Sale.Controls.Add(this.pnlEp2CashBackAmount);
            this.grpbEp2Sale.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpbEp2Sale.Location = new System.Drawing.Point(3, 16);
            this.grpbEp2Sale.Name = "grpbEp2Sale";
            this.grpbEp2Sale.Size = new System.Drawing.Size(374, 70);
            this.grpbEp2Sale.TabIndex = 1;
            this.grpbEp2Sale.TabStop = false;
            this.grpbEp2Sale.Text = "Sale";
            // 
            // pnlEp2CashBackAmount
            // 
            this.pnlEp2CashBackAmount.Controls.Add(this.txtEp2CashBackAmount);
            this.pnlEp2CashBackAmount.Controls.Add(this.lblEp2CashBackAmount);
            this.pnlEp2CashBackAmount.Location = new System.Drawing.Point(6, 16);
            this.pnlEp2CashBackAmount.Name = "pnlEp2CashBackAmount";
            this.pnlEp2CashBackAmount.Size = new System.Drawing.Size(360, 24);
            this.pnlEp2CashBackAmount.TabIndex = 0;
            // 
            // lblEp2CashBackAmount
            // 
            this.lblEp2CashBackAmount.Location = new System.Drawing.Point(3, 3);
            this.lblEp2CashBackAmount.Name = "lblEp2CashBackAmount";
            this.lblEp2CashBackAmount.Size = new System.Drawing.Size(145, 13);
            this.lblEp2CashBackAmount.TabIndex = 0;
            this.lblEp2CashBackAmount.Text = "Cash back amount:";
            // 
            // txtEp2CashBackAmount
            // 
            this.txtEp2CashBackAmount.Location = new System.Drawing.Point(148, 0);
            this.txtEp2CashBackAmount.Name = "txtEp2CashBackAmount";
            this.txtEp2CashBackAmount.Size = new System.Drawing.Size(200, 20);
            this.txtEp2CashBackAmount.TabIndex = 1;
            // 
            // chkbEp2ForcedAcceptance
            // 
            this.chkbEp2ForcedAcceptance.AutoSize = true;
            this.chkbEp2ForcedAcceptance.Location = new System.Drawing.Point(154, 45);
            this.chkbEp2ForcedAcceptance.Name = "chkbEp2ForcedAcceptance";
            this.chkbEp2ForcedAcceptance.Size = new System.Drawing.Size(200, 17);
            this.chkbEp2ForcedAcceptance.TabIndex = 1;
            this.chkbEp2ForcedAcceptance.Text = "Forced acceptance";
            this.chkbEp2ForcedAcceptance.UseVisualStyleBackColor = true;
            // 
            // grpbEp2Reservation
            // 
            this.grpbEp2Reservation.Controls.Add(this.chkbEp2Adjustment);
            this.grpbEp2Reservation.Controls.Add(this.cmbEp2Ordertype);
            this.grpbEp2Reservation.Controls.Add(this.lblEp2Ordertype);
            this.grpbEp2Reservation.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpbEp2Reservation.Location = new System.Drawing.Point(3, 16);
            this.grpbEp2Reservation.Name = "grpbEp2Reservation";
            this.grpbEp2Reservation.Size = new System.Drawing.Size(374, 70);
            this.grpbEp2Reservation.TabIndex = 2;
            this.grpbEp2Reservation.TabStop = false;
            this.grpbEp2Reservation.Text = "Reservation";
            // 
            // lblEp2Ordertype
            // 
            this.lblEp2Ordertype.Location = new System.Drawing.Point(6, 19);
            this.lblEp2Ordertype.Name = "lblEp2Ordertype";
            this.lblEp2Ordertype.Size = new System.Drawing.Size(148, 13);
            this.lblEp2Ordertype.TabIndex = 0;
            this.lblEp2Ordertype.Text = "Order type:";
            // 
            // cmbEp2Ordertype
            // 
            this.cmbEp2Ordertype.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.cmbEp2Ordertype.FormattingEnabled = true;
            this.cmbEp2Ordertype.Location = new System.Drawing.Point(154, 16);
            this.cmbEp2Ordertype.Name = "cmbEp2Ordertype";
            this.cmbEp2Ordertype.Size = new System.Drawing.Size(200, 21);
            this.cmbEp2Ordertype.TabIndex = 1;
            // 
            // chkbEp2Adjustment
            // 
            this.chkbEp2Adjustment.AutoSize = true;
            this.chkbEp2Adjustment.Location = new System.Drawing.Point(154, 43);
            this.chkbEp2Adjustment.Name = "chkbEp2Adjustment";
            this.chkbEp2Adjustment.Size = new System.Drawing.Size(200, 17);
            this.chkbEp2Adjustment.TabIndex = 2;
            this.chkbEp2Adjustment.Text = "Adjustment";
            this.chkbEp2Adjustment.UseVisualStyleBackColor = true;
            // 
            // grpbEp2CancelReservation
            // 
            this.grpbEp2CancelReservation.Controls.Add(this.lblEp2CancelReservation);
            this.grpbEp2CancelReservation.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpbEp2CancelReservation.Location = new System.Drawing.Point(3, 16);
            this.grpbEp2CancelReservation.Name = "grpbEp2CancelReservation";
            this.grpbEp2CancelReservation.Size = new System.Drawing.Size(374, 44);
            this.grpbEp2CancelReservation.TabIndex = 3;
            this.grpbEp2CancelReservation.TabStop = false;
            this.grpbEp2CancelReservation.Text = "Cancel reservation";
            // 
            // lblEp2CancelReservation
            // 
            this.lblEp2CancelReservation.Location = new System.Drawing.Point(6, 19);
            this.lblEp2CancelReservation.Name = "lblEp2CancelReservation";
            this.lblEp2CancelReservation.Size = new System.Drawing.Size(350, 13);
            this.lblEp2CancelReservation.TabIndex = 0;
            this.lblEp2CancelReservation.Text = "The reservation is found by the reference and acquirer id under Common.";
            // 
            // AdditionalTransactionOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.pnlEp2);
            this.Controls.Add(this.pnlRequestToken);
            this.Controls.Add(this.pnlReverseLast);
            this.Controls.Add(this.pnlValidationMode);
            this.Controls.Add(this.pnlReservationAdjustment);
            this.Controls.Add(this.pnlToken);
            this.Controls.Add(this.pnlDCCCurrency);
            this.Controls.Add(this.pnlAcquirerDiscretionaryData);
            this.Controls.Add(this.pnlMerchantReference);
            this.Controls.Add(this.pnlStanCode);
            this.Controls.Add(this.pnlAuthorisationCode);
            this.Controls.Add(this.pnlVoiceReferral);
            this.Controls.Add(this.pnlManualPan);
            this.Controls.Add(this.pnlMop);
            this.Name = "AdditionalTransactionOptions";
            this.Size = new System.Drawing.Size(380, 600);
            this.grpbEp2CancelReservation.ResumeLayout(false);
            this.grpbEp2CancelReservation.PerformLayout();
            this.grpbEp2Reservation.ResumeLayout(false);
            this.grpbEp2Reservation.PerformLayout();
            this.pnlEp2CashBackAmount.ResumeLayout(false);
            this.pnlEp2CashBackAmount.PerformLayout();
            this.grpbEp2Sale.ResumeLayout(false);
            this.grpbEp2Sale.PerformLayout();
            this.grpbEp2Common.ResumeLayout(false);
            this.grpbEp2Common.PerformLayout();
            this.grpbEp2.ResumeLayout(false);
            this.grpbEp2.PerformLayout();
            this.pnlEp2.ResumeLayout(false);
            this.pnlEp2.PerformLayout();
            this.pnlRequestToken.ResumeLayout(false);
            this.pnlRequestToken.PerformLayout();
            this.pnlReverseLast.ResumeLayout(false);
            this.pnlReverseLast.PerformLayout();
            this.pnlValidationMode.ResumeLayout(false);
            this.pnlValidationMode.PerformLayout();
            this.pnlReservationAdjustment.ResumeLayout(false);
            this.pnlReservationAdjustment.PerformLayout();
            this.pnlToken.ResumeLayout(false);
            this.pnlToken.PerformLayout();
            this.pnlDCCCurrency.ResumeLayout(false);
            this.pnlDCCCurrency.PerformLayout();
            this.pnlAcquirerDiscretionaryData.ResumeLayout(false);
            this.pnlAcquirerDiscretionaryData.PerformLayout();
            this.pnlMerchantReference.ResumeLayout(false);
            this.pnlMerchantReference.PerformLayout();
            this.pnlStanCode.ResumeLayout(false);
            this.pnlStanCode.PerformLayout();
            this.pnlAuthorisationCode.ResumeLayout(false);
            this.pnlAuthorisationCode.PerformLayout();
            this.pnlVoiceReferral.ResumeLayout(false);
            this.pnlVoiceReferral.PerformLayout();
            this.pnlManualPan.ResumeLayout(false);
            this.pnlManualPan.PerformLayout();
            this.pnlMop.ResumeLayout(false);
            this.pnlMop.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        public System.Windows.Forms.Panel pnlMop;
        private System.Windows.Forms.Label lblMop;
        public System.Windows.Forms.ComboBox cmbMop;
        public System.Windows.Forms.TextBox txtMop;
        public System.Windows.Forms.Panel pnlManualPan;
        private System.Windows.Forms.Label lblManualPan;
        public System.Windows.Forms.TextBox txtManualPan;
        public System.Windows.Forms.TextBox txtManualPanExpiry;
        public System.Windows.Forms.ComboBox cmbCardPan;
        public System.Windows.Forms.Panel pnlVoiceReferral;
        private System.Windows.Forms.Label lblVoiceReferral;
        public System.Windows.Forms.TextBox txtVoiceReferral;
        public System.Windows.Forms.Panel pnlAuthorisationCode;
        private System.Windows.Forms.Label lblAuthorisationCode;
        public System.Windows.Forms.TextBox txtAuthorisationCode;
        public System.Windows.Forms.Panel pnlStanCode;
        private System.Windows.Forms.Label lblStanCode;
        public System.Windows.Forms.TextBox txtStanCode;
        public System.Windows.Forms.Panel pnlMerchantReference;
        private System.Windows.Forms.Label lblMerchantReference;
        public System.Windows.Forms.TextBox txtMerchantReference;
        public System.Windows.Forms.Panel pnlAcquirerDiscretionaryData;
        private System.Windows.Forms.Label lblAcquirerDiscretionaryData;
        public System.Windows.Forms.TextBox txtAcquirerDiscretionaryData;
        public System.Windows.Forms.Panel pnlDCCCurrency;
        private System.Windows.Forms.Label lblDCCCurrency;
        public System.Windows.Forms.TextBox txtDCCCurrency;
        public System.Windows.Forms.Panel pnlToken;
        private System.Windows.Forms.Label lblToken;
        public System.Windows.Forms.TextBox txtToken;
        public System.Windows.Forms.Panel pnlReservationAdjustment;
        public System.Windows.Forms.CheckBox chkReservationAdjustment;
        public System.Windows.Forms.Panel pnlValidationMode;
        public System.Windows.Forms.CheckBox checkBoxValidatePinOnly;
        public System.Windows.Forms.Panel pnlReverseLast;
        public System.Windows.Forms.CheckBox ckbReverseLast;
        public System.Windows.Forms.Panel pnlRequestToken;
        public System.Windows.Forms.CheckBox ckbRequestToken;
        public System.Windows.Forms.Panel pnlEp2;
        public System.Windows.Forms.GroupBox grpbEp2;
        public System.Windows.Forms.GroupBox grpbEp2Common;
        private System.Windows.Forms.Label lblEp2TrxReferenceNumber;
        public System.Windows.Forms.TextBox txtEp2TrxReferenceNumber;
        private System.Windows.Forms.Label lblEp2AcqID;
        public System.Windows.Forms.TextBox txtEp2AcqID;
        public System.Windows.Forms.GroupBox grpbEp2Sale;
        public System.Windows.Forms.Panel pnlEp2CashBackAmount;
        private System.Windows.Forms.Label lblEp2CashBackAmount;
        public System.Windows.Forms.TextBox txtEp2CashBackAmount;
        public System.Windows.Forms.CheckBox chkbEp2ForcedAcceptance;
        public System.Windows.Forms.GroupBox grpbEp2Reservation;
        private System.Windows.Forms.Label lblEp2Ordertype;
        public System.Windows.Forms.ComboBox cmbEp2Ordertype;
        public System.Windows.Forms.CheckBox chkbEp2Adjustment;
        public System.Windows.Forms.GroupBox grpbEp2CancelReservation;
        private System.Windows.Forms.Label lblEp2CancelReservation;
    }
}
