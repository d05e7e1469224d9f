/*
 * Client settings serialized to and from XML; Load reads OpiCom.xml through XmlConfig and casts
 * the result. SingleFileConfiguration keeps every setting under a PosConfig root. The XmlInclude
 * lets the serializer handle that subtype wherever an OpiCommConfig is expected.
 */
using Midaria.OpiCom.Enums;
using Midaria.OpiCom.Opi;
using Midaria.OpiCom.Opi.Channel;
using Midaria.OpiCom.Utility;
using System.Xml.Serialization;

namespace Midaria.OpiCom
{
    /// <summary>
    ///     Holds information about the settings of OpiCom when OpiCom is used as client application
    /// </summary>
    [XmlRoot(Namespace = "", IsNullable = false, ElementName = "OpiComConfig"), XmlInclude(typeof(SingleFileConfiguration))]
    public class OpiCommConfig
    {
        #region Settings

        /// <summary>
        /// Static, so it is not written to the XML; it only names the file that Load reads.
        /// </summary>
        public static readonly string ConfigFile = "OpiCom.xml";

        public ChannelMode ActiveOpiChannelMode;

        /// <summary>
        /// Initializers act as defaults when a setting is missing from the file, because the
        /// serializer constructs the object before filling it in.
        /// </summary>
        public string MIDARIAPosIpAddress = "127.0.0.1";
        public int MIDARIAPosIpPort = 4100;
        public int Comport;

        public string HostHttpEndPoint;
        public string ModeHttpTerminalId;

        public string POSIpAddress = "0.0.0.0";
        public int POSIpPort = 4102;
        public bool MidariaPosAbortOverCardServiceSocket;
        public string POPId;
        public string WorkstationId = "POS";
        public string RequestId = "0";

        public string LanguageCode = "NL";

        public string Host = "";
        public string PortNumber = "";

        public bool EditRequestMessages;
        public int OpiInterfaceTimeout = 90;

        public bool StopRepeatAfterError;
        public bool RepeatTransaction;
        public int RepeatTransactionTimeout = 5;
        public int RepeatTransactionMaxCount = 1000;

        public bool TicketPrintLocalHeader;
        public bool TicketPrintLocalFooter;
        public bool RequestTransactionInfo;
        public bool RequestFullPAN;
        public bool RequestReceiptHeader;

        public bool Its;

        public bool TicketPrintLocal;
        public bool JournalPrinter;
        public bool JournalPrintLocal;
        public bool EJournal;

        /// <summary>
        /// A property rather than a field, but still serialized, because XmlSerializer handles
        /// public read/write properties too.
        /// </summary>
        public bool RequestCardToken { get; set; }
        public IncludeFlexoMode IncludeFlexo;

        /// <summary>
        /// Five header lines and five footer lines; the constructor fills every slot, so none is
        /// null before the file is read.
        /// </summary>
        public PrinterTicketCustomTextLine[] TicketPrintLocalHeaderLines = new PrinterTicketCustomTextLine[5];
        public PrinterTicketCustomTextLine[] TicketPrintLocalFooterLines = new PrinterTicketCustomTextLine[5];

        public OpiCommConfig()
        {
            for (int i = 0; i < TicketPrintLocalHeaderLines.Length; ++i)
            {
                TicketPrintLocalHeaderLines[i] = new PrinterTicketCustomTextLine();
                TicketPrintLocalFooterLines[i] = new PrinterTicketCustomTextLine();
            }
        }

        public static OpiCommConfig Load()
        {
            return (OpiCommConfig)XmlConfig.GetXmlConfig(ConfigFile, typeof(OpiCommConfig));
        }
        #endregion
    }

    [XmlRoot(Namespace = "", IsNullable = false, ElementName = "PosConfig")]
    public class SingleFileConfiguration : OpiCommConfig
    {
        /// <summary>
        /// Hides the base file name with a different one for this subtype.
        /// </summary>
        public static new readonly string ConfigFile = "PayClient.settings";
    }
}
