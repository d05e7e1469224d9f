/*
 * Runs the main payment-terminal window. On load it reads the two XML configurations, seeds the
 * request sequence, builds the POS controller for the chosen mode, and lays out the printer panes
 * and pickers. Buttons and menus pass work to the current PosController or its ProcessMessages.
 * The controller and message layer call back into public methods such as AddDisplayText,
 * DisplayCardServiceResponse, SetCurrencyAndAmount and ShowEditMessage, and these move themselves
 * onto the UI thread with Invoke. posConfig and payClientConfig are shared state: terminal
 * selection, the config dialog and mode switches rewrite them, save posConfig and hand them to the
 * controller again. Payment fields are disabled when a transaction starts and re-enabled by
 * DisplayCardServiceResponse.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Midaria.OpiCom;
using Midaria.OpiCom.Entity;
using Midaria.OpiCom.Opi;
using Midaria.OpiCom.Opi.Channel;
using Midaria.OpiCom.Utility;
using PayClient.Config;
using PayClient.Controllers;
using PayClient.UserControls;
using PayClient.UserControls.Printers;
using Session = Midaria.OpiCom.Utility.Session;
using Keys = System.Windows.Forms.Keys;

namespace PayClient.Forms
{
    public class FormPos : Form
    {
        /// <summary>
        /// Delegates used to re-run methods below on the UI thread through Control.Invoke.
        /// DelegateTransparentForm has a return type, so Invoke can pass the created form back to
        /// the calling thread.
        /// </summary>
        private delegate void DelegateDisplayText(string text);
        private delegate void DelegateDisplayFormRequestInput(List<string> messageList);
        private delegate void DelegateFormRequestInputMenu(FormDeviceInputMenu inputForm);
        private delegate void DelegateDisplayFormRequestSimple(FormDeviceInputSimple inputForm);
        private delegate FormEditMessage DelegateEditMessage(string text);
        private delegate void DelegateEnableReprintButton(bool enabled);
        private delegate void DelegateClearText(bool clearStatusAndCashierDisplay);
        private delegate void DelegateSetCurrencyAndAmount(string currency, decimal amount);
        private delegate void DelegateTransactionFlappers(bool acquirerBatchPending, bool suppressPrintAmount, bool suppressPrintVat);
        private delegate void DelegateSetTimerCashierDisplay(bool enabled);
        private delegate FormTransparent DelegateTransparentForm(bool clear, DeviceRequest request);

        /// <summary>
        /// OPI communication settings. InitializeConfig reassigns this field,
        /// cmbTerminals_SelectedIndexChanged overwrites it field by field, and SwitchPosController
        /// and the terminal handler save it back to OpiCommConfig.ConfigFile.
        /// </summary>
        private OpiCommConfig posConfig;
        /// <summary>
        /// Client-side settings such as controller mode, currency, clerk, shift, and the terminals
        /// with their printers. SwitchPosController writes the chosen mode into it, and most
        /// initializers read from it.
        /// </summary>
        private PayClientConfig payClientConfig;
        /// <summary>
        /// Current mode controller. It is null until the first SwitchPosController, which closes
        /// the previous controller before replacing it. Most handlers use it without a null check,
        /// so it must be set before they run.
        /// </summary>
        private PosController posController;
        /// <summary>
        /// Transparent-mode window, created on demand by Transparent or the View menu; while it is
        /// open this form is hidden. Transparent(true, ...) only drops the reference and does not
        /// close the window.
        /// </summary>
        private FormTransparent formTransparent;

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
        private Button btnStart;
        private Label lblTransactionType;
        private Label lblAmount;
        public TextBox txtAmount;
        private ComboBox cmbTransactionType;
        private Button btnAbort;
        private Button btnRepeat;
        private Button btnReprint;
        private Label labelStatus;
        private TextBox txtStatus;
        private ToolStripMenuItem retailToolStripMenuItem;
        private ToolStripMenuItem petrolIndoorToolStripMenuItem;
        private ToolStripMenuItem petrolOutdoorToolStripMenuItem;
        private Panel pnlAdditionalTrxOptions;
        private ToolStripMenuItem petrolIndoorToolStripMenuItem1;
        private ToolStripMenuItem checkCurrentBatchToolStripMenuItem;
        private ToolStripMenuItem startNewBatchToolStripMenuItem;
        private Label lblSuppressPrintVat;
        private Label lblSuppressPrintAmount;
        private GroupBox grpTransactionFlappers;
        private Label lblAcquirerBatchPending;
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
        /// Starts as the designer-created pane. InitializePrinters swaps in a new instance when the
        /// selected terminal has a ticket printer. The field is never set to null, so ClearText and
        /// the layout code use it without a check.
        /// </summary>
        public TicketPrinter ticketPrinter;
        /// <summary>
        /// Null until InitializePrinters creates one for a terminal with a journal printer, which
        /// is why ClearText checks it before use.
        /// </summary>
        public JournalPrinter journalPrinter;
        public EJournal eJournal;
        private ToolStripMenuItem cardDetectionToolStripMenuItem;
        private ToolStripMenuItem logoffMode3ToolStripMenuItem;
        private GroupBox groupBoxHttpResponse;
        private Label lblHttpResponseBodyMessage;
        private Label lblHttpResponseStatusDescription;
        private Label lblHttpResponseBodyCode;
        private Label lblHttpResponseStatusCode;
        private Label label2;
        private Label label1;
        private Button btnFree;
        private ToolStripMenuItem suspendToolStripMenuItem;
        private Button btnStopRepeat;
        private ComboBox cmbTerminals;
        private Label lblTerminal;
        private ToolStripMenuItem flexoToolStripMenuItem1;
        private Button btnQuickChangeTerminalIp;

        /// <summary>
        /// Read-only access to the current controller for the handlers below; it returns the same
        /// object as posController.
        /// </summary>
        public PosController PosController { get { return posController; } }

        /// <summary>
        /// Only builds the designer controls. Configuration and controller setup wait for
        /// FormPos_Load, so nothing that needs posConfig or posController works before the form
        /// loads.
        /// </summary>
        public FormPos()
        {
            InitializeComponent();
        }

        #region Form Events

        /// <summary>
        /// The order matters. Configuration must be read before the sequence and public address use
        /// posConfig. The controller must exist before InitializeTransactionTypes, because its
        /// SelectedIndex assignment sets PosController.TransactionType through the change handler.
        /// The mode's menu handler is called directly, so startup takes the same path as picking
        /// the mode from the View menu; an unknown mode falls back to Retail.
        /// </summary>
        private void FormPos_Load(object sender, EventArgs e)
        {
            // Set to null so SwitchPosController finds no previous controller to close.
            posController = null;
            InitializeConfig();
            InitializeSequences(posConfig);
            InitializePublicAddress();

            SetFormText();
            // Execute event that chosen controller is selected
            switch (payClientConfig.ControllerController)
            {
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
                case ControllerType.Flexo:
                    flexoToolStripMenuItem_Click(sender, e);
                    break;
                default:
                    retailToolStripMenuItem_Click(sender, e);
                    break;
            }
            // These run after the controller switch, so they see the chosen mode and a live
            // controller. InitializeTerminals may select a terminal, which copies that terminal's
            // settings into posConfig and reconfigures the controller.
            InitializePaymentContainer();
            InitializePrinters();
            InitializeTerminals();
            InitializeTransactionTypes();
            EnablePaymentFields();

        }

        /// <summary>
        /// Refills the terminal list from TerminalConfig, which hands out names one at a time until
        /// it returns null. The previous selection is kept only if the same index still holds the
        /// same name; otherwise the first terminal is selected. Example: with A, B, C and B
        /// selected, a reload giving A, B keeps index 1, while a reload giving A, C, B picks index
        /// 0. With no terminals the SelectedIndex assignment throws, so at least one terminal must
        /// be configured.
        /// </summary>
        private void InitializeTerminals()
        {
            int selectedIndex = ((cmbTerminals.SelectedIndex != -1) ? cmbTerminals.SelectedIndex : 0);
            string selectedText = cmbTerminals.Text;

            cmbTerminals.Items.Clear();

            string name = payClientConfig.TerminalConfig.GetFirstTerminalName();
            while (name != null)
            {
                cmbTerminals.Items.Add(name);
                name = payClientConfig.TerminalConfig.GetNextTerminalName();
            }
            // Setting SelectedIndex raises cmbTerminals_SelectedIndexChanged when the index
            // changes, and that handler applies the terminal's settings.
            if (cmbTerminals.Items.Count <= selectedIndex || cmbTerminals.Items[selectedIndex].ToString() != selectedText)
                { cmbTerminals.SelectedIndex = 0; }
            else
                { cmbTerminals.SelectedIndex = selectedIndex; }
        }

        /// <summary>
        /// The offered types depend on the mode. Petrol Outdoor gets only PreAuthorisation. Vending
        /// gets Payment and Reservation, plus Validity, CardDetection and CardDetectionAndPayment
        /// when posConfig.Its is set. Every other mode gets every TransactionType name except
        /// PreAuthorisation and CardDetectionAndPayment. Items are enum names so the change handler
        /// can turn the combo text back into a TransactionType.
        /// </summary>
        private void InitializeTransactionTypes()
        {
            cmbTransactionType.Items.Clear();
            if (payClientConfig.ControllerController == ControllerType.PetrolOutdoor)
            {
                cmbTransactionType.Items.Add(Enum.GetName(typeof(TransactionType), TransactionType.PreAuthorisation));
            }
            else if (payClientConfig.ControllerController == ControllerType.Vending)
            {
                cmbTransactionType.Items.Add(Enum.GetName(typeof(TransactionType), TransactionType.Payment));
                cmbTransactionType.Items.Add(Enum.GetName(typeof(TransactionType), TransactionType.Reservation));
                if (posConfig.Its)
                {
                    cmbTransactionType.Items.Add(Enum.GetName(typeof(TransactionType), TransactionType.Validity));
                    cmbTransactionType.Items.Add(Enum.GetName(typeof(TransactionType), TransactionType.CardDetection));
                    cmbTransactionType.Items.Add(Enum.GetName(typeof(TransactionType), TransactionType.CardDetectionAndPayment));
                }
            }
            else
            {
                foreach (string transactionName in Enum.GetNames(typeof(TransactionType)))
                {
                    switch (transactionName)
                    {
                        case "PreAuthorisation":
                        case "CardDetectionAndPayment":
                            break;

                        default:
                            cmbTransactionType.Items.Add(transactionName);
                            break;
                    }
                }
            }

            // Selecting the first item raises cmbTransactionType_SelectedIndexChanged, which
            // pushes the type into the controller. Each list built above has at least one item, so
            // index 0 exists.
            cmbTransactionType.SelectedIndex = 0;
        }

        /// <summary>
        /// Each configuration is looked up in three steps: its own file, then the combined
        /// single-file configuration, then a new default object. When the own file yields nothing,
        /// the result of the later steps is written to the own file, so the next start succeeds at
        /// the first step. Both fields are reassigned on every call, so anything holding the old
        /// objects must be given the new ones, as InitializeForm does.
        /// </summary>
        private void InitializeConfig()
        {
            bool splitConfigFile = false;
            posConfig = (OpiCommConfig)XmlConfig.GetXmlConfig(OpiCommConfig.ConfigFile, typeof(OpiCommConfig));
            payClientConfig = (PayClientConfig)XmlConfig.GetXmlConfig(PayClientConfig.ConfigFile, typeof(PayClientConfig));

            if (posConfig == null)
            {
                posConfig = (OpiCommConfig)XmlConfig.GetXmlConfig(Midaria.OpiCom.SingleFileConfiguration.ConfigFile, typeof(Midaria.OpiCom.SingleFileConfiguration));

                if (posConfig == null)
                {
                    posConfig = new OpiCommConfig();
                }
                XmlConfig.SetXmlConfig(OpiCommConfig.ConfigFile, posConfig, typeof(OpiCommConfig));
            }

            if (payClientConfig == null)
            {
                payClientConfig = (PayClientConfig)XmlConfig.GetXmlConfig(PayClient.Config.SingleFileConfiguration.ConfigFile, typeof(PayClient.Config.SingleFileConfiguration));

                if (payClientConfig != null)
                {
                    splitConfigFile = true;
                    // The combined file is renamed with an Original_ prefix, so the next start no
                    // longer finds it and reads the split file saved just below.
                    File.Move(PayClient.Config.SingleFileConfiguration.ConfigFile, "Original_" + PayClient.Config.SingleFileConfiguration.ConfigFile);
                }
                else
                {
                    payClientConfig = new PayClientConfig();
                }

                XmlConfig.SetXmlConfig(PayClientConfig.ConfigFile, payClientConfig, typeof(PayClientConfig));
            }

            if (splitConfigFile)
            {
                MessageBox.Show(this, string.Format("Configuration file {0} has been split up into 2 files: {1} and {2}\r\nThe file {1} serves as the configuration file for the OPIComm.dll\r\nThe original file has been saved to {3}",
                    PayClient.Config.SingleFileConfiguration.ConfigFile, OpiCommConfig.ConfigFile, PayClientConfig.ConfigFile, "Original_" + PayClient.Config.SingleFileConfiguration.ConfigFile),
                    "Configuration Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Seeds the RequestID sequence from the configured request id; a missing or non-numeric
        /// value such as "abc" starts it at 0. reconciliationToolStripMenuItem_Click later reads
        /// the same sequence by name.
        /// </summary>
        private static void InitializeSequences(OpiCommConfig config)
        {
            int requestId;
            if (!int.TryParse(config.RequestId, out requestId))
            {
                requestId = 0;
            }

            Sequence.Initialize("RequestID", requestId);
        }

        /// <summary>
        /// Host and PortNumber are first blanked, so they stay empty unless public_address.settings
        /// supplies them. Each line is matched by prefix, and everything after its first '='
        /// becomes the value, so "public_port_nr=1234" gives "1234". A matching line with no '='
        /// gives IndexOf -1, so the whole line is taken. Other lines are skipped, later matches
        /// overwrite earlier ones, and a read error is only written to the console.
        /// </summary>
        private void InitializePublicAddress()
        {
            posConfig.Host = "";
            posConfig.PortNumber = "";

            try
            {
                if (File.Exists("public_address.settings"))
                {
                    using (StreamReader sr = new StreamReader("public_address.settings"))
                    {
                        String line;

                        while ((line = sr.ReadLine()) != null)
                        {
                            // Each prefix is cut at its own length, capped at the line length. A
                            // short line such as "abc" is then compared whole instead of making
                            // Substring throw.
                            String ipAddress = line.Substring(0, Math.Min(line.Length, "public_ip_address".Length));
                            String portNr = line.Substring(0, Math.Min(line.Length, "public_port_nr".Length));

                            if ("public_ip_address" == ipAddress)
                            {
                                posConfig.Host = line.Substring(line.IndexOf('=') + 1);
                            }
                            else if ("public_port_nr" == portNr)
                            {
                                posConfig.PortNumber = line.Substring(line.IndexOf('=') + 1);
                            }
                            else
                            {
                                line = "";
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// Builds a new TransactionMetadata on every read from the configured clerk and shift; a
        /// value that does not parse as an integer is not assigned. Example: ClerkId "12" and
        /// ShiftNumber "" give ClerkId 12 and leave ShiftNumber unassigned.
        /// </summary>
        private TransactionMetadata TransMeta
        {
            get
            {
                TransactionMetadata transactionMeta = new TransactionMetadata();
                int clerkId;
                if (int.TryParse(payClientConfig.ClerkId, out clerkId))
                {
                    transactionMeta.ClerkId = clerkId;
                }

                int shiftNumber;
                if (int.TryParse(payClientConfig.ShiftNumber, out shiftNumber))
                {
                    transactionMeta.ShiftNumber = shiftNumber;
                }

                return transactionMeta;
            }
        }

        private void SetFormText()
        {
            Text = string.Format("PayClient - {0} - Mode: {1}", posConfig.WorkstationId, posConfig.ActiveOpiChannelMode);
            if (posConfig.ActiveOpiChannelMode == ChannelMode.Classic)
            {
                Text += string.Format(" ({0}:{1})", posConfig.MIDARIAPosIpAddress, posConfig.MIDARIAPosIpPort);
            }
            else if (posConfig.ActiveOpiChannelMode == ChannelMode.Http)
            {
                Text += string.Format(" ({0})", posConfig.HostHttpEndPoint);
            }
            else if (posConfig.ActiveOpiChannelMode == ChannelMode.ComPort)
            {
                Text += string.Format(" (com://com{0})", posConfig.Comport);
            }
        }

        /// <summary>
        /// The Free button shows only in Http mode. This is rerun after terminal changes because
        /// each terminal carries its own channel mode.
        /// </summary>
        private void InitializePaymentContainer()
        {
            btnFree.Visible = posConfig.ActiveOpiChannelMode == ChannelMode.Http;
        }

        /// <summary>
        /// Rebuilds the printer panes for the selected terminal. Existing printer controls are
        /// first taken off the form, and the form is narrowed by the journal and e-journal widths.
        /// The ticket, journal and e-journal panes are then created as enabled in the terminal's
        /// Printers settings. They are placed left to right with 5 pixels between them, and the
        /// form is widened for the last two. Example: a ticket pane at x 441 and 323 wide puts the
        /// journal at 769.
        /// </summary>
        private void InitializePrinters()
        {
            int ticketPrinterRightBorder = 0;
            int journalPrinterRightBorder = 0;
            List<Control> filteredControlList = new List<Control>();
            // Matches are gathered into a list before removal, because removing from Controls
            // while the foreach enumerates it would disturb the loop.
            foreach (Control con in Controls)
            {
                if (
                con is JournalPrinter
                ||
                con is EJournal
                ||
                con is TicketPrinter)
                {
                    filteredControlList.Add(con);
                }
            }
            foreach (Control con in filteredControlList)
            {
                Controls.Remove(con);
                // The ticket printer's slot is part of the designed window; only the journal and
                // e-journal widths are added to it below, so only theirs are taken off.
                if (con.GetType() != typeof(TicketPrinter))
                {
                    Width -= con.Width;
                }
            }

            // Inside the object initializer the ticketPrinter field still refers to the previous
            // pane, so the new pane takes over its location and height. The journal and e-journal
            // below read the same field for their top and height even when no new ticket pane was
            // made; in that case ticketPrinterRightBorder stays 0 and the next pane starts at x 0.
            if (payClientConfig.TerminalConfig.GetSelectedTerminal().Printers.TicketPrinter)
            {
                ticketPrinter = new TicketPrinter(payClientConfig)
                {
                    Location = new Point(ticketPrinter.Location.X, ticketPrinter.Location.Y),
                    Height = ticketPrinter.Height,
                };

                Controls.Add(ticketPrinter);
                ticketPrinterRightBorder = ticketPrinter.Location.X + ticketPrinter.Size.Width + 5;
            }

            if (payClientConfig.TerminalConfig.GetSelectedTerminal().Printers.JournalPrinter)
            {
                journalPrinter = new JournalPrinter(payClientConfig)
                {
                    Location = new Point(ticketPrinterRightBorder, ticketPrinter.Location.Y),
                    Height = ticketPrinter.Height,
                };
                Controls.Add(journalPrinter);

                journalPrinterRightBorder = journalPrinter.Location.X + journalPrinter.Size.Width + 5;
                Width += journalPrinter.Width;
            }

            if (payClientConfig.TerminalConfig.GetSelectedTerminal().Printers.EJournal)
            {
                // With no journal pane, the e-journal takes the slot to the right of the ticket
                // pane.
                if (journalPrinterRightBorder == 0)
                    journalPrinterRightBorder = ticketPrinterRightBorder;

                eJournal = new EJournal(payClientConfig)
                {
                    Location = new Point(journalPrinterRightBorder, ticketPrinter.Location.Y),
                    Height = ticketPrinter.Height,
                };

                Controls.Add(eJournal);
                Width += eJournal.Width;
            }

            Width += 15;

            // The HTTP response box applies only to Http mode; DisplayHttpResponse fills it.
            groupBoxHttpResponse.Visible = (posConfig.ActiveOpiChannelMode == ChannelMode.Http);
        }
        #endregion

        #region Implementation of the OpiHost Interface

        /// <summary>
        /// May be called from another thread; Invoke runs it on the UI thread and returns the form.
        /// A clear call only forgets the current window, so the next call opens a new one.
        /// Otherwise the window is opened once and this form hidden. A non-null request is wrapped
        /// in OpiMessageArgs and passed to the window's OpiMessagesReceived handler.
        /// </summary>
        public FormTransparent Transparent(bool clear, DeviceRequest request)
        {
            if (InvokeRequired)
            {
                formTransparent = (FormTransparent)Invoke(new DelegateTransparentForm(Transparent), new object[] { clear, request });
                return formTransparent;
            }

            if (clear)
            {
                formTransparent = null;
                return null;
            }

            if (formTransparent == null)
            {
                formTransparent = new FormTransparent(this, posConfig);
                formTransparent.Show();
                Hide();
            }

            if (request != null)
            {
                OpiMessageArgs args = new OpiMessageArgs { Message = (OpiHeader)request };
                formTransparent.OpiMessagesReceived(null, args);
            }
            return formTransparent;
        }

        /// <summary>
        /// Builds a FormRequestInput from the lines, centers it over this form and shows it
        /// modeless, so the caller continues at once. Example: this form at Left 100 with Width 800
        /// and an input form 300 wide gives a left edge of 100 + 400 - 150 = 350.
        /// </summary>
        public void DisplayFormRequestInputMenu(List<string> messageList)
        {
            if (InvokeRequired)
            {
                Invoke(new DelegateDisplayFormRequestInput(DisplayFormRequestInputMenu), new object[] { messageList });
                return;
            }

            FormRequestInput inputForm = new FormRequestInput(messageList);
            Point location = new Point(Left + (Width / 2), Top + (Height / 2));
            location.Offset((inputForm.Width / 2) * -1, (inputForm.Height / 2) * -1);
            inputForm.Location = location;
            inputForm.Show(this);
        }

        /// <summary>
        /// Shows the prepared menu modally. Because Invoke blocks, a caller on another thread waits
        /// here until the dialog closes.
        /// </summary>
        public void DisplayFormRequestInputMenu(FormDeviceInputMenu inputForm)
        {
            if (InvokeRequired)
            {
                Invoke(new DelegateFormRequestInputMenu(DisplayFormRequestInputMenu), new object[] { inputForm });
                return;
            }

            inputForm.ShowDialog(this);
        }

        /// <summary>
        /// Same pattern as the menu overload: the form is modal, so a caller on another thread is
        /// held in Invoke until the dialog closes.
        /// </summary>
        public void DisplayFormRequestInputSimple(FormDeviceInputSimple inputForm)
        {
            if (InvokeRequired)
            {
                Invoke(new DelegateDisplayFormRequestSimple(DisplayFormRequestInputSimple), new object[] { inputForm });
                return;
            }

            inputForm.ShowDialog(this);
        }

        #endregion

        #region File menu implementation
        /// <summary>
        /// Application.Exit closes every open form of the application, including a transparent
        /// window.
        /// </summary>
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }
        #endregion

        #region View menu implementation

        private void configToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormConfig formConfig = new FormConfig(posConfig, payClientConfig);
            formConfig.ShowDialog(this);
            formConfig.Dispose();
            // The dialog edits the live configuration; re-reading the files after OK or Cancel
            // leaves the window with what is saved.
            InitializeForm();
        }

        /// <summary>
        /// Rebuilds the window after the configuration dialog. InitializeConfig gives posConfig and
        /// payClientConfig new references, so the controller has to receive them again through
        /// SetConfiguration. Without a controller, the saved mode is switched to. With one, the
        /// existing controller is kept and only its user control is refreshed. The remaining calls
        /// repeat the tail of FormPos_Load.
        /// </summary>
        private void InitializeForm()
        {
            InitializeConfig();
            // if null no controller has been selected: just switch to the correct controller
            if (posController == null)
            {
                SwitchPosController(payClientConfig.ControllerController);
            }
            else
            {
                PosController.RefreshUserControl(payClientConfig);
            }

            if (posController != null)
            {
                posController.SetConfiguration(posConfig, payClientConfig);
            }
            InitializePaymentContainer();
            InitializePrinters();
            InitializeTerminals();
            InitializeTransactionTypes();
            SetFormText();
            EnablePaymentFields();
        }

        private void sessionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormSession formSession = FormSession.Instance;
            // always tell the current session from where to redisplay
            Session.messageDelegate = formSession.RedisplayMessages;
            formSession.Show();
            formSession.BringToFront();
        }
        #endregion

        #region Functions to clear and display some fields in the formulier
        /// <summary>
        /// Appends text to the cashier display. Null or empty text clears the display instead,
        /// which is how the display timer and ProcessDeviceRequestCashierDisplay wipe it before new
        /// lines.
        /// </summary>
        public void AddDisplayText(string text)
        {
            if (InvokeRequired)
            {
                Invoke(new DelegateDisplayText(AddDisplayText), new object[] { text });
                return;
            }
            if (string.IsNullOrEmpty(text))
            {
                rtbCashierDisplay.Clear();
                return;
            }

            rtbCashierDisplay.AppendText(text);
        }

        /// <summary>
        /// With true it also blanks the status box and cashier display. With false, as Clear,
        /// Repeat, Reprint and Free use it, those stay and only the printer panes, controller state
        /// and HTTP response box are reset. Journal and e-journal panes may be null and are
        /// checked; ticketPrinter is always set, and posController must be.
        /// </summary>
        public void ClearText(bool clearStatusAndCashierDisplay)
        {
            if (InvokeRequired)
            {
                Invoke(new DelegateClearText(ClearText), new object[] { clearStatusAndCashierDisplay });
                return;
            }
            if (clearStatusAndCashierDisplay)
            {
                txtStatus.Clear();
                // Color.Empty drops the color set by DisplayCardServiceResponse and restores the
                // inherited one.
                txtStatus.BackColor = Color.Empty;
                rtbCashierDisplay.Clear();
            }
            ticketPrinter.Clear();
            if (journalPrinter != null)
                journalPrinter.Clear();
            if (eJournal != null)
                eJournal.Clear();
            posController.Clear();

            DisplayHttpResponse(null);
        }

        /// <summary>
        /// Shows a card service result colored by exact text only. "success" in lower case or with
        /// extra spaces falls to the red default, as does any unlisted result. Null or empty text
        /// clears the status but keeps the previous color. Both paths re-enable the payment fields,
        /// ending the disabled state set by btnStart_Click.
        /// </summary>
        public void DisplayCardServiceResponse(string text)
        {
            if (InvokeRequired)
            {
                Invoke(new DelegateDisplayText(DisplayCardServiceResponse), new object[] { text });
                return;
            }

            if(String.IsNullOrEmpty(text))
            {
                txtStatus.Text = "";
                EnablePaymentFields();
                return;
            }

            txtStatus.Text = text;            
            switch (text)
            {
                case "Success":
                case "Login Success":
                {
                    txtStatus.BackColor = Color.LimeGreen;
                    break;
                }
                case "AbortRequest: Success":
                {
                    txtStatus.BackColor = Color.LightGreen;
                    break;
                }
                case "AbortRequest: Failure":
                {
                    txtStatus.BackColor = Color.LightSalmon;
                    break;
                }
                default:
                {
                    txtStatus.BackColor = Color.IndianRed;
                    break;
                }
            }
            
            EnablePaymentFields();
        }

        /// <summary>
        /// The lambda captures httpResult, so the same call runs again on the UI thread. Null
        /// blanks all four labels, as ClearText uses it. Otherwise the status code is shown as a
        /// number in invariant culture, for example 404 for NotFound, beside the description and
        /// the body's result code and message.
        /// </summary>
        public void DisplayHttpResponse(HttpResult httpResult)
        {
            MethodInvoker methodInvoker = null;
            if (InvokeRequired)
            {
                if (methodInvoker == null)
                    methodInvoker = new MethodInvoker(() => DisplayHttpResponse(httpResult));
                Invoke(methodInvoker);
                return;
            }

            if (httpResult != null)
            {
                lblHttpResponseStatusCode.Text = ((int)httpResult.HttpStatusCode).ToString(CultureInfo.InvariantCulture);
                lblHttpResponseStatusDescription.Text = httpResult.HttpStatusDescription;
                lblHttpResponseBodyCode.Text = httpResult.ResultCode;
                lblHttpResponseBodyMessage.Text = httpResult.ResultMessage;
            }
            else
            {
                lblHttpResponseStatusCode.Text = null;
                lblHttpResponseStatusDescription.Text = null;
                lblHttpResponseBodyCode.Text = null;
                lblHttpResponseBodyMessage.Text = null;
            }
        }

        #endregion
        #region From btnStart Click
        /// <summary>
        /// Opens a new transparent window on every click and hides this form, unlike Transparent,
        /// which reuses an existing window.
        /// </summary>
        private void transparentToolStripMenuItem_Click(object sender, EventArgs e)
        {
            formTransparent = new FormTransparent(this, posConfig);
            formTransparent.Show();
            Hide();
        }

        /// <summary>
        /// The fields stay disabled while the transaction runs and are re-enabled by
        /// DisplayCardServiceResponse. They are re-enabled here at once only when StartTransaction
        /// returns false.
        /// </summary>
        private void btnStart_Click(object sender, EventArgs e)
        {

            ClearText(true);
            SetTransactionFlappers(false, false, false);

            string currency;
            decimal amount;
            GetCurrencyAndAmount(out currency, out amount);

            DisablePaymentFields();
            if (!PosController.StartTransaction(currency, amount))
            {
                EnablePaymentFields();
            }
        }
        #endregion

        /// <summary>
        /// Parses the amount box into a currency code and a decimal. The regex takes an optional
        /// non-space prefix as the currency and the first run of digits and separators as the
        /// amount. "€ 12,50" gives currency "€" and amount "12,50", while "25" leaves the currency
        /// group empty, so the configured currency stays. Text without digits matches nothing and
        /// returns 0 with the configured currency.
        /// </summary>
        public void GetCurrencyAndAmount(out string currency, out decimal amount)
        {
            string text = txtAmount.Text.Trim();
            currency = payClientConfig.Currency.ToUpper();
            amount = 0;

            Match match = Regex.Match(text, @"(?<curr>\S*?)\s*(?<amount>\d+(?:[.,\d]*\d?))");
            if (match.Success)
            {
                if (match.Groups["curr"].Value != null && match.Groups["curr"].Value.Length > 0)
                {
                    currency = match.Groups["curr"].Value;
                }
                // A plain amount such as "1250" has neither separator, so both IndexOf calls give
                // -1. The comparison below is then false, and the string is parsed invariantly as
                // 1250.
                string amountString = match.Groups["amount"].Value;
                // Chooses how to read the separators. If the culture's decimal separator appears
                // after its group separator, or the group separator is absent, the string is
                // parsed in the current culture. Otherwise the culture's decimal separator is
                // dropped, every comma is turned into a dot and the string is parsed invariantly.
                // In nl-NL, "12,50" gives 12.50 through the culture, and "12.50" has no ',' so it
                // falls through to the invariant path and also gives 12.50. In en-US, "1,234.50"
                // gives 1234.50 through the culture.
                if (amountString.IndexOf(CultureInfo.CurrentCulture.NumberFormat.CurrencyDecimalSeparator) >
                    amountString.IndexOf(CultureInfo.CurrentCulture.NumberFormat.CurrencyGroupSeparator))
                {
                    amount = Convert.ToDecimal(amountString);
                }
                else
                {
                    // A culture decimal separator found here comes before a group separator, so the
                    // amount is in the other order and it is a group separator: it is dropped first.
                    // "1.234,50" in en-US gives 1234.50, as "1,234.50" does in nl-NL.
                    amount = Convert.ToDecimal(amountString.Replace(CultureInfo.CurrentCulture.NumberFormat.CurrencyDecimalSeparator, "").Replace(',', '.'), CultureInfo.InvariantCulture);
                }
            }

            // Only the first character decides. A prefix starting with £, $, ¥ or € becomes GBP,
            // USD, JPY or EUR, so "$US" also becomes USD. Any other prefix, such as "chf", is kept
            // and only upper-cased to "CHF". An empty currency is tested as '\0' and left
            // unchanged.
            switch (currency.Length > 0 ? currency[0] : '\0')
            {
                case '£':
                    {
                        currency = "GBP";
                        break;
                    }
                case '$':
                    {
                        currency = "USD";
                        break;
                    }
                case '¥':
                    {
                        currency = "JPY";
                        break;
                    }
                case '€':
                    {
                        currency = "EUR";
                        break;
                    }
            }
            currency = currency.ToUpper();
        }

        /// <summary>
        /// Inverse of GetCurrencyAndAmount: known codes become their symbol, and a null or empty
        /// code uses the configured currency, which shows as € if it is empty too. The amount uses
        /// the culture's N format with group separators. GBP 1234.5 in en-US shows "£ 1,234.50",
        /// which GetCurrencyAndAmount reads back as GBP 1234.50. Unknown codes are shown as they
        /// are, for example "CHF 5.00".
        /// </summary>
        public void SetCurrencyAndAmount(string currency, decimal amount)
        {
            if (InvokeRequired)
            {
                Invoke(new DelegateSetCurrencyAndAmount(SetCurrencyAndAmount), new object[] { currency, amount });
                return;
            }
            if (currency == null || currency == "")
            {
                currency = payClientConfig.Currency.ToUpper();
            }
            switch (currency)
            {
                case "":
                case "EUR":
                    {
                        currency = "€";
                        break;
                    }
                case "GBP":
                    {
                        currency = "£";
                        break;
                    }
                case "USD":
                    {
                        currency = "$";
                        break;
                    }
                case "JPY":
                    {
                        currency = "¥";
                        break;
                    }
            }

            txtAmount.Text = currency + " " + amount.ToString("N", CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// The flags only enable or grey out their labels. Whether the labels appear at all is
        /// decided by SwitchPosController and the mode handlers.
        /// </summary>
        public void SetTransactionFlappers(bool acquirerBatchPending, bool suppressPrintAmount, bool suppressPrintVat)
        {
            if (InvokeRequired)
            {
                Invoke(new DelegateTransactionFlappers(SetTransactionFlappers), new object[] { acquirerBatchPending, suppressPrintAmount, suppressPrintVat });
                return;
            }
            lblAcquirerBatchPending.Enabled = acquirerBatchPending;
            lblSuppressPrintAmount.Enabled = suppressPrintAmount;
            lblSuppressPrintVat.Enabled = suppressPrintVat;
        }

        #region From clearToolStripMenuItem selected
        /// <summary>
        /// Resets the screen without touching the status box or cashier display, empties the
        /// session log, and for Petrol Outdoor calls RemoveTransaction with null. Several Actions
        /// handlers call it before sending, so each of those requests starts with an empty log and
        /// empty printer panes.
        /// </summary>
        private void clearToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ClearText(false);
            SetTransactionFlappers(false, false, false);

            Session.Records.Clear();

            if (PosController is PosControllerPetrolOutdoor)
            {
                PosControllerPetrolOutdoor posControllerPetrolOutdoor = (PosControllerPetrolOutdoor)PosController;
                posControllerPetrolOutdoor.RemoveTransaction(null);
            }
        }
        #endregion

        #region From aboutToolStripMenuItem
        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormAbout formAbout = new FormAbout();
            formAbout.ShowDialog(this);
            formAbout.Dispose();
        }
        #endregion

        #region From petrolOutdoorToolStripMenuItem selected
        /// <summary>
        /// Each mode handler switches the controller and then rebuilds the transaction-type list.
        /// InitializeTransactionTypes must come after the switch because its selection is pushed
        /// into the new controller.
        /// </summary>
        private void petrolOutdoorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SwitchPosController(ControllerType.PetrolOutdoor);
            InitializeTransactionTypes();
        }
        #endregion

        #region From vendingToolStripMenuItem selected click
        /// <summary>
        /// Vending's list depends on posConfig.Its, which the terminal selection sets.
        /// </summary>
        private void vendingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SwitchPosController(ControllerType.Vending);
            InitializeTransactionTypes();
        }
        #endregion

        #region From flexoToolStripMenuItem selected click
        /// <summary>
        /// Flexo has no case in InitializeTransactionTypes, so it gets the general list.
        /// </summary>
        private void flexoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SwitchPosController(ControllerType.Flexo);
            InitializeTransactionTypes();
        }
        #endregion
                               
        #region From petrolIndoorToolStripMenuItem selected
        /// <summary>
        /// SwitchPosController hides all flapper labels; Petrol Indoor shows the group with all
        /// three.
        /// </summary>
        private void petrolIndoorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SwitchPosController(ControllerType.PetrolIndoor);
            lblSuppressPrintVat.Visible = true;
            lblSuppressPrintAmount.Visible = true;
            grpTransactionFlappers.Visible = true;
            InitializeTransactionTypes();
        }
        #endregion

        #region From retailToolStripMenuItem selected
        /// <summary>
        /// Retail shows the group but leaves both suppress-print labels hidden, so only the
        /// acquirer-batch label appears.
        /// </summary>
        private void retailToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SwitchPosController(ControllerType.Retail);
            grpTransactionFlappers.Visible = true;
            InitializeTransactionTypes();
        }
        #endregion

        #region Switch selected pos controller
        /// <summary>
        /// Replaces the controller with one for the given mode. Every mode-specific menu item,
        /// check mark and flapper label is reset first, posConfig is saved, the old controller is
        /// closed and its user control removed from the panel. Each case then only turns on what
        /// its mode uses. If Initialize fails, the latest session record's text, or a generic
        /// message when the log is empty, is shown and the form closes. On success the controller's
        /// user control fills the options panel and the screen is cleared.
        /// </summary>
        private void SwitchPosController(ControllerType controllerType)
        {
            // Only the in-memory mode changes; this method writes posConfig to disk but not
            // payClientConfig.
            payClientConfig.ControllerController = controllerType;
            btnReprint.Enabled = false;
            grpTransactionFlappers.Visible = false;
            lblSuppressPrintVat.Visible = false;
            lblSuppressPrintAmount.Visible = false;
            chipknipToolStripMenuItem.Visible = false;
            eVoucherToolStripMenuItem.Visible = false;
            petrolIndoorToolStripMenuItem1.Visible = false;
            loginLogoffToolStripMenuItem.Visible = false;
            logoffMode3ToolStripMenuItem.Visible = false;
            retailToolStripMenuItem.Checked = false;
            petrolIndoorToolStripMenuItem.Checked = false;
            petrolOutdoorToolStripMenuItem.Checked = false;
            vendingToolStripMenuItem.Checked = false;
            flexoToolStripMenuItem1.Checked = false;

            XmlConfig.SetXmlConfig(OpiCommConfig.ConfigFile, posConfig, typeof(OpiCommConfig));

            if (PosController != null)
            {
                PosController.Close();
            }

            pnlAdditionalTrxOptions.Controls.Clear();

            switch (payClientConfig.ControllerController)
            {
                case ControllerType.Retail:
                    posController = new PosControllerRetail(this, posConfig, payClientConfig);
                    chipknipToolStripMenuItem.Visible = true;
                    eVoucherToolStripMenuItem.Visible = true;
                    retailToolStripMenuItem.Checked = true;
                    txtAmount.ReadOnly = false;
                    btnReprint.Enabled = true;
                    // In Retail the Login/Logoff menu needs posConfig.Its. Petrol Outdoor and
                    // Vending show that menu regardless and check Its only for Logoff Mode 3.
                    if (posConfig.Its)
                    {
                        loginLogoffToolStripMenuItem.Visible = true;
                        logoffMode3ToolStripMenuItem.Visible = true;
                    }

                    SetCurrencyAndAmount(null, 0);
                    break;

                case ControllerType.PetrolIndoor:
                    posController = new PosControllerPetrolIndoor(this, posConfig, payClientConfig);
                    petrolIndoorToolStripMenuItem1.Visible = true;
                    petrolIndoorToolStripMenuItem.Checked = true;
                    btnReprint.Enabled = true;
                    txtAmount.ReadOnly = true;

                    SetCurrencyAndAmount(null, 0);
                    break;

                case ControllerType.PetrolOutdoor:
                    posController = new PosControllerPetrolOutdoor(this, posConfig, payClientConfig);
                    loginLogoffToolStripMenuItem.Visible = true;
                    if (posConfig.Its)
                    {
                        logoffMode3ToolStripMenuItem.Visible = true;
                    }
                    petrolOutdoorToolStripMenuItem.Checked = true;
                    txtAmount.ReadOnly = false;

                    SetCurrencyAndAmount(null, 0);
                    break;

                case ControllerType.Vending:
                    posController = new PosControllerVending(this, posConfig, payClientConfig);
                    chipknipToolStripMenuItem.Visible = true;
                    loginLogoffToolStripMenuItem.Visible = true;
                    if (posConfig.Its)
                    {
                        logoffMode3ToolStripMenuItem.Visible = true;
                    }
                    vendingToolStripMenuItem.Checked = true;
                    btnReprint.Enabled = true;
                    txtAmount.ReadOnly = false;

                    // Vending keeps the typed amount and resets to zero only when the parsed
                    // currency is empty. That happens when the box has no prefix and the
                    // configured currency is also empty.
                    string currency;
                    decimal amount;
                    GetCurrencyAndAmount(out currency, out amount);
                    if (string.IsNullOrEmpty(currency))
                    {
                        SetCurrencyAndAmount(null, 0); //vending default
                    }

                    break;
                // Flexo leaves txtAmount's text as it is and makes the box read-only.
                case ControllerType.Flexo:
                    posController = new PosControllerFlexo(this, posConfig, payClientConfig);
                    flexoToolStripMenuItem1.Checked = true;
                    txtAmount.ReadOnly = true;

                    break;

                default:
                    throw new ArgumentOutOfRangeException("controllers");
            }

            // A failed Initialize closes the form and returns, so the panel is never given the
            // user control of a controller that did not start.
            if (!PosController.Initialize())
            {
                string messageString;
                if (Session.Records.Count > 0)
                {
                    // The text of the latest SessionRecord is shown as the error.
                    messageString = ((SessionRecord)Session.Records[Session.Records.Count - 1]).text;
                }
                else
                {
                    messageString = "Something went wrong...";
                }
                MessageBox.Show(messageString, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Close();
                return;
            }
            PosController.UserControlPos.Dock = DockStyle.Fill;
            pnlAdditionalTrxOptions.Controls.Add(PosController.UserControlPos);

            // Called with null EventArgs; the handler does not use its arguments.
            clearToolStripMenuItem_Click(this, null);

        }
        #endregion

               
        /// <summary>
        /// Turns the selected name back into a TransactionType, ignoring case, and clears any extra
        /// options entered for the previous type. The combo holds only enum names, so Enum.Parse
        /// always finds a match.
        /// </summary>
        private void cmbTransactionType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbTransactionType.SelectedItem != null)
            {
                PosController.TransactionType = (TransactionType)Enum.Parse(typeof(TransactionType), cmbTransactionType.Text, true);
                if (PosController.UserControlPos.AdditionalTransactionOptions != null)
                {
                    PosController.UserControlPos.AdditionalTransactionOptions.Clear();
                }
            }
        }

        private void btnAbort_Click(object sender, EventArgs e)
        {
            PosController.AbortTransaction();
        }

        /// <summary>
        /// ClearText(false) keeps the last status and cashier display while the controller repeats
        /// the transaction; the fields are disabled as for Start.
        /// </summary>
        private void btnRepeat_Click(object sender, EventArgs e)
        {
            ClearText(false);
            DisablePaymentFields();
            PosController.RepeatTransaction();
        }

        /// <summary>
        /// The terminal picker is locked during every transaction, so
        /// cmbTerminals_SelectedIndexChanged cannot rewrite posConfig mid-run. The other fields
        /// stay usable when KeepTrxFieldsEnabled is set. pnlAdditionalTrxOptions is not disabled
        /// here, although EnablePaymentFields enables it.
        /// </summary>
        private void DisablePaymentFields()
        {
            cmbTerminals.Enabled = false;
            if (!payClientConfig.KeepTrxFieldsEnabled)
            {
                cmbTransactionType.Enabled = false;
                txtAmount.Enabled = false;
                btnRepeat.Enabled = false;
                btnStart.Enabled = false;
                btnReprint.Enabled = false;
                lblTerminal.Enabled = false;
                lblAmount.Enabled = false;
                lblTransactionType.Enabled = false;

            }
        }

        private void EnablePaymentFields()
        {
            cmbTerminals.Enabled = true;
            cmbTransactionType.Enabled = true;
            txtAmount.Enabled = true;
            btnRepeat.Enabled = true;
            btnStart.Enabled = true;
            btnReprint.Enabled = true;
            pnlAdditionalTrxOptions.Enabled = true;
            lblTerminal.Enabled = true;
            lblAmount.Enabled = true;
            lblTransactionType.Enabled = true;
        }

        /// <summary>
        /// Unlike Start, the fields are disabled after the request goes to the controller.
        /// </summary>
        private void btnReprint_Click(object sender, EventArgs e)
        {
            ClearText(false);
            PosController.Reprint();
            DisablePaymentFields();
        }

        /// <summary>
        /// Sends the controller's free request without disabling any fields; the button shows only
        /// in Http mode.
        /// </summary>
        private void btnFree_Click(object sender, EventArgs e)
        {
            ClearText(false);
            PosController.SendFreeRequest();
        }

        /// <summary>
        /// Builds a TicketReprint card request tagged "Chipknip" with the current clerk and shift
        /// and sends it. Unlike the offline-send items, it does not clear the screen first.
        /// </summary>
        private void printLast2TransactionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CardServiceRequest req =
                PosController.ProcessMessages.CreateCardServiceRequest(
                    CardRequestType.TicketReprint,
                    null,
                    TransMeta, "Chipknip");

            PosController.ProcessMessages.SendCardServiceRequest(req);
        }

        /// <summary>
        /// Direct and Scheduled differ only in the SendOfflineTransactionsMode passed; both clear
        /// the screen and session log first.
        /// </summary>
        private void sendOfflineTransactionsDirectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            clearToolStripMenuItem_Click(this, EventArgs.Empty);
            PosController.ProcessMessages.SendServiceRequest(ServiceRequestType.SendOfflineTransactions,
                TransMeta, "Chipknip", null, SendOfflineTransactionsMode.Direct);
        }

        private void sendOfflineTransactionsScheduledToolStripMenuItem_Click(object sender, EventArgs e)
        {
            clearToolStripMenuItem_Click(this, EventArgs.Empty);
            PosController.ProcessMessages.SendServiceRequest(ServiceRequestType.SendOfflineTransactions,
                TransMeta, "Chipknip", null, SendOfflineTransactionsMode.Schedule);
        }

        /// <summary>
        /// Sends an OnlineAgent service request tagged "eVoucher" after clearing the screen.
        /// </summary>
        private void eVoucherToolStripMenuItem_Click(object sender, EventArgs e)
        {
            clearToolStripMenuItem_Click(this, EventArgs.Empty);
            PosController.ProcessMessages.SendServiceRequest(ServiceRequestType.OnlineAgent,
                TransMeta, "eVoucher");
        }

        /// <summary>
        /// Check Current Batch and Start New Batch send Reconciliation and
        /// ReconciliationWithClosure, both tagged "Petrol".
        /// </summary>
        private void checkCurrentBatchToolStripMenuItem_Click(object sender, EventArgs e)
        {
            clearToolStripMenuItem_Click(this, EventArgs.Empty);
            PosController.ProcessMessages.SendServiceRequest(ServiceRequestType.Reconciliation, TransMeta, "Petrol");
        }

        private void startNewBatchToolStripMenuItem_Click(object sender, EventArgs e)
        {
            clearToolStripMenuItem_Click(this, EventArgs.Empty);
            PosController.ProcessMessages.SendServiceRequest(ServiceRequestType.ReconciliationWithClosure, TransMeta, "Petrol");
        }

        /// <summary>
        /// Login, logoff and suspend are sent without clearing the screen or session log.
        /// </summary>
        private void loginToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            PosController.ProcessMessages.SendServiceRequest(ServiceRequestType.Login, TransMeta, null);
        }

        /// <summary>
        /// The mode number goes in the named logOffMode argument; the three logoff items send 1, 2
        /// and 3.
        /// </summary>
        private void logoff1ToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            PosController.ProcessMessages.SendServiceRequest(ServiceRequestType.Logoff, TransMeta, null, logOffMode: 1);
        }

        private void logoff2ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PosController.ProcessMessages.SendServiceRequest(ServiceRequestType.Logoff, TransMeta, null, logOffMode: 2);
        }

        private void logoffMode3ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PosController.ProcessMessages.SendServiceRequest(ServiceRequestType.Logoff, TransMeta, null, logOffMode: 3);
        }

        private void suspendToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PosController.ProcessMessages.SendServiceRequest(ServiceRequestType.Suspend, TransMeta, null);
        }

        #region Device Response

        /// <summary>
        /// Lets the user edit a message as UTF-8 text. A ref parameter cannot be captured by a
        /// lambda, so off the UI thread the bytes are cloned into a local. The method is re-entered
        /// through Invoke, and the possibly changed local is copied back. OK replaces the bytes
        /// with the edited text, Ignore empties them and logs the discard, and any other result,
        /// such as Cancel, leaves them unchanged.
        /// </summary>
        public void ShowEditMessage(ref byte[] messageBytes)
        {
            if (InvokeRequired)
            {
                byte[] buBytes = (byte[])messageBytes.Clone();
                Invoke(new MethodInvoker(() => ShowEditMessage(ref buBytes)));
                messageBytes = buBytes;
                return;
            }

            FormEditMessage formEditMessage = new FormEditMessage();
            formEditMessage.MessageText = Encoding.UTF8.GetString(messageBytes);
            DialogResult dialogResult = formEditMessage.ShowDialog(this);
            if (dialogResult == DialogResult.OK)
            {
                messageBytes = Encoding.UTF8.GetBytes(formEditMessage.MessageText);
                return;
            }
            if (dialogResult == DialogResult.Ignore)
            {
                Session.AddText(SessionAction.SessionInfo, "Message discarded.", "Message is discarded in edit form.");
                messageBytes = new byte[0];
            }
        }

        /// <summary>
        /// The timer works one-shot: on its tick it blanks the display and stops itself, so the
        /// text stays for a single interval.
        /// </summary>
        private void timerCashierDisplay_Elapsed(object sender, EventArgs e)
        {
            AddDisplayText("");
            setTimerCashierDisplay(false);
        }

        /// <summary>
        /// Goes through Invoke when called off the UI thread, like the display methods.
        /// </summary>
        private void setTimerCashierDisplay(bool enabled)
        {
            if (InvokeRequired)
            {
                Invoke(new DelegateSetTimerCashierDisplay(setTimerCashierDisplay), new object[] { enabled });
                return;
            }
            timerCashierDisplay.Enabled = enabled;
        }

        #endregion

        #region Processing of the message that should be displayed on the Cashier Display

        /// <summary>
        /// Process a request from the Device (cq. message) to display messages in the Cashier Display
        /// </summary>
        /// <param name="requestOutput"></param>
        public void ProcessDeviceRequestCashierDisplay(DeviceRequestOutput requestOutput, DeviceResponseOutput responseOutput)
        {
            // The display is cleared and any running timer stopped before the new lines are shown,
            // so an earlier timeout cannot blank this message early. Success is reported only when
            // lines are present; without lines an error is logged and OutResult is not set here.
            if (requestOutput.TextLine != null)
            {
                AddDisplayText("");
                setTimerCashierDisplay(false);

                foreach (OutputTextLine textLine in requestOutput.TextLine)
                {
                    // If more than one line carries a timeout, the last one sets the interval.
                    // TimeOut is in seconds, so 5 becomes 5000 ms. A timeout of 0 starts no timer:
                    // the text stays until the next message.
                    if (textLine.TimeOutSpecified && textLine.TimeOut > 0)
                    {
                        timerCashierDisplay.Interval = (textLine.TimeOut * 1000);   // time-out is in seconds
                        setTimerCashierDisplay(true);
                    }
                    AddDisplayText(textLine.Value + "\n");
                }
                responseOutput.OutResult = RequestResultType.Success;
            }
            else
            {
                Session.AddText(SessionAction.SessionError, "Unknown device type received", requestOutput.OutDeviceTarget.ToString());
            }
        }


        #endregion

        private void getMethodsOfPaymentToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PosController.ProcessMessages.SendServiceRequest(ServiceRequestType.GetCardCircuits, TransMeta, null);
        }

        /// <summary>
        /// Shows a vertical scroll bar once the text splits into more than three pieces on '\n'.
        /// Lines arrive with a trailing newline, so three lines "a\nb\nc\n" split into four pieces
        /// and get the bar, while two lines give three pieces and none.
        /// </summary>
        private void rtbCashierDisplay_TextChanged(object sender, EventArgs e)
        {
            if (rtbCashierDisplay.Text != null)
            {
                if (rtbCashierDisplay.Text.Split('\n').Length > 3)
                {
                    rtbCashierDisplay.ScrollBars = RichTextBoxScrollBars.Vertical;
                    return;
                }
            }
            rtbCashierDisplay.ScrollBars = RichTextBoxScrollBars.None;
        }

        /// <summary>
        /// Uses the same Chipknip tag as the other offline-transaction items but does not clear the
        /// screen first.
        /// </summary>
        private void GetOfflineTransactionStatusToolStripMenuItem_Click(object sender, EventArgs e)
        {
            posController.ProcessMessages.SendServiceRequest(ServiceRequestType.GetOfflineTransactionStatus, TransMeta,
                "Chipknip");
        }

        /// <summary>
        /// Asks for an optional date and a shift number in two modal prompts, then builds the
        /// Reconciliation request directly. The shift falls back to the configured ShiftNumber when
        /// the prompt is not Success or is left empty. posConfig.LanguageCode must name a
        /// LanguageCode member, ignoring case, or Enum.Parse throws.
        /// </summary>
        private void reconciliationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OutputTextLineCollection dateTextCollection = new OutputTextLineCollection { new OutputTextLine { Value = "Date (optional):" } };
            DeviceRequestInputCommand deviceRequestDate = new DeviceRequestInputCommand { Value = CommandType.GetChar };
            FormDeviceInputSimple formDeviceInputSimpleRequestDate = new FormDeviceInputSimple(dateTextCollection, deviceRequestDate);
            formDeviceInputSimpleRequestDate.ShowDialog(this);

            OutputTextLineCollection shiftTextCollection = new OutputTextLineCollection { new OutputTextLine { Value = "Shiftnumber:" } };
            DeviceRequestInputCommand deviceRequestShift = new DeviceRequestInputCommand { Value = CommandType.GetChar };
            FormDeviceInputSimple formDeviceInputSimpleRequestShift = new FormDeviceInputSimple(shiftTextCollection, deviceRequestShift);
            formDeviceInputSimpleRequestShift.ShowDialog(this);

            ServiceRequest serviceReconciliation = new ServiceRequest
            {
                RequestType = ServiceRequestType.Reconciliation,
                WorkstationID = posConfig.WorkstationId,
                RequestID = Midaria.OpiCom.Utility.Sequence.Last("RequestID").ToString(),

                POSdata = new ServiceRequestPOSdata
                {
                  LanguageCodeSpecified = true,
                  LanguageCode = (LanguageCode)Enum.Parse(typeof(LanguageCode), posConfig.LanguageCode, true),
                  POSTimeStamp = DateTime.Now,
                  ShiftNumber = formDeviceInputSimpleRequestShift.RequestResult == RequestResultType.Success && !string.IsNullOrEmpty(formDeviceInputSimpleRequestShift.InString) ? formDeviceInputSimpleRequestShift.InString : payClientConfig.ShiftNumber,
                  ClerkID = payClientConfig.ClerkId,
                }
            };

            // TryParse writes straight into the POSdata field. The date counts only when the
            // prompt succeeded and the current culture can parse it; otherwise
            // DateOfShiftSpecified stays false.
            if (formDeviceInputSimpleRequestDate.RequestResult == RequestResultType.Success &&
                DateTime.TryParse(formDeviceInputSimpleRequestDate.InString, out serviceReconciliation.POSdata.DateOfShift))
            serviceReconciliation.POSdata.DateOfShiftSpecified = true;

            // Both prompts are disposed only after their results have been read above.
            formDeviceInputSimpleRequestDate.Dispose();
            formDeviceInputSimpleRequestShift.Dispose();
            posController.ProcessMessages.SendServiceRequest(serviceReconciliation);
        }

        /// <summary>
        /// Sends a CardDetection request with a fixed total of zero EUR, whatever the amount box or
        /// configured currency says.
        /// </summary>
        private void cardDetectionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CardServiceRequest cardDetectRequest =
                posController.ProcessMessages.CreateCardServiceRequest(CardRequestType.CardDetection, null,
                    TransMeta);
            cardDetectRequest.TotalAmount = new OpiTotalAmount
            {
                CurrencyCode = CurrencyCode.EUR,
                CurrencyCodeSpecified = true,
                Value = 0
            };
            posController.ProcessMessages.SendCardServiceRequest(cardDetectRequest);
        }

        private void btnStopRepeat_Click(object sender, EventArgs e)
        {
            PosController.StopRepeatTransaction();
        }

        /// <summary>
        /// Copies the chosen terminal's connection and printer settings into posConfig, saves it,
        /// and refreshes everything that depends on them. Empty combo text falls back to the first
        /// item's name. A blank address or port takes a built-in default, while a non-numeric port
        /// makes Convert.ToInt32 throw. Exactly five header and five footer lines are copied, so
        /// both configurations need at least five entries.
        /// </summary>
        private void cmbTerminals_SelectedIndexChanged(object sender, EventArgs e)
        {
            Terminal terminal = payClientConfig.TerminalConfig.GetConfigFromItemName(((cmbTerminals.Text == "") ? cmbTerminals.Items[0].ToString() : cmbTerminals.Text));
            if (terminal != null)
            {
                posConfig.MIDARIAPosIpAddress = (string.IsNullOrEmpty(terminal.IpAddress) ? "127.0.0.1" : terminal.IpAddress.Trim());
                posConfig.MIDARIAPosIpPort = (string.IsNullOrEmpty(terminal.Port) ? 4100 : Convert.ToInt32(terminal.Port.Trim()));
                posConfig.POSIpPort = (string.IsNullOrEmpty(terminal.DevicePort) ? 4102 : Convert.ToInt32(terminal.DevicePort.Trim()));
                posConfig.ActiveOpiChannelMode = terminal.ChannelMode;
                posConfig.MidariaPosAbortOverCardServiceSocket = terminal.MidariaPosAbortOverCardServiceSocket;
                posConfig.Comport = terminal.Comport;
                posConfig.HostHttpEndPoint = terminal.HostHttpEndPoint;
                posConfig.ModeHttpTerminalId = terminal.ModeHttpTerminalId;
                posConfig.Its = terminal.Its;

                posConfig.JournalPrinter = terminal.Printers.JournalPrinter;
                posConfig.EJournal = terminal.Printers.EJournal;
                posConfig.TicketPrintLocal = terminal.Printers.TicketPrintLocal;
                posConfig.JournalPrintLocal = terminal.Printers.JournalPrintLocal;
                posConfig.TicketPrintLocalHeader = terminal.Printers.TicketPrintLocalHeader;
                posConfig.TicketPrintLocalFooter = terminal.Printers.TicketPrintLocalFooter;
                for ( int iLoop=0; iLoop<5; iLoop++ )
                {
                    posConfig.TicketPrintLocalHeaderLines[iLoop].TextLine = terminal.Printers.TicketPrintLocalHeaderLines[iLoop].TextLine;
                    posConfig.TicketPrintLocalHeaderLines[iLoop].Width = terminal.Printers.TicketPrintLocalHeaderLines[iLoop].Width;
                    posConfig.TicketPrintLocalHeaderLines[iLoop].Height = terminal.Printers.TicketPrintLocalHeaderLines[iLoop].Height;
                    posConfig.TicketPrintLocalFooterLines[iLoop].TextLine = terminal.Printers.TicketPrintLocalFooterLines[iLoop].TextLine;
                    posConfig.TicketPrintLocalFooterLines[iLoop].Width = terminal.Printers.TicketPrintLocalFooterLines[iLoop].Width;
                    posConfig.TicketPrintLocalFooterLines[iLoop].Height = terminal.Printers.TicketPrintLocalFooterLines[iLoop].Height;
                }


                XmlConfig.SetXmlConfig(OpiCommConfig.ConfigFile, posConfig, typeof(OpiCommConfig));

                SetFormText();
                // The Free button follows the terminal's channel mode, as the HTTP response box does.
                InitializePaymentContainer();
                InitializePrinters();
                InitializeTransactionTypes();
                // The controller receives the updated settings after the window has been rebuilt
                // for them.
                PosController.SetConfiguration(this.posConfig, this.payClientConfig);
                // Quick IP change applies only to Classic mode, the only mode whose title shows
                // the terminal's address.
                btnQuickChangeTerminalIp.Enabled = (terminal.ChannelMode == ChannelMode.Classic);
            }
        }
        
        /// <summary>
        /// Remembers the selected terminal's address, lets the dialog edit it, and reapplies the
        /// terminal only if the address changed; reapplying saves posConfig and refreshes the
        /// window.
        /// </summary>
        private void btnQuickChangeTerminalIp_Click(object sender, EventArgs e)
        {
            var ipAddress = payClientConfig.TerminalConfig.Terminals[payClientConfig.TerminalConfig.SelectedTerminal].IpAddress;
            new FormQuickChangeTerminalIP(payClientConfig).ShowDialog();
            if(ipAddress != payClientConfig.TerminalConfig.Terminals[payClientConfig.TerminalConfig.SelectedTerminal].IpAddress)
                cmbTerminals_SelectedIndexChanged(this, e);
        }

        /// <summary>
        /// Disposes the designer container, which owns timerCashierDisplay, before the base form
        /// cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer layout: creates the controls and wires the click, change and timer handlers.
        /// The designer ticketPrinter is placed at 441,124, 323 by 538, and InitializePrinters
        /// copies its location and height to each printer pane. timerCashierDisplay gets only its
        /// Tick handler here; its interval is set per message.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormPos));
            mainMenu = new MenuStrip();
            fileToolStripMenuItem = new ToolStripMenuItem();
            exitToolStripMenuItem = new ToolStripMenuItem();
            editToolStripMenuItem = new ToolStripMenuItem();
            clearToolStripMenuItem = new ToolStripMenuItem();
            viewToolStripMenuItem = new ToolStripMenuItem();
            retailToolStripMenuItem = new ToolStripMenuItem();
            petrolIndoorToolStripMenuItem = new ToolStripMenuItem();
            petrolOutdoorToolStripMenuItem = new ToolStripMenuItem();
            vendingToolStripMenuItem = new ToolStripMenuItem();
            transparentToolStripMenuItem = new ToolStripMenuItem();
            flexoToolStripMenuItem1 = new ToolStripMenuItem();
            toolStripSeparator1 = new ToolStripSeparator();
            sessionToolStripMenuItem = new ToolStripMenuItem();
            configToolStripMenuItem = new ToolStripMenuItem();
            actionsToolStripMenuItem = new ToolStripMenuItem();
            loginLogoffToolStripMenuItem = new ToolStripMenuItem();
            loginToolStripMenuItem = new ToolStripMenuItem();
            logoffMode1ToolStripMenuItem = new ToolStripMenuItem();
            logoffMode2ToolStripMenuItem = new ToolStripMenuItem();
            logoffMode3ToolStripMenuItem = new ToolStripMenuItem();
            petrolIndoorToolStripMenuItem1 = new ToolStripMenuItem();
            checkCurrentBatchToolStripMenuItem = new ToolStripMenuItem();
            startNewBatchToolStripMenuItem = new ToolStripMenuItem();
            chipknipToolStripMenuItem = new ToolStripMenuItem();
            printLast2TransactionsToolStripMenuItem = new ToolStripMenuItem();
            sendOfflineTransactionsDirectToolStripMenuItem = new ToolStripMenuItem();
            sendOfflineTransactionsScheduledToolStripMenuItem = new ToolStripMenuItem();
            GetOfflineTransactionStatusToolStripMenuItem = new ToolStripMenuItem();
            eVoucherToolStripMenuItem = new ToolStripMenuItem();
            flexoToolStripMenuItem = new ToolStripMenuItem();
            reconciliationToolStripMenuItem = new ToolStripMenuItem();
            getMethodsOfPaymentToolStripMenuItem = new ToolStripMenuItem();
            cardDetectionToolStripMenuItem = new ToolStripMenuItem();
            suspendToolStripMenuItem = new ToolStripMenuItem();
            helpToolStripMenuItem = new ToolStripMenuItem();
            aboutToolStripMenuItem = new ToolStripMenuItem();
            groupBoxCashierDisplay = new GroupBox();
            rtbCashierDisplay = new RichTextBox();
            groupBoxPayment = new GroupBox();
            cmbTerminals = new ComboBox();
            lblTerminal = new Label();
            btnStopRepeat = new Button();
            btnFree = new Button();
            btnStart = new Button();
            lblTransactionType = new Label();
            lblAmount = new Label();
            txtAmount = new TextBox();
            cmbTransactionType = new ComboBox();
            btnAbort = new Button();
            btnRepeat = new Button();
            btnReprint = new Button();
            pnlAdditionalTrxOptions = new Panel();
            labelStatus = new Label();
            txtStatus = new TextBox();
            lblAcquirerBatchPending = new Label();
            lblSuppressPrintVat = new Label();
            lblSuppressPrintAmount = new Label();
            grpTransactionFlappers = new GroupBox();
            timerCashierDisplay = new System.Windows.Forms.Timer(components);
            groupBoxHttpResponse = new GroupBox();
            lblHttpResponseBodyMessage = new Label();
            lblHttpResponseStatusDescription = new Label();
            lblHttpResponseBodyCode = new Label();
            lblHttpResponseStatusCode = new Label();
            label2 = new Label();
            label1 = new Label();
            btnQuickChangeTerminalIp = new Button();
            ticketPrinter = new TicketPrinter();
            mainMenu.SuspendLayout();
            groupBoxCashierDisplay.SuspendLayout();
            groupBoxPayment.SuspendLayout();
            grpTransactionFlappers.SuspendLayout();
            groupBoxHttpResponse.SuspendLayout();
            SuspendLayout();
            // 
            // mainMenu
            // 
            mainMenu.BackColor = SystemColors.Control;
            mainMenu.Items.AddRange(new ToolStripItem[] {
                fileToolStripMenuItem,
                editToolStripMenuItem,
                viewToolStripMenuItem,
                actionsToolStripMenuItem,
                helpToolStripMenuItem});
            mainMenu.Location = new Point(0, 0);
            mainMenu.Name = "mainMenu";
            mainMenu.Size = new Size(1106, 24);
            mainMenu.TabIndex = 3;
            mainMenu.Text = "mainMenu";
            // 
            // fileToolStripMenuItem
            // 
            fileToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                exitToolStripMenuItem});
            fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            fileToolStripMenuItem.Size = new Size(37, 20);
            fileToolStripMenuItem.Text = "&File";
            // 
            // exitToolStripMenuItem
            // 
            exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            exitToolStripMenuItem.ShortcutKeys = Keys.Alt | Keys.F4;
            exitToolStripMenuItem.ShowShortcutKeys = false;
            exitToolStripMenuItem.Size = new Size(85, 22);
            exitToolStripMenuItem.Text = "&Exit";
            exitToolStripMenuItem.Click += new EventHandler(exitToolStripMenuItem_Click);
            // 
            // editToolStripMenuItem
            // 
            editToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                clearToolStripMenuItem});
            editToolStripMenuItem.Name = "editToolStripMenuItem";
            editToolStripMenuItem.Size = new Size(39, 20);
            editToolStripMenuItem.Text = "&Edit";
            // 
            // clearToolStripMenuItem
            // 
            clearToolStripMenuItem.Name = "clearToolStripMenuItem";
            clearToolStripMenuItem.ShortcutKeys = Keys.Shift | Keys.Delete;
            clearToolStripMenuItem.ShowShortcutKeys = false;
            clearToolStripMenuItem.Size = new Size(94, 22);
            clearToolStripMenuItem.Text = "&Clear";
            clearToolStripMenuItem.Click += new EventHandler(clearToolStripMenuItem_Click);
            // 
            // viewToolStripMenuItem
            // 
            viewToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                retailToolStripMenuItem,
                petrolIndoorToolStripMenuItem,
                petrolOutdoorToolStripMenuItem,
                vendingToolStripMenuItem,
                transparentToolStripMenuItem,
                flexoToolStripMenuItem1,
                toolStripSeparator1,
                sessionToolStripMenuItem,
                configToolStripMenuItem});
            viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            viewToolStripMenuItem.Size = new Size(44, 20);
            viewToolStripMenuItem.Text = "&View";
            // 
            // retailToolStripMenuItem
            // 
            retailToolStripMenuItem.Name = "retailToolStripMenuItem";
            retailToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.D1;
            retailToolStripMenuItem.Size = new Size(193, 22);
            retailToolStripMenuItem.Text = "&Retail";
            retailToolStripMenuItem.Click += new EventHandler(retailToolStripMenuItem_Click);
            // 
            // petrolIndoorToolStripMenuItem
            // 
            petrolIndoorToolStripMenuItem.Name = "petrolIndoorToolStripMenuItem";
            petrolIndoorToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.D2;
            petrolIndoorToolStripMenuItem.Size = new Size(193, 22);
            petrolIndoorToolStripMenuItem.Text = "Petrol &Indoor";
            petrolIndoorToolStripMenuItem.Click += new EventHandler(petrolIndoorToolStripMenuItem_Click);
            // 
            // petrolOutdoorToolStripMenuItem
            // 
            petrolOutdoorToolStripMenuItem.Name = "petrolOutdoorToolStripMenuItem";
            petrolOutdoorToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.D3;
            petrolOutdoorToolStripMenuItem.Size = new Size(193, 22);
            petrolOutdoorToolStripMenuItem.Text = "Petrol &Outdoor";
            petrolOutdoorToolStripMenuItem.Click += new EventHandler(petrolOutdoorToolStripMenuItem_Click);
            // 
            // vendingToolStripMenuItem
            // 
            vendingToolStripMenuItem.Name = "vendingToolStripMenuItem";
            vendingToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.D4;
            vendingToolStripMenuItem.Size = new Size(193, 22);
            vendingToolStripMenuItem.Text = "&Vending";
            vendingToolStripMenuItem.Click += new EventHandler(vendingToolStripMenuItem_Click);
            // 
            // transparentToolStripMenuItem
            // 
            transparentToolStripMenuItem.Name = "transparentToolStripMenuItem";
            transparentToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.D5;
            transparentToolStripMenuItem.Size = new Size(193, 22);
            transparentToolStripMenuItem.Text = "&Transparent";
            transparentToolStripMenuItem.Click += new EventHandler(transparentToolStripMenuItem_Click);
            // 
            // flexoToolStripMenuItem1
            // 
            flexoToolStripMenuItem1.Name = "flexoToolStripMenuItem1";
            flexoToolStripMenuItem1.ShortcutKeys = Keys.Control | Keys.D6;
            flexoToolStripMenuItem1.Size = new Size(193, 22);
            flexoToolStripMenuItem1.Text = "Flexo";
            flexoToolStripMenuItem1.Click += new EventHandler(flexoToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new Size(190, 6);
            // 
            // sessionToolStripMenuItem
            // 
            sessionToolStripMenuItem.Name = "sessionToolStripMenuItem";
            sessionToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.Alt | Keys.S;
            sessionToolStripMenuItem.ShowShortcutKeys = false;
            sessionToolStripMenuItem.Size = new Size(193, 22);
            sessionToolStripMenuItem.Text = "&Session";
            sessionToolStripMenuItem.Click += new EventHandler(sessionToolStripMenuItem_Click);
            // 
            // configToolStripMenuItem
            // 
            configToolStripMenuItem.Name = "configToolStripMenuItem";
            configToolStripMenuItem.Size = new Size(193, 22);
            configToolStripMenuItem.Text = "&Config";
            configToolStripMenuItem.Click += new EventHandler(configToolStripMenuItem_Click);
            // 
            // actionsToolStripMenuItem
            // 
            actionsToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                loginLogoffToolStripMenuItem,
                petrolIndoorToolStripMenuItem1,
                chipknipToolStripMenuItem,
                eVoucherToolStripMenuItem,
                flexoToolStripMenuItem,
                reconciliationToolStripMenuItem,
                getMethodsOfPaymentToolStripMenuItem,
                cardDetectionToolStripMenuItem,
                suspendToolStripMenuItem});
            actionsToolStripMenuItem.Name = "actionsToolStripMenuItem";
            actionsToolStripMenuItem.Size = new Size(59, 20);
            actionsToolStripMenuItem.Text = "&Actions";
            // 
            // loginLogoffToolStripMenuItem
            // 
            loginLogoffToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                loginToolStripMenuItem,
                logoffMode1ToolStripMenuItem,
                logoffMode2ToolStripMenuItem,
                logoffMode3ToolStripMenuItem});
            loginLogoffToolStripMenuItem.Name = "loginLogoffToolStripMenuItem";
            loginLogoffToolStripMenuItem.Size = new Size(206, 22);
            loginLogoffToolStripMenuItem.Text = "&Login/Logoff";
            // 
            // loginToolStripMenuItem
            // 
            loginToolStripMenuItem.Name = "loginToolStripMenuItem";
            loginToolStripMenuItem.Size = new Size(256, 22);
            loginToolStripMenuItem.Text = "Log&in";
            loginToolStripMenuItem.Click += new EventHandler(loginToolStripMenuItem1_Click);
            // 
            // logoffMode1ToolStripMenuItem
            // 
            logoffMode1ToolStripMenuItem.Name = "logoffMode1ToolStripMenuItem";
            logoffMode1ToolStripMenuItem.Size = new Size(256, 22);
            logoffMode1ToolStripMenuItem.Text = "Logoff Mode &1 (TRY LATER)";
            logoffMode1ToolStripMenuItem.Click += new EventHandler(logoff1ToolStripMenuItem1_Click);
            // 
            // logoffMode2ToolStripMenuItem
            // 
            logoffMode2ToolStripMenuItem.Name = "logoffMode2ToolStripMenuItem";
            logoffMode2ToolStripMenuItem.Size = new Size(256, 22);
            logoffMode2ToolStripMenuItem.Text = "Logoff Mode &2 (PAY DIFFERENTLY)";
            logoffMode2ToolStripMenuItem.Click += new EventHandler(logoff2ToolStripMenuItem_Click);
            // 
            // logoffMode3ToolStripMenuItem
            // 
            logoffMode3ToolStripMenuItem.Name = "logoffMode3ToolStripMenuItem";
            logoffMode3ToolStripMenuItem.Size = new Size(256, 22);
            logoffMode3ToolStripMenuItem.Text = "Logoff Mode &3 (DEACTIVATED)";
            logoffMode3ToolStripMenuItem.Click += new EventHandler(logoffMode3ToolStripMenuItem_Click);
            // 
            // petrolIndoorToolStripMenuItem1
            // 
            petrolIndoorToolStripMenuItem1.DropDownItems.AddRange(new ToolStripItem[] {
                checkCurrentBatchToolStripMenuItem,
                startNewBatchToolStripMenuItem});
            petrolIndoorToolStripMenuItem1.Name = "petrolIndoorToolStripMenuItem1";
            petrolIndoorToolStripMenuItem1.Size = new Size(206, 22);
            petrolIndoorToolStripMenuItem1.Text = "Petrol &Indoor";
            // 
            // checkCurrentBatchToolStripMenuItem
            // 
            checkCurrentBatchToolStripMenuItem.Name = "checkCurrentBatchToolStripMenuItem";
            checkCurrentBatchToolStripMenuItem.Size = new Size(183, 22);
            checkCurrentBatchToolStripMenuItem.Text = "&Check Current Batch";
            checkCurrentBatchToolStripMenuItem.Click += new EventHandler(checkCurrentBatchToolStripMenuItem_Click);
            // 
            // startNewBatchToolStripMenuItem
            // 
            startNewBatchToolStripMenuItem.Name = "startNewBatchToolStripMenuItem";
            startNewBatchToolStripMenuItem.Size = new Size(183, 22);
            startNewBatchToolStripMenuItem.Text = "&Start new Batch";
            startNewBatchToolStripMenuItem.Click += new EventHandler(startNewBatchToolStripMenuItem_Click);
            // 
            // chipknipToolStripMenuItem
            // 
            chipknipToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                printLast2TransactionsToolStripMenuItem,
                sendOfflineTransactionsDirectToolStripMenuItem,
                sendOfflineTransactionsScheduledToolStripMenuItem,
                GetOfflineTransactionStatusToolStripMenuItem});
            chipknipToolStripMenuItem.Name = "chipknipToolStripMenuItem";
            chipknipToolStripMenuItem.Size = new Size(206, 22);
            chipknipToolStripMenuItem.Text = "&Chipknip";
            // 
            // printLast2TransactionsToolStripMenuItem
            // 
            printLast2TransactionsToolStripMenuItem.Name = "printLast2TransactionsToolStripMenuItem";
            printLast2TransactionsToolStripMenuItem.Size = new Size(266, 22);
            printLast2TransactionsToolStripMenuItem.Text = "&Print Last 2 Transactions";
            printLast2TransactionsToolStripMenuItem.Click += new EventHandler(printLast2TransactionsToolStripMenuItem_Click);
            // 
            // sendOfflineTransactionsDirectToolStripMenuItem
            // 
            sendOfflineTransactionsDirectToolStripMenuItem.Name = "sendOfflineTransactionsDirectToolStripMenuItem";
            sendOfflineTransactionsDirectToolStripMenuItem.Size = new Size(266, 22);
            sendOfflineTransactionsDirectToolStripMenuItem.Text = "Send Offline Transactions &Direct";
            sendOfflineTransactionsDirectToolStripMenuItem.Click += new EventHandler(sendOfflineTransactionsDirectToolStripMenuItem_Click);
            // 
            // sendOfflineTransactionsScheduledToolStripMenuItem
            // 
            sendOfflineTransactionsScheduledToolStripMenuItem.Name = "sendOfflineTransactionsScheduledToolStripMenuItem";
            sendOfflineTransactionsScheduledToolStripMenuItem.Size = new Size(266, 22);
            sendOfflineTransactionsScheduledToolStripMenuItem.Text = "Send Offline Transactions &Scheduled";
            sendOfflineTransactionsScheduledToolStripMenuItem.Click += new EventHandler(sendOfflineTransactionsScheduledToolStripMenuItem_Click);
            // 
            // GetOfflineTransactionStatusToolStripMenuItem
            // 
            GetOfflineTransactionStatusToolStripMenuItem.Name = "GetOfflineTransactionStatusToolStripMenuItem";
            GetOfflineTransactionStatusToolStripMenuItem.Size = new Size(266, 22);
            GetOfflineTransactionStatusToolStripMenuItem.Text = "&Get Offline Transaction Status";
            GetOfflineTransactionStatusToolStripMenuItem.Click += new EventHandler(GetOfflineTransactionStatusToolStripMenuItem_Click);
            // 
            // eVoucherToolStripMenuItem
            // 
            eVoucherToolStripMenuItem.Name = "eVoucherToolStripMenuItem";
            eVoucherToolStripMenuItem.Size = new Size(206, 22);
            eVoucherToolStripMenuItem.Text = "&eVoucher";
            eVoucherToolStripMenuItem.Click += new EventHandler(eVoucherToolStripMenuItem_Click);
            // 
            // flexoToolStripMenuItem
            // 
            flexoToolStripMenuItem.Name = "flexoToolStripMenuItem";
            flexoToolStripMenuItem.Size = new Size(206, 22);
            flexoToolStripMenuItem.Text = "&Flexo";
            flexoToolStripMenuItem.Click += new EventHandler(flexoToolStripMenuItem_Click);
            // 
            // reconciliationToolStripMenuItem
            // 
            reconciliationToolStripMenuItem.Name = "reconciliationToolStripMenuItem";
            reconciliationToolStripMenuItem.Size = new Size(206, 22);
            reconciliationToolStripMenuItem.Text = "&Reconciliation";
            reconciliationToolStripMenuItem.Click += new EventHandler(reconciliationToolStripMenuItem_Click);
            // 
            // getMethodsOfPaymentToolStripMenuItem
            // 
            getMethodsOfPaymentToolStripMenuItem.Name = "getMethodsOfPaymentToolStripMenuItem";
            getMethodsOfPaymentToolStripMenuItem.Size = new Size(206, 22);
            getMethodsOfPaymentToolStripMenuItem.Text = "&Get Methods of Payment";
            getMethodsOfPaymentToolStripMenuItem.Click += new EventHandler(getMethodsOfPaymentToolStripMenuItem_Click);
            // 
            // cardDetectionToolStripMenuItem
            // 
            cardDetectionToolStripMenuItem.Name = "cardDetectionToolStripMenuItem";
            cardDetectionToolStripMenuItem.Size = new Size(206, 22);
            cardDetectionToolStripMenuItem.Text = "Card &Detection";
            cardDetectionToolStripMenuItem.Click += new EventHandler(cardDetectionToolStripMenuItem_Click);
            // 
            // suspendToolStripMenuItem
            // 
            suspendToolStripMenuItem.Name = "suspendToolStripMenuItem";
            suspendToolStripMenuItem.Size = new Size(206, 22);
            suspendToolStripMenuItem.Text = "Suspend";
            suspendToolStripMenuItem.Click += new EventHandler(suspendToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            helpToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                aboutToolStripMenuItem});
            helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            helpToolStripMenuItem.Size = new Size(44, 20);
            helpToolStripMenuItem.Text = "&Help";
            // 
            // aboutToolStripMenuItem
            // 
            aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            aboutToolStripMenuItem.Size = new Size(107, 22);
            aboutToolStripMenuItem.Text = "&About";
            aboutToolStripMenuItem.Click += new EventHandler(aboutToolStripMenuItem_Click);
            // 
            // groupBoxCashierDisplay
            // 
            groupBoxCashierDisplay.Controls.Add(rtbCashierDisplay);
            groupBoxCashierDisplay.Location = new Point(441, 27);
            groupBoxCashierDisplay.Name = "groupBoxCashierDisplay";
            groupBoxCashierDisplay.Size = new Size(323, 91);
            groupBoxCashierDisplay.TabIndex = 4;
            groupBoxCashierDisplay.TabStop = false;
            groupBoxCashierDisplay.Text = "Cashier display";
            // 
            // rtbCashierDisplay
            // 
            rtbCashierDisplay.BackColor = SystemColors.Control;
            rtbCashierDisplay.DetectUrls = false;
            rtbCashierDisplay.Font = new Font("Courier New", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            rtbCashierDisplay.ForeColor = Color.Black;
            rtbCashierDisplay.Location = new Point(6, 15);
            rtbCashierDisplay.Name = "rtbCashierDisplay";
            rtbCashierDisplay.ReadOnly = true;
            rtbCashierDisplay.ScrollBars = RichTextBoxScrollBars.ForcedHorizontal;
            rtbCashierDisplay.Size = new Size(311, 66);
            rtbCashierDisplay.TabIndex = 0;
            rtbCashierDisplay.TabStop = false;
            rtbCashierDisplay.Text = "";
            rtbCashierDisplay.TextChanged += new EventHandler(rtbCashierDisplay_TextChanged);
            // 
            // groupBoxPayment
            // 
            groupBoxPayment.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            groupBoxPayment.Controls.Add(btnQuickChangeTerminalIp);
            groupBoxPayment.Controls.Add(cmbTerminals);
            groupBoxPayment.Controls.Add(lblTerminal);
            groupBoxPayment.Controls.Add(btnStopRepeat);
            groupBoxPayment.Controls.Add(btnFree);
            groupBoxPayment.Controls.Add(btnStart);
            groupBoxPayment.Controls.Add(lblTransactionType);
            groupBoxPayment.Controls.Add(lblAmount);
            groupBoxPayment.Controls.Add(txtAmount);
            groupBoxPayment.Controls.Add(cmbTransactionType);
            groupBoxPayment.Controls.Add(btnAbort);
            groupBoxPayment.Controls.Add(btnRepeat);
            groupBoxPayment.Controls.Add(btnReprint);
            groupBoxPayment.Location = new Point(12, 27);
            groupBoxPayment.Name = "groupBoxPayment";
            groupBoxPayment.Size = new Size(423, 110);
            groupBoxPayment.TabIndex = 6;
            groupBoxPayment.TabStop = false;
            groupBoxPayment.Text = "Payment";
            // 
            // cmbTerminals
            // 
            cmbTerminals.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbTerminals.FormattingEnabled = true;
            cmbTerminals.Location = new Point(55, 14);
            cmbTerminals.Name = "cmbTerminals";
            cmbTerminals.Size = new Size(145, 21);
            cmbTerminals.TabIndex = 23;
            cmbTerminals.SelectedIndexChanged += new EventHandler(cmbTerminals_SelectedIndexChanged);
            // 
            // lblTerminal
            // 
            lblTerminal.AutoSize = true;
            lblTerminal.Location = new Point(6, 17);
            lblTerminal.Name = "lblTerminal";
            lblTerminal.Size = new Size(47, 13);
            lblTerminal.TabIndex = 22;
            lblTerminal.Text = "Terminal";
            // 
            // btnStopRepeat
            // 
            btnStopRepeat.DialogResult = DialogResult.Cancel;
            btnStopRepeat.Location = new Point(357, 61);
            btnStopRepeat.Name = "btnStopRepeat";
            btnStopRepeat.Size = new Size(60, 39);
            btnStopRepeat.TabIndex = 19;
            btnStopRepeat.Text = "&Stop Repeat";
            btnStopRepeat.Click += new EventHandler(btnStopRepeat_Click);
            // 
            // btnFree
            // 
            btnFree.DialogResult = DialogResult.Cancel;
            btnFree.Location = new Point(357, 14);
            btnFree.Name = "btnFree";
            btnFree.Size = new Size(60, 40);
            btnFree.TabIndex = 18;
            btnFree.Text = "&Free";
            btnFree.Click += new EventHandler(btnFree_Click);
            // 
            // btnStart
            // 
            btnStart.DialogResult = DialogResult.Cancel;
            btnStart.Location = new Point(232, 14);
            btnStart.Name = "btnStart";
            btnStart.Size = new Size(60, 40);
            btnStart.TabIndex = 3;
            btnStart.Text = "&Start";
            btnStart.Click += new EventHandler(btnStart_Click);
            // 
            // lblTransactionType
            // 
            lblTransactionType.AutoSize = true;
            lblTransactionType.Location = new Point(6, 41);
            lblTransactionType.Name = "lblTransactionType";
            lblTransactionType.Size = new Size(49, 13);
            lblTransactionType.TabIndex = 13;
            lblTransactionType.Text = "Trx Type";
            lblTransactionType.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblAmount
            // 
            lblAmount.AutoSize = true;
            lblAmount.Location = new Point(6, 71);
            lblAmount.Name = "lblAmount";
            lblAmount.Size = new Size(43, 13);
            lblAmount.TabIndex = 0;
            lblAmount.Text = "Amount";
            lblAmount.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // txtAmount
            // 
            txtAmount.BackColor = SystemColors.Window;
            txtAmount.Font = new Font("Microsoft Sans Serif", 20.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            txtAmount.Location = new Point(55, 62);
            txtAmount.Name = "txtAmount";
            txtAmount.Size = new Size(171, 38);
            txtAmount.TabIndex = 1;
            // 
            // cmbTransactionType
            // 
            cmbTransactionType.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbTransactionType.Location = new Point(55, 38);
            cmbTransactionType.Name = "cmbTransactionType";
            cmbTransactionType.Size = new Size(171, 21);
            cmbTransactionType.TabIndex = 2;
            cmbTransactionType.SelectedIndexChanged += new EventHandler(cmbTransactionType_SelectedIndexChanged);
            // 
            // btnAbort
            // 
            btnAbort.DialogResult = DialogResult.Cancel;
            btnAbort.Location = new Point(295, 14);
            btnAbort.Name = "btnAbort";
            btnAbort.Size = new Size(60, 40);
            btnAbort.TabIndex = 4;
            btnAbort.Text = "Abort";
            btnAbort.Click += new EventHandler(btnAbort_Click);
            // 
            // btnRepeat
            // 
            btnRepeat.DialogResult = DialogResult.Cancel;
            btnRepeat.Location = new Point(232, 61);
            btnRepeat.Name = "btnRepeat";
            btnRepeat.Size = new Size(60, 39);
            btnRepeat.TabIndex = 5;
            btnRepeat.Text = "&Repeat";
            btnRepeat.Click += new EventHandler(btnRepeat_Click);
            // 
            // btnReprint
            // 
            btnReprint.DialogResult = DialogResult.Cancel;
            btnReprint.Location = new Point(295, 61);
            btnReprint.Name = "btnReprint";
            btnReprint.Size = new Size(60, 39);
            btnReprint.TabIndex = 6;
            btnReprint.Text = "Reprin&t";
            btnReprint.Click += new EventHandler(btnReprint_Click);
            // 
            // pnlAdditionalTrxOptions
            // 
            pnlAdditionalTrxOptions.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            pnlAdditionalTrxOptions.Location = new Point(12, 143);
            pnlAdditionalTrxOptions.Name = "pnlAdditionalTrxOptions";
            pnlAdditionalTrxOptions.Size = new Size(423, 598);
            pnlAdditionalTrxOptions.TabIndex = 15;
            // 
            // labelStatus
            // 
            labelStatus.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            labelStatus.Location = new Point(441, 680);
            labelStatus.Name = "labelStatus";
            labelStatus.Size = new Size(38, 16);
            labelStatus.TabIndex = 31;
            labelStatus.Text = "Status";
            labelStatus.TextAlign = ContentAlignment.MiddleRight;
            // 
            // txtStatus
            // 
            txtStatus.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            txtStatus.BackColor = SystemColors.Control;
            txtStatus.Location = new Point(485, 680);
            txtStatus.Name = "txtStatus";
            txtStatus.ReadOnly = true;
            txtStatus.Size = new Size(279, 20);
            txtStatus.TabIndex = 32;
            // 
            // lblAcquirerBatchPending
            // 
            lblAcquirerBatchPending.AutoSize = true;
            lblAcquirerBatchPending.BorderStyle = BorderStyle.Fixed3D;
            lblAcquirerBatchPending.Location = new Point(6, 16);
            lblAcquirerBatchPending.Name = "lblAcquirerBatchPending";
            lblAcquirerBatchPending.Size = new Size(121, 15);
            lblAcquirerBatchPending.TabIndex = 36;
            lblAcquirerBatchPending.Text = "Acquirer Batch Pending";
            // 
            // lblSuppressPrintVat
            // 
            lblSuppressPrintVat.AutoSize = true;
            lblSuppressPrintVat.BorderStyle = BorderStyle.Fixed3D;
            lblSuppressPrintVat.Location = new Point(236, 16);
            lblSuppressPrintVat.Name = "lblSuppressPrintVat";
            lblSuppressPrintVat.Size = new Size(83, 15);
            lblSuppressPrintVat.TabIndex = 37;
            lblSuppressPrintVat.Text = "Suppr. Print Vat";
            // 
            // lblSuppressPrintAmount
            // 
            lblSuppressPrintAmount.AutoSize = true;
            lblSuppressPrintAmount.BorderStyle = BorderStyle.Fixed3D;
            lblSuppressPrintAmount.Location = new Point(129, 16);
            lblSuppressPrintAmount.Name = "lblSuppressPrintAmount";
            lblSuppressPrintAmount.Size = new Size(103, 15);
            lblSuppressPrintAmount.TabIndex = 38;
            lblSuppressPrintAmount.Text = "Suppr. Print Amount";
            // 
            // grpTransactionFlappers
            // 
            grpTransactionFlappers.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            grpTransactionFlappers.Controls.Add(lblSuppressPrintVat);
            grpTransactionFlappers.Controls.Add(lblSuppressPrintAmount);
            grpTransactionFlappers.Controls.Add(lblAcquirerBatchPending);
            grpTransactionFlappers.Location = new Point(441, 700);
            grpTransactionFlappers.Name = "grpTransactionFlappers";
            grpTransactionFlappers.Size = new Size(323, 41);
            grpTransactionFlappers.TabIndex = 39;
            grpTransactionFlappers.TabStop = false;
            // 
            // timerCashierDisplay
            // 
            timerCashierDisplay.Tick += new EventHandler(timerCashierDisplay_Elapsed);
            // 
            // groupBoxHttpResponse
            // 
            groupBoxHttpResponse.Controls.Add(lblHttpResponseBodyMessage);
            groupBoxHttpResponse.Controls.Add(lblHttpResponseStatusDescription);
            groupBoxHttpResponse.Controls.Add(lblHttpResponseBodyCode);
            groupBoxHttpResponse.Controls.Add(lblHttpResponseStatusCode);
            groupBoxHttpResponse.Controls.Add(label2);
            groupBoxHttpResponse.Controls.Add(label1);
            groupBoxHttpResponse.Location = new Point(770, 674);
            groupBoxHttpResponse.Name = "groupBoxHttpResponse";
            groupBoxHttpResponse.Size = new Size(323, 67);
            groupBoxHttpResponse.TabIndex = 42;
            groupBoxHttpResponse.TabStop = false;
            groupBoxHttpResponse.Text = "Response";
            // 
            // lblHttpResponseBodyMessage
            // 
            lblHttpResponseBodyMessage.BorderStyle = BorderStyle.Fixed3D;
            lblHttpResponseBodyMessage.Location = new Point(99, 44);
            lblHttpResponseBodyMessage.Name = "lblHttpResponseBodyMessage";
            lblHttpResponseBodyMessage.Size = new Size(218, 15);
            lblHttpResponseBodyMessage.TabIndex = 50;
            // 
            // lblHttpResponseStatusDescription
            // 
            lblHttpResponseStatusDescription.BorderStyle = BorderStyle.Fixed3D;
            lblHttpResponseStatusDescription.Location = new Point(99, 18);
            lblHttpResponseStatusDescription.Name = "lblHttpResponseStatusDescription";
            lblHttpResponseStatusDescription.Size = new Size(218, 15);
            lblHttpResponseStatusDescription.TabIndex = 49;
            // 
            // lblHttpResponseBodyCode
            // 
            lblHttpResponseBodyCode.BorderStyle = BorderStyle.Fixed3D;
            lblHttpResponseBodyCode.Location = new Point(52, 44);
            lblHttpResponseBodyCode.Name = "lblHttpResponseBodyCode";
            lblHttpResponseBodyCode.Size = new Size(45, 15);
            lblHttpResponseBodyCode.TabIndex = 48;
            // 
            // lblHttpResponseStatusCode
            // 
            lblHttpResponseStatusCode.BorderStyle = BorderStyle.Fixed3D;
            lblHttpResponseStatusCode.Location = new Point(52, 18);
            lblHttpResponseStatusCode.Name = "lblHttpResponseStatusCode";
            lblHttpResponseStatusCode.Size = new Size(45, 15);
            lblHttpResponseStatusCode.TabIndex = 47;
            // 
            // label2
            // 
            label2.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            label2.AutoSize = true;
            label2.Location = new Point(6, 45);
            label2.Name = "label2";
            label2.Size = new Size(31, 13);
            label2.TabIndex = 43;
            label2.Text = "Body";
            label2.TextAlign = ContentAlignment.MiddleRight;
            // 
            // label1
            // 
            label1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            label1.AutoSize = true;
            label1.Location = new Point(6, 19);
            label1.Name = "label1";
            label1.Size = new Size(37, 13);
            label1.TabIndex = 32;
            label1.Text = "Status";
            label1.TextAlign = ContentAlignment.MiddleRight;
            // 
            // btnQuickChangeTerminalIp
            // 
            btnQuickChangeTerminalIp.Location = new Point(202, 13);
            btnQuickChangeTerminalIp.Name = "btnQuickChangeTerminalIp";
            btnQuickChangeTerminalIp.Size = new Size(25, 23);
            btnQuickChangeTerminalIp.TabIndex = 24;
            btnQuickChangeTerminalIp.Text = "...";
            btnQuickChangeTerminalIp.UseVisualStyleBackColor = true;
            btnQuickChangeTerminalIp.Click += new EventHandler(btnQuickChangeTerminalIp_Click);
            // 
            // ticketPrinter
            // 
            ticketPrinter.Location = new Point(441, 124);
            ticketPrinter.Name = "ticketPrinter";
            ticketPrinter.Size = new Size(323, 538);
            ticketPrinter.TabIndex = 40;
            // 
            // FormPos
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            ClientSize = new Size(1106, 753);
            Controls.Add(groupBoxHttpResponse);
            Controls.Add(ticketPrinter);
            Controls.Add(pnlAdditionalTrxOptions);
            Controls.Add(grpTransactionFlappers);
            Controls.Add(labelStatus);
            Controls.Add(groupBoxPayment);
            Controls.Add(txtStatus);
            Controls.Add(groupBoxCashierDisplay);
            Controls.Add(mainMenu);
            ForeColor = SystemColors.ControlText;
            Icon = ((Icon)(resources.GetObject("$this.Icon")));
            MainMenuStrip = mainMenu;
            MaximizeBox = false;
            MaximumSize = new Size(2000, 9999);
            MinimumSize = new Size(784, 555);
            Name = "FormPos";
            Text = "PayClient";
            Load += new EventHandler(FormPos_Load);
            mainMenu.ResumeLayout(false);
            mainMenu.PerformLayout();
            groupBoxCashierDisplay.ResumeLayout(false);
            groupBoxPayment.ResumeLayout(false);
            groupBoxPayment.PerformLayout();
            grpTransactionFlappers.ResumeLayout(false);
            grpTransactionFlappers.PerformLayout();
            groupBoxHttpResponse.ResumeLayout(false);
            groupBoxHttpResponse.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
