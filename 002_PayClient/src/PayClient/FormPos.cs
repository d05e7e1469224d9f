/*
 * Main window of a payment client. It loads the configuration and picks a controller mode (retail,
 * petrol indoor, petrol outdoor or vending), then passes cashier input to the active controller.
 * It also offers methods the controller calls back to update the cashier display, amount, status,
 * flags and printers. Switching mode saves the choice, closes the old controller, initializes the
 * new one and docks its user control into the payment panel. Menu actions send service or
 * card-service requests through the controller's ProcessMessages. The public callback methods
 * re-enter themselves through Invoke when called off the UI thread, so they touch controls only on
 * the UI thread.
 */
namespace PayClient
{
  using Midaria.OPI;
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Drawing;
  using System.Globalization;
  using System.IO;
  using System.Text.RegularExpressions;
  using System.Threading;
  using System.Timers;
  using System.Windows.Forms;
  using PayClient.UserControls.Printers;

  public class FormPos : Form
  {
    /// <summary>
    /// Configuration shared with the controller and the printers. It is replaced by
    /// InitializeConfig, so each consumer must be handed the new instance afterwards, as
    /// configToolStripMenuItem_Click does.
    /// </summary>
    private PosConfig posConfig;
    /// <summary>
    /// The active mode controller. It is recreated on every mode switch, and the previous one is
    /// closed first.
    /// </summary>
    private PosController posController;
    /// <summary>
    /// The transparent window, if one was opened. Transparent reuses it until it is cleared.
    /// </summary>
    private FormTransparent formTransparent;
    /// <summary>
    /// Set by the two offline-send menu handlers just before they send their request, so response
    /// handling can read which variant was asked for.
    /// </summary>
    private SendOfflineTransactionsMode sendOfflineTransactionsMode;
    private IContainer components;
    private MenuStrip mainMenu;
    private ToolStripMenuItem fileToolStripMenuItem;
    private ToolStripMenuItem exitToolStripMenuItem;
    private ToolStripMenuItem editToolStripMenuItem;
    private ToolStripMenuItem clearToolStripMenuItem;
    private ToolStripMenuItem viewToolStripMenuItem;
    private ToolStripMenuItem transparentToolStripMenuItem;
    private ToolStripSeparator toolStripSeparator1;
    private ToolStripMenuItem sessionToolStripMenuItem;
    private ToolStripMenuItem configToolStripMenuItem;
    private ToolStripMenuItem actionsToolStripMenuItem;
    private ToolStripMenuItem chipknipToolStripMenuItem;
    private ToolStripMenuItem printLast2TransactionsToolStripMenuItem;
    private ToolStripMenuItem sendOfflineTransactionsDirectToolStripMenuItem;
    private ToolStripMenuItem sendOfflineTransactionsScheduledToolStripMenuItem;
    private ToolStripMenuItem eVoucherToolStripMenuItem;
    private ToolStripMenuItem helpToolStripMenuItem;
    private ToolStripMenuItem aboutToolStripMenuItem;
    private GroupBox groupBoxCashierDisplay;
    private RichTextBox rtbCashierDisplay;
    private GroupBox groupBoxPayment;
    /// <summary>
    /// Receipt printer control placed by the designer. The journal printers are positioned relative
    /// to its top edge.
    /// </summary>
    public TicketPrinter ticketPrinter;
    private Button btnStart;
    private Label lblTransactionType;
    private Label lblAmount;
    private TextBox txtAmount;
    private ComboBox cmbTransactionType;
    private Button btnAbort;
    private Button btnRepeat;
    private Button btnReprint;
    private Label labelStatus;
    private TextBox txtStatus;
    private ToolStripMenuItem retailToolStripMenuItem;
    private ToolStripMenuItem petrolIndoorToolStripMenuItem;
    private ToolStripMenuItem petrolOutdoorToolStripMenuItem;
    private Panel panel1;
    private ToolStripMenuItem petrolIndoorToolStripMenuItem1;
    private ToolStripMenuItem checkCurrentBatchToolStripMenuItem;
    private ToolStripMenuItem startNewBatchToolStripMenuItem;
    private Label lblSuppressPrintVat;
    private Label lblSuppressPrintAmount;
    /// <summary>
    /// Container for the three flag labels. SwitchPosController hides it, and the retail and petrol
    /// indoor handlers show it again.
    /// </summary>
    private GroupBox grpTransactionFlappers;
    private Label lblAcquirerBatchPending;
    /// <summary>
    /// Windows Forms timer, so Tick runs on the UI thread. ProcessDeviceRequestCashierDisplay uses
    /// it as a one-shot that clears the cashier display.
    /// </summary>
    private System.Windows.Forms.Timer timerCashierDisplay;
    private ToolStripMenuItem vendingToolStripMenuItem;
    private ToolStripMenuItem loginLogoffToolStripMenuItem;
    private ToolStripMenuItem loginToolStripMenuItem;
    private ToolStripMenuItem logoffMode1ToolStripMenuItem;
    private ToolStripMenuItem logoffMode2ToolStripMenuItem;
    private ToolStripMenuItem getMethodsOfPaymentToolStripMenuItem;
    private ToolStripMenuItem flexoToolStripMenuItem;
    private ToolStripMenuItem GetOfflineTransactionStatusToolStripMenuItem;
    private ToolStripMenuItem reconciliationToolStripMenuItem;
    /// <summary>
    /// Created only when the configuration asks for it. It stays null otherwise, which is why
    /// ClearText checks it.
    /// </summary>
    public JournalPrinter journalPrinter;
    public EJournal eJournal;
    private ToolStripMenuItem cardDetectionToolStripMenuItem;
    private ToolStripMenuItem logoffMode3ToolStripMenuItem;

    public FormPos()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Last offline-send variant chosen from the menu. It keeps its default until one of those
    /// items is used.
    /// </summary>
    public SendOfflineTransactionsMode SendOfflineTransactionsMode
    {
      get { return this.sendOfflineTransactionsMode; }
    }

    public PosController PosController
    {
      get
      {
        return this.posController;
      }
    }

    /// <summary>
    /// Order matters here. The configuration must be loaded before the mode handler runs, because
    /// SwitchPosController reads and saves it. Printers are built last, because they are placed
    /// from the ticket printer's position and the form width.
    /// </summary>
    private void FormPos_Load(object sender, EventArgs e)
    {
      this.InitializeConfig();
      this.SetFormText();
      // The default label shares the Retail branch, so an unrecognised stored mode starts as
      // retail.
      switch (this.posConfig.controllerController)
      {
        default:
        case ControllerType.Retail:
          retailToolStripMenuItem_Click(sender, e);
          break;

        case ControllerType.PetrolIndoor:
          petrolIndoorToolStripMenuItem_Click(sender, e);
          break;

        case ControllerType.PetrolOutdoor:
          petrolOutdoorToolStripMenuItem_Click(sender, e);
          break;

        case ControllerType.Vending:
          vendingToolStripMenuItem_Click(sender, e);
          break;
      }
      this.ticketPrinter.posConfig = this.posConfig;

      this.InitializePrinters();
    }

    /// <summary>
    /// Shows the workstation id and the configured host and port in the title bar. It is refreshed
    /// after a configuration change.
    /// </summary>
    private void SetFormText()
    {
      this.Text = String.Format(@"PayClient - {0} ({1}:{2})", this.posConfig.WorkstationId, this.posConfig.MIDARIAPosIpAddress, this.posConfig.MIDARIAPosIpPort);
    }

    /// <summary>
    /// Can be called more than once. Existing journal controls are removed and their widths
    /// subtracted before new ones are added at the right edge. Each one added widens the form by
    /// its own width, so the form grows by one control per enabled printer.
    /// </summary>
    private void InitializePrinters()
    {
      // remove printers if already added
      List<Control> printersToRemove = new List<Control>();
      // Removals are gathered first, because removing from Controls while enumerating it would
      // change the collection being walked.
      foreach (Control control in this.Controls)
      {
        if (control is JournalPrinter || control is EJournal)
        {
          printersToRemove.Add(control);
        }
      }
      foreach (var exControl in printersToRemove)
      {
        this.Controls.Remove(exControl);
        this.Width -= exControl.Width;
      }
      if (this.posConfig.JournalPrinter)
      {
        // Placed at the current Width, which is the right edge before this control widens the
        // form. An EJournal added next therefore lands to its right.
        this.journalPrinter = new JournalPrinter()
        {
          posConfig = this.posConfig,
          Location = new Point(this.Width, this.ticketPrinter.Location.Y)
        };
        this.Controls.Add(this.journalPrinter);
        this.Width += this.journalPrinter.Width;
      }
      if (this.posConfig.EJournal)
      {
        this.eJournal = new EJournal()
        {
          posConfig = this.posConfig,
          Location = new Point(this.Width, this.ticketPrinter.Location.Y)
        };
        this.Controls.Add(this.eJournal);
        this.Width += this.eJournal.Width;
      }
    }

    /// <summary>
    /// Loads the XML configuration. When the loader yields null, a default PosConfig is created and
    /// written back through SetXmlConfig, so later saves and reads work on an existing entry.
    /// </summary>
    private void InitializeConfig()
    {
      this.posConfig = (PosConfig) XmlConfig.GetXmlConfig(PosConfig.ConfigFile, typeof(PosConfig));
      if (this.posConfig == null)
      {
        this.posConfig = new PosConfig();
        XmlConfig.SetXmlConfig(PosConfig.ConfigFile, this.posConfig);
      }
    }

    private delegate FormTransparent DelegateTransparentForm(bool clear);

    /// <summary>
    /// Returns the transparent window, creating it on first use. It shows that window and hides
    /// this one. With clear set, only the stored reference is dropped and null is returned; the
    /// window itself is not closed here. Off-thread callers are marshalled and receive the same
    /// instance.
    /// </summary>
    public FormTransparent Transparent(bool clear)
    {
      if (this.InvokeRequired)
      {
        this.formTransparent = (FormTransparent)this.Invoke(new FormPos.DelegateTransparentForm(this.Transparent), new object[] { clear });
        return this.formTransparent;
      }

      if (clear == true)
      {
        this.formTransparent = null;
        return null; 
      }

      if (this.formTransparent == null)
      {
        this.formTransparent = new FormTransparent(this, posConfig);
        this.formTransparent.Show();
        this.Hide();
      }
      return this.formTransparent;
    }

    private delegate void DelegateDisplayFormRequestInput(List<string> messageList);

    /// <summary>
    /// Shows a non-modal input window centred over this form. The form's centre is shifted by half
    /// the dialog's size. For example, Left 100 and Width 776 give x 488, and a 300-wide dialog
    /// then starts at x 338.
    /// </summary>
    public void DisplayFormRequestInputMenu(List<string> messageList)
    {
      if (this.InvokeRequired)
      {
        this.Invoke(new FormPos.DelegateDisplayFormRequestInput(this.DisplayFormRequestInputMenu), new object[] { messageList });
        return;
      }
      FormRequestInput formRequestInput = new FormRequestInput(messageList);

      Point center = new Point(this.Left + this.Width / 2, this.Top + this.Height / 2);
      center.Offset(formRequestInput.Width / 2 * -1, formRequestInput.Height / 2 * -1);
      formRequestInput.Location = center;
      formRequestInput.Show(this);
    }

    private delegate void DelegateFormRequestInputMenu(FormDeviceInputMenu inputForm);

    /// <summary>
    /// Shows the prepared menu form modally. When reached through Invoke, the calling thread also
    /// blocks until the dialog closes.
    /// </summary>
    public void DisplayFormRequestInputMenu(FormDeviceInputMenu inputForm)
    {
      if (this.InvokeRequired)
      {
        this.Invoke(new FormPos.DelegateFormRequestInputMenu(this.DisplayFormRequestInputMenu), new object[] { inputForm });
        return;
      }
      inputForm.ShowDialog(this);
    }

    private delegate void DelegateDisplayFormRequestSimple(FormDeviceInputSimple inputForm);

    public void DisplayFormRequestInputSimple(FormDeviceInputSimple inputForm)
    {
      if (this.InvokeRequired)
      {
        this.Invoke(new FormPos.DelegateDisplayFormRequestSimple(this.DisplayFormRequestInputSimple), new object[] { inputForm });
        return;
      }
      inputForm.ShowDialog(this);
    }

    private void exitToolStripMenuItem_Click(object sender, EventArgs e)
    {
      Application.Exit();
    }

    /// <summary>
    /// Only an OK result applies changes. The configuration is reloaded through InitializeConfig
    /// rather than taken from the dialog's object. The mode is then rebuilt, which closes the old
    /// controller, and the new config is pushed to the controller, printers and title. The dialog
    /// is disposed on every path.
    /// </summary>
    private void configToolStripMenuItem_Click(object sender, EventArgs e)
    {
      FormConfig formConfig = new FormConfig(this.posConfig);
      formConfig.ShowDialog(this);
      if (formConfig.DialogResult == DialogResult.OK)
      {
        this.InitializeConfig();
        SwitchPosController(this.posConfig.controllerController);
        if (this.posController != null)
        {
          this.posController.PosConfig = this.posConfig;
        }
        this.ticketPrinter.posConfig = this.posConfig;
        InitializePrinters();
        SetFormText();
      }
      formConfig.Dispose();
    }

    /// <summary>
    /// Uses the single FormSession instance and points the static session message delegate at it,
    /// so new session entries redisplay there.
    /// </summary>
    private void sessionToolStripMenuItem_Click(object sender, EventArgs e)
    {
      FormSession formSession = FormSession.Instance;
      Session.messageDelegate = new newMessageDelegate(formSession.RedisplayMessages);
      formSession.Show();
      formSession.BringToFront();
    }

    private delegate void DelegateDisplayText(string text);

    /// <summary>
    /// Null or empty text clears the cashier display. Any other text is appended as given, so
    /// callers supply their own line breaks.
    /// </summary>
    public void AddDisplayText(string text)
    {
      if (this.InvokeRequired)
      {
        this.Invoke(new DelegateDisplayText(this.AddDisplayText), new object[] { text });
        return;
      }

      if (String.IsNullOrEmpty(text))
      {
        this.rtbCashierDisplay.Clear();
      }

      else
      {
        this.rtbCashierDisplay.AppendText(text);
      }
    }

    private delegate void DelegateClearText(bool clearStatusAndCashierDisplay);

    /// <summary>
    /// Printers are always cleared. The status box and cashier display are cleared only when asked,
    /// which lets Repeat and Reprint keep the last status visible.
    /// </summary>
    public void ClearText(bool clearStatusAndCashierDisplay)
    {
      if (this.InvokeRequired)
      {
        this.Invoke(new FormPos.DelegateClearText(this.ClearText), new object[] { clearStatusAndCashierDisplay });
        return;
      }
      if (clearStatusAndCashierDisplay)
      {
        this.txtStatus.Clear();
        this.rtbCashierDisplay.Clear();
      }
      this.ticketPrinter.Clear();
      if (this.journalPrinter != null)
      {
        this.journalPrinter.Clear();
      }
      if (this.eJournal != null)
      {
        this.eJournal.Clear();
      }
    }

    /// <summary>
    /// A null response is shown as an empty status rather than passed to the text box.
    /// </summary>
    public void DisplayCardServiceResponse(string text)
    {
      if (this.InvokeRequired)
      {
        this.Invoke(new FormPos.DelegateDisplayText(this.DisplayCardServiceResponse), new object[] { text });
        return;
      }

      if (String.IsNullOrEmpty(text))
      {
        this.txtStatus.Text = "";
      }
      else
      {
        this.txtStatus.Text = text;
      }
    }

    /// <summary>
    /// Unlike Transparent(false), this always creates a new window and overwrites the stored
    /// reference.
    /// </summary>
    private void transparentToolStripMenuItem_Click(object sender, EventArgs e)
    {
      this.formTransparent = new FormTransparent(this, posConfig);
      this.formTransparent.Show();
      this.Hide();
    }

    /// <summary>
    /// Resets the display and flags, parses the amount text into currency and value, and hands both
    /// to the controller to start the transaction.
    /// </summary>
    private void btnStart_Click(object sender, EventArgs e)
    {
      this.ClearText(true);
      this.SetTransactionFlappers(false, false, false);
      String currency;
      decimal amount;
      this.GetCurrencyAndAmount(out currency, out amount);
      this.PosController.StartTransaction(currency, amount);
    }

    /// <summary>
    /// If the text does not match, the result is the configured currency in upper case with amount
    /// 0. The lazy curr group takes the shortest non-space prefix that still lets the amount begin
    /// with a digit. "EUR12.50" gives "EUR", "€ 12,50" gives "€", and "12.50" leaves the currency
    /// empty.
    /// </summary>
    public void GetCurrencyAndAmount(out String currency, out decimal amount)
    {
      String untrimmedText = this.txtAmount.Text.Trim();

      currency = posConfig.Currency.ToUpper();
      amount = 0;

      Match match = Regex.Match(untrimmedText, @"(?<curr>\S*?)\s*(?<amount>\d+(?:[.,\d]*\d?))");
      if (match.Success)
      {
        // Curency may be empty, leave unchanged in that case
        if (match.Groups["curr"].Value != null && match.Groups["curr"].Value.Length > 0)
        {
          currency = match.Groups["curr"].Value;
        }

        // Normalize amount with dot as decimal separator
        String extractedAmount = match.Groups["amount"].Value;
        // If the current culture's decimal separator comes after its group separator, the culture
        // parses the text. In a culture using "," for decimals and "." for groups, "1.234,56" has
        // "," at 5 and "." at 1, giving 1234.56. Otherwise the culture's decimal separator, which
        // then only groups digits, is dropped, commas become dots and the text is parsed
        // invariantly, so "12,50" in en-US (no "." present, so -1 is not greater than 2) becomes
        // 12.50 and "1.234,56" in en-US becomes 1234.56.
        if (extractedAmount.IndexOf(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.CurrencyDecimalSeparator) > extractedAmount.IndexOf(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.CurrencyGroupSeparator))
        {
          amount = Convert.ToDecimal(extractedAmount);
        }
        else
        {
          amount = Convert.ToDecimal(extractedAmount.Replace(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.CurrencyDecimalSeparator, "").Replace(',', '.'), CultureInfo.InvariantCulture);
        }
      }

      // A leading symbol is mapped to its code: € becomes EUR, $ USD, £ GBP and ¥ JPY. ¤ and
      // anything else are kept, and the final upper-casing turns "usd" into "USD".
      switch (currency[0])
      {
        case '€': currency = "EUR"; break;
        case '¤': break;
        case '$': currency = "USD"; break;
        case '£': currency = "GBP"; break;
        case '¥': currency = "JPY"; break;
      }
      currency = currency.ToUpper();
    }

    private delegate void DelegateSetCurrencyAndAmount(String currency, decimal amount);

    /// <summary>
    /// Reverse of GetCurrencyAndAmount. Codes become symbols, and codes without a symbol stay as
    /// text. An empty configured currency shows as €. "N" formats with group separators and two
    /// decimals: 1234.5 in en-US becomes "€ 1,234.50", and reading it back gives € and 1234.50.
    /// </summary>
    public void SetCurrencyAndAmount(String currency, decimal amount)
    {
      if (this.InvokeRequired)
      {
        this.Invoke(new DelegateSetCurrencyAndAmount(this.SetCurrencyAndAmount), new object[] { currency, amount });
        return;
      }

      if (currency == null || currency == "")
      {
        currency = posConfig.Currency.ToUpper();
      }
      switch (currency)
      {
        case "EUR": currency = "€"; break;
        case "": currency = "€"; break;
        case "GBP": currency = "£"; break;
        case "USD": currency = "$"; break;
        case "JPY": currency = "¥"; break;
      }
      this.txtAmount.Text = currency + " " + amount.ToString("N", CultureInfo.CurrentCulture);
    }

    private delegate void DelegateTransactionFlappers(bool acquirerBatchPending, bool suppressPrintAmount, bool suppressPrintVat);

    /// <summary>
    /// Enabled only changes how each flag label looks, lit or greyed. Whether the labels are
    /// visible depends on the mode.
    /// </summary>
    public void SetTransactionFlappers(bool acquirerBatchPending, bool suppressPrintAmount, bool suppressPrintVat)
    {
      if (this.InvokeRequired)
      {
        this.Invoke(new FormPos.DelegateTransactionFlappers(this.SetTransactionFlappers), new object[] { acquirerBatchPending, suppressPrintAmount, suppressPrintVat });
        return;
      }

      this.lblAcquirerBatchPending.Enabled = acquirerBatchPending;
      this.lblSuppressPrintAmount.Enabled = suppressPrintAmount;
      this.lblSuppressPrintVat.Enabled = suppressPrintVat;
    }

    /// <summary>
    /// Resets display, flags, amount and the session record list. In petrol outdoor mode it also
    /// calls RemoveTransaction with null on the controller. SwitchPosController calls it with null
    /// EventArgs to start each mode clean.
    /// </summary>
    private void clearToolStripMenuItem_Click(object sender, EventArgs e)
    {
      this.ClearText(true);
      this.SetTransactionFlappers(false, false, false);
      this.SetCurrencyAndAmount(null, 0);
      Session.Records.Clear();

      if (this.PosController is PosControllerPetrolOutdoor)
      {
        PosControllerPetrolOutdoor posControllerPetrolOutdoor = (PosControllerPetrolOutdoor)this.PosController;
        posControllerPetrolOutdoor.RemoveTransaction(null);
      }
    }

    private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
    {
      FormAbout formAbout = new FormAbout();
      formAbout.ShowDialog(this);
      formAbout.Dispose();
    }

    private void petrolOutdoorToolStripMenuItem_Click(object sender, EventArgs e)
    {
      SwitchPosController(ControllerType.PetrolOutdoor);
    }

    private void vendingToolStripMenuItem_Click(object sender, EventArgs e)
    {
      SwitchPosController(ControllerType.Vending);
    }

    /// <summary>
    /// The labels are made visible after the switch, because SwitchPosController hides them. So
    /// petrol indoor shows all three flags.
    /// </summary>
    private void petrolIndoorToolStripMenuItem_Click(object sender, EventArgs e)
    {
      SwitchPosController(ControllerType.PetrolIndoor);
      this.lblSuppressPrintVat.Visible = true;
      this.lblSuppressPrintAmount.Visible = true;
      this.grpTransactionFlappers.Visible = true;
    }

    /// <summary>
    /// Only the group is shown again. Both suppress-print labels stay hidden, leaving just the
    /// batch-pending flag visible in retail.
    /// </summary>
    private void retailToolStripMenuItem_Click(object sender, EventArgs e)
    {
      SwitchPosController(ControllerType.Retail);
      this.grpTransactionFlappers.Visible = true;
    }

    private delegate void DelegateEnableReprintButton(bool enabled);
    /// <summary>
    /// Acts only in vending and petrol outdoor modes. In retail and petrol indoor, the reprint
    /// button keeps the state SwitchPosController gave it.
    /// </summary>
    public void EnableReprintButtonInVending(bool enable)
    {
      if (this.InvokeRequired)
      {
        this.Invoke(new FormPos.DelegateEnableReprintButton(this.EnableReprintButtonInVending), new object[] { enable });
        return;
      }
      if (this.posConfig.controllerController == ControllerType.Vending || this.posConfig.controllerController == ControllerType.PetrolOutdoor)
      {
        this.btnReprint.Enabled = enable;
      }
    }

    /// <summary>
    /// First resets every mode-specific control, then saves the chosen mode to the configuration
    /// file before building the controller. The old controller is closed and its user control
    /// removed from the panel before the new one is created.
    /// </summary>
    private void SwitchPosController(ControllerType controllerType)
    {
      this.btnReprint.Enabled = false;
      this.grpTransactionFlappers.Visible = false;
      this.lblSuppressPrintVat.Visible = false;
      this.lblSuppressPrintAmount.Visible = false;
      this.chipknipToolStripMenuItem.Visible = false;
      this.eVoucherToolStripMenuItem.Visible = false;
      this.flexoToolStripMenuItem.Visible = false;
      this.petrolIndoorToolStripMenuItem1.Visible = false;
      this.loginLogoffToolStripMenuItem.Visible = false;
      this.logoffMode3ToolStripMenuItem.Visible = false;
      this.retailToolStripMenuItem.Checked = false;
      this.petrolIndoorToolStripMenuItem.Checked = false;
      this.petrolOutdoorToolStripMenuItem.Checked = false;
      this.vendingToolStripMenuItem.Checked = false;
 
      this.posConfig.controllerController = controllerType;
      XmlConfig.SetXmlConfig(PosConfig.ConfigFile, this.posConfig);

      if (this.PosController != null)
      {
        this.PosController.Close();
      }
      this.panel1.Controls.Clear();
      switch (this.posConfig.controllerController)
      {
        case ControllerType.Retail:
          this.posController = new PosControllerRetail(this, posConfig);
          this.chipknipToolStripMenuItem.Visible = true;
          this.eVoucherToolStripMenuItem.Visible = true;
          this.flexoToolStripMenuItem.Visible = true;
          this.retailToolStripMenuItem.Checked = true;
          this.txtAmount.ReadOnly = false;
          this.btnReprint.Enabled = true;
          // Retail shows login/logoff only when Its is set. Petrol outdoor and vending always show
          // it and add the mode 3 logoff only with Its.
          if (posConfig.Its)
          {
            loginLogoffToolStripMenuItem.Visible = true;
            logoffMode3ToolStripMenuItem.Visible = true;
          }
          break;

        case ControllerType.PetrolIndoor:
          this.posController = new PosControllerPetrolIndoor(this, posConfig);
          this.petrolIndoorToolStripMenuItem1.Visible = true;
          this.petrolIndoorToolStripMenuItem.Checked = true;
          this.btnReprint.Enabled = true;
          this.txtAmount.ReadOnly = true;
          break;

        case ControllerType.PetrolOutdoor:
          this.posController = new PosControllerPetrolOutdoor(this, posConfig);
          loginLogoffToolStripMenuItem.Visible = true;
          if (posConfig.Its)
          {
            logoffMode3ToolStripMenuItem.Visible = true;
          }
          this.petrolOutdoorToolStripMenuItem.Checked = true;
          this.txtAmount.ReadOnly = false;
          break;

        case ControllerType.Vending:
          this.posController = new PosControllerVending(this, posConfig);
          this.chipknipToolStripMenuItem.Visible = true;
          this.loginLogoffToolStripMenuItem.Visible = true;
          if (posConfig.Its)
          {
            logoffMode3ToolStripMenuItem.Visible = true;
          }
          this.vendingToolStripMenuItem.Checked = true;
          this.txtAmount.ReadOnly = false;
          break;

        default:
          throw new ArgumentOutOfRangeException("controllers");
      }
      // If initialization fails, the newest session record's text is shown as the error, or a
      // generic message when there are none. The form is then closed and the rest of the setup is
      // skipped.
      if (!this.PosController.Initialize())
      {
        String displayTxt;
        if (Session.Records.Count > 0)
        {
          displayTxt = ((SessionRecord)Session.Records[Session.Records.Count - 1]).text;
        }
        else
        {
          displayTxt = "Something went wrong...";
        }

        MessageBox.Show(displayTxt, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        this.Close();
        return;
      }
      this.PosController.UserControlPos.Dock = DockStyle.Fill;
      this.panel1.Controls.Add(this.PosController.UserControlPos);
      this.cmbTransactionType.Items.Clear();
      // Petrol outdoor offers only PreAuthorisation. Vending offers Payment and Reservation, plus
      // Validity and CardDetection when Its is set. Other modes list every TransactionType name
      // except PreAuthorisation.
      if (this.posConfig.controllerController == ControllerType.PetrolOutdoor)
      {
        this.cmbTransactionType.Items.Add(Enum.GetName(typeof(TransactionType), TransactionType.PreAuthorisation));
      }
      else if (this.posConfig.controllerController == ControllerType.Vending)
      {
        this.cmbTransactionType.Items.Add(Enum.GetName(typeof(TransactionType), TransactionType.Payment));
        this.cmbTransactionType.Items.Add(Enum.GetName(typeof(TransactionType), TransactionType.Reservation));
        if (posConfig.Its)
        {
          this.cmbTransactionType.Items.Add(Enum.GetName(typeof(TransactionType), TransactionType.Validity));
          this.cmbTransactionType.Items.Add(Enum.GetName(typeof(TransactionType), TransactionType.CardDetection));
        }
      }
      else
      {
        foreach (String transactionType in Enum.GetNames(typeof(TransactionType)))
        {
          if (transactionType != "PreAuthorisation")
          {
            this.cmbTransactionType.Items.Add(transactionType);
          }
        }
      }
      // Selecting index 0 raises SelectedIndexChanged, which gives the new controller its initial
      // TransactionType.
      this.clearToolStripMenuItem_Click(this, null);
      this.cmbTransactionType.SelectedIndex = 0;
    }

    /// <summary>
    /// The null check covers the list being emptied. The combo text is parsed case-insensitively
    /// back to the enum, and any extra options on the controller's user control are cleared so they
    /// don't carry over to the new type.
    /// </summary>
    private void cmbTransactionType_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (this.cmbTransactionType.SelectedItem != null)
      {
        this.PosController.TransactionType = (TransactionType)Enum.Parse(typeof(TransactionType), this.cmbTransactionType.Text, true);
        if (this.PosController.UserControlPos.AdditionalTransactionOptions != null)
        {
          this.PosController.UserControlPos.AdditionalTransactionOptions.Clear();
        }
      }
    }

    private void btnAbort_Click(object sender, EventArgs e)
    {
      this.PosController.AbortTranstaction();
    }

    private void btnRepeat_Click(object sender, EventArgs e)
    {
      this.ClearText(false);
      this.PosController.RepeatTransAction();
    }

    private void btnReprint_Click(object sender, EventArgs e)
    {
      this.ClearText(false);
      this.PosController.Reprint();
    }

    /// <summary>
    /// Sends a ticket-reprint card-service request for one fixed service name.
    /// </summary>
    private void printLast2TransactionsToolStripMenuItem_Click(object sender, EventArgs e)
    {
      this.PosController.ProcessMessages.SendCardServiceRequest
          (this.PosController.ProcessMessages.CreateCardServiceRequest(
          CardRequestType.TicketReprint,
          "Chipknip"
          ));
    }

    /// <summary>
    /// The mode is recorded before sending. The direct and scheduled handlers send the same request
    /// and differ only in this stored value.
    /// </summary>
    private void sendOfflineTransactionsDirectToolStripMenuItem_Click(object sender, EventArgs e)
    {
      clearToolStripMenuItem_Click(this, EventArgs.Empty);
      this.sendOfflineTransactionsMode = SendOfflineTransactionsMode.Direct;
      this.PosController.ProcessMessages.SendServiceRequest(
          ServiceRequestType.SendOfflineTransactions,
          "Chipknip"
          );
    }

    private void sendOfflineTransactionsScheduledToolStripMenuItem_Click(object sender, EventArgs e)
    {
      clearToolStripMenuItem_Click(this, EventArgs.Empty);
      this.sendOfflineTransactionsMode = SendOfflineTransactionsMode.Schedule;
      this.PosController.ProcessMessages.SendServiceRequest(
          ServiceRequestType.SendOfflineTransactions,
          "Chipknip"
          );
    }

    private void eVoucherToolStripMenuItem_Click(object sender, EventArgs e)
    {
      clearToolStripMenuItem_Click(this, EventArgs.Empty);
      this.PosController.ProcessMessages.SendServiceRequest(
            ServiceRequestType.OnlineAgent,
            "eVoucher"
            );
    }

    private void checkCurrentBatchToolStripMenuItem_Click(object sender, EventArgs e)
    {
      clearToolStripMenuItem_Click(this, EventArgs.Empty);
      this.PosController.ProcessMessages.SendServiceRequest(
          ServiceRequestType.Reconciliation,
          "Petrol"
          );
    }

    private void startNewBatchToolStripMenuItem_Click(object sender, EventArgs e)
    {
      clearToolStripMenuItem_Click(this, EventArgs.Empty);
      this.PosController.ProcessMessages.SendServiceRequest(
          ServiceRequestType.ReconciliationWithClosure,
          "Petrol"
          );
    }

    /// <summary>
    /// No service name is passed. The logoff handlers below pass their mode number, 1, 2 or 3, as
    /// the third argument.
    /// </summary>
    private void loginToolStripMenuItem1_Click(object sender, EventArgs e)
    {
      this.PosController.ProcessMessages.SendServiceRequest(
          ServiceRequestType.Login,
          null
          );
    }

    private void logoff1ToolStripMenuItem1_Click(object sender, EventArgs e)
    {
      this.PosController.ProcessMessages.SendServiceRequest(
          ServiceRequestType.Logoff,
          null,
          1
          );
    }

    private void logoff2ToolStripMenuItem_Click(object sender, EventArgs e)
    {
      this.PosController.ProcessMessages.SendServiceRequest(
          ServiceRequestType.Logoff,
          null,
          2
          );
    }

    private void logoffMode3ToolStripMenuItem_Click(object sender, EventArgs e)
    {
      this.PosController.ProcessMessages.SendServiceRequest(
          ServiceRequestType.Logoff,
          null,
          3
          );
    }

    private delegate FormEditMessage DelegateEditMessage(String text);
    /// <summary>
    /// Shows the editor modally and returns it after it closes, so the caller can read what was
    /// entered. Off-thread calls get the same form back through Invoke.
    /// </summary>
    public FormEditMessage ShowEditMessage(string text)
    {
      if (this.InvokeRequired)
      {
        return (FormEditMessage)this.Invoke(new FormPos.DelegateEditMessage(this.ShowEditMessage), new object[] { text });
      }

      FormEditMessage formEditMessage = new FormEditMessage();
      formEditMessage.MessageText = text;
      formEditMessage.ShowDialog(this);
      return formEditMessage;
    }

    /// <summary>
    /// Clears the display and stops any pending clear-timer, then appends each line with a newline.
    /// A line with a timeout sets the timer to seconds × 1000, so 5 gives 5000 ms. A later timeout
    /// overrides an earlier one. Without text lines, the request is logged as an error and
    /// OutResult is not set.
    /// </summary>
    public void ProcessDeviceRequestCashierDisplay(DeviceRequestOutput requestOutput, DeviceResponseOutput responseOutput)
    {
      if (requestOutput.TextLine != null)
      {
        this.AddDisplayText("");
        this.setTimerCashierDisplay(false);
        foreach (OutputTextLine outputTextLine in requestOutput.TextLine)
        {
          if (outputTextLine.TimeOutSpecified)
          {
            this.timerCashierDisplay.Interval = outputTextLine.TimeOut * 1000;
            this.setTimerCashierDisplay(true);
          }
          this.AddDisplayText(outputTextLine.Value + "\n");
        }
        responseOutput.OutResult = RequestResultType.Success;
        return;
      }
      Session.AddText(SessionAction.XmlError, "Unknown device type received", requestOutput.OutDeviceTarget.ToString());
    }

    /// <summary>
    /// Clears the display and stops the timer, so each timeout clears the display once.
    /// </summary>
    private void timerCashierDisplay_Elapsed(object sender, EventArgs e)
    {
      this.AddDisplayText("");
      this.setTimerCashierDisplay(false);
    }

    private delegate void DelegateSetTimerCashierDisplay(bool enabled);
    private void setTimerCashierDisplay(bool enabled)
    {
      if (this.InvokeRequired)
      {
        this.Invoke(new FormPos.DelegateSetTimerCashierDisplay(this.setTimerCashierDisplay), new object[] { enabled });
        return;
      }

      this.timerCashierDisplay.Enabled = enabled;
    }

    private void getMethodsOfPaymentToolStripMenuItem_Click(object sender, EventArgs e)
    {
      this.PosController.ProcessMessages.SendServiceRequest(
          ServiceRequestType.GetCardCircuits,
          null);
    }

    private void flexoToolStripMenuItem_Click(object sender, EventArgs e)
    {
      ClearText(true);
      posController.ProcessMessages.SendServiceRequest(
          ServiceRequestType.OnlineAgent,
          "Flexo");
    }

    /// <summary>
    /// Split counts newline-separated pieces. Three lines each ending in "\n" give 4 pieces, which
    /// is enough to show the vertical scrollbar and widen the box to 308. Otherwise it returns to
    /// 288 with no scrollbar.
    /// </summary>
    private void rtbCashierDisplay_TextChanged(object sender, EventArgs e)
    {
      if (this.rtbCashierDisplay.Text != null)
        if (this.rtbCashierDisplay.Text.Split('\n').Length > 3)
        {
          this.rtbCashierDisplay.ScrollBars = RichTextBoxScrollBars.Vertical;
          this.rtbCashierDisplay.Width = 308;
          return;
        }
      this.rtbCashierDisplay.ScrollBars = RichTextBoxScrollBars.None;
      this.rtbCashierDisplay.Width = 288;
    }

    private void GetOfflineTransactionStatusToolStripMenuItem_Click(object sender, EventArgs e)
    {
      posController.ProcessMessages.SendServiceRequest(
          ServiceRequestType.GetOfflineTransactionStatus,
          "Chipknip");
    }


    /// <summary>
    /// Prompts modally for a date, then builds the reconciliation request by hand. The date is
    /// added only when the input succeeded and DateTime.TryParse accepts it in the current culture;
    /// otherwise DateOfShift stays unspecified.
    /// </summary>
    private void reconciliationToolStripMenuItem_Click(object sender, EventArgs e)
    {
      OutputTextLineCollection outputTextLineCollection = new OutputTextLineCollection();
      outputTextLineCollection.Add((new OutputTextLine { Value = "Geef datum" }));
      DeviceRequestInputCommand inputCommand = new DeviceRequestInputCommand() { Value = CommandType.GetChar };

      FormDeviceInputSimple formDeviceInputSimple = new FormDeviceInputSimple(outputTextLineCollection, inputCommand);
      formDeviceInputSimple.ShowDialog(this);

      ServiceRequest serviceRequest = new ServiceRequest();
      serviceRequest.RequestType = ServiceRequestType.Reconciliation;
      serviceRequest.WorkstationID = posConfig.WorkstationId;
      // The request id is stored back into the configuration in memory. For example, "41" becomes
      // "42" for both the request and the config. It must hold a number that long.Parse accepts.
      serviceRequest.RequestID = posConfig.RequestId = (long.Parse(posConfig.RequestId) + 1).ToString();
      serviceRequest.POSdata = new ServiceRequestPOSdata();
      serviceRequest.POSdata.LanguageCodeSpecified = true;
      // The configured language name is parsed case-insensitively into the LanguageCode enum.
      serviceRequest.POSdata.LanguageCode = (LanguageCode)Enum.Parse(typeof(LanguageCode), posConfig.LanguageCode, true);
      serviceRequest.POSdata.POSTimeStamp = DateTime.Now;
      serviceRequest.POSdata.ShiftNumber = posConfig.ShiftNumber;
      serviceRequest.POSdata.ClerkID = posConfig.ClerkId;

      if (formDeviceInputSimple.RequestResult == RequestResultType.Success)
      {
        DateTime customdate;
        if (DateTime.TryParse(formDeviceInputSimple.InString, out customdate))
        {
          serviceRequest.POSdata.DateOfShift = customdate;
          serviceRequest.POSdata.DateOfShiftSpecified = true;
        }
      }
      formDeviceInputSimple.Dispose();

      posController.ProcessMessages.SendServiceRequest(serviceRequest);
    }

    /// <summary>
    /// Card detection is sent with a zero EUR total.
    /// </summary>
    private void cardDetectionToolStripMenuItem_Click(object sender, EventArgs e)
    {
      CardServiceRequest cardServiceRequest = posController.ProcessMessages.CreateCardServiceRequest(CardRequestType.CardDetection);
      cardServiceRequest.TotalAmount = new OpiTotalAmount()
      {
        CurrencyCode = CurrencyCode.EUR,
        CurrencyCodeSpecified = true,
        Value = 0
      };
      posController.ProcessMessages.SendCardServiceRequest(cardServiceRequest);
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (this.components != null))
      {
        this.components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the fixed layout. The flag group, status row and journal printers are adjusted at run
    /// time by the code above. The timer is registered with components, so Dispose releases it.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new Container();
      ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(FormPos));
      this.mainMenu = new MenuStrip();
      this.fileToolStripMenuItem = new ToolStripMenuItem();
      this.exitToolStripMenuItem = new ToolStripMenuItem();
      this.editToolStripMenuItem = new ToolStripMenuItem();
      this.clearToolStripMenuItem = new ToolStripMenuItem();
      this.viewToolStripMenuItem = new ToolStripMenuItem();
      this.retailToolStripMenuItem = new ToolStripMenuItem();
      this.petrolIndoorToolStripMenuItem = new ToolStripMenuItem();
      this.petrolOutdoorToolStripMenuItem = new ToolStripMenuItem();
      this.vendingToolStripMenuItem = new ToolStripMenuItem();
      this.transparentToolStripMenuItem = new ToolStripMenuItem();
      this.toolStripSeparator1 = new ToolStripSeparator();
      this.sessionToolStripMenuItem = new ToolStripMenuItem();
      this.configToolStripMenuItem = new ToolStripMenuItem();
      this.actionsToolStripMenuItem = new ToolStripMenuItem();
      this.loginLogoffToolStripMenuItem = new ToolStripMenuItem();
      this.loginToolStripMenuItem = new ToolStripMenuItem();
      this.logoffMode1ToolStripMenuItem = new ToolStripMenuItem();
      this.logoffMode2ToolStripMenuItem = new ToolStripMenuItem();
      this.petrolIndoorToolStripMenuItem1 = new ToolStripMenuItem();
      this.checkCurrentBatchToolStripMenuItem = new ToolStripMenuItem();
      this.startNewBatchToolStripMenuItem = new ToolStripMenuItem();
      this.chipknipToolStripMenuItem = new ToolStripMenuItem();
      this.printLast2TransactionsToolStripMenuItem = new ToolStripMenuItem();
      this.sendOfflineTransactionsDirectToolStripMenuItem = new ToolStripMenuItem();
      this.sendOfflineTransactionsScheduledToolStripMenuItem = new ToolStripMenuItem();
      this.GetOfflineTransactionStatusToolStripMenuItem = new ToolStripMenuItem();
      this.eVoucherToolStripMenuItem = new ToolStripMenuItem();
      this.flexoToolStripMenuItem = new ToolStripMenuItem();
      this.reconciliationToolStripMenuItem = new ToolStripMenuItem();
      this.getMethodsOfPaymentToolStripMenuItem = new ToolStripMenuItem();
      this.cardDetectionToolStripMenuItem = new ToolStripMenuItem();
      this.helpToolStripMenuItem = new ToolStripMenuItem();
      this.aboutToolStripMenuItem = new ToolStripMenuItem();
      this.groupBoxCashierDisplay = new GroupBox();
      this.rtbCashierDisplay = new RichTextBox();
      this.groupBoxPayment = new GroupBox();
      this.panel1 = new Panel();
      this.btnStart = new Button();
      this.lblTransactionType = new Label();
      this.lblAmount = new Label();
      this.txtAmount = new TextBox();
      this.cmbTransactionType = new ComboBox();
      this.btnAbort = new Button();
      this.btnRepeat = new Button();
      this.btnReprint = new Button();
      this.labelStatus = new Label();
      this.txtStatus = new TextBox();
      this.lblAcquirerBatchPending = new Label();
      this.lblSuppressPrintVat = new Label();
      this.lblSuppressPrintAmount = new Label();
      this.grpTransactionFlappers = new GroupBox();
      this.timerCashierDisplay = new System.Windows.Forms.Timer(this.components);
      this.logoffMode3ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.ticketPrinter = new PayClient.UserControls.Printers.TicketPrinter();
      this.mainMenu.SuspendLayout();
      this.groupBoxCashierDisplay.SuspendLayout();
      this.groupBoxPayment.SuspendLayout();
      this.grpTransactionFlappers.SuspendLayout();
      this.SuspendLayout();
      // 
      // mainMenu
      // 
      this.mainMenu.BackColor = SystemColors.Control;
      this.mainMenu.Items.AddRange(new ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.editToolStripMenuItem,
            this.viewToolStripMenuItem,
            this.actionsToolStripMenuItem,
            this.helpToolStripMenuItem});
      this.mainMenu.Location = new Point(0, 0);
      this.mainMenu.Name = "mainMenu";
      this.mainMenu.Size = new Size(776, 24);
      this.mainMenu.TabIndex = 3;
      this.mainMenu.Text = "mainMenu";
      // 
      // fileToolStripMenuItem
      // 
      this.fileToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.exitToolStripMenuItem});
      this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
      this.fileToolStripMenuItem.Size = new Size(37, 20);
      this.fileToolStripMenuItem.Text = "&File";
      // 
      // exitToolStripMenuItem
      // 
      this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
      this.exitToolStripMenuItem.ShortcutKeys = (Keys.F4 | Keys.Alt);
      this.exitToolStripMenuItem.ShowShortcutKeys = false;
      this.exitToolStripMenuItem.Size = new Size(85, 22);
      this.exitToolStripMenuItem.Text = "&Exit";
      this.exitToolStripMenuItem.Click += new EventHandler(this.exitToolStripMenuItem_Click);
      // 
      // editToolStripMenuItem
      // 
      this.editToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.clearToolStripMenuItem});
      this.editToolStripMenuItem.Name = "editToolStripMenuItem";
      this.editToolStripMenuItem.Size = new Size(39, 20);
      this.editToolStripMenuItem.Text = "&Edit";
      // 
      // clearToolStripMenuItem
      // 
      this.clearToolStripMenuItem.Name = "clearToolStripMenuItem";
      this.clearToolStripMenuItem.ShortcutKeys = (Keys.RButton | Keys.MButton | Keys.Space | Keys.Shift | Keys.Back);
      this.clearToolStripMenuItem.ShowShortcutKeys = false;
      this.clearToolStripMenuItem.Size = new Size(94, 22);
      this.clearToolStripMenuItem.Text = "&Clear";
      this.clearToolStripMenuItem.Click += new EventHandler(this.clearToolStripMenuItem_Click);
      // 
      // viewToolStripMenuItem
      // 
      this.viewToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.retailToolStripMenuItem,
            this.petrolIndoorToolStripMenuItem,
            this.petrolOutdoorToolStripMenuItem,
            this.vendingToolStripMenuItem,
            this.transparentToolStripMenuItem,
            this.toolStripSeparator1,
            this.sessionToolStripMenuItem,
            this.configToolStripMenuItem});
      this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
      this.viewToolStripMenuItem.Size = new Size(44, 20);
      this.viewToolStripMenuItem.Text = "&View";
      // 
      // retailToolStripMenuItem
      // 
      this.retailToolStripMenuItem.Name = "retailToolStripMenuItem";
      this.retailToolStripMenuItem.ShortcutKeys = (Keys.LButton | Keys.ShiftKey | Keys.Space | Keys.Control);
      this.retailToolStripMenuItem.Size = new Size(193, 22);
      this.retailToolStripMenuItem.Text = "&Retail";
      this.retailToolStripMenuItem.Click += new EventHandler(this.retailToolStripMenuItem_Click);
      // 
      // petrolIndoorToolStripMenuItem
      // 
      this.petrolIndoorToolStripMenuItem.Name = "petrolIndoorToolStripMenuItem";
      this.petrolIndoorToolStripMenuItem.ShortcutKeys = (Keys.RButton | Keys.ShiftKey | Keys.Space | Keys.Control);
      this.petrolIndoorToolStripMenuItem.Size = new Size(193, 22);
      this.petrolIndoorToolStripMenuItem.Text = "Petrol &Indoor";
      this.petrolIndoorToolStripMenuItem.Click += new EventHandler(this.petrolIndoorToolStripMenuItem_Click);
      // 
      // petrolOutdoorToolStripMenuItem
      // 
      this.petrolOutdoorToolStripMenuItem.Name = "petrolOutdoorToolStripMenuItem";
      this.petrolOutdoorToolStripMenuItem.ShortcutKeys = (Keys.LButton | Keys.RButton | Keys.ShiftKey | Keys.Space | Keys.Control);
      this.petrolOutdoorToolStripMenuItem.Size = new Size(193, 22);
      this.petrolOutdoorToolStripMenuItem.Text = "Petrol &Outdoor";
      this.petrolOutdoorToolStripMenuItem.Click += new EventHandler(this.petrolOutdoorToolStripMenuItem_Click);
      // 
      // vendingToolStripMenuItem
      // 
      this.vendingToolStripMenuItem.Name = "vendingToolStripMenuItem";
      this.vendingToolStripMenuItem.ShortcutKeys = (Keys.MButton | Keys.ShiftKey | Keys.Space | Keys.Control);
      this.vendingToolStripMenuItem.Size = new Size(193, 22);
      this.vendingToolStripMenuItem.Text = "&Vending";
      this.vendingToolStripMenuItem.Click += new EventHandler(this.vendingToolStripMenuItem_Click);
      // 
      // transparentToolStripMenuItem
      // 
      this.transparentToolStripMenuItem.Name = "transparentToolStripMenuItem";
      this.transparentToolStripMenuItem.ShortcutKeys = (Keys.LButton | Keys.MButton | Keys.Space | Keys.ShiftKey | Keys.Control);
      this.transparentToolStripMenuItem.Size = new Size(193, 22);
      this.transparentToolStripMenuItem.Text = "&Transparent";
      this.transparentToolStripMenuItem.Click += new EventHandler(this.transparentToolStripMenuItem_Click);
      // 
      // toolStripSeparator1
      // 
      this.toolStripSeparator1.Name = "toolStripSeparator1";
      this.toolStripSeparator1.Size = new Size(190, 6);
      // 
      // sessionToolStripMenuItem
      // 
      this.sessionToolStripMenuItem.Name = "sessionToolStripMenuItem";
      this.sessionToolStripMenuItem.ShortcutKeys = (Keys.S | Keys.Alt | Keys.Control);
      this.sessionToolStripMenuItem.ShowShortcutKeys = false;
      this.sessionToolStripMenuItem.Size = new Size(193, 22);
      this.sessionToolStripMenuItem.Text = "&Session";
      this.sessionToolStripMenuItem.Click += new EventHandler(this.sessionToolStripMenuItem_Click);
      // 
      // configToolStripMenuItem
      // 
      this.configToolStripMenuItem.Name = "configToolStripMenuItem";
      this.configToolStripMenuItem.Size = new Size(193, 22);
      this.configToolStripMenuItem.Text = "&Config";
      this.configToolStripMenuItem.Click += new EventHandler(this.configToolStripMenuItem_Click);
      // 
      // actionsToolStripMenuItem
      // 
      this.actionsToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.loginLogoffToolStripMenuItem,
            this.petrolIndoorToolStripMenuItem1,
            this.chipknipToolStripMenuItem,
            this.eVoucherToolStripMenuItem,
            this.flexoToolStripMenuItem,
            this.reconciliationToolStripMenuItem,
            this.getMethodsOfPaymentToolStripMenuItem,
            this.cardDetectionToolStripMenuItem});
      this.actionsToolStripMenuItem.Name = "actionsToolStripMenuItem";
      this.actionsToolStripMenuItem.Size = new Size(59, 20);
      this.actionsToolStripMenuItem.Text = "&Actions";
      // 
      // loginLogoffToolStripMenuItem
      // 
      this.loginLogoffToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.loginToolStripMenuItem,
            this.logoffMode1ToolStripMenuItem,
            this.logoffMode2ToolStripMenuItem,
            this.logoffMode3ToolStripMenuItem});
      this.loginLogoffToolStripMenuItem.Name = "loginLogoffToolStripMenuItem";
      this.loginLogoffToolStripMenuItem.Size = new Size(206, 22);
      this.loginLogoffToolStripMenuItem.Text = "&Login/Logoff";
      // 
      // loginToolStripMenuItem
      // 
      this.loginToolStripMenuItem.Name = "loginToolStripMenuItem";
      this.loginToolStripMenuItem.Size = new Size(259, 22);
      this.loginToolStripMenuItem.Text = "Log&in";
      this.loginToolStripMenuItem.Click += new EventHandler(this.loginToolStripMenuItem1_Click);
      // 
      // logoffMode1ToolStripMenuItem
      // 
      this.logoffMode1ToolStripMenuItem.Name = "logoffMode1ToolStripMenuItem";
      this.logoffMode1ToolStripMenuItem.Size = new Size(259, 22);
      this.logoffMode1ToolStripMenuItem.Text = "Logoff Mode &1 (TRY LATER)";
      this.logoffMode1ToolStripMenuItem.Click += new EventHandler(this.logoff1ToolStripMenuItem1_Click);
      // 
      // logoffMode2ToolStripMenuItem
      // 
      this.logoffMode2ToolStripMenuItem.Name = "logoffMode2ToolStripMenuItem";
      this.logoffMode2ToolStripMenuItem.Size = new Size(259, 22);
      this.logoffMode2ToolStripMenuItem.Text = "Logoff Mode &2 (PAY DIFFERENTLY)";
      this.logoffMode2ToolStripMenuItem.Click += new EventHandler(this.logoff2ToolStripMenuItem_Click);
      // 
      // petrolIndoorToolStripMenuItem1
      // 
      this.petrolIndoorToolStripMenuItem1.DropDownItems.AddRange(new ToolStripItem[] {
            this.checkCurrentBatchToolStripMenuItem,
            this.startNewBatchToolStripMenuItem});
      this.petrolIndoorToolStripMenuItem1.Name = "petrolIndoorToolStripMenuItem1";
      this.petrolIndoorToolStripMenuItem1.Size = new Size(206, 22);
      this.petrolIndoorToolStripMenuItem1.Text = "Petrol &Indoor";
      // 
      // checkCurrentBatchToolStripMenuItem
      // 
      this.checkCurrentBatchToolStripMenuItem.Name = "checkCurrentBatchToolStripMenuItem";
      this.checkCurrentBatchToolStripMenuItem.Size = new Size(183, 22);
      this.checkCurrentBatchToolStripMenuItem.Text = "&Check Current Batch";
      this.checkCurrentBatchToolStripMenuItem.Click += new EventHandler(this.checkCurrentBatchToolStripMenuItem_Click);
      // 
      // startNewBatchToolStripMenuItem
      // 
      this.startNewBatchToolStripMenuItem.Name = "startNewBatchToolStripMenuItem";
      this.startNewBatchToolStripMenuItem.Size = new Size(183, 22);
      this.startNewBatchToolStripMenuItem.Text = "&Start new Batch";
      this.startNewBatchToolStripMenuItem.Click += new EventHandler(this.startNewBatchToolStripMenuItem_Click);
      // 
      // chipknipToolStripMenuItem
      // 
      this.chipknipToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.printLast2TransactionsToolStripMenuItem,
            this.sendOfflineTransactionsDirectToolStripMenuItem,
            this.sendOfflineTransactionsScheduledToolStripMenuItem,
            this.GetOfflineTransactionStatusToolStripMenuItem});
      this.chipknipToolStripMenuItem.Name = "chipknipToolStripMenuItem";
      this.chipknipToolStripMenuItem.Size = new Size(206, 22);
      this.chipknipToolStripMenuItem.Text = "&Chipknip";
      // 
      // printLast2TransactionsToolStripMenuItem
      // 
      this.printLast2TransactionsToolStripMenuItem.Name = "printLast2TransactionsToolStripMenuItem";
      this.printLast2TransactionsToolStripMenuItem.Size = new Size(267, 22);
      this.printLast2TransactionsToolStripMenuItem.Text = "&Print Last 2 Transactions";
      this.printLast2TransactionsToolStripMenuItem.Click += new EventHandler(this.printLast2TransactionsToolStripMenuItem_Click);
      // 
      // sendOfflineTransactionsDirectToolStripMenuItem
      // 
      this.sendOfflineTransactionsDirectToolStripMenuItem.Name = "sendOfflineTransactionsDirectToolStripMenuItem";
      this.sendOfflineTransactionsDirectToolStripMenuItem.Size = new Size(267, 22);
      this.sendOfflineTransactionsDirectToolStripMenuItem.Text = "Send Offline Transactions &Direct";
      this.sendOfflineTransactionsDirectToolStripMenuItem.Click += new EventHandler(this.sendOfflineTransactionsDirectToolStripMenuItem_Click);
      // 
      // sendOfflineTransactionsScheduledToolStripMenuItem
      // 
      this.sendOfflineTransactionsScheduledToolStripMenuItem.Name = "sendOfflineTransactionsScheduledToolStripMenuItem";
      this.sendOfflineTransactionsScheduledToolStripMenuItem.Size = new Size(267, 22);
      this.sendOfflineTransactionsScheduledToolStripMenuItem.Text = "Send Offline Transactions &Scheduled";
      this.sendOfflineTransactionsScheduledToolStripMenuItem.Click += new EventHandler(this.sendOfflineTransactionsScheduledToolStripMenuItem_Click);
      // 
      // GetOfflineTransactionStatusToolStripMenuItem
      // 
      this.GetOfflineTransactionStatusToolStripMenuItem.Name = "GetOfflineTransactionStatusToolStripMenuItem";
      this.GetOfflineTransactionStatusToolStripMenuItem.Size = new Size(267, 22);
      this.GetOfflineTransactionStatusToolStripMenuItem.Text = "&Get Offline Transaction Status";
      this.GetOfflineTransactionStatusToolStripMenuItem.Click += new EventHandler(this.GetOfflineTransactionStatusToolStripMenuItem_Click);
      // 
      // eVoucherToolStripMenuItem
      // 
      this.eVoucherToolStripMenuItem.Name = "eVoucherToolStripMenuItem";
      this.eVoucherToolStripMenuItem.Size = new Size(206, 22);
      this.eVoucherToolStripMenuItem.Text = "&eVoucher";
      this.eVoucherToolStripMenuItem.Click += new EventHandler(this.eVoucherToolStripMenuItem_Click);
      // 
      // flexoToolStripMenuItem
      // 
      this.flexoToolStripMenuItem.Name = "flexoToolStripMenuItem";
      this.flexoToolStripMenuItem.Size = new Size(206, 22);
      this.flexoToolStripMenuItem.Text = "&Flexo";
      this.flexoToolStripMenuItem.Click += new EventHandler(this.flexoToolStripMenuItem_Click);
      // 
      // reconciliationToolStripMenuItem
      // 
      this.reconciliationToolStripMenuItem.Name = "reconciliationToolStripMenuItem";
      this.reconciliationToolStripMenuItem.Size = new Size(206, 22);
      this.reconciliationToolStripMenuItem.Text = "&Reconciliation";
      this.reconciliationToolStripMenuItem.Click += new EventHandler(this.reconciliationToolStripMenuItem_Click);
      // 
      // getMethodsOfPaymentToolStripMenuItem
      // 
      this.getMethodsOfPaymentToolStripMenuItem.Name = "getMethodsOfPaymentToolStripMenuItem";
      this.getMethodsOfPaymentToolStripMenuItem.Size = new Size(206, 22);
      this.getMethodsOfPaymentToolStripMenuItem.Text = "&Get Methods of Payment";
      this.getMethodsOfPaymentToolStripMenuItem.Click += new EventHandler(this.getMethodsOfPaymentToolStripMenuItem_Click);
      // 
      // cardDetectionToolStripMenuItem
      // 
      this.cardDetectionToolStripMenuItem.Name = "cardDetectionToolStripMenuItem";
      this.cardDetectionToolStripMenuItem.Size = new Size(206, 22);
      this.cardDetectionToolStripMenuItem.Text = "Card &Detection";
      this.cardDetectionToolStripMenuItem.Click += new EventHandler(this.cardDetectionToolStripMenuItem_Click);
      // 
      // helpToolStripMenuItem
      // 
      this.helpToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.aboutToolStripMenuItem});
      this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
      this.helpToolStripMenuItem.Size = new Size(44, 20);
      this.helpToolStripMenuItem.Text = "&Help";
      // 
      // aboutToolStripMenuItem
      // 
      this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
      this.aboutToolStripMenuItem.Size = new Size(107, 22);
      this.aboutToolStripMenuItem.Text = "&About";
      this.aboutToolStripMenuItem.Click += new EventHandler(this.aboutToolStripMenuItem_Click);
      // 
      // groupBoxCashierDisplay
      // 
      this.groupBoxCashierDisplay.Controls.Add(this.rtbCashierDisplay);
      this.groupBoxCashierDisplay.Location = new Point(441, 27);
      this.groupBoxCashierDisplay.Name = "groupBoxCashierDisplay";
      this.groupBoxCashierDisplay.Size = new Size(323, 80);
      this.groupBoxCashierDisplay.TabIndex = 4;
      this.groupBoxCashierDisplay.TabStop = false;
      this.groupBoxCashierDisplay.Text = "Cashier display";
      // 
      // rtbCashierDisplay
      // 
      this.rtbCashierDisplay.BackColor = SystemColors.Control;
      this.rtbCashierDisplay.DetectUrls = false;
      this.rtbCashierDisplay.Font = new Font("Courier New", 15.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
      this.rtbCashierDisplay.ForeColor = Color.Black;
      this.rtbCashierDisplay.Location = new Point(6, 15);
      this.rtbCashierDisplay.Name = "rtbCashierDisplay";
      this.rtbCashierDisplay.ReadOnly = true;
      this.rtbCashierDisplay.ScrollBars = RichTextBoxScrollBars.ForcedHorizontal;
      this.rtbCashierDisplay.Size = new Size(288, 61);
      this.rtbCashierDisplay.TabIndex = 0;
      this.rtbCashierDisplay.TabStop = false;
      this.rtbCashierDisplay.Text = "12345678901234567890\n12345678901234567890\n12345678901234567890\n12345678901234567" +
    "890";
      this.rtbCashierDisplay.TextChanged += new EventHandler(this.rtbCashierDisplay_TextChanged);
      // 
      // groupBoxPayment
      // 
      this.groupBoxPayment.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left);
      this.groupBoxPayment.Controls.Add(this.panel1);
      this.groupBoxPayment.Controls.Add(this.btnStart);
      this.groupBoxPayment.Controls.Add(this.lblTransactionType);
      this.groupBoxPayment.Controls.Add(this.lblAmount);
      this.groupBoxPayment.Controls.Add(this.txtAmount);
      this.groupBoxPayment.Controls.Add(this.cmbTransactionType);
      this.groupBoxPayment.Controls.Add(this.btnAbort);
      this.groupBoxPayment.Controls.Add(this.btnRepeat);
      this.groupBoxPayment.Controls.Add(this.btnReprint);
      this.groupBoxPayment.Location = new Point(12, 27);
      this.groupBoxPayment.Name = "groupBoxPayment";
      this.groupBoxPayment.Size = new Size(423, 714);
      this.groupBoxPayment.TabIndex = 6;
      this.groupBoxPayment.TabStop = false;
      this.groupBoxPayment.Text = "Payment";
      // 
      // panel1
      // 
      this.panel1.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left);
      this.panel1.Location = new Point(6, 106);
      this.panel1.Name = "panel1";
      this.panel1.Size = new Size(410, 602);
      this.panel1.TabIndex = 15;
      // 
      // btnStart
      // 
      this.btnStart.DialogResult = DialogResult.Cancel;
      this.btnStart.Location = new Point(264, 16);
      this.btnStart.Name = "btnStart";
      this.btnStart.Size = new Size(72, 40);
      this.btnStart.TabIndex = 3;
      this.btnStart.Text = "&Start";
      this.btnStart.Click += new EventHandler(this.btnStart_Click);
      // 
      // lblTransactionType
      // 
      this.lblTransactionType.Location = new Point(16, 24);
      this.lblTransactionType.Name = "lblTransactionType";
      this.lblTransactionType.Size = new Size(48, 23);
      this.lblTransactionType.TabIndex = 13;
      this.lblTransactionType.Text = "Type";
      this.lblTransactionType.TextAlign = ContentAlignment.MiddleCenter;
      // 
      // lblAmount
      // 
      this.lblAmount.Location = new Point(16, 64);
      this.lblAmount.Name = "lblAmount";
      this.lblAmount.Size = new Size(48, 23);
      this.lblAmount.TabIndex = 0;
      this.lblAmount.Text = "Amount";
      this.lblAmount.TextAlign = ContentAlignment.MiddleCenter;
      // 
      // txtAmount
      // 
      this.txtAmount.BackColor = SystemColors.Window;
      this.txtAmount.Font = new Font("Microsoft Sans Serif", 24f, FontStyle.Regular, GraphicsUnit.Point, 0);
      this.txtAmount.Location = new Point(72, 56);
      this.txtAmount.Name = "txtAmount";
      this.txtAmount.Size = new Size(184, 44);
      this.txtAmount.TabIndex = 1;
      // 
      // cmbTransactionType
      // 
      this.cmbTransactionType.DropDownStyle = ComboBoxStyle.DropDownList;
      this.cmbTransactionType.Location = new Point(72, 24);
      this.cmbTransactionType.Name = "cmbTransactionType";
      this.cmbTransactionType.Size = new Size(184, 21);
      this.cmbTransactionType.TabIndex = 2;
      this.cmbTransactionType.SelectedIndexChanged += new EventHandler(this.cmbTransactionType_SelectedIndexChanged);
      // 
      // btnAbort
      // 
      this.btnAbort.DialogResult = DialogResult.Cancel;
      this.btnAbort.Location = new Point(344, 16);
      this.btnAbort.Name = "btnAbort";
      this.btnAbort.Size = new Size(72, 40);
      this.btnAbort.TabIndex = 4;
      this.btnAbort.Text = "Abort";
      this.btnAbort.Click += new EventHandler(this.btnAbort_Click);
      // 
      // btnRepeat
      // 
      this.btnRepeat.DialogResult = DialogResult.Cancel;
      this.btnRepeat.Location = new Point(264, 60);
      this.btnRepeat.Name = "btnRepeat";
      this.btnRepeat.Size = new Size(72, 40);
      this.btnRepeat.TabIndex = 5;
      this.btnRepeat.Text = "&Repeat";
      this.btnRepeat.Click += new EventHandler(this.btnRepeat_Click);
      // 
      // btnReprint
      // 
      this.btnReprint.DialogResult = DialogResult.Cancel;
      this.btnReprint.Location = new Point(344, 60);
      this.btnReprint.Name = "btnReprint";
      this.btnReprint.Size = new Size(72, 40);
      this.btnReprint.TabIndex = 6;
      this.btnReprint.Text = "Reprin&t";
      this.btnReprint.Click += new EventHandler(this.btnReprint_Click);
      // 
      // labelStatus
      // 
      this.labelStatus.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
      this.labelStatus.Location = new Point(441, 680);
      this.labelStatus.Name = "labelStatus";
      this.labelStatus.Size = new Size(38, 16);
      this.labelStatus.TabIndex = 31;
      this.labelStatus.Text = "Status";
      this.labelStatus.TextAlign = ContentAlignment.MiddleRight;
      // 
      // txtStatus
      // 
      this.txtStatus.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
      this.txtStatus.BackColor = SystemColors.Control;
      this.txtStatus.Location = new Point(485, 680);
      this.txtStatus.Name = "txtStatus";
      this.txtStatus.ReadOnly = true;
      this.txtStatus.Size = new Size(279, 20);
      this.txtStatus.TabIndex = 32;
      // 
      // lblAcquirerBatchPending
      // 
      this.lblAcquirerBatchPending.AutoSize = true;
      this.lblAcquirerBatchPending.BorderStyle = BorderStyle.Fixed3D;
      this.lblAcquirerBatchPending.Location = new Point(6, 16);
      this.lblAcquirerBatchPending.Name = "lblAcquirerBatchPending";
      this.lblAcquirerBatchPending.Size = new Size(121, 15);
      this.lblAcquirerBatchPending.TabIndex = 36;
      this.lblAcquirerBatchPending.Text = "Acquirer Batch Pending";
      // 
      // lblSuppressPrintVat
      // 
      this.lblSuppressPrintVat.AutoSize = true;
      this.lblSuppressPrintVat.BorderStyle = BorderStyle.Fixed3D;
      this.lblSuppressPrintVat.Location = new Point(236, 16);
      this.lblSuppressPrintVat.Name = "lblSuppressPrintVat";
      this.lblSuppressPrintVat.Size = new Size(83, 15);
      this.lblSuppressPrintVat.TabIndex = 37;
      this.lblSuppressPrintVat.Text = "Suppr. Print Vat";
      // 
      // lblSuppressPrintAmount
      // 
      this.lblSuppressPrintAmount.AutoSize = true;
      this.lblSuppressPrintAmount.BorderStyle = BorderStyle.Fixed3D;
      this.lblSuppressPrintAmount.Location = new Point(129, 16);
      this.lblSuppressPrintAmount.Name = "lblSuppressPrintAmount";
      this.lblSuppressPrintAmount.Size = new Size(103, 15);
      this.lblSuppressPrintAmount.TabIndex = 38;
      this.lblSuppressPrintAmount.Text = "Suppr. Print Amount";
      // 
      // grpTransactionFlappers
      // 
      this.grpTransactionFlappers.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
      this.grpTransactionFlappers.Controls.Add(this.lblSuppressPrintVat);
      this.grpTransactionFlappers.Controls.Add(this.lblSuppressPrintAmount);
      this.grpTransactionFlappers.Controls.Add(this.lblAcquirerBatchPending);
      this.grpTransactionFlappers.Location = new Point(441, 700);
      this.grpTransactionFlappers.Name = "grpTransactionFlappers";
      this.grpTransactionFlappers.Size = new Size(323, 41);
      this.grpTransactionFlappers.TabIndex = 39;
      this.grpTransactionFlappers.TabStop = false;
      // 
      // timerCashierDisplay
      // 
      this.timerCashierDisplay.Tick += new System.EventHandler(this.timerCashierDisplay_Elapsed);
      // 
      // logoffMode3ToolStripMenuItem
      // 
      this.logoffMode3ToolStripMenuItem.Name = "logoffMode3ToolStripMenuItem";
      this.logoffMode3ToolStripMenuItem.Size = new System.Drawing.Size(259, 22);
      this.logoffMode3ToolStripMenuItem.Text = "Logoff Mode &3 (DEACTIVATED)";
      this.logoffMode3ToolStripMenuItem.Click += new System.EventHandler(this.logoffMode3ToolStripMenuItem_Click);
      // 
      // ticketPrinter
      // 
      this.ticketPrinter.Location = new System.Drawing.Point(441, 113);
      this.ticketPrinter.Name = "ticketPrinter";
      this.ticketPrinter.Size = new System.Drawing.Size(323, 561);
      this.ticketPrinter.TabIndex = 40;
      // 
      // FormPos
      // 
      this.AutoScaleDimensions = new SizeF(6f, 13f);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.ClientSize = new Size(776, 753);
      this.Controls.Add(this.ticketPrinter);
      this.Controls.Add(this.grpTransactionFlappers);
      this.Controls.Add(this.labelStatus);
      this.Controls.Add(this.groupBoxPayment);
      this.Controls.Add(this.txtStatus);
      this.Controls.Add(this.groupBoxCashierDisplay);
      this.Controls.Add(this.mainMenu);
      this.Icon = (Icon)componentResourceManager.GetObject("$this.Icon");
      this.MainMenuStrip = this.mainMenu;
      this.MaximizeBox = false;
      this.MaximumSize = new System.Drawing.Size(2000, 9999);
      this.MinimumSize = new System.Drawing.Size(784, 555);
      this.Name = "FormPos";
      this.Text = "PayClient";
      this.Load += new EventHandler(this.FormPos_Load);
      this.mainMenu.ResumeLayout(false);
      this.mainMenu.PerformLayout();
      this.groupBoxCashierDisplay.ResumeLayout(false);
      this.groupBoxPayment.ResumeLayout(false);
      this.groupBoxPayment.PerformLayout();
      this.grpTransactionFlappers.ResumeLayout(false);
      this.grpTransactionFlappers.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
