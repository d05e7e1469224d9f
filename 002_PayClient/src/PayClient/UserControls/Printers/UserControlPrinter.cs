/*
 * Base panel for a simulated printer: a text box showing ticket output, a status drop-down, a
 * ticket-info label and a print button, plus a print document tied to a preview dialog. The print
 * button and page handlers, and both PrintTicketText overloads, are empty here for subclasses to
 * override. ticketLines and bitmapData hold state for those subclasses. Clear empties both lists
 * and the display, while the context-menu Clear only empties the text box.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using Midaria.OpiCom.Opi;

namespace PayClient.UserControls.Printers
{
    public class UserControlPrinter : UserControl
    {
        #region Designer Support
        protected System.Windows.Forms.GroupBox groupBoxPrinter;
        private System.Windows.Forms.Button btnPrintReceipt;
        private System.Windows.Forms.Label lblTicketInfo;
        protected System.Windows.Forms.ComboBox cmbPrinterStatus;
        protected System.Windows.Forms.RichTextBox rtbTicketPrinter;
        private System.Drawing.Printing.PrintDocument printDocument;
        protected System.Windows.Forms.PrintPreviewDialog printPreviewDialog;
        private ContextMenuStrip cmnTicketPrinter;
        private System.ComponentModel.IContainer components;
        private ToolStripMenuItem cmiClear;

        /// <summary>
        /// Binds the print button's Click and the document's PrintPage to virtual methods, so
        /// subclass overrides get these events.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(UserControlPrinter));
            groupBoxPrinter = new GroupBox();
            btnPrintReceipt = new Button();
            lblTicketInfo = new Label();
            cmbPrinterStatus = new ComboBox();
            rtbTicketPrinter = new RichTextBox();
            printDocument = new PrintDocument();
            printPreviewDialog = new PrintPreviewDialog();
            cmnTicketPrinter = new ContextMenuStrip(components);
            cmiClear = new ToolStripMenuItem();
            groupBoxPrinter.SuspendLayout();
            cmnTicketPrinter.SuspendLayout();
            SuspendLayout();
            groupBoxPrinter.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            groupBoxPrinter.Controls.Add(btnPrintReceipt);
            groupBoxPrinter.Controls.Add(lblTicketInfo);
            groupBoxPrinter.Controls.Add(cmbPrinterStatus);
            groupBoxPrinter.Controls.Add(rtbTicketPrinter);
            groupBoxPrinter.Location = new Point(0, 3);
            groupBoxPrinter.Name = "groupBoxPrinter";
            groupBoxPrinter.Size = new Size(323, 476);
            groupBoxPrinter.TabIndex = 6;
            groupBoxPrinter.TabStop = false;
            groupBoxPrinter.Text = "Printer";
            btnPrintReceipt.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnPrintReceipt.DialogResult = DialogResult.Cancel;
            btnPrintReceipt.Location = new Point(271, 449);
            btnPrintReceipt.Name = "btnPrintReceipt";
            btnPrintReceipt.Size = new Size(43, 20);
            btnPrintReceipt.TabIndex = 15;
            btnPrintReceipt.Text = "&Print";
            btnPrintReceipt.Click += new System.EventHandler(btnPrintReceipt_Click);
            lblTicketInfo.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            lblTicketInfo.Location = new Point(10, 449);
            lblTicketInfo.Name = "lblTicketInfo";
            lblTicketInfo.Size = new Size(128, 21);
            lblTicketInfo.TabIndex = 3;
            lblTicketInfo.TextAlign = ContentAlignment.MiddleLeft;
            cmbPrinterStatus.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            cmbPrinterStatus.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbPrinterStatus.Location = new Point(146, 449);
            cmbPrinterStatus.Name = "cmbPrinterStatus";
            cmbPrinterStatus.Size = new Size(112, 21);
            cmbPrinterStatus.TabIndex = 2;
            rtbTicketPrinter.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            rtbTicketPrinter.BackColor = SystemColors.Control;
            rtbTicketPrinter.ContextMenuStrip = cmnTicketPrinter;
            rtbTicketPrinter.DetectUrls = false;
            rtbTicketPrinter.Font = new Font("Courier New", 8);
            rtbTicketPrinter.ForeColor = Color.Black;
            rtbTicketPrinter.Location = new Point(6, 19);
            rtbTicketPrinter.Name = "rtbTicketPrinter";
            rtbTicketPrinter.ScrollBars = RichTextBoxScrollBars.ForcedBoth;
            rtbTicketPrinter.Size = new Size(311, 428);
            rtbTicketPrinter.TabIndex = 0;
            rtbTicketPrinter.TabStop = false;
            rtbTicketPrinter.Text = "";
            rtbTicketPrinter.WordWrap = false;
            printDocument.PrintPage += printDocument_PrintPage;
            printPreviewDialog.AutoScrollMargin = new Size(0, 0);
            printPreviewDialog.AutoScrollMinSize = new Size(0, 0);
            printPreviewDialog.ClientSize = new Size(400, 300);
            printPreviewDialog.Document = printDocument;
            printPreviewDialog.Enabled = true;
            printPreviewDialog.Icon = ((Icon)(resources.GetObject("printPreviewDialog.Icon")));
            printPreviewDialog.Name = "printPreviewDialog";
            printPreviewDialog.Visible = false;
            cmnTicketPrinter.Items.AddRange(new ToolStripItem[]
            {
                cmiClear
            });
            cmnTicketPrinter.Name = "cmnTicketPrinter";
            cmnTicketPrinter.Size = new Size(153, 48);
            cmiClear.Name = "cmiClear";
            cmiClear.Size = new Size(152, 22);
            cmiClear.Text = "Clear";
            cmiClear.Click += new System.EventHandler(cmiClear_Click);
            Controls.Add(groupBoxPrinter);
            Name = "UserControlPrinter";
            Size = new Size(323, 482);
            groupBoxPrinter.ResumeLayout(false);
            cmnTicketPrinter.ResumeLayout(false);
            ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Set only by the config constructor; it stays null when the parameterless constructor is
        /// used.
        /// </summary>
        protected Config.PayClientConfig payClientConfig;

        protected readonly List<OutputTextLine> ticketLines = new List<OutputTextLine>();
        protected readonly Dictionary<string, byte[]> bitmapData = new Dictionary<string, byte[]>();

        protected UserControlPrinter()
        {
            // The config constructor chains here, so the controls exist before the paper color is
            // applied.
            InitializeComponent();
        }

        protected UserControlPrinter(Config.PayClientConfig posConfig)
            : this()
        {
            payClientConfig = posConfig;
            try
            {
                rtbTicketPrinter.BackColor = posConfig.PaperColor;
            }
            catch (System.Exception)
            {
                // If reading or applying the configured paper color throws, the default control
                // color is used instead.
                rtbTicketPrinter.BackColor = SystemColors.Control;
            }
        }

        public void DisplayTicketInfo(int? receiptCopies)
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker) delegate { DisplayTicketInfo(receiptCopies); });
                return;
            }

            string ticketInfo = "";
            // Null or below 1 leaves the label empty. For 1 it shows "Ticket Mandatory", and for 3
            // it shows "Ticket Mandatory 3x".
            if (receiptCopies.HasValue && (receiptCopies >= 1))
            {
                ticketInfo = "Ticket Mandatory";
                if (receiptCopies >= 2)
                    ticketInfo += " " + receiptCopies + "x";
            }

            lblTicketInfo.Text = ticketInfo;
        }

        /// <summary>
        /// Unlike DisplayTicketInfo, this does not marshal to the UI thread, so it must be called
        /// on that thread.
        /// </summary>
        public void Clear()
        {
            ticketLines.Clear();
            bitmapData.Clear();
            lblTicketInfo.Text = string.Empty;
            rtbTicketPrinter.Clear();
        }

        public virtual void PrintTicketText(OutputTextLineCollection ticketData, DeviceRequest deviceRequest)
        {
        }

        public virtual void PrintTicketText(OutputTextLineCollection ticketData)
        {
        }

        protected virtual void btnPrintReceipt_Click(object sender, System.EventArgs e)
        {
        }

        protected virtual void printDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
        }

        public void addBitmapData(string name, byte[] data)
        {
            // Dictionary.Add throws if the name is already stored, so each name can be added only
            // once until Clear runs.
            bitmapData.Add(name, data);
        }

        private void cmiClear_Click(object sender, System.EventArgs e)
        {
            // Clears only the display; ticketLines and bitmapData are kept.
            rtbTicketPrinter.Clear();
        }
    }
}
