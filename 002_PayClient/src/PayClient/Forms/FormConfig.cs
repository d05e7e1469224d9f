/*
 * Shows the OPI communication settings and the PayClient settings in one Windows Forms dialog and
 * lets the user edit them. The constructor keeps both configuration objects, builds the controls,
 * and then copies the values into them: first the OPI settings, then the PayClient settings.
 * SetPosConfig and SetPayClientConfig do the reverse. They read controls and grids back into the
 * objects, and their last step writes each object to its XML file through XmlConfig.SetXmlConfig.
 * Communication, ITS and printer values for the OPI settings come from the terminal selected in
 * the PayClient terminal configuration, not from controls on this dialog. Pump product assignments
 * live in the PumpsProductConfig array while the dialog is open. The pump combo box and the
 * product checklist show one pump at a time, StorePumpConfig writes the checked products back for
 * that pump, and SetPayClientConfig hands the whole array on.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Midaria.OpiCom;
using Midaria.OpiCom.Entity;
using Midaria.OpiCom.Enums;
using Midaria.OpiCom.Opi;
using Midaria.OpiCom.Opi.Channel;
using Midaria.OpiCom.Utility;
using PayClient.Config;

namespace PayClient.Forms
{
	/// <summary>
	/// Summary description for FormConfig.
	/// </summary>
	public partial class FormConfig : Form
	{
		#region Constants
		/// <summary>
		/// Cell positions of the name, number, price and quantity columns in the Flexo article grid
		/// rows. SetPayClientConfig reads the first three by these indices.
		/// </summary>
		private const int ArticleNameSubItemIndex = 0;
		private const int ArticleNumberSubItemIndex = 1;
		private const int UnitPriceSubItemIndex = 2;
		private const int QuantitySubItemIndex = 3;
		#endregion

		#region MIDARIA Components
		/// <summary>
		/// Component container belonging to the Windows Forms designer pattern.
		/// </summary>
		System.ComponentModel.IContainer components;
		#endregion

		#region Private Members
		/// <summary>
		/// Working copy of the per-pump product assignments, taken from the PayClient configuration
		/// on load; it can be null. StorePumpConfig may replace it with a longer array, and
		/// SetPayClientConfig stores whatever array it holds at that moment.
		/// </summary>
		PumpProductConfig[] PumpsProductConfig;
		/// <summary>
		/// Payclient configuration.
		/// </summary>
		private readonly PayClient.Config.PayClientConfig _payClientConfig;
		/// <summary>
		/// OPI-Comcard configuration.
		/// </summary>
		private readonly OpiCommConfig _posConfig;
		#endregion

		#region "access to MIDARIA Components"
		private System.Windows.Forms.TabControl tabConfigSettings;
		private System.Windows.Forms.TabPage tabGeneral;
		private System.Windows.Forms.GroupBox grbTickets;
		private System.Windows.Forms.Label lblTicketHeader;
		private System.Windows.Forms.TextBox txtTicketHeader;
		private System.Windows.Forms.Label lblTicketFooter;
		private System.Windows.Forms.TextBox txtTicketFooter;
		private System.Windows.Forms.GroupBox grbTransaction;
		private System.Windows.Forms.Label lblWorkstationId;
		private System.Windows.Forms.Label lblRepeatTransactionTimeout;
		private System.Windows.Forms.TextBox txtWorkstationId;
		private System.Windows.Forms.TextBox txtShiftNumber;
		private System.Windows.Forms.CheckBox chkRepeatTransaction;
		private System.Windows.Forms.Label lblShiftNumber;
		private System.Windows.Forms.TextBox txtPOPId;
		private System.Windows.Forms.CheckBox chkEditRequestMessageData;
		private System.Windows.Forms.TextBox txtRequestId;
		private System.Windows.Forms.TextBox txtLanguageCode;
		private System.Windows.Forms.Label lblCurrency;
		private System.Windows.Forms.Label lblPOPId;
		private System.Windows.Forms.TextBox txtClerkId;
		private System.Windows.Forms.Label lblClerkId;
		private System.Windows.Forms.Label lblRequestId;
		private System.Windows.Forms.TextBox txtCurrency;
		private System.Windows.Forms.TextBox txtRepeatTransactionTimeout;
		private System.Windows.Forms.Label lblLanguageCode;
		private System.Windows.Forms.GroupBox grbListenOn;
		private System.Windows.Forms.TextBox txtPOSIpAddress;
		private System.Windows.Forms.Label lblPOSIpAddress;
		private System.Windows.Forms.TabPage tabPetrolOutdoor;
		private System.Windows.Forms.Label lblTimerNozzleTakeoff;
		private System.Windows.Forms.Label lblSeconds2;
		private System.Windows.Forms.NumericUpDown nudNozzleTakeoffDelay;
		private System.Windows.Forms.NumericUpDown nudRefillCompleteDelay;
		private System.Windows.Forms.Label lblSeconds1;
		private System.Windows.Forms.Label lblTimerRefillComplete;
		private System.Windows.Forms.NumericUpDown nudNumberOfPumps;
		private System.Windows.Forms.GroupBox grbPumpSettings;
		/// <summary>
		/// Each item's text starts with the product code followed by a space, for example "12 -
		/// Diesel". The pump code reads the code back from the text before the first space.
		/// </summary>
		private System.Windows.Forms.CheckedListBox clbProducts;
		private System.Windows.Forms.Label lblPump;
		/// <summary>
		/// Holds the pump numbers "1" up to the pump count as text. Its Text is compared with
		/// PumpProductConfig.PumpNumber both when products are shown and when they are stored.
		/// </summary>
		private System.Windows.Forms.ComboBox cbbSelectedPump;
		private System.Windows.Forms.Label lblNumberOfPumps;
		private System.Windows.Forms.TabPage tabProducts;
		private System.Windows.Forms.DataGridView dgvProductData;
		private System.Windows.Forms.TabPage tabPAN;
		/// <summary>
		/// Each stored PAN string is split at '=' into the cells of a row, and the cells are joined
		/// with '=' again on save.
		/// </summary>
		private System.Windows.Forms.DataGridView dgvPanData;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCheckItems;
		private System.Windows.Forms.Button btnUncheckItems;
		private System.Windows.Forms.GroupBox groupBoxMerchantSecurity;
		private System.Windows.Forms.Label labelMerchantPassword;
		private System.Windows.Forms.TextBox textBoxMerchantPassword;
		private System.Windows.Forms.CheckBox chkHasPUI;
		private System.Windows.Forms.TabPage tabVending;
		private System.Windows.Forms.DataGridViewTextBoxColumn dgcPan;
		private System.Windows.Forms.DataGridViewTextBoxColumn dgcExpiryDate;
		/// <summary>
		/// Columns are description, then MOP string. A non-null row Tag marks a row loaded from the
		/// terminal table instead of the default table.
		/// </summary>
		private System.Windows.Forms.DataGridView dgvMops;
		private System.Windows.Forms.DataGridViewTextBoxColumn dgcDescription;
		private System.Windows.Forms.DataGridViewTextBoxColumn dgcMops;
		private System.Windows.Forms.CheckBox chkbPinpadErrocodeEnabled;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.NumericUpDown nudPumpSelection;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.CheckBox chkRequestTransactionInfo;
		private System.Windows.Forms.TabPage tabTerminals;
		private System.Windows.Forms.CheckBox chkbIts;
		private System.Windows.Forms.GroupBox grpbItsSettings;
		private System.Windows.Forms.GroupBox grpbPrinters;
		private System.Windows.Forms.CheckBox chkbTicketPrinter;
		private System.Windows.Forms.CheckBox chkbEJournalPrinter;
		private System.Windows.Forms.CheckBox chkbJournalPrinter;
		private System.Windows.Forms.CheckBox chkbJournalPrintLocal;
		private System.Windows.Forms.CheckBox chkbTicketPrintLocal;
		private System.Windows.Forms.ErrorProvider errorProvider;
		private System.Windows.Forms.CheckBox chkbEp2;
		private System.Windows.Forms.DataGridViewTextBoxColumn dgcProductCode;
		private System.Windows.Forms.DataGridViewTextBoxColumn dgcProductName;
		private System.Windows.Forms.DataGridViewComboBoxColumn dgcUnitOfMeasurement;
		private System.Windows.Forms.DataGridViewTextBoxColumn dgcUnitPrice;
		private System.Windows.Forms.DataGridViewComboBoxColumn dgcTaxCode;
		private System.Windows.Forms.GroupBox grpBPrintLocalSettings;
		private System.Windows.Forms.CheckBox chkbTicketPrintLocalFooter;
		private System.Windows.Forms.CheckBox chkbTicketPrintLocalHeader;
		private System.Windows.Forms.TextBox txtTicketPrintLocalHeaderLine5;
		private System.Windows.Forms.TextBox txtTicketPrintLocalHeaderLine4;
		private System.Windows.Forms.TextBox txtTicketPrintLocalHeaderLine3;
		private System.Windows.Forms.TextBox txtTicketPrintLocalHeaderLine2;
		private System.Windows.Forms.TextBox txtTicketPrintLocalHeaderLine1;
		private System.Windows.Forms.Label lblHeigth1;
		private System.Windows.Forms.Label lblWidth1;
		private System.Windows.Forms.CheckBox chkbTicketPrintLocalHeaderDoubleHeigthLine1;
		private System.Windows.Forms.CheckBox chkbTicketPrintLocalHeaderDoubleWidthLine1;
		private System.Windows.Forms.Label lblDouble1;
		private System.Windows.Forms.CheckBox chkbTicketPrintLocalHeaderDoubleHeigthLine5;
		private System.Windows.Forms.CheckBox chkbTicketPrintLocalHeaderDoubleWidthLine5;
		private System.Windows.Forms.CheckBox chkbTicketPrintLocalHeaderDoubleHeigthLine4;
		private System.Windows.Forms.CheckBox chkbTicketPrintLocalHeaderDoubleWidthLine4;
		private System.Windows.Forms.CheckBox chkbTicketPrintLocalHeaderDoubleHeigthLine3;
		private System.Windows.Forms.CheckBox chkbTicketPrintLocalHeaderDoubleWidthLine3;
		private System.Windows.Forms.CheckBox chkbTicketPrintLocalHeaderDoubleHeigthLine2;
		private System.Windows.Forms.CheckBox chkbTicketPrintLocalHeaderDoubleWidthLine2;
		private System.Windows.Forms.Label lblDouble2;
		private System.Windows.Forms.CheckBox chkbTicketPrintLocalFooterDoubleHeigthLine5;
		private System.Windows.Forms.CheckBox chkbTicketPrintLocalFooterDoubleWidthLine5;
		private System.Windows.Forms.TextBox txtTicketPrintLocalFooterLine5;
		private System.Windows.Forms.CheckBox chkbTicketPrintLocalFooterDoubleHeigthLine4;
		private System.Windows.Forms.TextBox txtTicketPrintLocalFooterLine4;
		private System.Windows.Forms.CheckBox chkbTicketPrintLocalFooterDoubleWidthLine4;
		private System.Windows.Forms.TextBox txtTicketPrintLocalFooterLine3;
		private System.Windows.Forms.CheckBox chkbTicketPrintLocalFooterDoubleHeigthLine3;
		private System.Windows.Forms.TextBox txtTicketPrintLocalFooterLine2;
		private System.Windows.Forms.CheckBox chkbTicketPrintLocalFooterDoubleWidthLine3;
		private System.Windows.Forms.TextBox txtTicketPrintLocalFooterLine1;
		private System.Windows.Forms.CheckBox chkbTicketPrintLocalFooterDoubleHeigthLine2;
		private System.Windows.Forms.CheckBox chkbTicketPrintLocalFooterDoubleWidthLine2;
		private System.Windows.Forms.CheckBox chkbTicketPrintLocalFooterDoubleHeigthLine1;
		private System.Windows.Forms.Label lblWidth2;
		private System.Windows.Forms.CheckBox chkbTicketPrintLocalFooterDoubleWidthLine1;
		private System.Windows.Forms.Label lblHeigth2;
		private System.Windows.Forms.Button btnPaperColor;
		private System.Windows.Forms.ColorDialog colorDialogPapelColor;
		private System.Windows.Forms.TabPage tabFlexo;
		private System.Windows.Forms.TextBox txtbScriptName;
		private System.Windows.Forms.Label lblScriptName;
		private System.Windows.Forms.TextBox txtbServiceName;
		private System.Windows.Forms.Label lblServiceName;
		private System.Windows.Forms.DataGridView dgvFlexoArticles;
		private System.Windows.Forms.CheckBox chkbRequestCardToken;
		private System.Windows.Forms.CheckBox chkbRequestFullPan;
		private System.Windows.Forms.Label lblRepeatTransactionMaxCount;
		private System.Windows.Forms.TextBox txtRepeatTransactionMaxCount;
		/// <summary>
		/// Index 1 stands for IncludeFlexoMode.Enabled, index 2 for Disabled, and index 0 for every
		/// other mode, which is saved as DontSent.
		/// </summary>
		private System.Windows.Forms.ComboBox cmbIncludeFlexo;
		private System.Windows.Forms.Label lblIncludeFlexo;
		private System.Windows.Forms.CheckBox chkbRequestReceiptHeader;
		private System.Windows.Forms.CheckBox chkStopRepeatAfterError;
		private System.Windows.Forms.GroupBox grbQuickStartItems;
		private System.Windows.Forms.TextBox txtbQuickStartItemName;
		private System.Windows.Forms.Label lblQuickStartItemName;
		private System.Windows.Forms.Button btnResetQuickStartItems;
		private System.Windows.Forms.Button btnNextQuickStartItem;
		private System.Windows.Forms.Button btnPreviousQuickStartItem;
		private System.Windows.Forms.Label lblMessageType;
		private System.Windows.Forms.ComboBox cmbMessageType;
		private System.Windows.Forms.CheckBox chbKeepTrxFieldsEnabled;
		private System.Windows.Forms.GroupBox grbFlexoArticles;
		private System.Windows.Forms.GroupBox grbQuickStartArticles;
		private System.Windows.Forms.DataGridView dgvQuickStartArticles;
		private System.Windows.Forms.DataGridViewTextBoxColumn ArticleName;
		private System.Windows.Forms.DataGridViewTextBoxColumn ArticleNumber;
		private System.Windows.Forms.DataGridViewTextBoxColumn UnitPrice;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
		private System.Windows.Forms.DataGridViewTextBoxColumn Quantity;
		private System.Windows.Forms.GroupBox grpbxChannelModeCom;
		private System.Windows.Forms.GroupBox grpbxChannelModeClassic;
		private System.Windows.Forms.CheckBox chkAbortOverCardServiceSocket;
		private System.Windows.Forms.Label lblComPort;
		private System.Windows.Forms.NumericUpDown nudComPort;
		private System.Windows.Forms.GroupBox grpbxChannelModeHttp;
		private System.Windows.Forms.Label lblModeHttpTerminalId;
		private System.Windows.Forms.TextBox txtModeHttpTerminalId;
		private System.Windows.Forms.Label lblHostHttpEndPoint;
		private System.Windows.Forms.TextBox txtHostHttpEndPoint;
		private System.Windows.Forms.GroupBox grbTerminal;
		private System.Windows.Forms.Button btnClearAllTerminals;
		private System.Windows.Forms.Button btnNextTerminal;
		private System.Windows.Forms.Button btnPreviousTerminal;
		private System.Windows.Forms.TextBox txtbTerminalName;
		private System.Windows.Forms.Label lblTerminal;
		private System.Windows.Forms.Label lblActiveOpiChannelMode;
		private System.Windows.Forms.ComboBox cmbActiveOpiChannelMode;
		private System.Windows.Forms.Label lblMIDARIAPosIpPort;
		private System.Windows.Forms.TextBox txtMIDARIAPosIpAddress;
		private System.Windows.Forms.TextBox txtMIDARIAPosIpPort;
		private System.Windows.Forms.Label lblMIDARIAPosIpAddress;
		private System.Windows.Forms.CheckBox chkSendBitmapRequest;
		private System.Windows.Forms.GroupBox grpRepeatTransaction;
		private System.Windows.Forms.Label lblDefaultMerchantPassword;
		private System.Windows.Forms.TextBox txtDevicePort;
		private System.Windows.Forms.Label lblDevicePort;
		private System.Windows.Forms.CheckBox chkbArticles;
		private System.Windows.Forms.GroupBox grbParameters;
		private System.Windows.Forms.DataGridView dgvFlexoParameters;
		private System.Windows.Forms.DataGridViewTextBoxColumn cKey;
		private System.Windows.Forms.DataGridViewTextBoxColumn cValue;
		#endregion

		#region Constructor
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="posConfig">OPI-Comcard configuration.</param>
        /// <param name="payClientConfig">Payclient configuration.</param>
        public FormConfig(OpiCommConfig posConfig, PayClient.Config.PayClientConfig payClientConfig)
		{
			// The configuration objects are kept before any control is built or filled, because
			// the event handlers read _payClientConfig and not the constructor arguments.
			// InitializeComponent must run before the later calls, since they write into the
			// controls it creates.
			_posConfig		= posConfig;
			_payClientConfig = payClientConfig;
			
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Initialize the dialog screens.
			InitializeScreen();

			//Display current POS config
			GetPosConfig(posConfig);

			//Display current PayClient config
			GetPayClientConfig(payClientConfig);
		}
		#endregion

		# region Internal methods
		/// <summary>
		/// Initialize dialog screens.
		/// </summary>
		private void InitializeScreen()
		{
			// Each channel-mode group box is captioned with its ChannelMode enum name, for example
			// "Channel mode: Http".
			this.grpbxChannelModeClassic.Text = string.Format("Channel mode: {0}", ChannelMode.Classic);
			this.grpbxChannelModeCom.Text     = string.Format("Channel mode: {0}", ChannelMode.ComPort);
			this.grpbxChannelModeHttp.Text    = string.Format("Channel mode: {0}", ChannelMode.Http);
		}

		/// <summary>
		/// Set the POS configuration
		/// </summary>
		/// <param name="posConfig">OPI-Comcard configuration.</param>
		private void GetPosConfig(OpiCommConfig posConfig)
		{
		    // Get the ChannelMode list
		    // Get the types.
		    string[] items = Enum.GetNames(typeof(ChannelMode));

		    // Create the object list to add to the combo box.
		    object[] channelModes = new object[(items.Length)];
            // The enum names are copied into an object array for Items.AddRange. The combo box
            // only lists the names here; no item is selected, and SetPosConfig takes the channel
            // mode from the selected terminal.
            Array.Copy(items, channelModes, items.Length);

            // Add result types.
		    this.cmbActiveOpiChannelMode.Items.AddRange(channelModes);

		    // Flags and texts are copied one to one. The repeat count and timeout are shown as
		    // text, so SetPosConfig has to parse them back to integers.
		    this.chkbRequestCardToken.Checked               = posConfig.RequestCardToken;
            this.chkbRequestFullPan.Checked                 = posConfig.RequestFullPAN;
	        this.chkbRequestReceiptHeader.Checked           = posConfig.RequestReceiptHeader;

			this.txtPOSIpAddress.Text                   	= posConfig.POSIpAddress;
            this.txtWorkstationId.Text                      = posConfig.WorkstationId;
            this.txtPOPId.Text                              = posConfig.POPId;
            this.txtRequestId.Text                          = posConfig.RequestId;
			this.txtLanguageCode.Text                       = posConfig.LanguageCode;
			this.chkEditRequestMessageData.Checked          = posConfig.EditRequestMessages;
            this.chkStopRepeatAfterError.Checked            = posConfig.StopRepeatAfterError;
			this.chkRepeatTransaction.Checked               = posConfig.RepeatTransaction;
            this.txtRepeatTransactionMaxCount.Text          = posConfig.RepeatTransactionMaxCount.ToString();
			this.txtRepeatTransactionTimeout.Text           = posConfig.RepeatTransactionTimeout.ToString(); ;
			this.chkRequestTransactionInfo.Checked          = posConfig.RequestTransactionInfo;

			// The mode is mapped to a fixed combo index, and SetPosConfig applies the reverse
			// mapping. A mode other than Enabled or Disabled therefore round-trips as DontSent.
			// The combo box needs at least three items, or setting SelectedIndex throws
			// ArgumentOutOfRangeException.
			switch (posConfig.IncludeFlexo)
			{
			    case IncludeFlexoMode.Enabled:
			        this.cmbIncludeFlexo.SelectedIndex      = 1;
			        break;
                case IncludeFlexoMode.Disabled:
			        this.cmbIncludeFlexo.SelectedIndex      = 2;
			        break;
                default:
                    this.cmbIncludeFlexo.SelectedIndex      = 0;
			        break;
			}
		}

		/// <summary>
		/// Set the PayClient configuration
		/// </summary>
		/// <param name="payClientConfig">Payclient configuration.</param>
		private void GetPayClientConfig(PayClient.Config.PayClientConfig payClientConfig)
		{
			// Plain values are copied first. Each grid below is cleared before it is refilled, so
			// calling this again does not duplicate rows.
			this.txtCurrency.Text                       = payClientConfig.Currency;
			this.chkSendBitmapRequest.Checked			= payClientConfig.SendBitmapRequest;
			this.textBoxMerchantPassword.Text			= payClientConfig.MerchantPassword;
			this.txtClerkId.Text						= payClientConfig.ClerkId;
			this.txtShiftNumber.Text					= payClientConfig.ShiftNumber;
			this.chbKeepTrxFieldsEnabled.Checked		= payClientConfig.KeepTrxFieldsEnabled;

			// Display the product list.
			this.dgvProductData.Rows.Clear();
			// Each product row holds code, name, unit, price and tax code. Unit and tax code are
			// turned into text because SetPayClientConfig parses them back with Enum.Parse and
			// Convert.ToInt32.
			if (payClientConfig.ProductTable != null)
			{
				foreach (var record in payClientConfig.ProductTable)
				{
					this.dgvProductData.Rows.Add(record.ProductCode, record.ProductName, record.UnitMeasure.ToString(), record.UnitPrice, record.TaxCode.ToString());
				}
			}

			// Display the method of payment list.
			this.dgvMops.Rows.Clear();
			if (payClientConfig.DefaultMopTable != null)
			{
				foreach (MethodOfPayment mop in payClientConfig.DefaultMopTable)
				{
					// Null entries in the default table produce no row.
					if (mop != null)
					{
						this.dgvMops.Rows.Add(mop.Description, mop.MopString);
					}
				}
			}

            // Terminal methods of payment go into the same grid after the defaults, so the grid
            // does not show which table a row came from; the row's Tag tells it on save.
            if (payClientConfig.TerminalMopTable != null)
            {
                foreach (MethodOfPayment mop in payClientConfig.TerminalMopTable)
                {
                    if (mop != null)
                    {
                        // Rows.Add returns the index of the new row. That index is used to attach
                        // the source MethodOfPayment as the row's Tag.
                        this.dgvMops.Rows[this.dgvMops.Rows.Add(mop.Description, mop.MopString)].Tag = mop;
                    }
                }
            }

			// Display the PAN table.
			this.dgvPanData.Rows.Clear();
			if (payClientConfig.CardPan != null)
			{
				foreach (string pan in payClientConfig.CardPan)
				{
					// The string array returned by Split serves directly as the value array of
					// Rows.Add, so "A=B" fills the first cell with "A" and the second with "B".
					this.dgvPanData.Rows.Add(pan.Split('='));
				}
			}
		
			//Display the Pump config (will get the current pump content)
			this.nudNumberOfPumps.Value = payClientConfig.NumberOfPumps;
			this.chkHasPUI.Checked = payClientConfig.HasPUI;
			// The array must be set before the pump handler call below, which reads it to check
			// the selected pump's products. The pump count assigned above must lie within the
			// NumericUpDown's minimum and maximum, or its Value setter throws
			// ArgumentOutOfRangeException.
			this.PumpsProductConfig = payClientConfig.PumpProductConfig;
			
			//Select correct pump
			cbbSelectedPump_SelectedIndexChanged(this, null);

			//Timers for tankpump simulator
			nudNozzleTakeoffDelay.Value = payClientConfig.NozzleTakeoffDelay;
			// Like the pump count, each delay and timeout must lie within its control's range to
			// be accepted.
			nudRefillCompleteDelay.Value = payClientConfig.RefillCompleteDelay;
			nudPumpSelection.Value = payClientConfig.PumpSelectionTimeout;

			chkbPinpadErrocodeEnabled.Checked = payClientConfig.PinpadErrorCodeEnabled;
			txtTicketHeader.Text = payClientConfig.TicketHeader;
			txtTicketFooter.Text = payClientConfig.TicketFooter;
			// Shown only: SetPayClientConfig does not read this check box back.
			chkbEp2.Checked = payClientConfig.IsEp2Terminal();

			// Init Flexo Configuration page values
			InitializeFlexo();
            
			// Init information Terminal Configuration page values
		    var terminal = payClientConfig.TerminalConfig.GetSelectedTerminal();

            // With no selected terminal, the terminal page keeps the values it was built with, and
            // GetCurrentSelectedTerminal is not called.
            if (terminal == null)
		        return;

		    GetCurrentSelectedTerminal();
		}

		/// <summary>
		/// Set the POS configuration
		/// </summary>
		/// <param name="posConfig">OPI-Comcard configuration.</param>
		private void SetPosConfig(OpiCommConfig posConfig)
		{
			// Communication Mode
            posConfig.ActiveOpiChannelMode                  = _payClientConfig.TerminalConfig.GetSelectedTerminal().ChannelMode;
			// Communication values come from the selected terminal, not from this dialog's
			// controls. The address and port texts are trimmed, and each port must be integer
			// text, or Convert.ToInt32 throws FormatException before the file is written. If no
			// terminal is selected, the first access throws NullReferenceException.
			posConfig.MIDARIAPosIpAddress                   	= _payClientConfig.TerminalConfig.GetSelectedTerminal().IpAddress.Trim();
			posConfig.MIDARIAPosIpPort                      	= Convert.ToInt32(_payClientConfig.TerminalConfig.GetSelectedTerminal().Port.Trim());
			posConfig.POSIpPort                             = Convert.ToInt32(_payClientConfig.TerminalConfig.GetSelectedTerminal().DevicePort.Trim());
			posConfig.MidariaPosAbortOverCardServiceSocket  	= _payClientConfig.TerminalConfig.GetSelectedTerminal().MidariaPosAbortOverCardServiceSocket;
			posConfig.Comport								= _payClientConfig.TerminalConfig.GetSelectedTerminal().Comport;
			posConfig.HostHttpEndPoint						= _payClientConfig.TerminalConfig.GetSelectedTerminal().HostHttpEndPoint;
			posConfig.ModeHttpTerminalId					= _payClientConfig.TerminalConfig.GetSelectedTerminal().ModeHttpTerminalId;

			// POS configuration
            posConfig.POSIpAddress                  		= this.txtPOSIpAddress.Text.Trim();
            // The workstation id is stored exactly as typed, while its neighbouring text fields
            // are trimmed.
            posConfig.WorkstationId                 		= this.txtWorkstationId.Text;
            // A blank or all-space POP id is stored as null, not as an empty string.
            posConfig.POPId                         		= this.txtPOPId.Text.Trim().Length == 0 ? null : this.txtPOPId.Text.Trim();
            posConfig.RequestId                     		= this.txtRequestId.Text.Trim();
			posConfig.LanguageCode                  		= this.txtLanguageCode.Text.Trim();
			posConfig.EditRequestMessages           		= this.chkEditRequestMessageData.Checked;
            posConfig.StopRepeatAfterError          		= this.chkStopRepeatAfterError.Checked;
			posConfig.RepeatTransaction             		= this.chkRepeatTransaction.Checked;
            // Both repeat values must be integer text. Empty or other text makes Convert.ToInt32
            // throw FormatException. posConfig then keeps the values assigned so far, but the XML
            // file is not written.
            posConfig.RepeatTransactionTimeout      		= Convert.ToInt32(this.txtRepeatTransactionTimeout.Text);
            posConfig.RepeatTransactionMaxCount     		= Convert.ToInt32(this.txtRepeatTransactionMaxCount.Text);
            posConfig.RequestCardToken              		= this.chkbRequestCardToken.Checked;
            posConfig.RequestFullPAN                		= this.chkbRequestFullPan.Checked;
            posConfig.RequestReceiptHeader          		= this.chkbRequestReceiptHeader.Checked;
	        posConfig.RequestTransactionInfo        		= this.chkRequestTransactionInfo.Checked;

			// Terminal Configuration

			posConfig.Its = _payClientConfig.TerminalConfig.GetSelectedTerminal().Its;
	        // The ITS flag and the printer flags are taken from the selected terminal's settings
	        // as well.
	        posConfig.TicketPrintLocal = _payClientConfig.TerminalConfig.GetSelectedTerminal().Printers.TicketPrintLocal;
            posConfig.JournalPrinter = _payClientConfig.TerminalConfig.GetSelectedTerminal().Printers.JournalPrinter;
            posConfig.JournalPrintLocal = _payClientConfig.TerminalConfig.GetSelectedTerminal().Printers.JournalPrintLocal;
            posConfig.EJournal = _payClientConfig.TerminalConfig.GetSelectedTerminal().Printers.EJournal;

            // Reverse of the index mapping in GetPosConfig: index 1 gives Enabled, index 2 gives
            // Disabled, and index 0 or -1 gives DontSent.
            switch (this.cmbIncludeFlexo.SelectedIndex)
            {
                case 1:
                    posConfig.IncludeFlexo      = IncludeFlexoMode.Enabled;
                    break;
                case 2:
                    posConfig.IncludeFlexo      = IncludeFlexoMode.Disabled;
                    break;
                default:
                    posConfig.IncludeFlexo      = IncludeFlexoMode.DontSent;
                    break;
            }
			posConfig.TicketPrintLocalHeader = _payClientConfig.TerminalConfig.GetSelectedTerminal().Printers.TicketPrintLocalHeader;
            posConfig.TicketPrintLocalFooter = _payClientConfig.TerminalConfig.GetSelectedTerminal().Printers.TicketPrintLocalFooter;
            // Exactly five header lines and five footer lines are copied, so both line arrays on
            // both sides need at least five entries. When header or footer printing is off,
            // posConfig's lines of that kind keep their previous text and sizes.
            for (int linenum = 0; linenum < 5; linenum++)
            {
                if (posConfig.TicketPrintLocalHeader)
                {
                    posConfig.TicketPrintLocalHeaderLines[linenum].TextLine = _payClientConfig.TerminalConfig.GetSelectedTerminal().Printers.TicketPrintLocalHeaderLines[linenum].TextLine;
                    posConfig.TicketPrintLocalHeaderLines[linenum].Width    = _payClientConfig.TerminalConfig.GetSelectedTerminal().Printers.TicketPrintLocalHeaderLines[linenum].Width;
                    posConfig.TicketPrintLocalHeaderLines[linenum].Height   = _payClientConfig.TerminalConfig.GetSelectedTerminal().Printers.TicketPrintLocalHeaderLines[linenum].Height;
                }

                if (posConfig.TicketPrintLocalFooter)
                {
                    posConfig.TicketPrintLocalFooterLines[linenum].TextLine = _payClientConfig.TerminalConfig.GetSelectedTerminal().Printers.TicketPrintLocalFooterLines[linenum].TextLine;
                    posConfig.TicketPrintLocalFooterLines[linenum].Width    = _payClientConfig.TerminalConfig.GetSelectedTerminal().Printers.TicketPrintLocalFooterLines[linenum].Width;
                    posConfig.TicketPrintLocalFooterLines[linenum].Height   = _payClientConfig.TerminalConfig.GetSelectedTerminal().Printers.TicketPrintLocalFooterLines[linenum].Height;
                }
            }

			// Store changed configurations.
			XmlConfig.SetXmlConfig(OpiCommConfig.ConfigFile, posConfig, typeof(OpiCommConfig));
		}

		/// <summary>
		/// Set the PayClient configuration
		/// </summary>
		/// <param name="payClientConfig">Payclient configuration.</param>
		private void SetPayClientConfig(PayClient.Config.PayClientConfig payClientConfig)
		{				
			// Currency, clerk id and shift number are trimmed; the merchant password is stored
			// exactly as typed.
			payClientConfig.Currency               = this.txtCurrency.Text.Trim();

			payClientConfig.SendBitmapRequest = chkSendBitmapRequest.Checked;
			payClientConfig.MerchantPassword = textBoxMerchantPassword.Text;
			payClientConfig.ClerkId = txtClerkId.Text.Trim();
			payClientConfig.ShiftNumber = txtShiftNumber.Text.Trim();

		    // Store the current selected flexo config
		    StoreCurrentSelectedFlexoConfig();

			// Store the product list.
			if (this.dgvProductData.Rows.Count - 1 > 0)
			{
				// The array has one slot per data row, without the new-row placeholder, so every
				// slot is filled (5 rows shown give 5 records).
				payClientConfig.ProductTable = new ProductRecord[this.dgvProductData.Rows.Count - 1];
				for (int i = 0; i < this.dgvProductData.Rows.Count - 1; i++)
				{
					// Cells are read by position: code, name, unit, price, tax code. Empty code,
					// price or tax cells convert to 0. The unit text is parsed case-insensitively
					// and must name a UnitOfMeasureCode. An empty name or unit cell makes ToString
					// throw, which stops the save before the file is written.
					payClientConfig.ProductTable[i] = new ProductRecord{ProductCode = Convert.ToInt32(this.dgvProductData.Rows[i].Cells[0].Value), ProductName = this.dgvProductData.Rows[i].Cells[1].Value.ToString(), UnitMeasure = (UnitOfMeasureCode)Enum.Parse(typeof(UnitOfMeasureCode), this.dgvProductData.Rows[i].Cells[2].Value.ToString(), true), UnitPrice = Convert.ToDecimal(this.dgvProductData.Rows[i].Cells[3].Value), TaxCode = Convert.ToInt32(this.dgvProductData.Rows[i].Cells[4].Value)};
				}
			}
			else
			{
				// With only the new-row placeholder left, the product table becomes null rather
				// than an empty array.
				payClientConfig.ProductTable = null;
			}
			// Store the method of payment lists: rows that came from the terminal table go back
			// there, every other row with a description into the default table.
			List<MethodOfPayment> defaultMops = new List<MethodOfPayment>();
			List<MethodOfPayment> terminalMops = new List<MethodOfPayment>();
			// The placeholder row and rows without a description are skipped. Rows the user typed
			// in have no Tag, so they go to the default table. Convert.ToString turns an empty MOP
			// cell into an empty string.
			foreach (DataGridViewRow row in this.dgvMops.Rows)
			{
				if (!row.IsNewRow && row.Cells[0].Value != null)
				{
					(row.Tag != null ? terminalMops : defaultMops).Add(new MethodOfPayment(row.Cells[0].Value.ToString(), Convert.ToString(row.Cells[1].Value)));
				}
			}
			// The default table is always an array, possibly empty, while the terminal table
			// becomes null when no tagged row remains.
			payClientConfig.DefaultMopTable = defaultMops.ToArray();
			payClientConfig.TerminalMopTable = terminalMops.Count > 0 ? terminalMops.ToArray() : null;

			// Store the PAN table.
			if (this.dgvPanData.Rows.Count - 1 > 0)
			{
				payClientConfig.CardPan = new string[this.dgvPanData.Rows.Count - 1];
				for (int i = 0; i < this.dgvPanData.Rows.Count - 1; i++)
				{
					// An empty cell adds nothing to the joined string, so a row holding "A" with
					// an empty second cell is stored as "A=".
					payClientConfig.CardPan[i] = this.dgvPanData.Rows[i].Cells[0].Value + "=" + this.dgvPanData.Rows[i].Cells[1].Value;
				}
			}
			else
			{
				// No PAN rows leave CardPan null.
				payClientConfig.CardPan = null;
			}

			// The decimal control value is cast to int, which drops any fraction.
			payClientConfig.NumberOfPumps = (int)this.nudNumberOfPumps.Value;
			payClientConfig.HasPUI = this.chkHasPUI.Checked;
			// The working array is stored as it stands, including entries StorePumpConfig added
			// while the dialog was open.
			payClientConfig.PumpProductConfig = PumpsProductConfig;

			// Delays and the pump selection timeout are stored as the controls' decimal values.
			payClientConfig.NozzleTakeoffDelay = nudNozzleTakeoffDelay.Value;
			payClientConfig.RefillCompleteDelay = nudRefillCompleteDelay.Value;
			payClientConfig.PumpSelectionTimeout = nudPumpSelection.Value;
			payClientConfig.PinpadErrorCodeEnabled = this.chkbPinpadErrocodeEnabled.Checked;
			payClientConfig.TicketHeader = this.txtTicketHeader.Text;
			payClientConfig.TicketFooter = this.txtTicketFooter.Text;

            // ---------------------------------
            // Store Flexo Articles
			payClientConfig.FlexoConfig.FlexoArticlesTable = null;
			// With no Flexo articles the table stays null; the rest is still written below.
			if (this.dgvFlexoArticles.Rows.Count - 1 > 0)
			{
				// Fill up the list with article data
				payClientConfig.FlexoConfig.FlexoArticlesTable = new FlexoArticles[this.dgvFlexoArticles.Rows.Count - 1];
				for (int i = 0; i < this.dgvFlexoArticles.Rows.Count - 1; i++)
				{
					// A row lacking its name, number or price leaves its slot null, so the array
					// can have gaps. For example, three rows where the second has no price give
					// article, null, article. The quantity cell is not read here.
					if (this.dgvFlexoArticles.Rows[i].Cells[ArticleNameSubItemIndex].Value != null && this.dgvFlexoArticles.Rows[i].Cells[ArticleNumberSubItemIndex].Value != null && this.dgvFlexoArticles.Rows[i].Cells[UnitPriceSubItemIndex].Value != null)
					{
						payClientConfig.FlexoConfig.FlexoArticlesTable[i] = new FlexoArticles
						{
							ArticleName = this.dgvFlexoArticles.Rows[i].Cells[ArticleNameSubItemIndex].Value.ToString().Trim(),
							ArticleNumber = this.dgvFlexoArticles.Rows[i].Cells[ArticleNumberSubItemIndex].Value.ToString().Trim(),
							UnitPrice = this.dgvFlexoArticles.Rows[i].Cells[UnitPriceSubItemIndex].Value.ToString().Trim()
						};
					}
				}
			}

            // Store configuration file.
            XmlConfig.SetXmlConfig(PayClient.Config.PayClientConfig.ConfigFile, payClientConfig, typeof(PayClient.Config.PayClientConfig));
		}

		/// <summary>
		/// Records the checked products for the pump shown in cbbSelectedPump into
		/// PumpsProductConfig, adding an entry when no pump with that number exists yet.
		/// </summary>
		private void StorePumpConfig()
		{
			PumpProductConfig pump = null;
			int selectedPumpNumber;
			// If the pump text is not a number, TryParse leaves selectedPumpNumber at 0, and pump
			// 0 is looked up or created.
			Int32.TryParse(this.cbbSelectedPump.Text, out selectedPumpNumber);
			if (PumpsProductConfig == null)
			{
				// With no array yet, an entry for the selected pump is created, so the search
				// below finds it and nothing is appended.
				PumpsProductConfig = new PumpProductConfig[1];
				PumpsProductConfig[0] = new PumpProductConfig(selectedPumpNumber, null);
			}

			// The loop does not stop at the first match, so with duplicate pump numbers the last
			// matching entry is the one updated.
			foreach (PumpProductConfig pumpconfig in PumpsProductConfig)
			{
				if ((pumpconfig != null) && (pumpconfig.PumpNumber == selectedPumpNumber))
				{
					pump = pumpconfig;
				}
			}
			//Pump config does not yet exist
			if (pump == null)
			{
				//Add a new pump
				pump = new PumpProductConfig(selectedPumpNumber, null);
				//Resize the array
				PumpProductConfig[] newPumpsProductConfig = new PumpProductConfig[PumpsProductConfig.Length+1];
				// The array grows by exactly one, and existing entries keep their positions. For
				// example, two entries plus new pump 3 give a three-entry array with pump 3 last.
				PumpsProductConfig.CopyTo(newPumpsProductConfig, 0);
				//Add pump
				newPumpsProductConfig[newPumpsProductConfig.Length - 1] = pump;
				//Done, set new pumpconfig as config
				PumpsProductConfig = newPumpsProductConfig;
			}

			// The pump's product list is replaced, not merged, and follows the order of the
			// checked items in the checklist.
			pump.Product = new int[this.clbProducts.CheckedItems.Count];
			for (int i = 0; i <this.clbProducts.CheckedItems.Count; i++)
			{
				//ProductNumbers are entered as integers
				//ProductNames are entered after the productnumber (seperated by a space
				string productnumberstring = this.clbProducts.CheckedItems[i].ToString().Substring(0, this.clbProducts.CheckedItems[i].ToString().IndexOf(' '));
				//Parse the productnumber
				int productnumber;
				// The code is the text before the first space, so "12 - Diesel" gives 12, and a
				// non-numeric prefix gives 0. Items built by the tab handler always contain " - ",
				// so IndexOf finds a space.
				Int32.TryParse(productnumberstring, out productnumber);
				pump.Product[i] = productnumber;
			}
		}
		#endregion

		#region Event handlers
		/// <summary>
		/// Shows the selected pump's assignment by checking every item whose product code appears
		/// in that pump's Product list and unchecking the rest. Nothing changes while the combo box
		/// text is empty. BeginUpdate and EndUpdate hold back repainting until all items are set.
		/// </summary>
		private void cbbSelectedPump_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!String.IsNullOrEmpty(this.cbbSelectedPump.Text))
			{
				this.clbProducts.BeginUpdate();
				bool pumpnotknown = true;

				if (PumpsProductConfig != null)
				{
					foreach (PumpProductConfig pumpconfig in PumpsProductConfig)
					{

						// Matching is done on text, so PumpNumber 3 matches "3". Each matching
						// entry clears and re-checks the list, so the last match decides what is
						// shown.
						if ((pumpconfig != null) && (pumpconfig.PumpNumber.ToString() == this.cbbSelectedPump.Text))
						{
							//Clear all checked items
							for (int j = 0; j < this.clbProducts.Items.Count; j++)
							{
								this.clbProducts.SetItemChecked(j, false);
							}
							//Check settings
							for (int j = 0; j < this.clbProducts.Items.Count; j++)
							{
								//Numbers are entered as integers
								//Names are entered after the productnumber (seperated by a space
								string productnumberstring = this.clbProducts.Items[j].ToString().Substring(0, this.clbProducts.Items[j].ToString().IndexOf(' '));
								//Parse the productnumber
								int productnumber;
								// Parsed the same way as in StorePumpConfig. Both must stay in
								// step with the item format built in the tab handler.
								Int32.TryParse(productnumberstring, out productnumber);
								//Check every setting
								foreach (int setting in pumpconfig.Product)
								{
									if (setting == productnumber)
									{
										this.clbProducts.SetItemChecked(j, true);
										// pumpnotknown turns false only once a product is checked.
										// A known pump whose products match no item falls through
										// to the clearing below, which gives the same
										// all-unchecked result.
										pumpnotknown = false;
									}
								}
							}
						}
					}
				}
				// Pumps without a stored entry, or without a matching product, show no checked
				// product.
				if (pumpnotknown)
				{
					//Clear all checked items
					for (int j = 0; j < this.clbProducts.Items.Count; j++)
					{
						this.clbProducts.SetItemChecked(j, false);
					}
				}

				this.clbProducts.EndUpdate();
			}
		}

		/// <summary>
		/// Each time the petrol tab is shown, the checklist is rebuilt from
		/// _payClientConfig.ProductTable. Edits in the product grid reach that table only in
		/// SetPayClientConfig, so products added there but not saved are not listed yet.
		/// </summary>
		private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (tabConfigSettings.SelectedTab == this.tabPetrolOutdoor)
			{
				this.clbProducts.BeginUpdate();
				this.clbProducts.Items.Clear();
				if (_payClientConfig.ProductTable != null)
				{
					foreach (var record in _payClientConfig.ProductTable)
					{
						this.clbProducts.Items.Add(record.ProductCode + " - " + record.ProductName);
					}
				}
				this.clbProducts.EndUpdate();
				// Rebuilding the pump list selects the first pump, so any earlier pump choice on
				// this tab is reset.
				nudNumberOfPumps_ValueChanged(this, null);
			}
		}

		/// <summary>
		/// Fills the pump combo box with "1" up to the pump count; a count of 3 gives "1", "2" and
		/// "3".
		/// </summary>
		private void nudNumberOfPumps_ValueChanged(object sender, EventArgs e)
		{
			this.cbbSelectedPump.Items.Clear();
			for (int i = 0; i < this.nudNumberOfPumps.Value; i++)
			{
				this.cbbSelectedPump.Items.Add((i + 1).ToString());
			}
			// This needs at least one item: with a pump count of 0, setting SelectedIndex throws
			// ArgumentOutOfRangeException. Changing the index raises the combo box's
			// SelectedIndexChanged event.
			this.cbbSelectedPump.SelectedIndex = 0;
		}
		
		/// <summary>
		/// Checks every product in the list, then stores the result for the selected pump right
		/// away.
		/// </summary>
		private void btnCheckItems_Click(object sender, EventArgs e)
		{
			clbProducts.BeginUpdate();
			for (int j = 0; j < clbProducts.Items.Count; j++)
			{
				clbProducts.SetItemChecked(j, true);
			}
			clbProducts.EndUpdate();

			// Without this call the checks would only be on screen, and PumpsProductConfig would
			// keep the pump's earlier product list.
			this.StorePumpConfig();
		}
		#endregion
	}
}
