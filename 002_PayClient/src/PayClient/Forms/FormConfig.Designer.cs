using System;
using System.Windows.Forms;
using System.Drawing;
namespace PayClient.Forms
{
	public partial class FormConfig : System.Windows.Forms.Form
	{
		#region Designer
		private void InitializeComponent ()
		{
			this.components = new System.ComponentModel.Container ();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle ();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle ();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle ();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle ();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle ();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle ();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle ();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle ();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle ();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle17 = new System.Windows.Forms.DataGridViewCellStyle ();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle19 = new System.Windows.Forms.DataGridViewCellStyle ();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle20 = new System.Windows.Forms.DataGridViewCellStyle ();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle23 = new System.Windows.Forms.DataGridViewCellStyle ();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle24 = new System.Windows.Forms.DataGridViewCellStyle ();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle25 = new System.Windows.Forms.DataGridViewCellStyle ();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle26 = new System.Windows.Forms.DataGridViewCellStyle ();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle27 = new System.Windows.Forms.DataGridViewCellStyle ();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle28 = new System.Windows.Forms.DataGridViewCellStyle ();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager (typeof(PayClient.Forms.FormConfig));
			this.tabConfigSettings = new System.Windows.Forms.TabControl ();
			this.tabGeneral = new System.Windows.Forms.TabPage ();
			this.grpRepeatTransaction = new System.Windows.Forms.GroupBox ();
			this.chkRepeatTransaction = new System.Windows.Forms.CheckBox ();
			this.chkStopRepeatAfterError = new System.Windows.Forms.CheckBox ();
			this.lblRepeatTransactionMaxCount = new System.Windows.Forms.Label ();
			this.txtRepeatTransactionMaxCount = new System.Windows.Forms.TextBox ();
			this.lblRepeatTransactionTimeout = new System.Windows.Forms.Label ();
			this.txtRepeatTransactionTimeout = new System.Windows.Forms.TextBox ();
			this.groupBoxMerchantSecurity = new System.Windows.Forms.GroupBox ();
			this.lblDefaultMerchantPassword = new System.Windows.Forms.Label ();
			this.labelMerchantPassword = new System.Windows.Forms.Label ();
			this.textBoxMerchantPassword = new System.Windows.Forms.TextBox ();
			this.grbTickets = new System.Windows.Forms.GroupBox ();
			this.lblTicketHeader = new System.Windows.Forms.Label ();
			this.txtTicketHeader = new System.Windows.Forms.TextBox ();
			this.lblTicketFooter = new System.Windows.Forms.Label ();
			this.txtTicketFooter = new System.Windows.Forms.TextBox ();
			this.grbTransaction = new System.Windows.Forms.GroupBox ();
			this.chbKeepTrxFieldsEnabled = new System.Windows.Forms.CheckBox ();
			this.chkbRequestReceiptHeader = new System.Windows.Forms.CheckBox ();
			this.chkbRequestFullPan = new System.Windows.Forms.CheckBox ();
			this.chkbRequestCardToken = new System.Windows.Forms.CheckBox ();
			this.chkRequestTransactionInfo = new System.Windows.Forms.CheckBox ();
			this.lblWorkstationId = new System.Windows.Forms.Label ();
			this.txtWorkstationId = new System.Windows.Forms.TextBox ();
			this.txtShiftNumber = new System.Windows.Forms.TextBox ();
			this.lblShiftNumber = new System.Windows.Forms.Label ();
			this.txtPOPId = new System.Windows.Forms.TextBox ();
			this.chkEditRequestMessageData = new System.Windows.Forms.CheckBox ();
			this.txtRequestId = new System.Windows.Forms.TextBox ();
			this.txtLanguageCode = new System.Windows.Forms.TextBox ();
			this.lblCurrency = new System.Windows.Forms.Label ();
			this.lblPOPId = new System.Windows.Forms.Label ();
			this.txtClerkId = new System.Windows.Forms.TextBox ();
			this.lblClerkId = new System.Windows.Forms.Label ();
			this.lblRequestId = new System.Windows.Forms.Label ();
			this.txtCurrency = new System.Windows.Forms.TextBox ();
			this.lblLanguageCode = new System.Windows.Forms.Label ();
			this.grbListenOn = new System.Windows.Forms.GroupBox ();
			this.txtPOSIpAddress = new System.Windows.Forms.TextBox ();
			this.lblPOSIpAddress = new System.Windows.Forms.Label ();
			this.tabTerminals = new System.Windows.Forms.TabPage ();
			this.grpbxChannelModeClassic = new System.Windows.Forms.GroupBox ();
			this.chkAbortOverCardServiceSocket = new System.Windows.Forms.CheckBox ();
			this.grpbxChannelModeHttp = new System.Windows.Forms.GroupBox ();
			this.lblModeHttpTerminalId = new System.Windows.Forms.Label ();
			this.txtModeHttpTerminalId = new System.Windows.Forms.TextBox ();
			this.lblHostHttpEndPoint = new System.Windows.Forms.Label ();
			this.txtHostHttpEndPoint = new System.Windows.Forms.TextBox ();
			this.grpbxChannelModeCom = new System.Windows.Forms.GroupBox ();
			this.lblComPort = new System.Windows.Forms.Label ();
			this.nudComPort = new System.Windows.Forms.NumericUpDown ();
			this.grbTerminal = new System.Windows.Forms.GroupBox ();
			this.txtDevicePort = new System.Windows.Forms.TextBox ();
			this.lblDevicePort = new System.Windows.Forms.Label ();
			this.chkbEp2 = new System.Windows.Forms.CheckBox ();
			this.btnClearAllTerminals = new System.Windows.Forms.Button ();
			this.chkbIts = new System.Windows.Forms.CheckBox ();
			this.btnNextTerminal = new System.Windows.Forms.Button ();
			this.btnPreviousTerminal = new System.Windows.Forms.Button ();
			this.txtbTerminalName = new System.Windows.Forms.TextBox ();
			this.lblTerminal = new System.Windows.Forms.Label ();
			this.lblActiveOpiChannelMode = new System.Windows.Forms.Label ();
			this.cmbActiveOpiChannelMode = new System.Windows.Forms.ComboBox ();
			this.lblMIDARIAPosIpPort = new System.Windows.Forms.Label ();
			this.txtMIDARIAPosIpAddress = new System.Windows.Forms.TextBox ();
			this.txtMIDARIAPosIpPort = new System.Windows.Forms.TextBox ();
			this.lblMIDARIAPosIpAddress = new System.Windows.Forms.Label ();
			this.grpbItsSettings = new System.Windows.Forms.GroupBox ();
			this.grpBPrintLocalSettings = new System.Windows.Forms.GroupBox ();
			this.lblDouble2 = new System.Windows.Forms.Label ();
			this.chkbTicketPrintLocalFooterDoubleHeigthLine5 = new System.Windows.Forms.CheckBox ();
			this.chkbTicketPrintLocalFooterDoubleWidthLine5 = new System.Windows.Forms.CheckBox ();
			this.chkbTicketPrintLocalFooter = new System.Windows.Forms.CheckBox ();
			this.txtTicketPrintLocalFooterLine5 = new System.Windows.Forms.TextBox ();
			this.chkbTicketPrintLocalFooterDoubleHeigthLine4 = new System.Windows.Forms.CheckBox ();
			this.txtTicketPrintLocalFooterLine4 = new System.Windows.Forms.TextBox ();
			this.chkbTicketPrintLocalFooterDoubleWidthLine4 = new System.Windows.Forms.CheckBox ();
			this.txtTicketPrintLocalFooterLine3 = new System.Windows.Forms.TextBox ();
			this.chkbTicketPrintLocalFooterDoubleHeigthLine3 = new System.Windows.Forms.CheckBox ();
			this.txtTicketPrintLocalFooterLine2 = new System.Windows.Forms.TextBox ();
			this.chkbTicketPrintLocalFooterDoubleWidthLine3 = new System.Windows.Forms.CheckBox ();
			this.txtTicketPrintLocalFooterLine1 = new System.Windows.Forms.TextBox ();
			this.chkbTicketPrintLocalFooterDoubleHeigthLine2 = new System.Windows.Forms.CheckBox ();
			this.chkbTicketPrintLocalFooterDoubleWidthLine2 = new System.Windows.Forms.CheckBox ();
			this.chkbTicketPrintLocalFooterDoubleHeigthLine1 = new System.Windows.Forms.CheckBox ();
			this.lblWidth2 = new System.Windows.Forms.Label ();
			this.chkbTicketPrintLocalFooterDoubleWidthLine1 = new System.Windows.Forms.CheckBox ();
			this.lblHeigth2 = new System.Windows.Forms.Label ();
			this.lblDouble1 = new System.Windows.Forms.Label ();
			this.chkbTicketPrintLocalHeaderDoubleHeigthLine5 = new System.Windows.Forms.CheckBox ();
			this.chkbTicketPrintLocalHeaderDoubleWidthLine5 = new System.Windows.Forms.CheckBox ();
			this.txtTicketPrintLocalHeaderLine5 = new System.Windows.Forms.TextBox ();
			this.chkbTicketPrintLocalHeaderDoubleHeigthLine4 = new System.Windows.Forms.CheckBox ();
			this.txtTicketPrintLocalHeaderLine4 = new System.Windows.Forms.TextBox ();
			this.chkbTicketPrintLocalHeaderDoubleWidthLine4 = new System.Windows.Forms.CheckBox ();
			this.txtTicketPrintLocalHeaderLine3 = new System.Windows.Forms.TextBox ();
			this.chkbTicketPrintLocalHeaderDoubleHeigthLine3 = new System.Windows.Forms.CheckBox ();
			this.txtTicketPrintLocalHeaderLine2 = new System.Windows.Forms.TextBox ();
			this.chkbTicketPrintLocalHeaderDoubleWidthLine3 = new System.Windows.Forms.CheckBox ();
			this.txtTicketPrintLocalHeaderLine1 = new System.Windows.Forms.TextBox ();
			this.chkbTicketPrintLocalHeaderDoubleHeigthLine2 = new System.Windows.Forms.CheckBox ();
			this.chkbTicketPrintLocalHeaderDoubleWidthLine2 = new System.Windows.Forms.CheckBox ();
			this.chkbTicketPrintLocalHeader = new System.Windows.Forms.CheckBox ();
			this.chkbTicketPrintLocalHeaderDoubleHeigthLine1 = new System.Windows.Forms.CheckBox ();
			this.lblWidth1 = new System.Windows.Forms.Label ();
			this.chkbTicketPrintLocalHeaderDoubleWidthLine1 = new System.Windows.Forms.CheckBox ();
			this.lblHeigth1 = new System.Windows.Forms.Label ();
			this.grpbPrinters = new System.Windows.Forms.GroupBox ();
			this.btnPaperColor = new System.Windows.Forms.Button ();
			this.chkbJournalPrintLocal = new System.Windows.Forms.CheckBox ();
			this.chkbTicketPrintLocal = new System.Windows.Forms.CheckBox ();
			this.chkbTicketPrinter = new System.Windows.Forms.CheckBox ();
			this.chkbEJournalPrinter = new System.Windows.Forms.CheckBox ();
			this.chkbJournalPrinter = new System.Windows.Forms.CheckBox ();
			this.tabPetrolOutdoor = new System.Windows.Forms.TabPage ();
			this.groupBox2 = new System.Windows.Forms.GroupBox ();
			this.lblSeconds2 = new System.Windows.Forms.Label ();
			this.lblTimerNozzleTakeoff = new System.Windows.Forms.Label ();
			this.lblSeconds1 = new System.Windows.Forms.Label ();
			this.nudRefillCompleteDelay = new System.Windows.Forms.NumericUpDown ();
			this.nudNozzleTakeoffDelay = new System.Windows.Forms.NumericUpDown ();
			this.label2 = new System.Windows.Forms.Label ();
			this.nudPumpSelection = new System.Windows.Forms.NumericUpDown ();
			this.label1 = new System.Windows.Forms.Label ();
			this.lblTimerRefillComplete = new System.Windows.Forms.Label ();
			this.chkHasPUI = new System.Windows.Forms.CheckBox ();
			this.nudNumberOfPumps = new System.Windows.Forms.NumericUpDown ();
			this.grbPumpSettings = new System.Windows.Forms.GroupBox ();
			this.btnUncheckItems = new System.Windows.Forms.Button ();
			this.btnCheckItems = new System.Windows.Forms.Button ();
			this.clbProducts = new System.Windows.Forms.CheckedListBox ();
			this.lblPump = new System.Windows.Forms.Label ();
			this.cbbSelectedPump = new System.Windows.Forms.ComboBox ();
			this.lblNumberOfPumps = new System.Windows.Forms.Label ();
			this.tabVending = new System.Windows.Forms.TabPage ();
			this.chkbPinpadErrocodeEnabled = new System.Windows.Forms.CheckBox ();
			this.dgvMops = new System.Windows.Forms.DataGridView ();
			this.dgcDescription = new System.Windows.Forms.DataGridViewTextBoxColumn ();
			this.dgcMops = new System.Windows.Forms.DataGridViewTextBoxColumn ();
			this.tabProducts = new System.Windows.Forms.TabPage ();
			this.dgvProductData = new System.Windows.Forms.DataGridView ();
			this.dgcProductCode = new System.Windows.Forms.DataGridViewTextBoxColumn ();
			this.dgcProductName = new System.Windows.Forms.DataGridViewTextBoxColumn ();
			this.dgcUnitOfMeasurement = new System.Windows.Forms.DataGridViewComboBoxColumn ();
			this.dgcUnitPrice = new System.Windows.Forms.DataGridViewTextBoxColumn ();
			this.dgcTaxCode = new System.Windows.Forms.DataGridViewComboBoxColumn ();
			this.tabPAN = new System.Windows.Forms.TabPage ();
			this.dgvPanData = new System.Windows.Forms.DataGridView ();
			this.dgcPan = new System.Windows.Forms.DataGridViewTextBoxColumn ();
			this.dgcExpiryDate = new System.Windows.Forms.DataGridViewTextBoxColumn ();
			this.tabFlexo = new System.Windows.Forms.TabPage ();
			this.chkSendBitmapRequest = new System.Windows.Forms.CheckBox ();
			this.grbFlexoArticles = new System.Windows.Forms.GroupBox ();
			this.dgvFlexoArticles = new System.Windows.Forms.DataGridView ();
			this.ArticleName = new System.Windows.Forms.DataGridViewTextBoxColumn ();
			this.ArticleNumber = new System.Windows.Forms.DataGridViewTextBoxColumn ();
			this.UnitPrice = new System.Windows.Forms.DataGridViewTextBoxColumn ();
			this.grbQuickStartItems = new System.Windows.Forms.GroupBox ();
			this.grbParameters = new System.Windows.Forms.GroupBox ();
			this.dgvFlexoParameters = new System.Windows.Forms.DataGridView ();
			this.chkbArticles = new System.Windows.Forms.CheckBox ();
			this.grbQuickStartArticles = new System.Windows.Forms.GroupBox ();
			this.dgvQuickStartArticles = new System.Windows.Forms.DataGridView ();
			this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn ();
			this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn ();
			this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn ();
			this.Quantity = new System.Windows.Forms.DataGridViewTextBoxColumn ();
			this.btnResetQuickStartItems = new System.Windows.Forms.Button ();
			this.lblMessageType = new System.Windows.Forms.Label ();
			this.btnNextQuickStartItem = new System.Windows.Forms.Button ();
			this.cmbMessageType = new System.Windows.Forms.ComboBox ();
			this.btnPreviousQuickStartItem = new System.Windows.Forms.Button ();
			this.txtbQuickStartItemName = new System.Windows.Forms.TextBox ();
			this.lblQuickStartItemName = new System.Windows.Forms.Label ();
			this.lblServiceName = new System.Windows.Forms.Label ();
			this.txtbScriptName = new System.Windows.Forms.TextBox ();
			this.lblScriptName = new System.Windows.Forms.Label ();
			this.txtbServiceName = new System.Windows.Forms.TextBox ();
			this.lblIncludeFlexo = new System.Windows.Forms.Label ();
			this.cmbIncludeFlexo = new System.Windows.Forms.ComboBox ();
			this.btnCancel = new System.Windows.Forms.Button ();
			this.btnOK = new System.Windows.Forms.Button ();
			this.errorProvider = new System.Windows.Forms.ErrorProvider (this.components);
			this.colorDialogPapelColor = new System.Windows.Forms.ColorDialog ();
			this.cKey = new System.Windows.Forms.DataGridViewTextBoxColumn ();
			this.cValue = new System.Windows.Forms.DataGridViewTextBoxColumn ();
			this.tabConfigSettings.SuspendLayout ();
			this.tabGeneral.SuspendLayout ();
			this.grpRepeatTransaction.SuspendLayout ();
			this.groupBoxMerchantSecurity.SuspendLayout ();
			this.grbTickets.SuspendLayout ();
			this.grbTransaction.SuspendLayout ();
			this.grbListenOn.SuspendLayout ();
			this.tabTerminals.SuspendLayout ();
			this.grpbxChannelModeClassic.SuspendLayout ();
			this.grpbxChannelModeHttp.SuspendLayout ();
			this.grpbxChannelModeCom.SuspendLayout ();
			((System.ComponentModel.ISupportInitialize)(this.nudComPort)).BeginInit ();
			this.grbTerminal.SuspendLayout ();
			this.grpbItsSettings.SuspendLayout ();
			this.grpBPrintLocalSettings.SuspendLayout ();
			this.grpbPrinters.SuspendLayout ();
			this.tabPetrolOutdoor.SuspendLayout ();
			this.groupBox2.SuspendLayout ();
			((System.ComponentModel.ISupportInitialize)(this.nudRefillCompleteDelay)).BeginInit ();
			((System.ComponentModel.ISupportInitialize)(this.nudNozzleTakeoffDelay)).BeginInit ();
			((System.ComponentModel.ISupportInitialize)(this.nudPumpSelection)).BeginInit ();
			((System.ComponentModel.ISupportInitialize)(this.nudNumberOfPumps)).BeginInit ();
			this.grbPumpSettings.SuspendLayout ();
			this.tabVending.SuspendLayout ();
			((System.ComponentModel.ISupportInitialize)(this.dgvMops)).BeginInit ();
			this.tabProducts.SuspendLayout ();
			((System.ComponentModel.ISupportInitialize)(this.dgvProductData)).BeginInit ();
			this.tabPAN.SuspendLayout ();
			((System.ComponentModel.ISupportInitialize)(this.dgvPanData)).BeginInit ();
			this.tabFlexo.SuspendLayout ();
			this.grbFlexoArticles.SuspendLayout ();
			((System.ComponentModel.ISupportInitialize)(this.dgvFlexoArticles)).BeginInit ();
			this.grbQuickStartItems.SuspendLayout ();
			this.grbParameters.SuspendLayout ();
			((System.ComponentModel.ISupportInitialize)(this.dgvFlexoParameters)).BeginInit ();
			this.grbQuickStartArticles.SuspendLayout ();
			((System.ComponentModel.ISupportInitialize)(this.dgvQuickStartArticles)).BeginInit ();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit ();
			base.SuspendLayout ();
			// 
			// tabConfigSettings
			// 
			this.tabConfigSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.tabConfigSettings.Controls.Add (this.tabGeneral);
			this.tabConfigSettings.Controls.Add (this.tabTerminals);
			this.tabConfigSettings.Controls.Add (this.tabPetrolOutdoor);
			this.tabConfigSettings.Controls.Add (this.tabVending);
			this.tabConfigSettings.Controls.Add (this.tabProducts);
			this.tabConfigSettings.Controls.Add (this.tabPAN);
			this.tabConfigSettings.Controls.Add (this.tabFlexo);
			this.tabConfigSettings.Location = new System.Drawing.Point (12, 7);
			this.tabConfigSettings.Name = "tabConfigSettings";
			this.tabConfigSettings.SelectedIndex = 0;
			this.tabConfigSettings.Size = new System.Drawing.Size (933, 537);
			this.tabConfigSettings.TabIndex = 43;
			this.tabConfigSettings.SelectedIndexChanged += new System.EventHandler (this.tabControl1_SelectedIndexChanged);
			// 
			// tabGeneral
			// 
			this.tabGeneral.Controls.Add (this.grpRepeatTransaction);
			this.tabGeneral.Controls.Add (this.groupBoxMerchantSecurity);
			this.tabGeneral.Controls.Add (this.grbTickets);
			this.tabGeneral.Controls.Add (this.grbTransaction);
			this.tabGeneral.Controls.Add (this.grbListenOn);
			this.tabGeneral.Location = new System.Drawing.Point (4, 22);
			this.tabGeneral.Name = "tabGeneral";
			this.tabGeneral.Padding = new System.Windows.Forms.Padding (3);
			this.tabGeneral.Size = new System.Drawing.Size (925, 511);
			this.tabGeneral.TabIndex = 0;
			this.tabGeneral.Text = "General";
			this.tabGeneral.UseVisualStyleBackColor = true;
			// 
			// grpRepeatTransaction
			// 
			this.grpRepeatTransaction.Controls.Add (this.chkRepeatTransaction);
			this.grpRepeatTransaction.Controls.Add (this.chkStopRepeatAfterError);
			this.grpRepeatTransaction.Controls.Add (this.lblRepeatTransactionMaxCount);
			this.grpRepeatTransaction.Controls.Add (this.txtRepeatTransactionMaxCount);
			this.grpRepeatTransaction.Controls.Add (this.lblRepeatTransactionTimeout);
			this.grpRepeatTransaction.Controls.Add (this.txtRepeatTransactionTimeout);
			this.grpRepeatTransaction.Location = new System.Drawing.Point (312, 337);
			this.grpRepeatTransaction.Name = "grpRepeatTransaction";
			this.grpRepeatTransaction.Size = new System.Drawing.Size (300, 120);
			this.grpRepeatTransaction.TabIndex = 45;
			this.grpRepeatTransaction.TabStop = false;
			this.grpRepeatTransaction.Text = "Repeat Transaction";
			// 
			// chkRepeatTransaction
			// 
			this.chkRepeatTransaction.AutoSize = true;
			this.chkRepeatTransaction.Location = new System.Drawing.Point (9, 19);
			this.chkRepeatTransaction.Name = "chkRepeatTransaction";
			this.chkRepeatTransaction.Size = new System.Drawing.Size (65, 17);
			this.chkRepeatTransaction.TabIndex = 30;
			this.chkRepeatTransaction.Text = "Enabled";
			// 
			// chkStopRepeatAfterError
			// 
			this.chkStopRepeatAfterError.AutoSize = true;
			this.chkStopRepeatAfterError.Location = new System.Drawing.Point (9, 42);
			this.chkStopRepeatAfterError.Name = "chkStopRepeatAfterError";
			this.chkStopRepeatAfterError.Size = new System.Drawing.Size (171, 17);
			this.chkStopRepeatAfterError.TabIndex = 44;
			this.chkStopRepeatAfterError.Text = "Stop repeat after error occured";
			// 
			// lblRepeatTransactionMaxCount
			// 
			this.lblRepeatTransactionMaxCount.AutoSize = true;
			this.lblRepeatTransactionMaxCount.Location = new System.Drawing.Point (6, 71);
			this.lblRepeatTransactionMaxCount.Name = "lblRepeatTransactionMaxCount";
			this.lblRepeatTransactionMaxCount.Size = new System.Drawing.Size (114, 13);
			this.lblRepeatTransactionMaxCount.TabIndex = 42;
			this.lblRepeatTransactionMaxCount.Text = "Repeat Trx Max Count";
			// 
			// txtRepeatTransactionMaxCount
			// 
			this.txtRepeatTransactionMaxCount.Location = new System.Drawing.Point (126, 68);
			this.txtRepeatTransactionMaxCount.Name = "txtRepeatTransactionMaxCount";
			this.txtRepeatTransactionMaxCount.Size = new System.Drawing.Size (70, 20);
			this.txtRepeatTransactionMaxCount.TabIndex = 41;
			// 
			// lblRepeatTransactionTimeout
			// 
			this.lblRepeatTransactionTimeout.AutoSize = true;
			this.lblRepeatTransactionTimeout.Location = new System.Drawing.Point (6, 97);
			this.lblRepeatTransactionTimeout.Name = "lblRepeatTransactionTimeout";
			this.lblRepeatTransactionTimeout.Size = new System.Drawing.Size (101, 13);
			this.lblRepeatTransactionTimeout.TabIndex = 31;
			this.lblRepeatTransactionTimeout.Text = "Repeat Trx Timeout";
			// 
			// txtRepeatTransactionTimeout
			// 
			this.txtRepeatTransactionTimeout.Location = new System.Drawing.Point (126, 94);
			this.txtRepeatTransactionTimeout.Name = "txtRepeatTransactionTimeout";
			this.txtRepeatTransactionTimeout.Size = new System.Drawing.Size (70, 20);
			this.txtRepeatTransactionTimeout.TabIndex = 32;
			// 
			// groupBoxMerchantSecurity
			// 
			this.groupBoxMerchantSecurity.Controls.Add (this.lblDefaultMerchantPassword);
			this.groupBoxMerchantSecurity.Controls.Add (this.labelMerchantPassword);
			this.groupBoxMerchantSecurity.Controls.Add (this.textBoxMerchantPassword);
			this.groupBoxMerchantSecurity.Location = new System.Drawing.Point (312, 127);
			this.groupBoxMerchantSecurity.Name = "groupBoxMerchantSecurity";
			this.groupBoxMerchantSecurity.Size = new System.Drawing.Size (300, 203);
			this.groupBoxMerchantSecurity.TabIndex = 44;
			this.groupBoxMerchantSecurity.TabStop = false;
			this.groupBoxMerchantSecurity.Text = "Merchant security";
			// 
			// lblDefaultMerchantPassword
			// 
			this.lblDefaultMerchantPassword.AutoSize = true;
			this.lblDefaultMerchantPassword.Font = new System.Drawing.Font ("Microsoft Sans Serif", 7F);
			this.lblDefaultMerchantPassword.Location = new System.Drawing.Point (73, 42);
			this.lblDefaultMerchantPassword.Name = "lblDefaultMerchantPassword";
			this.lblDefaultMerchantPassword.Size = new System.Drawing.Size (137, 13);
			this.lblDefaultMerchantPassword.TabIndex = 10;
			this.lblDefaultMerchantPassword.Text = "Needed for refunds, reversals";
			// 
			// labelMerchantPassword
			// 
			this.labelMerchantPassword.AutoSize = true;
			this.labelMerchantPassword.Location = new System.Drawing.Point (6, 22);
			this.labelMerchantPassword.Name = "labelMerchantPassword";
			this.labelMerchantPassword.Size = new System.Drawing.Size (53, 13);
			this.labelMerchantPassword.TabIndex = 8;
			this.labelMerchantPassword.Text = "Password";
			// 
			// textBoxMerchantPassword
			// 
			this.textBoxMerchantPassword.Location = new System.Drawing.Point (76, 19);
			this.textBoxMerchantPassword.MaxLength = 10;
			this.textBoxMerchantPassword.Name = "textBoxMerchantPassword";
			this.textBoxMerchantPassword.Size = new System.Drawing.Size (218, 20);
			this.textBoxMerchantPassword.TabIndex = 9;
			// 
			// grbTickets
			// 
			this.grbTickets.Controls.Add (this.lblTicketHeader);
			this.grbTickets.Controls.Add (this.txtTicketHeader);
			this.grbTickets.Controls.Add (this.lblTicketFooter);
			this.grbTickets.Controls.Add (this.txtTicketFooter);
			this.grbTickets.Location = new System.Drawing.Point (312, 6);
			this.grbTickets.Name = "grbTickets";
			this.grbTickets.Size = new System.Drawing.Size (300, 115);
			this.grbTickets.TabIndex = 42;
			this.grbTickets.TabStop = false;
			this.grbTickets.Text = "Tickets";
			// 
			// lblTicketHeader
			// 
			this.lblTicketHeader.AutoSize = true;
			this.lblTicketHeader.Location = new System.Drawing.Point (6, 21);
			this.lblTicketHeader.Name = "lblTicketHeader";
			this.lblTicketHeader.Size = new System.Drawing.Size (73, 13);
			this.lblTicketHeader.TabIndex = 35;
			this.lblTicketHeader.Text = "Ticket header";
			// 
			// txtTicketHeader
			// 
			this.txtTicketHeader.Location = new System.Drawing.Point (6, 37);
			this.txtTicketHeader.Name = "txtTicketHeader";
			this.txtTicketHeader.Size = new System.Drawing.Size (288, 20);
			this.txtTicketHeader.TabIndex = 33;
			// 
			// lblTicketFooter
			// 
			this.lblTicketFooter.AutoSize = true;
			this.lblTicketFooter.Location = new System.Drawing.Point (6, 69);
			this.lblTicketFooter.Name = "lblTicketFooter";
			this.lblTicketFooter.Size = new System.Drawing.Size (67, 13);
			this.lblTicketFooter.TabIndex = 36;
			this.lblTicketFooter.Text = "Ticket footer";
			// 
			// txtTicketFooter
			// 
			this.txtTicketFooter.Location = new System.Drawing.Point (6, 85);
			this.txtTicketFooter.Name = "txtTicketFooter";
			this.txtTicketFooter.Size = new System.Drawing.Size (288, 20);
			this.txtTicketFooter.TabIndex = 34;
			// 
			// grbTransaction
			// 
			this.grbTransaction.Controls.Add (this.chbKeepTrxFieldsEnabled);
			this.grbTransaction.Controls.Add (this.chkbRequestReceiptHeader);
			this.grbTransaction.Controls.Add (this.chkbRequestFullPan);
			this.grbTransaction.Controls.Add (this.chkbRequestCardToken);
			this.grbTransaction.Controls.Add (this.chkRequestTransactionInfo);
			this.grbTransaction.Controls.Add (this.lblWorkstationId);
			this.grbTransaction.Controls.Add (this.txtWorkstationId);
			this.grbTransaction.Controls.Add (this.txtShiftNumber);
			this.grbTransaction.Controls.Add (this.lblShiftNumber);
			this.grbTransaction.Controls.Add (this.txtPOPId);
			this.grbTransaction.Controls.Add (this.chkEditRequestMessageData);
			this.grbTransaction.Controls.Add (this.txtRequestId);
			this.grbTransaction.Controls.Add (this.txtLanguageCode);
			this.grbTransaction.Controls.Add (this.lblCurrency);
			this.grbTransaction.Controls.Add (this.lblPOPId);
			this.grbTransaction.Controls.Add (this.txtClerkId);
			this.grbTransaction.Controls.Add (this.lblClerkId);
			this.grbTransaction.Controls.Add (this.lblRequestId);
			this.grbTransaction.Controls.Add (this.txtCurrency);
			this.grbTransaction.Controls.Add (this.lblLanguageCode);
			this.grbTransaction.Location = new System.Drawing.Point (6, 86);
			this.grbTransaction.Name = "grbTransaction";
			this.grbTransaction.Size = new System.Drawing.Size (300, 371);
			this.grbTransaction.TabIndex = 41;
			this.grbTransaction.TabStop = false;
			this.grbTransaction.Text = "Transaction";
			// 
			// chbKeepTrxFieldsEnabled
			// 
			this.chbKeepTrxFieldsEnabled.AutoSize = true;
			this.chbKeepTrxFieldsEnabled.Location = new System.Drawing.Point (96, 308);
			this.chbKeepTrxFieldsEnabled.Name = "chbKeepTrxFieldsEnabled";
			this.chbKeepTrxFieldsEnabled.Size = new System.Drawing.Size (174, 17);
			this.chbKeepTrxFieldsEnabled.TabIndex = 45;
			this.chbKeepTrxFieldsEnabled.Text = "Keep transaction fields enabled";
			this.chbKeepTrxFieldsEnabled.UseVisualStyleBackColor = true;
			this.chbKeepTrxFieldsEnabled.CheckedChanged += new System.EventHandler (this.chbKeepTrxFieldsEnabled_CheckedChanged);
			// 
			// chkbRequestReceiptHeader
			// 
			this.chkbRequestReceiptHeader.AutoSize = true;
			this.chkbRequestReceiptHeader.Location = new System.Drawing.Point (96, 285);
			this.chkbRequestReceiptHeader.Name = "chkbRequestReceiptHeader";
			this.chkbRequestReceiptHeader.Size = new System.Drawing.Size (144, 17);
			this.chkbRequestReceiptHeader.TabIndex = 43;
			this.chkbRequestReceiptHeader.Text = "Request Receipt Header";
			// 
			// chkbRequestFullPan
			// 
			this.chkbRequestFullPan.AutoSize = true;
			this.chkbRequestFullPan.Location = new System.Drawing.Point (96, 262);
			this.chkbRequestFullPan.Name = "chkbRequestFullPan";
			this.chkbRequestFullPan.Size = new System.Drawing.Size (110, 17);
			this.chkbRequestFullPan.TabIndex = 40;
			this.chkbRequestFullPan.Text = "Request Full PAN";
			// 
			// chkbRequestCardToken
			// 
			this.chkbRequestCardToken.AutoSize = true;
			this.chkbRequestCardToken.Location = new System.Drawing.Point (96, 239);
			this.chkbRequestCardToken.Name = "chkbRequestCardToken";
			this.chkbRequestCardToken.Size = new System.Drawing.Size (121, 17);
			this.chkbRequestCardToken.TabIndex = 39;
			this.chkbRequestCardToken.Text = "Request Card token";
			// 
			// chkRequestTransactionInfo
			// 
			this.chkRequestTransactionInfo.AutoSize = true;
			this.chkRequestTransactionInfo.Location = new System.Drawing.Point (96, 193);
			this.chkRequestTransactionInfo.Name = "chkRequestTransactionInfo";
			this.chkRequestTransactionInfo.Size = new System.Drawing.Size (180, 17);
			this.chkRequestTransactionInfo.TabIndex = 0;
			this.chkRequestTransactionInfo.Text = "Request Transaction Information";
			this.chkRequestTransactionInfo.UseVisualStyleBackColor = true;
			// 
			// lblWorkstationId
			// 
			this.lblWorkstationId.AutoSize = true;
			this.lblWorkstationId.Location = new System.Drawing.Point (6, 26);
			this.lblWorkstationId.Name = "lblWorkstationId";
			this.lblWorkstationId.Size = new System.Drawing.Size (73, 13);
			this.lblWorkstationId.TabIndex = 16;
			this.lblWorkstationId.Text = "WorkstationId";
			// 
			// txtWorkstationId
			// 
			this.txtWorkstationId.Location = new System.Drawing.Point (96, 23);
			this.txtWorkstationId.Name = "txtWorkstationId";
			this.txtWorkstationId.Size = new System.Drawing.Size (176, 20);
			this.txtWorkstationId.TabIndex = 17;
			// 
			// txtShiftNumber
			// 
			this.txtShiftNumber.Location = new System.Drawing.Point (96, 143);
			this.txtShiftNumber.Name = "txtShiftNumber";
			this.txtShiftNumber.Size = new System.Drawing.Size (176, 20);
			this.txtShiftNumber.TabIndex = 38;
			// 
			// lblShiftNumber
			// 
			this.lblShiftNumber.AutoSize = true;
			this.lblShiftNumber.Location = new System.Drawing.Point (6, 146);
			this.lblShiftNumber.Name = "lblShiftNumber";
			this.lblShiftNumber.Size = new System.Drawing.Size (65, 13);
			this.lblShiftNumber.TabIndex = 37;
			this.lblShiftNumber.Text = "ShiftNumber";
			// 
			// txtPOPId
			// 
			this.txtPOPId.Location = new System.Drawing.Point (96, 47);
			this.txtPOPId.Name = "txtPOPId";
			this.txtPOPId.Size = new System.Drawing.Size (176, 20);
			this.txtPOPId.TabIndex = 19;
			// 
			// chkEditRequestMessageData
			// 
			this.chkEditRequestMessageData.AutoSize = true;
			this.chkEditRequestMessageData.Location = new System.Drawing.Point (96, 216);
			this.chkEditRequestMessageData.Name = "chkEditRequestMessageData";
			this.chkEditRequestMessageData.Size = new System.Drawing.Size (159, 17);
			this.chkEditRequestMessageData.TabIndex = 29;
			this.chkEditRequestMessageData.Text = "Edit Request Message Data";
			// 
			// txtRequestId
			// 
			this.txtRequestId.Location = new System.Drawing.Point (96, 71);
			this.txtRequestId.Name = "txtRequestId";
			this.txtRequestId.Size = new System.Drawing.Size (176, 20);
			this.txtRequestId.TabIndex = 21;
			// 
			// txtLanguageCode
			// 
			this.txtLanguageCode.Location = new System.Drawing.Point (96, 95);
			this.txtLanguageCode.Name = "txtLanguageCode";
			this.txtLanguageCode.Size = new System.Drawing.Size (176, 20);
			this.txtLanguageCode.TabIndex = 23;
			// 
			// lblCurrency
			// 
			this.lblCurrency.AutoSize = true;
			this.lblCurrency.Location = new System.Drawing.Point (6, 170);
			this.lblCurrency.Name = "lblCurrency";
			this.lblCurrency.Size = new System.Drawing.Size (49, 13);
			this.lblCurrency.TabIndex = 26;
			this.lblCurrency.Text = "Currency";
			// 
			// lblPOPId
			// 
			this.lblPOPId.AutoSize = true;
			this.lblPOPId.Location = new System.Drawing.Point (6, 50);
			this.lblPOPId.Name = "lblPOPId";
			this.lblPOPId.Size = new System.Drawing.Size (38, 13);
			this.lblPOPId.TabIndex = 18;
			this.lblPOPId.Text = "POPId";
			// 
			// txtClerkId
			// 
			this.txtClerkId.Location = new System.Drawing.Point (96, 119);
			this.txtClerkId.Name = "txtClerkId";
			this.txtClerkId.Size = new System.Drawing.Size (176, 20);
			this.txtClerkId.TabIndex = 25;
			// 
			// lblClerkId
			// 
			this.lblClerkId.AutoSize = true;
			this.lblClerkId.Location = new System.Drawing.Point (6, 122);
			this.lblClerkId.Name = "lblClerkId";
			this.lblClerkId.Size = new System.Drawing.Size (40, 13);
			this.lblClerkId.TabIndex = 24;
			this.lblClerkId.Text = "ClerkId";
			// 
			// lblRequestId
			// 
			this.lblRequestId.AutoSize = true;
			this.lblRequestId.Location = new System.Drawing.Point (6, 74);
			this.lblRequestId.Name = "lblRequestId";
			this.lblRequestId.Size = new System.Drawing.Size (56, 13);
			this.lblRequestId.TabIndex = 20;
			this.lblRequestId.Text = "RequestId";
			// 
			// txtCurrency
			// 
			this.txtCurrency.Location = new System.Drawing.Point (96, 167);
			this.txtCurrency.Name = "txtCurrency";
			this.txtCurrency.Size = new System.Drawing.Size (176, 20);
			this.txtCurrency.TabIndex = 27;
			// 
			// lblLanguageCode
			// 
			this.lblLanguageCode.AutoSize = true;
			this.lblLanguageCode.Location = new System.Drawing.Point (6, 98);
			this.lblLanguageCode.Name = "lblLanguageCode";
			this.lblLanguageCode.Size = new System.Drawing.Size (80, 13);
			this.lblLanguageCode.TabIndex = 22;
			this.lblLanguageCode.Text = "LanguageCode";
			// 
			// grbListenOn
			// 
			this.grbListenOn.Controls.Add (this.txtPOSIpAddress);
			this.grbListenOn.Controls.Add (this.lblPOSIpAddress);
			this.grbListenOn.Location = new System.Drawing.Point (6, 6);
			this.grbListenOn.Name = "grbListenOn";
			this.grbListenOn.Size = new System.Drawing.Size (300, 74);
			this.grbListenOn.TabIndex = 40;
			this.grbListenOn.TabStop = false;
			this.grbListenOn.Text = "Listen on";
			// 
			// txtPOSIpAddress
			// 
			this.txtPOSIpAddress.Location = new System.Drawing.Point (96, 19);
			this.txtPOSIpAddress.Name = "txtPOSIpAddress";
			this.txtPOSIpAddress.Size = new System.Drawing.Size (176, 20);
			this.txtPOSIpAddress.TabIndex = 11;
			// 
			// lblPOSIpAddress
			// 
			this.lblPOSIpAddress.AutoSize = true;
			this.lblPOSIpAddress.Location = new System.Drawing.Point (8, 22);
			this.lblPOSIpAddress.Name = "lblPOSIpAddress";
			this.lblPOSIpAddress.Size = new System.Drawing.Size (82, 13);
			this.lblPOSIpAddress.TabIndex = 10;
			this.lblPOSIpAddress.Text = "POS IP address";
			// 
			// tabTerminals
			// 
			this.tabTerminals.Controls.Add (this.grpbxChannelModeClassic);
			this.tabTerminals.Controls.Add (this.grpbxChannelModeHttp);
			this.tabTerminals.Controls.Add (this.grpbxChannelModeCom);
			this.tabTerminals.Controls.Add (this.grbTerminal);
			this.tabTerminals.Controls.Add (this.grpbItsSettings);
			this.tabTerminals.Location = new System.Drawing.Point (4, 22);
			this.tabTerminals.Name = "tabTerminals";
			this.tabTerminals.Padding = new System.Windows.Forms.Padding (3);
			this.tabTerminals.Size = new System.Drawing.Size (925, 511);
			this.tabTerminals.TabIndex = 6;
			this.tabTerminals.Text = "Terminals";
			this.tabTerminals.UseVisualStyleBackColor = true;
			this.tabTerminals.Validating += new System.ComponentModel.CancelEventHandler (this.tabPrinters_Validating);
			// 
			// grpbxChannelModeClassic
			// 
			this.grpbxChannelModeClassic.Controls.Add (this.chkAbortOverCardServiceSocket);
			this.grpbxChannelModeClassic.Location = new System.Drawing.Point (6, 194);
			this.grpbxChannelModeClassic.Name = "grpbxChannelModeClassic";
			this.grpbxChannelModeClassic.Size = new System.Drawing.Size (262, 50);
			this.grpbxChannelModeClassic.TabIndex = 44;
			this.grpbxChannelModeClassic.TabStop = false;
			this.grpbxChannelModeClassic.Text = "Channel mode: Classic";
			// 
			// chkAbortOverCardServiceSocket
			// 
			this.chkAbortOverCardServiceSocket.AutoSize = true;
			this.chkAbortOverCardServiceSocket.Location = new System.Drawing.Point (9, 22);
			this.chkAbortOverCardServiceSocket.Name = "chkAbortOverCardServiceSocket";
			this.chkAbortOverCardServiceSocket.Size = new System.Drawing.Size (199, 17);
			this.chkAbortOverCardServiceSocket.TabIndex = 30;
			this.chkAbortOverCardServiceSocket.Text = "Send Abort over CardService socket";
			// 
			// grpbxChannelModeHttp
			// 
			this.grpbxChannelModeHttp.Controls.Add (this.lblModeHttpTerminalId);
			this.grpbxChannelModeHttp.Controls.Add (this.txtModeHttpTerminalId);
			this.grpbxChannelModeHttp.Controls.Add (this.lblHostHttpEndPoint);
			this.grpbxChannelModeHttp.Controls.Add (this.txtHostHttpEndPoint);
			this.grpbxChannelModeHttp.Location = new System.Drawing.Point (6, 307);
			this.grpbxChannelModeHttp.Name = "grpbxChannelModeHttp";
			this.grpbxChannelModeHttp.Size = new System.Drawing.Size (262, 82);
			this.grpbxChannelModeHttp.TabIndex = 42;
			this.grpbxChannelModeHttp.TabStop = false;
			this.grpbxChannelModeHttp.Text = "Channel mode: Http";
			// 
			// lblModeHttpTerminalId
			// 
			this.lblModeHttpTerminalId.AutoSize = true;
			this.lblModeHttpTerminalId.Location = new System.Drawing.Point (6, 51);
			this.lblModeHttpTerminalId.Name = "lblModeHttpTerminalId";
			this.lblModeHttpTerminalId.Size = new System.Drawing.Size (56, 13);
			this.lblModeHttpTerminalId.TabIndex = 37;
			this.lblModeHttpTerminalId.Text = "TerminalId";
			// 
			// txtModeHttpTerminalId
			// 
			this.txtModeHttpTerminalId.Location = new System.Drawing.Point (107, 48);
			this.txtModeHttpTerminalId.Name = "txtModeHttpTerminalId";
			this.txtModeHttpTerminalId.Size = new System.Drawing.Size (145, 20);
			this.txtModeHttpTerminalId.TabIndex = 38;
			// 
			// lblHostHttpEndPoint
			// 
			this.lblHostHttpEndPoint.AutoSize = true;
			this.lblHostHttpEndPoint.Location = new System.Drawing.Point (6, 24);
			this.lblHostHttpEndPoint.Name = "lblHostHttpEndPoint";
			this.lblHostHttpEndPoint.Size = new System.Drawing.Size (95, 13);
			this.lblHostHttpEndPoint.TabIndex = 35;
			this.lblHostHttpEndPoint.Text = "Host HttpEndPoint";
			// 
			// txtHostHttpEndPoint
			// 
			this.txtHostHttpEndPoint.Location = new System.Drawing.Point (107, 21);
			this.txtHostHttpEndPoint.Name = "txtHostHttpEndPoint";
			this.txtHostHttpEndPoint.Size = new System.Drawing.Size (145, 20);
			this.txtHostHttpEndPoint.TabIndex = 36;
			// 
			// grpbxChannelModeCom
			// 
			this.grpbxChannelModeCom.Controls.Add (this.lblComPort);
			this.grpbxChannelModeCom.Controls.Add (this.nudComPort);
			this.grpbxChannelModeCom.Location = new System.Drawing.Point (6, 250);
			this.grpbxChannelModeCom.Name = "grpbxChannelModeCom";
			this.grpbxChannelModeCom.Size = new System.Drawing.Size (262, 51);
			this.grpbxChannelModeCom.TabIndex = 43;
			this.grpbxChannelModeCom.TabStop = false;
			this.grpbxChannelModeCom.Text = "Channel mode: ComPort";
			// 
			// lblComPort
			// 
			this.lblComPort.AutoSize = true;
			this.lblComPort.Location = new System.Drawing.Point (6, 23);
			this.lblComPort.Name = "lblComPort";
			this.lblComPort.Size = new System.Drawing.Size (47, 13);
			this.lblComPort.TabIndex = 33;
			this.lblComPort.Text = "ComPort";
			// 
			// nudComPort
			// 
			this.nudComPort.Location = new System.Drawing.Point (107, 20);
			this.nudComPort.Maximum = new decimal (new int[] {
            99,
            0,
            0,
            0});
			this.nudComPort.Minimum = new decimal (new int[] {
            1,
            0,
            0,
            0});
			this.nudComPort.Name = "nudComPort";
			this.nudComPort.Size = new System.Drawing.Size (35, 20);
			this.nudComPort.TabIndex = 32;
			this.nudComPort.Value = new decimal (new int[] {
            1,
            0,
            0,
            0});
			// 
			// grbTerminal
			// 
			this.grbTerminal.Controls.Add (this.txtDevicePort);
			this.grbTerminal.Controls.Add (this.lblDevicePort);
			this.grbTerminal.Controls.Add (this.chkbEp2);
			this.grbTerminal.Controls.Add (this.btnClearAllTerminals);
			this.grbTerminal.Controls.Add (this.chkbIts);
			this.grbTerminal.Controls.Add (this.btnNextTerminal);
			this.grbTerminal.Controls.Add (this.btnPreviousTerminal);
			this.grbTerminal.Controls.Add (this.txtbTerminalName);
			this.grbTerminal.Controls.Add (this.lblTerminal);
			this.grbTerminal.Controls.Add (this.lblActiveOpiChannelMode);
			this.grbTerminal.Controls.Add (this.cmbActiveOpiChannelMode);
			this.grbTerminal.Controls.Add (this.lblMIDARIAPosIpPort);
			this.grbTerminal.Controls.Add (this.txtMIDARIAPosIpAddress);
			this.grbTerminal.Controls.Add (this.txtMIDARIAPosIpPort);
			this.grbTerminal.Controls.Add (this.lblMIDARIAPosIpAddress);
			this.grbTerminal.Location = new System.Drawing.Point (6, 6);
			this.grbTerminal.Name = "grbTerminal";
			this.grbTerminal.Size = new System.Drawing.Size (262, 182);
			this.grbTerminal.TabIndex = 40;
			this.grbTerminal.TabStop = false;
			this.grbTerminal.Text = "Terminal 1";
			// 
			// txtDevicePort
			// 
			this.txtDevicePort.Location = new System.Drawing.Point (107, 107);
			this.txtDevicePort.Name = "txtDevicePort";
			this.txtDevicePort.Size = new System.Drawing.Size (145, 20);
			this.txtDevicePort.TabIndex = 5;
			// 
			// lblDevicePort
			// 
			this.lblDevicePort.AutoSize = true;
			this.lblDevicePort.Location = new System.Drawing.Point (6, 110);
			this.lblDevicePort.Name = "lblDevicePort";
			this.lblDevicePort.Size = new System.Drawing.Size (63, 13);
			this.lblDevicePort.TabIndex = 40;
			this.lblDevicePort.Text = "Device Port";
			// 
			// chkbEp2
			// 
			this.chkbEp2.AutoSize = true;
			this.chkbEp2.Location = new System.Drawing.Point (6, 130);
			this.chkbEp2.Name = "chkbEp2";
			this.chkbEp2.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.chkbEp2.Size = new System.Drawing.Size (88, 17);
			this.chkbEp2.TabIndex = 6;
			this.chkbEp2.Text = "Ep2 Terminal";
			this.chkbEp2.UseVisualStyleBackColor = true;
			// 
			// btnClearAllTerminals
			// 
			this.btnClearAllTerminals.Location = new System.Drawing.Point (177, 150);
			this.btnClearAllTerminals.Name = "btnClearAllTerminals";
			this.btnClearAllTerminals.Size = new System.Drawing.Size (75, 23);
			this.btnClearAllTerminals.TabIndex = 39;
			this.btnClearAllTerminals.Text = "Clear All";
			this.btnClearAllTerminals.UseVisualStyleBackColor = true;
			this.btnClearAllTerminals.Click += new System.EventHandler (this.btnClearAllTerminals_Click);
			// 
			// chkbIts
			// 
			this.chkbIts.AutoSize = true;
			this.chkbIts.Checked = true;
			this.chkbIts.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkbIts.Location = new System.Drawing.Point (107, 130);
			this.chkbIts.Name = "chkbIts";
			this.chkbIts.Size = new System.Drawing.Size (43, 17);
			this.chkbIts.TabIndex = 7;
			this.chkbIts.Text = "ITS";
			this.chkbIts.UseVisualStyleBackColor = true;
			this.chkbIts.CheckedChanged += new System.EventHandler (this.chkbITS_CheckedChanged);
			// 
			// btnNextTerminal
			// 
			this.btnNextTerminal.Location = new System.Drawing.Point (90, 150);
			this.btnNextTerminal.Name = "btnNextTerminal";
			this.btnNextTerminal.Size = new System.Drawing.Size (75, 23);
			this.btnNextTerminal.TabIndex = 8;
			this.btnNextTerminal.Text = "Next";
			this.btnNextTerminal.UseVisualStyleBackColor = true;
			this.btnNextTerminal.Click += new System.EventHandler (this.btnNextTerminal_Click);
			// 
			// btnPreviousTerminal
			// 
			this.btnPreviousTerminal.Location = new System.Drawing.Point (9, 150);
			this.btnPreviousTerminal.Name = "btnPreviousTerminal";
			this.btnPreviousTerminal.Size = new System.Drawing.Size (75, 23);
			this.btnPreviousTerminal.TabIndex = 37;
			this.btnPreviousTerminal.Text = "Previous";
			this.btnPreviousTerminal.UseVisualStyleBackColor = true;
			this.btnPreviousTerminal.Click += new System.EventHandler (this.btnPreviousTerminal_Click);
			// 
			// txtbTerminalName
			// 
			this.txtbTerminalName.Location = new System.Drawing.Point (107, 18);
			this.txtbTerminalName.Name = "txtbTerminalName";
			this.txtbTerminalName.Size = new System.Drawing.Size (145, 20);
			this.txtbTerminalName.TabIndex = 1;
			this.txtbTerminalName.Text = "Terminal 1";
			// 
			// lblTerminal
			// 
			this.lblTerminal.AutoSize = true;
			this.lblTerminal.Location = new System.Drawing.Point (6, 21);
			this.lblTerminal.Name = "lblTerminal";
			this.lblTerminal.Size = new System.Drawing.Size (78, 13);
			this.lblTerminal.TabIndex = 35;
			this.lblTerminal.Text = "Terminal Name";
			// 
			// lblActiveOpiChannelMode
			// 
			this.lblActiveOpiChannelMode.AutoSize = true;
			this.lblActiveOpiChannelMode.Location = new System.Drawing.Point (6, 43);
			this.lblActiveOpiChannelMode.Name = "lblActiveOpiChannelMode";
			this.lblActiveOpiChannelMode.Size = new System.Drawing.Size (75, 13);
			this.lblActiveOpiChannelMode.TabIndex = 34;
			this.lblActiveOpiChannelMode.Text = "Channel mode";
			// 
			// cmbActiveOpiChannelMode
			// 
			this.cmbActiveOpiChannelMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbActiveOpiChannelMode.FormattingEnabled = true;
			this.cmbActiveOpiChannelMode.Location = new System.Drawing.Point (107, 40);
			this.cmbActiveOpiChannelMode.Name = "cmbActiveOpiChannelMode";
			this.cmbActiveOpiChannelMode.Size = new System.Drawing.Size (145, 21);
			this.cmbActiveOpiChannelMode.TabIndex = 2;
			this.cmbActiveOpiChannelMode.SelectedIndexChanged += new System.EventHandler (this.cmbActiveOpiChannelMode_SelectedIndexChanged);
			// 
			// lblMIDARIAPosIpPort
			// 
			this.lblMIDARIAPosIpPort.AutoSize = true;
			this.lblMIDARIAPosIpPort.Location = new System.Drawing.Point (6, 88);
			this.lblMIDARIAPosIpPort.Name = "lblMIDARIAPosIpPort";
			this.lblMIDARIAPosIpPort.Size = new System.Drawing.Size (96, 13);
			this.lblMIDARIAPosIpPort.TabIndex = 8;
			this.lblMIDARIAPosIpPort.Text = "(Card) Service Port";
			// 
			// txtMIDARIAPosIpAddress
			// 
			this.txtMIDARIAPosIpAddress.Location = new System.Drawing.Point (107, 63);
			this.txtMIDARIAPosIpAddress.Name = "txtMIDARIAPosIpAddress";
			this.txtMIDARIAPosIpAddress.Size = new System.Drawing.Size (145, 20);
			this.txtMIDARIAPosIpAddress.TabIndex = 3;
			// 
			// txtMIDARIAPosIpPort
			// 
			this.txtMIDARIAPosIpPort.Location = new System.Drawing.Point (107, 85);
			this.txtMIDARIAPosIpPort.Name = "txtMIDARIAPosIpPort";
			this.txtMIDARIAPosIpPort.Size = new System.Drawing.Size (145, 20);
			this.txtMIDARIAPosIpPort.TabIndex = 4;
			// 
			// lblMIDARIAPosIpAddress
			// 
			this.lblMIDARIAPosIpAddress.AutoSize = true;
			this.lblMIDARIAPosIpAddress.Location = new System.Drawing.Point (6, 66);
			this.lblMIDARIAPosIpAddress.Name = "lblMIDARIAPosIpAddress";
			this.lblMIDARIAPosIpAddress.Size = new System.Drawing.Size (57, 13);
			this.lblMIDARIAPosIpAddress.TabIndex = 6;
			this.lblMIDARIAPosIpAddress.Text = "IP address";
			// 
			// grpbItsSettings
			// 
			this.grpbItsSettings.Controls.Add (this.grpBPrintLocalSettings);
			this.grpbItsSettings.Controls.Add (this.grpbPrinters);
			this.grpbItsSettings.Location = new System.Drawing.Point (274, 6);
			this.grpbItsSettings.Name = "grpbItsSettings";
			this.grpbItsSettings.Size = new System.Drawing.Size (547, 295);
			this.grpbItsSettings.TabIndex = 1;
			this.grpbItsSettings.TabStop = false;
			this.grpbItsSettings.Text = "Printer Settings";
			// 
			// grpBPrintLocalSettings
			// 
			this.grpBPrintLocalSettings.Controls.Add (this.lblDouble2);
			this.grpBPrintLocalSettings.Controls.Add (this.chkbTicketPrintLocalFooterDoubleHeigthLine5);
			this.grpBPrintLocalSettings.Controls.Add (this.chkbTicketPrintLocalFooterDoubleWidthLine5);
			this.grpBPrintLocalSettings.Controls.Add (this.chkbTicketPrintLocalFooter);
			this.grpBPrintLocalSettings.Controls.Add (this.txtTicketPrintLocalFooterLine5);
			this.grpBPrintLocalSettings.Controls.Add (this.chkbTicketPrintLocalFooterDoubleHeigthLine4);
			this.grpBPrintLocalSettings.Controls.Add (this.txtTicketPrintLocalFooterLine4);
			this.grpBPrintLocalSettings.Controls.Add (this.chkbTicketPrintLocalFooterDoubleWidthLine4);
			this.grpBPrintLocalSettings.Controls.Add (this.txtTicketPrintLocalFooterLine3);
			this.grpBPrintLocalSettings.Controls.Add (this.chkbTicketPrintLocalFooterDoubleHeigthLine3);
			this.grpBPrintLocalSettings.Controls.Add (this.txtTicketPrintLocalFooterLine2);
			this.grpBPrintLocalSettings.Controls.Add (this.chkbTicketPrintLocalFooterDoubleWidthLine3);
			this.grpBPrintLocalSettings.Controls.Add (this.txtTicketPrintLocalFooterLine1);
			this.grpBPrintLocalSettings.Controls.Add (this.chkbTicketPrintLocalFooterDoubleHeigthLine2);
			this.grpBPrintLocalSettings.Controls.Add (this.chkbTicketPrintLocalFooterDoubleWidthLine2);
			this.grpBPrintLocalSettings.Controls.Add (this.chkbTicketPrintLocalFooterDoubleHeigthLine1);
			this.grpBPrintLocalSettings.Controls.Add (this.lblWidth2);
			this.grpBPrintLocalSettings.Controls.Add (this.chkbTicketPrintLocalFooterDoubleWidthLine1);
			this.grpBPrintLocalSettings.Controls.Add (this.lblHeigth2);
			this.grpBPrintLocalSettings.Controls.Add (this.lblDouble1);
			this.grpBPrintLocalSettings.Controls.Add (this.chkbTicketPrintLocalHeaderDoubleHeigthLine5);
			this.grpBPrintLocalSettings.Controls.Add (this.chkbTicketPrintLocalHeaderDoubleWidthLine5);
			this.grpBPrintLocalSettings.Controls.Add (this.txtTicketPrintLocalHeaderLine5);
			this.grpBPrintLocalSettings.Controls.Add (this.chkbTicketPrintLocalHeaderDoubleHeigthLine4);
			this.grpBPrintLocalSettings.Controls.Add (this.txtTicketPrintLocalHeaderLine4);
			this.grpBPrintLocalSettings.Controls.Add (this.chkbTicketPrintLocalHeaderDoubleWidthLine4);
			this.grpBPrintLocalSettings.Controls.Add (this.txtTicketPrintLocalHeaderLine3);
			this.grpBPrintLocalSettings.Controls.Add (this.chkbTicketPrintLocalHeaderDoubleHeigthLine3);
			this.grpBPrintLocalSettings.Controls.Add (this.txtTicketPrintLocalHeaderLine2);
			this.grpBPrintLocalSettings.Controls.Add (this.chkbTicketPrintLocalHeaderDoubleWidthLine3);
			this.grpBPrintLocalSettings.Controls.Add (this.txtTicketPrintLocalHeaderLine1);
			this.grpBPrintLocalSettings.Controls.Add (this.chkbTicketPrintLocalHeaderDoubleHeigthLine2);
			this.grpBPrintLocalSettings.Controls.Add (this.chkbTicketPrintLocalHeaderDoubleWidthLine2);
			this.grpBPrintLocalSettings.Controls.Add (this.chkbTicketPrintLocalHeader);
			this.grpBPrintLocalSettings.Controls.Add (this.chkbTicketPrintLocalHeaderDoubleHeigthLine1);
			this.grpBPrintLocalSettings.Controls.Add (this.lblWidth1);
			this.grpBPrintLocalSettings.Controls.Add (this.chkbTicketPrintLocalHeaderDoubleWidthLine1);
			this.grpBPrintLocalSettings.Controls.Add (this.lblHeigth1);
			this.grpBPrintLocalSettings.Enabled = false;
			this.grpBPrintLocalSettings.Location = new System.Drawing.Point (16, 116);
			this.grpBPrintLocalSettings.Name = "grpBPrintLocalSettings";
			this.grpBPrintLocalSettings.Size = new System.Drawing.Size (525, 174);
			this.grpBPrintLocalSettings.TabIndex = 2;
			this.grpBPrintLocalSettings.TabStop = false;
			this.grpBPrintLocalSettings.Text = "Local printer settings";
			// 
			// lblDouble2
			// 
			this.lblDouble2.AutoSize = true;
			this.lblDouble2.Location = new System.Drawing.Point (465, 12);
			this.lblDouble2.Name = "lblDouble2";
			this.lblDouble2.Size = new System.Drawing.Size (41, 13);
			this.lblDouble2.TabIndex = 64;
			this.lblDouble2.Text = "Double";
			// 
			// chkbTicketPrintLocalFooterDoubleHeigthLine5
			// 
			this.chkbTicketPrintLocalFooterDoubleHeigthLine5.AutoSize = true;
			this.chkbTicketPrintLocalFooterDoubleHeigthLine5.Enabled = false;
			this.chkbTicketPrintLocalFooterDoubleHeigthLine5.Location = new System.Drawing.Point (493, 147);
			this.chkbTicketPrintLocalFooterDoubleHeigthLine5.Name = "chkbTicketPrintLocalFooterDoubleHeigthLine5";
			this.chkbTicketPrintLocalFooterDoubleHeigthLine5.Size = new System.Drawing.Size (15, 14);
			this.chkbTicketPrintLocalFooterDoubleHeigthLine5.TabIndex = 63;
			this.chkbTicketPrintLocalFooterDoubleHeigthLine5.UseVisualStyleBackColor = true;
			// 
			// chkbTicketPrintLocalFooterDoubleWidthLine5
			// 
			this.chkbTicketPrintLocalFooterDoubleWidthLine5.AutoSize = true;
			this.chkbTicketPrintLocalFooterDoubleWidthLine5.Enabled = false;
			this.chkbTicketPrintLocalFooterDoubleWidthLine5.Location = new System.Drawing.Point (460, 147);
			this.chkbTicketPrintLocalFooterDoubleWidthLine5.Name = "chkbTicketPrintLocalFooterDoubleWidthLine5";
			this.chkbTicketPrintLocalFooterDoubleWidthLine5.Size = new System.Drawing.Size (15, 14);
			this.chkbTicketPrintLocalFooterDoubleWidthLine5.TabIndex = 62;
			this.chkbTicketPrintLocalFooterDoubleWidthLine5.UseVisualStyleBackColor = true;
			// 
			// chkbTicketPrintLocalFooter
			// 
			this.chkbTicketPrintLocalFooter.AutoSize = true;
			this.chkbTicketPrintLocalFooter.Location = new System.Drawing.Point (266, 19);
			this.chkbTicketPrintLocalFooter.Name = "chkbTicketPrintLocalFooter";
			this.chkbTicketPrintLocalFooter.Size = new System.Drawing.Size (141, 17);
			this.chkbTicketPrintLocalFooter.TabIndex = 26;
			this.chkbTicketPrintLocalFooter.Text = "Use custom ticket footer";
			this.chkbTicketPrintLocalFooter.UseVisualStyleBackColor = true;
			this.chkbTicketPrintLocalFooter.CheckedChanged += new System.EventHandler (this.chkbTicketCustomFooter_CheckedChanged);
			// 
			// txtTicketPrintLocalFooterLine5
			// 
			this.txtTicketPrintLocalFooterLine5.Enabled = false;
			this.txtTicketPrintLocalFooterLine5.Location = new System.Drawing.Point (266, 143);
			this.txtTicketPrintLocalFooterLine5.Name = "txtTicketPrintLocalFooterLine5";
			this.txtTicketPrintLocalFooterLine5.Size = new System.Drawing.Size (176, 20);
			this.txtTicketPrintLocalFooterLine5.TabIndex = 51;
			// 
			// chkbTicketPrintLocalFooterDoubleHeigthLine4
			// 
			this.chkbTicketPrintLocalFooterDoubleHeigthLine4.AutoSize = true;
			this.chkbTicketPrintLocalFooterDoubleHeigthLine4.Enabled = false;
			this.chkbTicketPrintLocalFooterDoubleHeigthLine4.Location = new System.Drawing.Point (493, 121);
			this.chkbTicketPrintLocalFooterDoubleHeigthLine4.Name = "chkbTicketPrintLocalFooterDoubleHeigthLine4";
			this.chkbTicketPrintLocalFooterDoubleHeigthLine4.Size = new System.Drawing.Size (15, 14);
			this.chkbTicketPrintLocalFooterDoubleHeigthLine4.TabIndex = 61;
			this.chkbTicketPrintLocalFooterDoubleHeigthLine4.UseVisualStyleBackColor = true;
			// 
			// txtTicketPrintLocalFooterLine4
			// 
			this.txtTicketPrintLocalFooterLine4.Enabled = false;
			this.txtTicketPrintLocalFooterLine4.Location = new System.Drawing.Point (266, 117);
			this.txtTicketPrintLocalFooterLine4.Name = "txtTicketPrintLocalFooterLine4";
			this.txtTicketPrintLocalFooterLine4.Size = new System.Drawing.Size (176, 20);
			this.txtTicketPrintLocalFooterLine4.TabIndex = 50;
			// 
			// chkbTicketPrintLocalFooterDoubleWidthLine4
			// 
			this.chkbTicketPrintLocalFooterDoubleWidthLine4.AutoSize = true;
			this.chkbTicketPrintLocalFooterDoubleWidthLine4.Enabled = false;
			this.chkbTicketPrintLocalFooterDoubleWidthLine4.Location = new System.Drawing.Point (460, 121);
			this.chkbTicketPrintLocalFooterDoubleWidthLine4.Name = "chkbTicketPrintLocalFooterDoubleWidthLine4";
			this.chkbTicketPrintLocalFooterDoubleWidthLine4.Size = new System.Drawing.Size (15, 14);
			this.chkbTicketPrintLocalFooterDoubleWidthLine4.TabIndex = 60;
			this.chkbTicketPrintLocalFooterDoubleWidthLine4.UseVisualStyleBackColor = true;
			// 
			// txtTicketPrintLocalFooterLine3
			// 
			this.txtTicketPrintLocalFooterLine3.Enabled = false;
			this.txtTicketPrintLocalFooterLine3.Location = new System.Drawing.Point (266, 91);
			this.txtTicketPrintLocalFooterLine3.Name = "txtTicketPrintLocalFooterLine3";
			this.txtTicketPrintLocalFooterLine3.Size = new System.Drawing.Size (176, 20);
			this.txtTicketPrintLocalFooterLine3.TabIndex = 49;
			// 
			// chkbTicketPrintLocalFooterDoubleHeigthLine3
			// 
			this.chkbTicketPrintLocalFooterDoubleHeigthLine3.AutoSize = true;
			this.chkbTicketPrintLocalFooterDoubleHeigthLine3.Enabled = false;
			this.chkbTicketPrintLocalFooterDoubleHeigthLine3.Location = new System.Drawing.Point (493, 95);
			this.chkbTicketPrintLocalFooterDoubleHeigthLine3.Name = "chkbTicketPrintLocalFooterDoubleHeigthLine3";
			this.chkbTicketPrintLocalFooterDoubleHeigthLine3.Size = new System.Drawing.Size (15, 14);
			this.chkbTicketPrintLocalFooterDoubleHeigthLine3.TabIndex = 59;
			this.chkbTicketPrintLocalFooterDoubleHeigthLine3.UseVisualStyleBackColor = true;
			// 
			// txtTicketPrintLocalFooterLine2
			// 
			this.txtTicketPrintLocalFooterLine2.Enabled = false;
			this.txtTicketPrintLocalFooterLine2.Location = new System.Drawing.Point (266, 65);
			this.txtTicketPrintLocalFooterLine2.Name = "txtTicketPrintLocalFooterLine2";
			this.txtTicketPrintLocalFooterLine2.Size = new System.Drawing.Size (176, 20);
			this.txtTicketPrintLocalFooterLine2.TabIndex = 48;
			// 
			// chkbTicketPrintLocalFooterDoubleWidthLine3
			// 
			this.chkbTicketPrintLocalFooterDoubleWidthLine3.AutoSize = true;
			this.chkbTicketPrintLocalFooterDoubleWidthLine3.Enabled = false;
			this.chkbTicketPrintLocalFooterDoubleWidthLine3.Location = new System.Drawing.Point (460, 95);
			this.chkbTicketPrintLocalFooterDoubleWidthLine3.Name = "chkbTicketPrintLocalFooterDoubleWidthLine3";
			this.chkbTicketPrintLocalFooterDoubleWidthLine3.Size = new System.Drawing.Size (15, 14);
			this.chkbTicketPrintLocalFooterDoubleWidthLine3.TabIndex = 58;
			this.chkbTicketPrintLocalFooterDoubleWidthLine3.UseVisualStyleBackColor = true;
			// 
			// txtTicketPrintLocalFooterLine1
			// 
			this.txtTicketPrintLocalFooterLine1.Enabled = false;
			this.txtTicketPrintLocalFooterLine1.Location = new System.Drawing.Point (266, 39);
			this.txtTicketPrintLocalFooterLine1.Name = "txtTicketPrintLocalFooterLine1";
			this.txtTicketPrintLocalFooterLine1.Size = new System.Drawing.Size (176, 20);
			this.txtTicketPrintLocalFooterLine1.TabIndex = 47;
			// 
			// chkbTicketPrintLocalFooterDoubleHeigthLine2
			// 
			this.chkbTicketPrintLocalFooterDoubleHeigthLine2.AutoSize = true;
			this.chkbTicketPrintLocalFooterDoubleHeigthLine2.Enabled = false;
			this.chkbTicketPrintLocalFooterDoubleHeigthLine2.Location = new System.Drawing.Point (493, 69);
			this.chkbTicketPrintLocalFooterDoubleHeigthLine2.Name = "chkbTicketPrintLocalFooterDoubleHeigthLine2";
			this.chkbTicketPrintLocalFooterDoubleHeigthLine2.Size = new System.Drawing.Size (15, 14);
			this.chkbTicketPrintLocalFooterDoubleHeigthLine2.TabIndex = 57;
			this.chkbTicketPrintLocalFooterDoubleHeigthLine2.UseVisualStyleBackColor = true;
			// 
			// chkbTicketPrintLocalFooterDoubleWidthLine2
			// 
			this.chkbTicketPrintLocalFooterDoubleWidthLine2.AutoSize = true;
			this.chkbTicketPrintLocalFooterDoubleWidthLine2.Enabled = false;
			this.chkbTicketPrintLocalFooterDoubleWidthLine2.Location = new System.Drawing.Point (460, 69);
			this.chkbTicketPrintLocalFooterDoubleWidthLine2.Name = "chkbTicketPrintLocalFooterDoubleWidthLine2";
			this.chkbTicketPrintLocalFooterDoubleWidthLine2.Size = new System.Drawing.Size (15, 14);
			this.chkbTicketPrintLocalFooterDoubleWidthLine2.TabIndex = 56;
			this.chkbTicketPrintLocalFooterDoubleWidthLine2.UseVisualStyleBackColor = true;
			// 
			// chkbTicketPrintLocalFooterDoubleHeigthLine1
			// 
			this.chkbTicketPrintLocalFooterDoubleHeigthLine1.AutoSize = true;
			this.chkbTicketPrintLocalFooterDoubleHeigthLine1.Enabled = false;
			this.chkbTicketPrintLocalFooterDoubleHeigthLine1.Location = new System.Drawing.Point (493, 43);
			this.chkbTicketPrintLocalFooterDoubleHeigthLine1.Name = "chkbTicketPrintLocalFooterDoubleHeigthLine1";
			this.chkbTicketPrintLocalFooterDoubleHeigthLine1.Size = new System.Drawing.Size (15, 14);
			this.chkbTicketPrintLocalFooterDoubleHeigthLine1.TabIndex = 55;
			this.chkbTicketPrintLocalFooterDoubleHeigthLine1.UseVisualStyleBackColor = true;
			// 
			// lblWidth2
			// 
			this.lblWidth2.AutoSize = true;
			this.lblWidth2.Location = new System.Drawing.Point (451, 26);
			this.lblWidth2.Name = "lblWidth2";
			this.lblWidth2.Size = new System.Drawing.Size (35, 13);
			this.lblWidth2.TabIndex = 52;
			this.lblWidth2.Text = "Width";
			// 
			// chkbTicketPrintLocalFooterDoubleWidthLine1
			// 
			this.chkbTicketPrintLocalFooterDoubleWidthLine1.AutoSize = true;
			this.chkbTicketPrintLocalFooterDoubleWidthLine1.Enabled = false;
			this.chkbTicketPrintLocalFooterDoubleWidthLine1.Location = new System.Drawing.Point (460, 43);
			this.chkbTicketPrintLocalFooterDoubleWidthLine1.Name = "chkbTicketPrintLocalFooterDoubleWidthLine1";
			this.chkbTicketPrintLocalFooterDoubleWidthLine1.Size = new System.Drawing.Size (15, 14);
			this.chkbTicketPrintLocalFooterDoubleWidthLine1.TabIndex = 54;
			this.chkbTicketPrintLocalFooterDoubleWidthLine1.UseVisualStyleBackColor = true;
			// 
			// lblHeigth2
			// 
			this.lblHeigth2.AutoSize = true;
			this.lblHeigth2.Location = new System.Drawing.Point (482, 26);
			this.lblHeigth2.Name = "lblHeigth2";
			this.lblHeigth2.Size = new System.Drawing.Size (38, 13);
			this.lblHeigth2.TabIndex = 53;
			this.lblHeigth2.Text = "Heigth";
			// 
			// lblDouble1
			// 
			this.lblDouble1.AutoSize = true;
			this.lblDouble1.Location = new System.Drawing.Point (205, 15);
			this.lblDouble1.Name = "lblDouble1";
			this.lblDouble1.Size = new System.Drawing.Size (41, 13);
			this.lblDouble1.TabIndex = 45;
			this.lblDouble1.Text = "Double";
			// 
			// chkbTicketPrintLocalHeaderDoubleHeigthLine5
			// 
			this.chkbTicketPrintLocalHeaderDoubleHeigthLine5.AutoSize = true;
			this.chkbTicketPrintLocalHeaderDoubleHeigthLine5.Enabled = false;
			this.chkbTicketPrintLocalHeaderDoubleHeigthLine5.Location = new System.Drawing.Point (233, 150);
			this.chkbTicketPrintLocalHeaderDoubleHeigthLine5.Name = "chkbTicketPrintLocalHeaderDoubleHeigthLine5";
			this.chkbTicketPrintLocalHeaderDoubleHeigthLine5.Size = new System.Drawing.Size (15, 14);
			this.chkbTicketPrintLocalHeaderDoubleHeigthLine5.TabIndex = 44;
			this.chkbTicketPrintLocalHeaderDoubleHeigthLine5.UseVisualStyleBackColor = true;
			// 
			// chkbTicketPrintLocalHeaderDoubleWidthLine5
			// 
			this.chkbTicketPrintLocalHeaderDoubleWidthLine5.AutoSize = true;
			this.chkbTicketPrintLocalHeaderDoubleWidthLine5.Enabled = false;
			this.chkbTicketPrintLocalHeaderDoubleWidthLine5.Location = new System.Drawing.Point (200, 150);
			this.chkbTicketPrintLocalHeaderDoubleWidthLine5.Name = "chkbTicketPrintLocalHeaderDoubleWidthLine5";
			this.chkbTicketPrintLocalHeaderDoubleWidthLine5.Size = new System.Drawing.Size (15, 14);
			this.chkbTicketPrintLocalHeaderDoubleWidthLine5.TabIndex = 43;
			this.chkbTicketPrintLocalHeaderDoubleWidthLine5.UseVisualStyleBackColor = true;
			// 
			// txtTicketPrintLocalHeaderLine5
			// 
			this.txtTicketPrintLocalHeaderLine5.Enabled = false;
			this.txtTicketPrintLocalHeaderLine5.Location = new System.Drawing.Point (6, 146);
			this.txtTicketPrintLocalHeaderLine5.Name = "txtTicketPrintLocalHeaderLine5";
			this.txtTicketPrintLocalHeaderLine5.Size = new System.Drawing.Size (176, 20);
			this.txtTicketPrintLocalHeaderLine5.TabIndex = 31;
			// 
			// chkbTicketPrintLocalHeaderDoubleHeigthLine4
			// 
			this.chkbTicketPrintLocalHeaderDoubleHeigthLine4.AutoSize = true;
			this.chkbTicketPrintLocalHeaderDoubleHeigthLine4.Enabled = false;
			this.chkbTicketPrintLocalHeaderDoubleHeigthLine4.Location = new System.Drawing.Point (233, 124);
			this.chkbTicketPrintLocalHeaderDoubleHeigthLine4.Name = "chkbTicketPrintLocalHeaderDoubleHeigthLine4";
			this.chkbTicketPrintLocalHeaderDoubleHeigthLine4.Size = new System.Drawing.Size (15, 14);
			this.chkbTicketPrintLocalHeaderDoubleHeigthLine4.TabIndex = 42;
			this.chkbTicketPrintLocalHeaderDoubleHeigthLine4.UseVisualStyleBackColor = true;
			// 
			// txtTicketPrintLocalHeaderLine4
			// 
			this.txtTicketPrintLocalHeaderLine4.Enabled = false;
			this.txtTicketPrintLocalHeaderLine4.Location = new System.Drawing.Point (6, 120);
			this.txtTicketPrintLocalHeaderLine4.Name = "txtTicketPrintLocalHeaderLine4";
			this.txtTicketPrintLocalHeaderLine4.Size = new System.Drawing.Size (176, 20);
			this.txtTicketPrintLocalHeaderLine4.TabIndex = 30;
			// 
			// chkbTicketPrintLocalHeaderDoubleWidthLine4
			// 
			this.chkbTicketPrintLocalHeaderDoubleWidthLine4.AutoSize = true;
			this.chkbTicketPrintLocalHeaderDoubleWidthLine4.Enabled = false;
			this.chkbTicketPrintLocalHeaderDoubleWidthLine4.Location = new System.Drawing.Point (200, 124);
			this.chkbTicketPrintLocalHeaderDoubleWidthLine4.Name = "chkbTicketPrintLocalHeaderDoubleWidthLine4";
			this.chkbTicketPrintLocalHeaderDoubleWidthLine4.Size = new System.Drawing.Size (15, 14);
			this.chkbTicketPrintLocalHeaderDoubleWidthLine4.TabIndex = 41;
			this.chkbTicketPrintLocalHeaderDoubleWidthLine4.UseVisualStyleBackColor = true;
			// 
			// txtTicketPrintLocalHeaderLine3
			// 
			this.txtTicketPrintLocalHeaderLine3.Enabled = false;
			this.txtTicketPrintLocalHeaderLine3.Location = new System.Drawing.Point (6, 94);
			this.txtTicketPrintLocalHeaderLine3.Name = "txtTicketPrintLocalHeaderLine3";
			this.txtTicketPrintLocalHeaderLine3.Size = new System.Drawing.Size (176, 20);
			this.txtTicketPrintLocalHeaderLine3.TabIndex = 29;
			// 
			// chkbTicketPrintLocalHeaderDoubleHeigthLine3
			// 
			this.chkbTicketPrintLocalHeaderDoubleHeigthLine3.AutoSize = true;
			this.chkbTicketPrintLocalHeaderDoubleHeigthLine3.Enabled = false;
			this.chkbTicketPrintLocalHeaderDoubleHeigthLine3.Location = new System.Drawing.Point (233, 98);
			this.chkbTicketPrintLocalHeaderDoubleHeigthLine3.Name = "chkbTicketPrintLocalHeaderDoubleHeigthLine3";
			this.chkbTicketPrintLocalHeaderDoubleHeigthLine3.Size = new System.Drawing.Size (15, 14);
			this.chkbTicketPrintLocalHeaderDoubleHeigthLine3.TabIndex = 40;
			this.chkbTicketPrintLocalHeaderDoubleHeigthLine3.UseVisualStyleBackColor = true;
			// 
			// txtTicketPrintLocalHeaderLine2
			// 
			this.txtTicketPrintLocalHeaderLine2.Enabled = false;
			this.txtTicketPrintLocalHeaderLine2.Location = new System.Drawing.Point (6, 68);
			this.txtTicketPrintLocalHeaderLine2.Name = "txtTicketPrintLocalHeaderLine2";
			this.txtTicketPrintLocalHeaderLine2.Size = new System.Drawing.Size (176, 20);
			this.txtTicketPrintLocalHeaderLine2.TabIndex = 28;
			// 
			// chkbTicketPrintLocalHeaderDoubleWidthLine3
			// 
			this.chkbTicketPrintLocalHeaderDoubleWidthLine3.AutoSize = true;
			this.chkbTicketPrintLocalHeaderDoubleWidthLine3.Enabled = false;
			this.chkbTicketPrintLocalHeaderDoubleWidthLine3.Location = new System.Drawing.Point (200, 98);
			this.chkbTicketPrintLocalHeaderDoubleWidthLine3.Name = "chkbTicketPrintLocalHeaderDoubleWidthLine3";
			this.chkbTicketPrintLocalHeaderDoubleWidthLine3.Size = new System.Drawing.Size (15, 14);
			this.chkbTicketPrintLocalHeaderDoubleWidthLine3.TabIndex = 39;
			this.chkbTicketPrintLocalHeaderDoubleWidthLine3.UseVisualStyleBackColor = true;
			// 
			// txtTicketPrintLocalHeaderLine1
			// 
			this.txtTicketPrintLocalHeaderLine1.Enabled = false;
			this.txtTicketPrintLocalHeaderLine1.Location = new System.Drawing.Point (6, 42);
			this.txtTicketPrintLocalHeaderLine1.Name = "txtTicketPrintLocalHeaderLine1";
			this.txtTicketPrintLocalHeaderLine1.Size = new System.Drawing.Size (176, 20);
			this.txtTicketPrintLocalHeaderLine1.TabIndex = 27;
			// 
			// chkbTicketPrintLocalHeaderDoubleHeigthLine2
			// 
			this.chkbTicketPrintLocalHeaderDoubleHeigthLine2.AutoSize = true;
			this.chkbTicketPrintLocalHeaderDoubleHeigthLine2.Enabled = false;
			this.chkbTicketPrintLocalHeaderDoubleHeigthLine2.Location = new System.Drawing.Point (233, 72);
			this.chkbTicketPrintLocalHeaderDoubleHeigthLine2.Name = "chkbTicketPrintLocalHeaderDoubleHeigthLine2";
			this.chkbTicketPrintLocalHeaderDoubleHeigthLine2.Size = new System.Drawing.Size (15, 14);
			this.chkbTicketPrintLocalHeaderDoubleHeigthLine2.TabIndex = 38;
			this.chkbTicketPrintLocalHeaderDoubleHeigthLine2.UseVisualStyleBackColor = true;
			// 
			// chkbTicketPrintLocalHeaderDoubleWidthLine2
			// 
			this.chkbTicketPrintLocalHeaderDoubleWidthLine2.AutoSize = true;
			this.chkbTicketPrintLocalHeaderDoubleWidthLine2.Enabled = false;
			this.chkbTicketPrintLocalHeaderDoubleWidthLine2.Location = new System.Drawing.Point (200, 72);
			this.chkbTicketPrintLocalHeaderDoubleWidthLine2.Name = "chkbTicketPrintLocalHeaderDoubleWidthLine2";
			this.chkbTicketPrintLocalHeaderDoubleWidthLine2.Size = new System.Drawing.Size (15, 14);
			this.chkbTicketPrintLocalHeaderDoubleWidthLine2.TabIndex = 37;
			this.chkbTicketPrintLocalHeaderDoubleWidthLine2.UseVisualStyleBackColor = true;
			// 
			// chkbTicketPrintLocalHeader
			// 
			this.chkbTicketPrintLocalHeader.AutoSize = true;
			this.chkbTicketPrintLocalHeader.Location = new System.Drawing.Point (6, 19);
			this.chkbTicketPrintLocalHeader.Name = "chkbTicketPrintLocalHeader";
			this.chkbTicketPrintLocalHeader.Size = new System.Drawing.Size (147, 17);
			this.chkbTicketPrintLocalHeader.TabIndex = 25;
			this.chkbTicketPrintLocalHeader.Text = "Use custom ticket header";
			this.chkbTicketPrintLocalHeader.UseVisualStyleBackColor = true;
			this.chkbTicketPrintLocalHeader.CheckedChanged += new System.EventHandler (this.chkbTicketCustomHeader_CheckedChanged);
			// 
			// chkbTicketPrintLocalHeaderDoubleHeigthLine1
			// 
			this.chkbTicketPrintLocalHeaderDoubleHeigthLine1.AutoSize = true;
			this.chkbTicketPrintLocalHeaderDoubleHeigthLine1.Enabled = false;
			this.chkbTicketPrintLocalHeaderDoubleHeigthLine1.Location = new System.Drawing.Point (233, 46);
			this.chkbTicketPrintLocalHeaderDoubleHeigthLine1.Name = "chkbTicketPrintLocalHeaderDoubleHeigthLine1";
			this.chkbTicketPrintLocalHeaderDoubleHeigthLine1.Size = new System.Drawing.Size (15, 14);
			this.chkbTicketPrintLocalHeaderDoubleHeigthLine1.TabIndex = 36;
			this.chkbTicketPrintLocalHeaderDoubleHeigthLine1.UseVisualStyleBackColor = true;
			// 
			// lblWidth1
			// 
			this.lblWidth1.AutoSize = true;
			this.lblWidth1.Location = new System.Drawing.Point (191, 29);
			this.lblWidth1.Name = "lblWidth1";
			this.lblWidth1.Size = new System.Drawing.Size (35, 13);
			this.lblWidth1.TabIndex = 32;
			this.lblWidth1.Text = "Width";
			// 
			// chkbTicketPrintLocalHeaderDoubleWidthLine1
			// 
			this.chkbTicketPrintLocalHeaderDoubleWidthLine1.AutoSize = true;
			this.chkbTicketPrintLocalHeaderDoubleWidthLine1.Enabled = false;
			this.chkbTicketPrintLocalHeaderDoubleWidthLine1.Location = new System.Drawing.Point (200, 46);
			this.chkbTicketPrintLocalHeaderDoubleWidthLine1.Name = "chkbTicketPrintLocalHeaderDoubleWidthLine1";
			this.chkbTicketPrintLocalHeaderDoubleWidthLine1.Size = new System.Drawing.Size (15, 14);
			this.chkbTicketPrintLocalHeaderDoubleWidthLine1.TabIndex = 35;
			this.chkbTicketPrintLocalHeaderDoubleWidthLine1.UseVisualStyleBackColor = true;
			// 
			// lblHeigth1
			// 
			this.lblHeigth1.AutoSize = true;
			this.lblHeigth1.Location = new System.Drawing.Point (222, 29);
			this.lblHeigth1.Name = "lblHeigth1";
			this.lblHeigth1.Size = new System.Drawing.Size (38, 13);
			this.lblHeigth1.TabIndex = 33;
			this.lblHeigth1.Text = "Heigth";
			// 
			// grpbPrinters
			// 
			this.grpbPrinters.Controls.Add (this.btnPaperColor);
			this.grpbPrinters.Controls.Add (this.chkbJournalPrintLocal);
			this.grpbPrinters.Controls.Add (this.chkbTicketPrintLocal);
			this.grpbPrinters.Controls.Add (this.chkbTicketPrinter);
			this.grpbPrinters.Controls.Add (this.chkbEJournalPrinter);
			this.grpbPrinters.Controls.Add (this.chkbJournalPrinter);
			this.grpbPrinters.Enabled = false;
			this.grpbPrinters.Location = new System.Drawing.Point (15, 18);
			this.grpbPrinters.Name = "grpbPrinters";
			this.grpbPrinters.Size = new System.Drawing.Size (261, 91);
			this.grpbPrinters.TabIndex = 1;
			this.grpbPrinters.TabStop = false;
			this.grpbPrinters.Text = "Select additional printers";
			// 
			// btnPaperColor
			// 
			this.btnPaperColor.Location = new System.Drawing.Point (176, 59);
			this.btnPaperColor.Name = "btnPaperColor";
			this.btnPaperColor.Size = new System.Drawing.Size (75, 23);
			this.btnPaperColor.TabIndex = 3;
			this.btnPaperColor.Text = "Papercolor";
			this.btnPaperColor.UseVisualStyleBackColor = true;
			this.btnPaperColor.Click += new System.EventHandler (this.btnPaperColor_Click);
			// 
			// chkbJournalPrintLocal
			// 
			this.chkbJournalPrintLocal.AutoSize = true;
			this.chkbJournalPrintLocal.Enabled = false;
			this.chkbJournalPrintLocal.Location = new System.Drawing.Point (94, 42);
			this.chkbJournalPrintLocal.Name = "chkbJournalPrintLocal";
			this.chkbJournalPrintLocal.Size = new System.Drawing.Size (72, 17);
			this.chkbJournalPrintLocal.TabIndex = 6;
			this.chkbJournalPrintLocal.Text = "Print local";
			this.chkbJournalPrintLocal.UseVisualStyleBackColor = true;
			// 
			// chkbTicketPrintLocal
			// 
			this.chkbTicketPrintLocal.AutoSize = true;
			this.chkbTicketPrintLocal.Location = new System.Drawing.Point (94, 19);
			this.chkbTicketPrintLocal.Name = "chkbTicketPrintLocal";
			this.chkbTicketPrintLocal.Size = new System.Drawing.Size (72, 17);
			this.chkbTicketPrintLocal.TabIndex = 5;
			this.chkbTicketPrintLocal.Text = "Print local";
			this.chkbTicketPrintLocal.UseVisualStyleBackColor = true;
			this.chkbTicketPrintLocal.CheckedChanged += new System.EventHandler (this.chkbTicketPrintLocal_CheckedChanged);
			// 
			// chkbTicketPrinter
			// 
			this.chkbTicketPrinter.AutoSize = true;
			this.chkbTicketPrinter.Checked = true;
			this.chkbTicketPrinter.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkbTicketPrinter.Enabled = false;
			this.chkbTicketPrinter.Location = new System.Drawing.Point (6, 19);
			this.chkbTicketPrinter.Name = "chkbTicketPrinter";
			this.chkbTicketPrinter.Size = new System.Drawing.Size (56, 17);
			this.chkbTicketPrinter.TabIndex = 2;
			this.chkbTicketPrinter.Text = "Ticket";
			this.chkbTicketPrinter.UseVisualStyleBackColor = true;
			// 
			// chkbEJournalPrinter
			// 
			this.chkbEJournalPrinter.AutoSize = true;
			this.chkbEJournalPrinter.Location = new System.Drawing.Point (6, 65);
			this.chkbEJournalPrinter.Name = "chkbEJournalPrinter";
			this.chkbEJournalPrinter.Size = new System.Drawing.Size (70, 17);
			this.chkbEJournalPrinter.TabIndex = 4;
			this.chkbEJournalPrinter.Text = "E-Journal";
			this.chkbEJournalPrinter.UseVisualStyleBackColor = true;
			// 
			// chkbJournalPrinter
			// 
			this.chkbJournalPrinter.AutoSize = true;
			this.chkbJournalPrinter.Location = new System.Drawing.Point (6, 42);
			this.chkbJournalPrinter.Name = "chkbJournalPrinter";
			this.chkbJournalPrinter.Size = new System.Drawing.Size (60, 17);
			this.chkbJournalPrinter.TabIndex = 3;
			this.chkbJournalPrinter.Text = "Journal";
			this.chkbJournalPrinter.UseVisualStyleBackColor = true;
			this.chkbJournalPrinter.CheckedChanged += new System.EventHandler (this.chkbJournalPrinter_CheckedChanged);
			// 
			// tabPetrolOutdoor
			// 
			this.tabPetrolOutdoor.Controls.Add (this.groupBox2);
			this.tabPetrolOutdoor.Controls.Add (this.chkHasPUI);
			this.tabPetrolOutdoor.Controls.Add (this.nudNumberOfPumps);
			this.tabPetrolOutdoor.Controls.Add (this.grbPumpSettings);
			this.tabPetrolOutdoor.Controls.Add (this.lblNumberOfPumps);
			this.tabPetrolOutdoor.Location = new System.Drawing.Point (4, 22);
			this.tabPetrolOutdoor.Name = "tabPetrolOutdoor";
			this.tabPetrolOutdoor.Padding = new System.Windows.Forms.Padding (3);
			this.tabPetrolOutdoor.Size = new System.Drawing.Size (925, 511);
			this.tabPetrolOutdoor.TabIndex = 1;
			this.tabPetrolOutdoor.Text = "Petrol Outdoor";
			this.tabPetrolOutdoor.UseVisualStyleBackColor = true;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add (this.lblSeconds2);
			this.groupBox2.Controls.Add (this.lblTimerNozzleTakeoff);
			this.groupBox2.Controls.Add (this.lblSeconds1);
			this.groupBox2.Controls.Add (this.nudRefillCompleteDelay);
			this.groupBox2.Controls.Add (this.nudNozzleTakeoffDelay);
			this.groupBox2.Controls.Add (this.label2);
			this.groupBox2.Controls.Add (this.nudPumpSelection);
			this.groupBox2.Controls.Add (this.label1);
			this.groupBox2.Controls.Add (this.lblTimerRefillComplete);
			this.groupBox2.Location = new System.Drawing.Point (6, 289);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size (542, 98);
			this.groupBox2.TabIndex = 30;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Timeouts";
			// 
			// lblSeconds2
			// 
			this.lblSeconds2.AutoSize = true;
			this.lblSeconds2.Location = new System.Drawing.Point (263, 73);
			this.lblSeconds2.Name = "lblSeconds2";
			this.lblSeconds2.Size = new System.Drawing.Size (47, 13);
			this.lblSeconds2.TabIndex = 27;
			this.lblSeconds2.Text = "seconds";
			// 
			// lblTimerNozzleTakeoff
			// 
			this.lblTimerNozzleTakeoff.AutoSize = true;
			this.lblTimerNozzleTakeoff.Location = new System.Drawing.Point (6, 47);
			this.lblTimerNozzleTakeoff.Name = "lblTimerNozzleTakeoff";
			this.lblTimerNozzleTakeoff.Size = new System.Drawing.Size (187, 13);
			this.lblTimerNozzleTakeoff.TabIndex = 23;
			this.lblTimerNozzleTakeoff.Text = "Time before automatic Nozzle Takeoff";
			// 
			// lblSeconds1
			// 
			this.lblSeconds1.AutoSize = true;
			this.lblSeconds1.Location = new System.Drawing.Point (263, 47);
			this.lblSeconds1.Name = "lblSeconds1";
			this.lblSeconds1.Size = new System.Drawing.Size (47, 13);
			this.lblSeconds1.TabIndex = 24;
			this.lblSeconds1.Text = "seconds";
			// 
			// nudRefillCompleteDelay
			// 
			this.nudRefillCompleteDelay.DecimalPlaces = 1;
			this.nudRefillCompleteDelay.Increment = new decimal (new int[] {
            5,
            0,
            0,
            65536});
			this.nudRefillCompleteDelay.Location = new System.Drawing.Point (199, 71);
			this.nudRefillCompleteDelay.Maximum = new decimal (new int[] {
            120,
            0,
            0,
            0});
			this.nudRefillCompleteDelay.Name = "nudRefillCompleteDelay";
			this.nudRefillCompleteDelay.Size = new System.Drawing.Size (54, 20);
			this.nudRefillCompleteDelay.TabIndex = 26;
			this.nudRefillCompleteDelay.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.nudRefillCompleteDelay.Value = new decimal (new int[] {
            5,
            0,
            0,
            0});
			// 
			// nudNozzleTakeoffDelay
			// 
			this.nudNozzleTakeoffDelay.DecimalPlaces = 1;
			this.nudNozzleTakeoffDelay.Increment = new decimal (new int[] {
            5,
            0,
            0,
            65536});
			this.nudNozzleTakeoffDelay.Location = new System.Drawing.Point (199, 45);
			this.nudNozzleTakeoffDelay.Maximum = new decimal (new int[] {
            120,
            0,
            0,
            0});
			this.nudNozzleTakeoffDelay.Name = "nudNozzleTakeoffDelay";
			this.nudNozzleTakeoffDelay.Size = new System.Drawing.Size (54, 20);
			this.nudNozzleTakeoffDelay.TabIndex = 22;
			this.nudNozzleTakeoffDelay.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.nudNozzleTakeoffDelay.Value = new decimal (new int[] {
            1,
            0,
            0,
            0});
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point (263, 21);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size (47, 13);
			this.label2.TabIndex = 31;
			this.label2.Text = "seconds";
			// 
			// nudPumpSelection
			// 
			this.nudPumpSelection.Location = new System.Drawing.Point (199, 19);
			this.nudPumpSelection.Maximum = new decimal (new int[] {
            99,
            0,
            0,
            0});
			this.nudPumpSelection.Name = "nudPumpSelection";
			this.nudPumpSelection.Size = new System.Drawing.Size (54, 20);
			this.nudPumpSelection.TabIndex = 30;
			this.nudPumpSelection.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.nudPumpSelection.Value = new decimal (new int[] {
            30,
            0,
            0,
            0});
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point (6, 21);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size (79, 13);
			this.label1.TabIndex = 29;
			this.label1.Text = "Pump selection";
			// 
			// lblTimerRefillComplete
			// 
			this.lblTimerRefillComplete.AutoSize = true;
			this.lblTimerRefillComplete.Location = new System.Drawing.Point (6, 73);
			this.lblTimerRefillComplete.Name = "lblTimerRefillComplete";
			this.lblTimerRefillComplete.Size = new System.Drawing.Size (184, 13);
			this.lblTimerRefillComplete.TabIndex = 25;
			this.lblTimerRefillComplete.Text = "Time before automatic Refill complete";
			// 
			// chkHasPUI
			// 
			this.chkHasPUI.AutoSize = true;
			this.chkHasPUI.Location = new System.Drawing.Point (386, 15);
			this.chkHasPUI.Name = "chkHasPUI";
			this.chkHasPUI.Size = new System.Drawing.Size (152, 17);
			this.chkHasPUI.TabIndex = 5;
			this.chkHasPUI.Text = "Has Primary User Interface";
			this.chkHasPUI.UseVisualStyleBackColor = true;
			// 
			// nudNumberOfPumps
			// 
			this.nudNumberOfPumps.Location = new System.Drawing.Point (102, 14);
			this.nudNumberOfPumps.Maximum = new decimal (new int[] {
            20,
            0,
            0,
            0});
			this.nudNumberOfPumps.Minimum = new decimal (new int[] {
            1,
            0,
            0,
            0});
			this.nudNumberOfPumps.Name = "nudNumberOfPumps";
			this.nudNumberOfPumps.Size = new System.Drawing.Size (39, 20);
			this.nudNumberOfPumps.TabIndex = 19;
			this.nudNumberOfPumps.Value = new decimal (new int[] {
            2,
            0,
            0,
            0});
			this.nudNumberOfPumps.ValueChanged += new System.EventHandler (this.nudNumberOfPumps_ValueChanged);
			// 
			// grbPumpSettings
			// 
			this.grbPumpSettings.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.grbPumpSettings.Controls.Add (this.btnUncheckItems);
			this.grbPumpSettings.Controls.Add (this.btnCheckItems);
			this.grbPumpSettings.Controls.Add (this.clbProducts);
			this.grbPumpSettings.Controls.Add (this.lblPump);
			this.grbPumpSettings.Controls.Add (this.cbbSelectedPump);
			this.grbPumpSettings.Location = new System.Drawing.Point (6, 43);
			this.grbPumpSettings.Name = "grbPumpSettings";
			this.grbPumpSettings.Size = new System.Drawing.Size (542, 240);
			this.grbPumpSettings.TabIndex = 21;
			this.grbPumpSettings.TabStop = false;
			this.grbPumpSettings.Text = "PumpSettings";
			// 
			// btnUncheckItems
			// 
			this.btnUncheckItems.Location = new System.Drawing.Point (460, 19);
			this.btnUncheckItems.Name = "btnUncheckItems";
			this.btnUncheckItems.Size = new System.Drawing.Size (75, 23);
			this.btnUncheckItems.TabIndex = 4;
			this.btnUncheckItems.Text = "Uncheck All";
			this.btnUncheckItems.UseVisualStyleBackColor = true;
			this.btnUncheckItems.Click += new System.EventHandler (this.btnUncheckItems_Click);
			// 
			// btnCheckItems
			// 
			this.btnCheckItems.Location = new System.Drawing.Point (379, 19);
			this.btnCheckItems.Name = "btnCheckItems";
			this.btnCheckItems.Size = new System.Drawing.Size (75, 23);
			this.btnCheckItems.TabIndex = 3;
			this.btnCheckItems.Text = "Check all";
			this.btnCheckItems.UseVisualStyleBackColor = true;
			this.btnCheckItems.Click += new System.EventHandler (this.btnCheckItems_Click);
			// 
			// clbProducts
			// 
			this.clbProducts.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.clbProducts.CheckOnClick = true;
			this.clbProducts.ColumnWidth = 150;
			this.clbProducts.FormattingEnabled = true;
			this.clbProducts.Location = new System.Drawing.Point (6, 49);
			this.clbProducts.MultiColumn = true;
			this.clbProducts.Name = "clbProducts";
			this.clbProducts.Size = new System.Drawing.Size (530, 184);
			this.clbProducts.Sorted = true;
			this.clbProducts.TabIndex = 2;
			this.clbProducts.Leave += new System.EventHandler (this.clbProducts_Leave);
			// 
			// lblPump
			// 
			this.lblPump.AutoSize = true;
			this.lblPump.Location = new System.Drawing.Point (6, 25);
			this.lblPump.Name = "lblPump";
			this.lblPump.Size = new System.Drawing.Size (34, 13);
			this.lblPump.TabIndex = 1;
			this.lblPump.Text = "Pump";
			// 
			// cbbSelectedPump
			// 
			this.cbbSelectedPump.FormattingEnabled = true;
			this.cbbSelectedPump.Items.AddRange (new object[] {
            "1",
            "2"});
			this.cbbSelectedPump.Location = new System.Drawing.Point (46, 22);
			this.cbbSelectedPump.Name = "cbbSelectedPump";
			this.cbbSelectedPump.Size = new System.Drawing.Size (35, 21);
			this.cbbSelectedPump.TabIndex = 0;
			this.cbbSelectedPump.Tag = "";
			this.cbbSelectedPump.Text = "1";
			this.cbbSelectedPump.SelectedIndexChanged += new System.EventHandler (this.cbbSelectedPump_SelectedIndexChanged);
			// 
			// lblNumberOfPumps
			// 
			this.lblNumberOfPumps.AutoSize = true;
			this.lblNumberOfPumps.Location = new System.Drawing.Point (6, 16);
			this.lblNumberOfPumps.Name = "lblNumberOfPumps";
			this.lblNumberOfPumps.Size = new System.Drawing.Size (90, 13);
			this.lblNumberOfPumps.TabIndex = 20;
			this.lblNumberOfPumps.Text = "Number of pumps";
			// 
			// tabVending
			// 
			this.tabVending.Controls.Add (this.chkbPinpadErrocodeEnabled);
			this.tabVending.Controls.Add (this.dgvMops);
			this.tabVending.Location = new System.Drawing.Point (4, 22);
			this.tabVending.Name = "tabVending";
			this.tabVending.Padding = new System.Windows.Forms.Padding (3);
			this.tabVending.Size = new System.Drawing.Size (925, 511);
			this.tabVending.TabIndex = 5;
			this.tabVending.Text = "Vending";
			this.tabVending.UseVisualStyleBackColor = true;
			// 
			// chkbPinpadErrocodeEnabled
			// 
			this.chkbPinpadErrocodeEnabled.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.chkbPinpadErrocodeEnabled.AutoSize = true;
			this.chkbPinpadErrocodeEnabled.Location = new System.Drawing.Point (6, 383);
			this.chkbPinpadErrocodeEnabled.Name = "chkbPinpadErrocodeEnabled";
			this.chkbPinpadErrocodeEnabled.Size = new System.Drawing.Size (155, 17);
			this.chkbPinpadErrocodeEnabled.TabIndex = 0;
			this.chkbPinpadErrocodeEnabled.Text = "Request Pinpaderror codes";
			this.chkbPinpadErrocodeEnabled.UseVisualStyleBackColor = true;
			// 
			// dgvMops
			// 
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle1.Font = new System.Drawing.Font ("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dgvMops.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
			this.dgvMops.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvMops.Columns.AddRange (new System.Windows.Forms.DataGridViewColumn[] {
            this.dgcDescription,
            this.dgcMops});
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle2.Font = new System.Drawing.Font ("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dgvMops.DefaultCellStyle = dataGridViewCellStyle2;
			this.dgvMops.Dock = System.Windows.Forms.DockStyle.Top;
			this.dgvMops.Location = new System.Drawing.Point (3, 3);
			this.dgvMops.Name = "dgvMops";
			dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle7.Font = new System.Drawing.Font ("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dgvMops.RowHeadersDefaultCellStyle = dataGridViewCellStyle7;
			this.dgvMops.Size = new System.Drawing.Size (919, 351);
			this.dgvMops.TabIndex = 0;
			// 
			// dgcDescription
			// 
			this.dgcDescription.HeaderText = "Description";
			this.dgcDescription.Name = "dgcDescription";
			// 
			// dgcMops
			// 
			this.dgcMops.HeaderText = "Methods Of Payment";
			this.dgcMops.Name = "dgcMops";
			this.dgcMops.Width = 400;
			// 
			// tabProducts
			// 
			this.tabProducts.Controls.Add (this.dgvProductData);
			this.tabProducts.Location = new System.Drawing.Point (4, 22);
			this.tabProducts.Name = "tabProducts";
			this.tabProducts.Padding = new System.Windows.Forms.Padding (3);
			this.tabProducts.Size = new System.Drawing.Size (925, 511);
			this.tabProducts.TabIndex = 2;
			this.tabProducts.Text = "Products";
			this.tabProducts.UseVisualStyleBackColor = true;
			// 
			// dgvProductData
			// 
			this.dgvProductData.AllowUserToResizeRows = false;
			this.dgvProductData.BorderStyle = System.Windows.Forms.BorderStyle.None;
			dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle9.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle9.Font = new System.Drawing.Font ("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle9.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle9.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle9.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle9.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dgvProductData.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle9;
			this.dgvProductData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvProductData.Columns.AddRange (new System.Windows.Forms.DataGridViewColumn[] {
            this.dgcProductCode,
            this.dgcProductName,
            this.dgcUnitOfMeasurement,
            this.dgcUnitPrice,
            this.dgcTaxCode});
			dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle11.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle11.Font = new System.Drawing.Font ("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle11.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle11.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle11.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle11.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dgvProductData.DefaultCellStyle = dataGridViewCellStyle11;
			this.dgvProductData.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgvProductData.Location = new System.Drawing.Point (3, 3);
			this.dgvProductData.MultiSelect = false;
			this.dgvProductData.Name = "dgvProductData";
			dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle13.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle13.Font = new System.Drawing.Font ("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle13.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle13.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle13.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle13.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dgvProductData.RowHeadersDefaultCellStyle = dataGridViewCellStyle13;
			this.dgvProductData.Size = new System.Drawing.Size (919, 505);
			this.dgvProductData.TabIndex = 0;
			// 
			// dgcProductCode
			// 
			dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle14.Format = "N0";
			dataGridViewCellStyle14.NullValue = null;
			this.dgcProductCode.DefaultCellStyle = dataGridViewCellStyle14;
			this.dgcProductCode.HeaderText = "Product Code";
			this.dgcProductCode.MaxInputLength = 2;
			this.dgcProductCode.Name = "dgcProductCode";
			this.dgcProductCode.Width = 50;
			// 
			// dgcProductName
			// 
			this.dgcProductName.HeaderText = "Product ArticleNumber";
			this.dgcProductName.MaxInputLength = 16;
			this.dgcProductName.Name = "dgcProductName";
			this.dgcProductName.Width = 150;
			// 
			// dgcUnitOfMeasurement
			// 
			this.dgcUnitOfMeasurement.HeaderText = "Unit of Measurement";
			this.dgcUnitOfMeasurement.Items.AddRange (new object[] {
            "EA",
            "FOT",
            "GLI",
            "GLL",
            "GRM",
            "INH",
            "KGM",
            "LBR",
            "LTR"});
			this.dgcUnitOfMeasurement.Name = "dgcUnitOfMeasurement";
			this.dgcUnitOfMeasurement.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			this.dgcUnitOfMeasurement.Width = 65;
			// 
			// dgcUnitPrice
			// 
			dataGridViewCellStyle19.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			dataGridViewCellStyle19.NullValue = "0";
			this.dgcUnitPrice.DefaultCellStyle = dataGridViewCellStyle19;
			this.dgcUnitPrice.HeaderText = "Unit Price";
			this.dgcUnitPrice.Name = "dgcUnitPrice";
			this.dgcUnitPrice.Width = 80;
			// 
			// dgcTaxCode
			// 
			dataGridViewCellStyle20.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			dataGridViewCellStyle20.Format = "N0";
			dataGridViewCellStyle20.NullValue = null;
			this.dgcTaxCode.DefaultCellStyle = dataGridViewCellStyle20;
			this.dgcTaxCode.HeaderText = "Tax Code";
			this.dgcTaxCode.Items.AddRange (new object[] {
            "0",
            "1",
            "2"});
			this.dgcTaxCode.Name = "dgcTaxCode";
			this.dgcTaxCode.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			this.dgcTaxCode.Width = 40;
			// 
			// tabPAN
			// 
			this.tabPAN.Controls.Add (this.dgvPanData);
			this.tabPAN.Location = new System.Drawing.Point (4, 22);
			this.tabPAN.Name = "tabPAN";
			this.tabPAN.Padding = new System.Windows.Forms.Padding (3);
			this.tabPAN.Size = new System.Drawing.Size (925, 511);
			this.tabPAN.TabIndex = 4;
			this.tabPAN.Text = "Manual PAN entry";
			this.tabPAN.UseVisualStyleBackColor = true;
			// 
			// dgvPanData
			// 
			dataGridViewCellStyle23.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle23.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle23.Font = new System.Drawing.Font ("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle23.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle23.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle23.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle23.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dgvPanData.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle23;
			this.dgvPanData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvPanData.Columns.AddRange (new System.Windows.Forms.DataGridViewColumn[] {
            this.dgcPan,
            this.dgcExpiryDate});
			dataGridViewCellStyle24.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle24.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle24.Font = new System.Drawing.Font ("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle24.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle24.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle24.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle24.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dgvPanData.DefaultCellStyle = dataGridViewCellStyle24;
			this.dgvPanData.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgvPanData.Location = new System.Drawing.Point (3, 3);
			this.dgvPanData.Name = "dgvPanData";
			dataGridViewCellStyle25.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle25.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle25.Font = new System.Drawing.Font ("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle25.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle25.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle25.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle25.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dgvPanData.RowHeadersDefaultCellStyle = dataGridViewCellStyle25;
			this.dgvPanData.Size = new System.Drawing.Size (919, 505);
			this.dgvPanData.TabIndex = 0;
			// 
			// dgcPan
			// 
			this.dgcPan.HeaderText = "Manual Pan";
			this.dgcPan.MaxInputLength = 19;
			this.dgcPan.Name = "dgcPan";
			this.dgcPan.Width = 145;
			// 
			// dgcExpiryDate
			// 
			this.dgcExpiryDate.HeaderText = "Expiry Date";
			this.dgcExpiryDate.MaxInputLength = 4;
			this.dgcExpiryDate.Name = "dgcExpiryDate";
			this.dgcExpiryDate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.dgcExpiryDate.Width = 90;
			// 
			// tabFlexo
			// 
			this.tabFlexo.Controls.Add (this.chkSendBitmapRequest);
			this.tabFlexo.Controls.Add (this.grbFlexoArticles);
			this.tabFlexo.Controls.Add (this.grbQuickStartItems);
			this.tabFlexo.Controls.Add (this.lblIncludeFlexo);
			this.tabFlexo.Controls.Add (this.cmbIncludeFlexo);
			this.tabFlexo.Location = new System.Drawing.Point (4, 22);
			this.tabFlexo.Name = "tabFlexo";
			this.tabFlexo.Padding = new System.Windows.Forms.Padding (3);
			this.tabFlexo.Size = new System.Drawing.Size (925, 511);
			this.tabFlexo.TabIndex = 7;
			this.tabFlexo.Text = "Flexo";
			this.tabFlexo.UseVisualStyleBackColor = true;
			// 
			// chkSendBitmapRequest
			// 
			this.chkSendBitmapRequest.AutoSize = true;
			this.chkSendBitmapRequest.Location = new System.Drawing.Point (272, 24);
			this.chkSendBitmapRequest.Name = "chkSendBitmapRequest";
			this.chkSendBitmapRequest.Size = new System.Drawing.Size (124, 17);
			this.chkSendBitmapRequest.TabIndex = 0;
			this.chkSendBitmapRequest.Text = "Send Bitmap request";
			this.chkSendBitmapRequest.UseVisualStyleBackColor = true;
			// 
			// grbFlexoArticles
			// 
			this.grbFlexoArticles.Controls.Add (this.dgvFlexoArticles);
			this.grbFlexoArticles.Location = new System.Drawing.Point (536, 59);
			this.grbFlexoArticles.Name = "grbFlexoArticles";
			this.grbFlexoArticles.Size = new System.Drawing.Size (360, 308);
			this.grbFlexoArticles.TabIndex = 11;
			this.grbFlexoArticles.TabStop = false;
			this.grbFlexoArticles.Text = "Flexo Articles";
			// 
			// dgvFlexoArticles
			// 
			this.dgvFlexoArticles.AllowUserToResizeColumns = false;
			this.dgvFlexoArticles.AllowUserToResizeRows = false;
			dataGridViewCellStyle27.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle27.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle27.Font = new System.Drawing.Font ("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle27.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle27.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle27.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle27.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dgvFlexoArticles.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle27;
			this.dgvFlexoArticles.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvFlexoArticles.Columns.AddRange (new System.Windows.Forms.DataGridViewColumn[] {
            this.ArticleName,
            this.ArticleNumber,
            this.UnitPrice});
			dataGridViewCellStyle28.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle28.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle28.Font = new System.Drawing.Font ("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle28.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle28.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle28.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle28.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dgvFlexoArticles.DefaultCellStyle = dataGridViewCellStyle28;
			this.dgvFlexoArticles.Location = new System.Drawing.Point (8, 19);
			this.dgvFlexoArticles.MultiSelect = false;
			this.dgvFlexoArticles.Name = "dgvFlexoArticles";
			dataGridViewCellStyle26.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle26.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle26.Font = new System.Drawing.Font ("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle26.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle26.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle26.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle26.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dgvFlexoArticles.RowHeadersDefaultCellStyle = dataGridViewCellStyle26;
			this.dgvFlexoArticles.Size = new System.Drawing.Size (344, 283);
			this.dgvFlexoArticles.TabIndex = 4;
			this.dgvFlexoArticles.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler (this.dgvFlexoParameters_CellMouseDown);
			this.dgvFlexoArticles.UserAddedRow += new System.Windows.Forms.DataGridViewRowEventHandler (this.dgvFlexoArticles_UserAddedRow);
			this.dgvFlexoArticles.UserDeletedRow += new System.Windows.Forms.DataGridViewRowEventHandler (this.dgvFlexoArticles_UserDeletedRow);
			// 
			// ArticleName
			// 
			this.ArticleName.HeaderText = "Article Name";
			this.ArticleName.Name = "ArticleName";
			this.ArticleName.Width = 125;
			// 
			// ArticleNumber
			// 
			this.ArticleNumber.FillWeight = 45F;
			this.ArticleNumber.HeaderText = "Article Number";
			this.ArticleNumber.Name = "ArticleNumber";
			this.ArticleNumber.Width = 75;
			// 
			// UnitPrice
			// 
			this.UnitPrice.HeaderText = "Unit Price";
			this.UnitPrice.Name = "UnitPrice";
			// 
			// grbQuickStartItems
			// 
			this.grbQuickStartItems.Controls.Add (this.grbParameters);
			this.grbQuickStartItems.Controls.Add (this.chkbArticles);
			this.grbQuickStartItems.Controls.Add (this.grbQuickStartArticles);
			this.grbQuickStartItems.Controls.Add (this.btnResetQuickStartItems);
			this.grbQuickStartItems.Controls.Add (this.lblMessageType);
			this.grbQuickStartItems.Controls.Add (this.btnNextQuickStartItem);
			this.grbQuickStartItems.Controls.Add (this.cmbMessageType);
			this.grbQuickStartItems.Controls.Add (this.btnPreviousQuickStartItem);
			this.grbQuickStartItems.Controls.Add (this.txtbQuickStartItemName);
			this.grbQuickStartItems.Controls.Add (this.lblQuickStartItemName);
			this.grbQuickStartItems.Controls.Add (this.lblServiceName);
			this.grbQuickStartItems.Controls.Add (this.txtbScriptName);
			this.grbQuickStartItems.Controls.Add (this.lblScriptName);
			this.grbQuickStartItems.Controls.Add (this.txtbServiceName);
			this.grbQuickStartItems.Location = new System.Drawing.Point (28, 59);
			this.grbQuickStartItems.Name = "grbQuickStartItems";
			this.grbQuickStartItems.Size = new System.Drawing.Size (502, 308);
			this.grbQuickStartItems.TabIndex = 10;
			this.grbQuickStartItems.TabStop = false;
			this.grbQuickStartItems.Text = "Quick Start Item 1";
			// 
			// grbParameters
			// 
			this.grbParameters.Controls.Add (this.dgvFlexoParameters);
			this.grbParameters.Location = new System.Drawing.Point (6, 170);
			this.grbParameters.Name = "grbParameters";
			this.grbParameters.Size = new System.Drawing.Size (489, 80);
			this.grbParameters.TabIndex = 12;
			this.grbParameters.TabStop = false;
			this.grbParameters.Text = "Parameters";
			// 
			// dgvFlexoParameters
			// 
			this.dgvFlexoParameters.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvFlexoParameters.Columns.AddRange (new System.Windows.Forms.DataGridViewColumn[] {
            this.cKey,
            this.cValue});
			this.dgvFlexoParameters.Location = new System.Drawing.Point (6, 19);
			this.dgvFlexoParameters.Name = "dgvFlexoParameters";
			this.dgvFlexoParameters.Size = new System.Drawing.Size (477, 136);
			this.dgvFlexoParameters.TabIndex = 0;
			// 
			// chkbArticles
			// 
			this.chkbArticles.AutoSize = true;
			this.chkbArticles.Location = new System.Drawing.Point (374, 80);
			this.chkbArticles.Name = "chkbArticles";
			this.chkbArticles.Size = new System.Drawing.Size (85, 17);
			this.chkbArticles.TabIndex = 18;
			this.chkbArticles.Text = "With Articles";
			this.chkbArticles.UseVisualStyleBackColor = true;
			this.chkbArticles.CheckedChanged += new System.EventHandler (this.chkbArticles_CheckedChanged);
			// 
			// grbQuickStartArticles
			// 
			this.grbQuickStartArticles.Controls.Add (this.dgvQuickStartArticles);
			this.grbQuickStartArticles.Location = new System.Drawing.Point (6, 112);
			this.grbQuickStartArticles.Name = "grbQuickStartArticles";
			this.grbQuickStartArticles.Size = new System.Drawing.Size (489, 161);
			this.grbQuickStartArticles.TabIndex = 17;
			this.grbQuickStartArticles.TabStop = false;
			this.grbQuickStartArticles.Text = "Articles";
			// 
			// dgvQuickStartArticles
			// 
			this.dgvQuickStartArticles.AllowDrop = true;
			this.dgvQuickStartArticles.AllowUserToAddRows = false;
			this.dgvQuickStartArticles.AllowUserToResizeColumns = false;
			this.dgvQuickStartArticles.AllowUserToResizeRows = false;
			dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle15.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle15.Font = new System.Drawing.Font ("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle15.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle15.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle15.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle15.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dgvQuickStartArticles.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle15;
			this.dgvQuickStartArticles.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvQuickStartArticles.Columns.AddRange (new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn2,
            this.dataGridViewTextBoxColumn3,
            this.Quantity});
			dataGridViewCellStyle16.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle16.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle16.Font = new System.Drawing.Font ("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle16.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle16.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle16.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle16.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dgvQuickStartArticles.DefaultCellStyle = dataGridViewCellStyle16;
			this.dgvQuickStartArticles.Location = new System.Drawing.Point (6, 19);
			this.dgvQuickStartArticles.MultiSelect = false;
			this.dgvQuickStartArticles.Name = "dgvQuickStartArticles";
			dataGridViewCellStyle17.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle17.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle17.Font = new System.Drawing.Font ("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle17.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle17.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle17.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle17.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dgvQuickStartArticles.RowHeadersDefaultCellStyle = dataGridViewCellStyle17;
			this.dgvQuickStartArticles.Size = new System.Drawing.Size (477, 136);
			this.dgvQuickStartArticles.TabIndex = 14;
			this.dgvQuickStartArticles.DragDrop += new System.Windows.Forms.DragEventHandler (this.dgvQuickStartArticles_DragDrop);
			this.dgvQuickStartArticles.DragEnter += new System.Windows.Forms.DragEventHandler (this.dgvQuickStartArticles_DragEnter);
			// 
			// dataGridViewTextBoxColumn1
			// 
			this.dataGridViewTextBoxColumn1.HeaderText = "Article Name";
			this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
			this.dataGridViewTextBoxColumn1.Width = 125;
			// 
			// dataGridViewTextBoxColumn2
			// 
			this.dataGridViewTextBoxColumn2.FillWeight = 45F;
			this.dataGridViewTextBoxColumn2.HeaderText = "Article Number";
			this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
			// 
			// dataGridViewTextBoxColumn3
			// 
			this.dataGridViewTextBoxColumn3.HeaderText = "Unit Price";
			this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
			// 
			// Quantity
			// 
			this.Quantity.HeaderText = "Quantity";
			this.Quantity.Name = "Quantity";
			// 
			// btnResetQuickStartItems
			// 
			this.btnResetQuickStartItems.Location = new System.Drawing.Point (404, 279);
			this.btnResetQuickStartItems.Name = "btnResetQuickStartItems";
			this.btnResetQuickStartItems.Size = new System.Drawing.Size (91, 23);
			this.btnResetQuickStartItems.TabIndex = 13;
			this.btnResetQuickStartItems.Text = "Reset All Items";
			this.btnResetQuickStartItems.UseVisualStyleBackColor = true;
			this.btnResetQuickStartItems.Click += new System.EventHandler (this.btnResetQuickStartItems_Click);
			// 
			// lblMessageType
			// 
			this.lblMessageType.AutoSize = true;
			this.lblMessageType.Location = new System.Drawing.Point (288, 29);
			this.lblMessageType.Name = "lblMessageType";
			this.lblMessageType.Size = new System.Drawing.Size (80, 13);
			this.lblMessageType.TabIndex = 8;
			this.lblMessageType.Text = "Message Type:";
			// 
			// btnNextQuickStartItem
			// 
			this.btnNextQuickStartItem.Location = new System.Drawing.Point (87, 279);
			this.btnNextQuickStartItem.Name = "btnNextQuickStartItem";
			this.btnNextQuickStartItem.Size = new System.Drawing.Size (75, 23);
			this.btnNextQuickStartItem.TabIndex = 12;
			this.btnNextQuickStartItem.Text = "Next";
			this.btnNextQuickStartItem.UseVisualStyleBackColor = true;
			this.btnNextQuickStartItem.Click += new System.EventHandler (this.btnNextQuickStartItem_Click);
			// 
			// cmbMessageType
			// 
			this.cmbMessageType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbMessageType.FormattingEnabled = true;
			this.cmbMessageType.Items.AddRange (new object[] {
            "ServiceRequest",
            "CardServiceRequest"});
			this.cmbMessageType.Location = new System.Drawing.Point (374, 26);
			this.cmbMessageType.Name = "cmbMessageType";
			this.cmbMessageType.Size = new System.Drawing.Size (121, 21);
			this.cmbMessageType.TabIndex = 7;
			// 
			// btnPreviousQuickStartItem
			// 
			this.btnPreviousQuickStartItem.Location = new System.Drawing.Point (6, 279);
			this.btnPreviousQuickStartItem.Name = "btnPreviousQuickStartItem";
			this.btnPreviousQuickStartItem.Size = new System.Drawing.Size (75, 23);
			this.btnPreviousQuickStartItem.TabIndex = 11;
			this.btnPreviousQuickStartItem.Text = "Previous";
			this.btnPreviousQuickStartItem.UseVisualStyleBackColor = true;
			this.btnPreviousQuickStartItem.Click += new System.EventHandler (this.btnPreviousQuickStartItem_Click);
			// 
			// txtbQuickStartItemName
			// 
			this.txtbQuickStartItemName.Location = new System.Drawing.Point (100, 26);
			this.txtbQuickStartItemName.Name = "txtbQuickStartItemName";
			this.txtbQuickStartItemName.Size = new System.Drawing.Size (154, 20);
			this.txtbQuickStartItemName.TabIndex = 6;
			// 
			// lblQuickStartItemName
			// 
			this.lblQuickStartItemName.AutoSize = true;
			this.lblQuickStartItemName.Location = new System.Drawing.Point (9, 29);
			this.lblQuickStartItemName.Name = "lblQuickStartItemName";
			this.lblQuickStartItemName.Size = new System.Drawing.Size (30, 13);
			this.lblQuickStartItemName.TabIndex = 5;
			this.lblQuickStartItemName.Text = "Item:";
			// 
			// lblServiceName
			// 
			this.lblServiceName.AutoSize = true;
			this.lblServiceName.Location = new System.Drawing.Point (9, 55);
			this.lblServiceName.Name = "lblServiceName";
			this.lblServiceName.Size = new System.Drawing.Size (46, 13);
			this.lblServiceName.TabIndex = 0;
			this.lblServiceName.Text = "Service:";
			// 
			// txtbScriptName
			// 
			this.txtbScriptName.Location = new System.Drawing.Point (100, 78);
			this.txtbScriptName.Name = "txtbScriptName";
			this.txtbScriptName.Size = new System.Drawing.Size (154, 20);
			this.txtbScriptName.TabIndex = 3;
			// 
			// lblScriptName
			// 
			this.lblScriptName.AutoSize = true;
			this.lblScriptName.Location = new System.Drawing.Point (9, 81);
			this.lblScriptName.Name = "lblScriptName";
			this.lblScriptName.Size = new System.Drawing.Size (37, 13);
			this.lblScriptName.TabIndex = 2;
			this.lblScriptName.Text = "Script:";
			// 
			// txtbServiceName
			// 
			this.txtbServiceName.Location = new System.Drawing.Point (100, 52);
			this.txtbServiceName.Name = "txtbServiceName";
			this.txtbServiceName.Size = new System.Drawing.Size (154, 20);
			this.txtbServiceName.TabIndex = 1;
			// 
			// lblIncludeFlexo
			// 
			this.lblIncludeFlexo.AutoSize = true;
			this.lblIncludeFlexo.Location = new System.Drawing.Point (37, 24);
			this.lblIncludeFlexo.Name = "lblIncludeFlexo";
			this.lblIncludeFlexo.Size = new System.Drawing.Size (70, 13);
			this.lblIncludeFlexo.TabIndex = 9;
			this.lblIncludeFlexo.Text = "IncludeFlexo:";
			// 
			// cmbIncludeFlexo
			// 
			this.cmbIncludeFlexo.FormattingEnabled = true;
			this.cmbIncludeFlexo.Items.AddRange (new object[] {
            "Don\'t sent",
            "Enabled",
            "Disabled"});
			this.cmbIncludeFlexo.Location = new System.Drawing.Point (128, 21);
			this.cmbIncludeFlexo.Name = "cmbIncludeFlexo";
			this.cmbIncludeFlexo.Size = new System.Drawing.Size (121, 21);
			this.cmbIncludeFlexo.TabIndex = 8;
			this.cmbIncludeFlexo.Text = "Don\'t sent";
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point (870, 565);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size (75, 23);
			this.btnCancel.TabIndex = 44;
			this.btnCancel.Text = "&Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler (this.btnCancel_Click);
			// 
			// btnOK
			// 
			this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOK.Location = new System.Drawing.Point (789, 565);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size (75, 23);
			this.btnOK.TabIndex = 45;
			this.btnOK.Text = "&OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler (this.btnOK_Click);
			// 
			// errorProvider
			// 
			this.errorProvider.ContainerControl = this;
			// 
			// cKey
			// 
			this.cKey.HeaderText = "Key";
			this.cKey.Name = "cKey";
			this.cKey.Width = 150;
			// 
			// cValue
			// 
			this.cValue.HeaderText = "Value";
			this.cValue.Name = "cValue";
			this.cValue.Width = 275;
			// 
			// FormConfig
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF (6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size (957, 600);
			this.Controls.Add (this.btnOK);
			this.Controls.Add (this.btnCancel);
			this.Controls.Add (this.tabConfigSettings);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject ("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormConfig";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "PayClient - Configuration";
			this.tabConfigSettings.ResumeLayout (false);
			this.tabGeneral.ResumeLayout (false);
			this.grpRepeatTransaction.ResumeLayout (false);
			this.grpRepeatTransaction.PerformLayout ();
			this.groupBoxMerchantSecurity.ResumeLayout (false);
			this.groupBoxMerchantSecurity.PerformLayout ();
			this.grbTickets.ResumeLayout (false);
			this.grbTickets.PerformLayout ();
			this.grbTransaction.ResumeLayout (false);
			this.grbTransaction.PerformLayout ();
			this.grbListenOn.ResumeLayout (false);
			this.grbListenOn.PerformLayout ();
			this.tabTerminals.ResumeLayout (false);
			this.grpbxChannelModeClassic.ResumeLayout (false);
			this.grpbxChannelModeClassic.PerformLayout ();
			this.grpbxChannelModeHttp.ResumeLayout (false);
			this.grpbxChannelModeHttp.PerformLayout ();
			this.grpbxChannelModeCom.ResumeLayout (false);
			this.grpbxChannelModeCom.PerformLayout ();
			((System.ComponentModel.ISupportInitialize)(this.nudComPort)).EndInit ();
			this.grbTerminal.ResumeLayout (false);
			this.grbTerminal.PerformLayout ();
			this.grpbItsSettings.ResumeLayout (false);
			this.grpBPrintLocalSettings.ResumeLayout (false);
			this.grpBPrintLocalSettings.PerformLayout ();
			this.grpbPrinters.ResumeLayout (false);
			this.grpbPrinters.PerformLayout ();
			this.tabPetrolOutdoor.ResumeLayout (false);
			this.tabPetrolOutdoor.PerformLayout ();
			this.groupBox2.ResumeLayout (false);
			this.groupBox2.PerformLayout ();
			((System.ComponentModel.ISupportInitialize)(this.nudRefillCompleteDelay)).EndInit ();
			((System.ComponentModel.ISupportInitialize)(this.nudNozzleTakeoffDelay)).EndInit ();
			((System.ComponentModel.ISupportInitialize)(this.nudPumpSelection)).EndInit ();
			((System.ComponentModel.ISupportInitialize)(this.nudNumberOfPumps)).EndInit ();
			this.grbPumpSettings.ResumeLayout (false);
			this.grbPumpSettings.PerformLayout ();
			this.tabVending.ResumeLayout (false);
			this.tabVending.PerformLayout ();
			((System.ComponentModel.ISupportInitialize)(this.dgvMops)).EndInit ();
			this.tabProducts.ResumeLayout (false);
			((System.ComponentModel.ISupportInitialize)(this.dgvProductData)).EndInit ();
			this.tabPAN.ResumeLayout (false);
			((System.ComponentModel.ISupportInitialize)(this.dgvPanData)).EndInit ();
			this.tabFlexo.ResumeLayout (false);
			this.tabFlexo.PerformLayout ();
			this.grbFlexoArticles.ResumeLayout (false);
			((System.ComponentModel.ISupportInitialize)(this.dgvFlexoArticles)).EndInit ();
			this.grbQuickStartItems.ResumeLayout (false);
			this.grbQuickStartItems.PerformLayout ();
			this.grbParameters.ResumeLayout (false);
			((System.ComponentModel.ISupportInitialize)(this.dgvFlexoParameters)).EndInit ();
			this.grbQuickStartArticles.ResumeLayout (false);
			((System.ComponentModel.ISupportInitialize)(this.dgvQuickStartArticles)).EndInit ();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit ();
			this.ResumeLayout (false);
		}
		#endregion
	}
}
