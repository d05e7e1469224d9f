/*
 * Shows a received e-journal XML element as raw text in the inherited text box and lets the
 * operator preview that text as a printed page. It also reports the status picked in the drop-down
 * as an EJournalStatus value. Calls from other threads are passed to the UI thread through Invoke
 * before any control is touched. The print button opens the preview dialog, and the dialog calls
 * the page handler below through the base class's print document.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Xml;
using Midaria.OpiCom.Opi;

namespace PayClient.UserControls.Printers
{
    public class EJournal : UserControlPrinter
    {
        public EJournal()
        {
        }

        public EJournal(Config.PayClientConfig payClientConfig)
            : base(payClientConfig)
        {
            groupBoxPrinter.Text = "E-Journal";
            // PrinterStatus casts the selected position back to the enum, so each name's position
            // here must equal its numeric value.
            cmbPrinterStatus.DataSource = Enum.GetNames(typeof (EJournalStatus));
        }

        public void DumpEJournal(XmlElement receivedEjournal)
        {
            if (InvokeRequired)
            {
                // Runs the same call on the UI thread and waits for it; the return stops the body
                // from running a second time on the caller's thread.
                Invoke((MethodInvoker) delegate { DumpEJournal(receivedEjournal); });
                return;
            }

            // OuterXml includes the element's own tag and replaces whatever text was shown before.
            rtbTicketPrinter.Text = receivedEjournal.OuterXml;
        }

        public EJournalStatus PrinterStatus()
        {
            if (InvokeRequired)
                return (EJournalStatus) Invoke((DelegateEJournalStatus) PrinterStatus);

            // With nothing selected, SelectedIndex is -1, which casts to (EJournalStatus)-1.
            return (EJournalStatus) cmbPrinterStatus.SelectedIndex;
        }

        protected override void btnPrintReceipt_Click(object sender, System.EventArgs e)
        {
            printPreviewDialog.ShowDialog();
        }

        protected override void printDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            // Text starts 50 pixels right of the left margin: 40 here plus 10 at each draw.
            int x = e.MarginBounds.Left + 40;
            int y = e.MarginBounds.Top;
            float maxWidth = 0;

            Brush brush = new SolidBrush(rtbTicketPrinter.ForeColor);
            // The font family comes from the current selection and the size from the box's font,
            // always in regular style.
            Font font = new Font(rtbTicketPrinter.SelectionFont.FontFamily, rtbTicketPrinter.Font.Size,
                                 FontStyle.Regular);
            foreach (string tickline in rtbTicketPrinter.Lines)
            {
                e.Graphics.DrawString(tickline, font, brush, x + 10, y);
                y += font.Height;
                if ((font.SizeInPoints*tickline.Length) > maxWidth)
                {
                    maxWidth = font.SizeInPoints*tickline.Length;
                }
            }
            brush.Dispose();
            font.Dispose();
        }

        #region Nested type: DelegateEJournalStatus

        /// <summary>
        /// Lets PrinterStatus pass itself to Invoke and get its typed result back.
        /// </summary>
        private delegate EJournalStatus DelegateEJournalStatus();

        #endregion
    }
}
