/*
 * Shows a ticket's text and bitmap lines in a rich text box, and can print them. PrintTicketText
 * wraps the incoming lines with the configured header, footer and a separator, shows them on
 * screen and appends each one to the inherited ticketLines list. The print-page handler later
 * redraws that list with the same font rules, works through it page by page using printLine, and
 * frames the result. PrinterStatus reports the state picked in the combo that
 * CmbPrinterStatusDataFill fills. Public methods that touch controls re-invoke themselves on the
 * UI thread when called from another thread.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Midaria.OpiCom.Opi;
using PayClient.Config;
using System.Drawing.Printing;
using System.Drawing.Text;

namespace PayClient.UserControls.Printers
{
    public class TicketPrinter : UserControlPrinter
    {
        /// <summary>
        /// Lets Invoke run PrinterStatus() on the UI thread and pass its return value back to the
        /// caller.
        /// </summary>
        private delegate PrinterStatus DelegatePrinterStatus();
        /// <summary>
        /// Index of the next ticketLines entry to print. It persists between PrintPage calls so
        /// that a multi-page print continues where the last page stopped. It is reset to 0 on the
        /// print button and after the last line.
        /// </summary>
        private int printLine;

        public TicketPrinter()
        {
            CmbPrinterStatusDataFill();
            groupBoxPrinter.Text = @"Ticket printer";
        }

        public TicketPrinter(PayClientConfig posConfig)
            : base(posConfig)
        {
            CmbPrinterStatusDataFill();
            groupBoxPrinter.Text = @"Ticket printer";
        }

        public virtual PrinterStatus PrinterStatus()
        {
            // new PrinterStatus() is the enum's zero value. It is returned when nothing is
            // selected (index -1) or the index is above 3.
            var printerStatus = new PrinterStatus();

            if (InvokeRequired)
            {
                printerStatus = (PrinterStatus)Invoke(new DelegatePrinterStatus(PrinterStatus));
                return (printerStatus);
            }

            // The combo index is cast straight to PrinterStatus, so this relies on the list order
            // matching the enum's first four values with PrintLocal left out.
            if (cmbPrinterStatus.SelectedIndex >= 0 && cmbPrinterStatus.SelectedIndex <= 3)
            {
                printerStatus = (PrinterStatus)cmbPrinterStatus.SelectedIndex;
            }

            return (printerStatus);
        }

        public override void PrintTicketText(OutputTextLineCollection ticketData)
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)(() => PrintTicketText(ticketData)));
                return;
            }

            // The ticket is built as: header (only if configured), the caller's lines, footer
            // (only if configured), then a double-size separator of tildes. Header and footer are
            // single size.
            var finalTicket = new OutputTextLineCollection();
            if (!String.IsNullOrEmpty(payClientConfig.TicketHeader))
            {
                finalTicket.Add(new OutputTextLine
                {
                    Width = WidthType.Single,
                    Height = HeightType.Single,
                    Value = payClientConfig.TicketHeader
                });
            }
            finalTicket.AddRange(ticketData);
            if (!String.IsNullOrEmpty(payClientConfig.TicketFooter))
            {
                finalTicket.Add(new OutputTextLine
                {
                    Width = WidthType.Single,
                    Height = HeightType.Single,
                    Value = payClientConfig.TicketFooter
                });
            }
            finalTicket.AddTicketText(WidthType.Double, HeightType.Double, "~~~~~~~~~~~~~~~~~~~~");



            foreach (OutputTextLine textLine in finalTicket)
            {

                // Bitmap lines are stored in ticketLines as they are, so printing can decode them
                // again. On screen they are inserted through the clipboard, which replaces
                // whatever the clipboard held before.
                if (textLine is BitmapOutputTextLine)
                {
                    ticketLines.Add(textLine);
                    MemoryStream ms = new MemoryStream((textLine as BitmapOutputTextLine).BmpData);
                    Bitmap tmp = new Bitmap(ms);
                    Clipboard.Clear();
                    Clipboard.SetImage(tmp);
                    // Paste does not insert into a read-only box, so ReadOnly is lifted only for
                    // the paste.
                    rtbTicketPrinter.ReadOnly = false;
                    rtbTicketPrinter.Paste();

                    // Selects the first character of the line holding the pasted image and centres
                    // that line. After the newline, the new empty line is set back to left so the
                    // text that follows is not centred.
                    rtbTicketPrinter.Select(rtbTicketPrinter.GetFirstCharIndexOfCurrentLine(), 1);
                    rtbTicketPrinter.SelectionAlignment = HorizontalAlignment.Center;
                    rtbTicketPrinter.AppendText(Environment.NewLine);

                    rtbTicketPrinter.Select(rtbTicketPrinter.GetFirstCharIndexOfCurrentLine(), 1);
                    rtbTicketPrinter.SelectionAlignment = HorizontalAlignment.Left;
                    rtbTicketPrinter.ReadOnly = true;
                }
                else
                {
                    // The font size is doubled for double width (for example 10 → 20). Double
                    // height is shown as bold, not as taller type. Setting SelectionFont before
                    // AppendText applies it to the appended text.
                    rtbTicketPrinter.SelectionFont = new Font(rtbTicketPrinter.SelectionFont.FontFamily,
                       textLine.DoubleWidth ? rtbTicketPrinter.Font.Size * 2 : rtbTicketPrinter.Font.Size,
                            textLine.DoubleHeight ? FontStyle.Bold : FontStyle.Regular);
                    rtbTicketPrinter.AppendText(textLine.Value + Environment.NewLine);
                    ticketLines.Add(textLine);
                }
            }
        }

        /// <summary>
        /// Prints ticketLines from printLine onward; when the next line would pass the bottom
        /// margin it asks for another page and goes on from the same line.
        /// </summary>
        protected override void printDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            // Holds the height of the current line: the bitmap's pixel height, or the font height
            // for text.
            int height = 0;
            if (!String.IsNullOrEmpty(rtbTicketPrinter.Text))
            {
                int leftMargin = e.MarginBounds.Left;
                int yPos = e.MarginBounds.Top;
                float ticketLength = 0;
                // The printout uses the same colour as the on-screen text.
                Brush ticketPen = new SolidBrush(rtbTicketPrinter.ForeColor);
                Font ticketFont = null;
                while (printLine < ticketLines.Count)
                {
                    OutputTextLine line = ticketLines[printLine];
                    ticketFont?.Dispose();
                    ticketFont = new Font(rtbTicketPrinter.SelectionFont.FontFamily,
                                                     line.DoubleWidth ? rtbTicketPrinter.Font.Size * 2 : rtbTicketPrinter.Font.Size,
                                                     line.DoubleHeight ? FontStyle.Bold : FontStyle.Regular);
                    if (line is BitmapOutputTextLine)
                    {
                        // The bitmap is decoded here only to measure its height. It is decoded
                        // again below for drawing once it is known to fit.
                        using (MemoryStream ms = new MemoryStream((line as BitmapOutputTextLine).BmpData))
                        using (Bitmap image = new Bitmap(ms))
                        {
                            height = image.Height;
                        }
                    }
                    else
                    {
                        height = ticketFont.Height;
                    }
                    //These bounds are not working for bmp data so we have to do it manually.
                    if (yPos + height >= e.MarginBounds.Bottom && printLine < ticketLines.Count)
                    {
                        e.HasMorePages = true;
                        break;
                    }
                    if (line is BitmapOutputTextLine)
                    {
                        var bmp = new Bitmap(new MemoryStream((line as BitmapOutputTextLine).BmpData));
                        // The ticket width is estimated as 40 × the font size in points, and the
                        // image is offset by a quarter of the leftover space. Example: 10 pt gives
                        // 400; a 200 px image gives (400−200)/2 = 100, drawn at leftMargin + 50.
                        // The frame width is then set to 400.
                        float stringWidth = (ticketFont.SizeInPoints * 40 - bmp.Width) / 2;
                        e.Graphics.DrawImage(bmp, leftMargin + stringWidth / 2, yPos, bmp.Width, bmp.Height);
                        yPos += bmp.Height;
                        ticketLength = ticketFont.SizeInPoints * 40;
                        bmp.Dispose();
                    }
                    else
                    {
                        e.Graphics.DrawString(line.Value, ticketFont, ticketPen, leftMargin, yPos);
                        yPos += ticketFont.Height;
                        if (!String.IsNullOrEmpty(line.Value))
                        {
                            // Text widens the frame to points × characters when that is larger
                            // than the current width. Example: 10 pt × 25 characters = 250.
                            if (ticketFont.SizeInPoints * line.Value.Length > ticketLength)
                            {
                                ticketLength = ticketFont.SizeInPoints * line.Value.Length;
                            }
                        }
                    }
                    printLine++;
                    // The last line is drawn; the next print starts from the first line again.
                    if (printLine == ticketLines.Count)
                    {
                        printLine = 0;
                        e.HasMorePages = false;
                        break;
                    }
                }
                ticketFont?.Dispose();
                ticketPen.Dispose();
                // The frame is drawn 20 narrower than the estimate and 10 left of the margin. It
                // runs from the top margin down to the last printed line. Example: left 100, width
                // 250 → the box spans x 90 to 320.
                if (ticketLength > 20)
                {
                    ticketLength = ticketLength - 20;
                }
                leftMargin = leftMargin - 10;
                e.Graphics.DrawLine(Pens.Black, leftMargin, e.MarginBounds.Top, leftMargin + ticketLength, e.MarginBounds.Top);
                e.Graphics.DrawLine(Pens.Black, leftMargin, e.MarginBounds.Top, leftMargin, yPos);
                e.Graphics.DrawLine(Pens.Black, leftMargin + ticketLength, e.MarginBounds.Top, leftMargin + ticketLength, yPos);
                e.Graphics.DrawLine(Pens.Black, leftMargin, yPos, leftMargin + ticketLength, yPos);
            }
        }
        protected override void btnPrintReceipt_Click(object sender, EventArgs e)
        {
            if (!String.IsNullOrEmpty(rtbTicketPrinter.Text))
            {
                // Restarts from the first line so a new preview does not continue from a print
                // that stopped partway through. Nothing happens while the box is empty.
                printLine = 0;
                printPreviewDialog.ShowDialog();
            }
        }
        private void InitializeComponent()
        {
            this.groupBoxPrinter.SuspendLayout();
            this.SuspendLayout();
            // 
            // TicketPrinter
            // 
            this.Name = "TicketPrinter";
            this.groupBoxPrinter.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        /// <summary>
        /// Fills the status combo with every PrinterStatus name except PrintLocal, in enum order,
        /// which PrinterStatus() relies on when mapping the index back.
        /// </summary>
        private void CmbPrinterStatusDataFill()
        {
            List<string> printerStatus = new List<string>();

            // Get all PrinterStatus values, but exclude "PrintLocal", which is no printer state
            foreach (string val in Enum.GetNames(typeof(PrinterStatus)))
            {
                if (val != Enum.GetName(typeof(PrinterStatus), Midaria.OpiCom.Opi.PrinterStatus.PrintLocal))
                {
                    printerStatus.Add(val);
                }
            }

            cmbPrinterStatus.DataSource = printerStatus;
        }

    }
}
