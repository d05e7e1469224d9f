/*
 * Holds one terminal's printing settings: local ticket and journal printing flags, printer
 * switches that start enabled, and five custom ticket header and footer lines.
 */
using Midaria.OpiCom.Opi;

namespace PayClient.Config
{
    public class Printers
    {
        public bool TicketPrintLocal;

        public bool JournalPrintLocal;

        public bool TicketPrintLocalHeader;

        public bool TicketPrintLocalFooter;

        public bool TicketPrinter = true;

        public bool JournalPrinter = true;

        public bool EJournal = true;

        /// <summary>
        /// Both line arrays start with five null slots; TerminalConfig.Initialize fills each slot
        /// with an empty line.
        /// </summary>
        public PrinterTicketCustomTextLine[] TicketPrintLocalHeaderLines = new PrinterTicketCustomTextLine[5];

        public PrinterTicketCustomTextLine[] TicketPrintLocalFooterLines = new PrinterTicketCustomTextLine[5];
    }
}
