/*
 * Lists the printer states in the status combo, leaving out PrintLocal, and titles the panel
 * "JournalPrinter". The display, printing and status reading all come from TicketPrinter.
 */
using System;
using System.Collections.Generic;
using PayClient.UserControls.Printers;
using Midaria.OpiCom.Opi;
using PayClient.Config;
using System.Windows.Forms;

namespace PayClient.UserControls.Printers
{
    public class JournalPrinter : TicketPrinter
    {
        public JournalPrinter()
        { }

        public JournalPrinter(PayClientConfig payClientConfig)
            : base(payClientConfig)
        {
            CmbPrinterStatusDataFill();
            // This replaces the "Ticket printer" title that the base constructor set. The base
            // constructor has also filled the combo already, and the call above rebuilds the same
            // list.
            groupBoxPrinter.Text = @"JournalPrinter";
        }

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
