/*
 * Keeps a fixed table of ten terminal settings and one index that serves both as the current
 * selection and as a cursor for listing named terminals. The constructor leaves every slot null,
 * so Initialize or ClearAll must run before slots are read. Selection wraps round in both
 * directions, and whenever it lands on slot 0 the first terminal's missing address, ports, name
 * and COM port are filled with defaults. Listing with GetFirstTerminalName and then repeated
 * GetNextTerminalName advances SelectedTerminal itself, so listing changes the selection; the end
 * of the list is signalled by null with the index reset to 0.
 */
using System.Xml.Serialization;

namespace PayClient.Config
{
	public class TerminalConfig
	{
        private const int NumberTerminals = 10;

		/// <summary>
		/// Serialized as a "Terminals" element holding one "Terminal" element per slot.
		/// </summary>
		[XmlArrayItem("Terminal", IsNullable = false)]
        [XmlArray("Terminals")]
        public Terminal[] Terminals;

		/// <summary>
		/// Slot index from 0 to 9; while names are being listed it can briefly be 10, one past the
		/// last slot.
		/// </summary>
		public int SelectedTerminal;

		public TerminalConfig()
		{
            Terminals = new Terminal[NumberTerminals];
		}

        /// <summary>
        /// Discards any existing settings: each slot gets a fresh Terminal whose header and footer
        /// lines are five lines of empty strings, and the selection returns to slot 0.
        /// </summary>
        public void Initialize()
        {
            for (int i = 0;i < NumberTerminals; i++)
            {
                Terminals[i] = new Terminal
                {
                    Printers = new Printers()
                };
                // The bound 5 matches the size of the line arrays created in Printers.
                for (int k = 0;k < 5;k++)
                {
                    Terminals[i].Printers.TicketPrintLocalHeaderLines[k] = new Midaria.OpiCom.Opi.PrinterTicketCustomTextLine
                    {
                        TextLine = ""
                        ,
                        Width = ""
                        ,
                        Height = ""
                    }; 
                    Terminals[i].Printers.TicketPrintLocalFooterLines[k] = new Midaria.OpiCom.Opi.PrinterTicketCustomTextLine
                    {
                        TextLine = ""
                        ,
                        Width = ""
                        ,
                        Height = ""
                    }; 
                }
            }
            SelectedTerminal = 0;
        }

        /// <summary>
        /// Only slot 0 gets real values (name, Classic channel, loopback address, ports 4100 and
        /// 4102, COM 1); slots 1 to 9 stay blank.
        /// </summary>
        private void InitializeWithDefaults()
        {
            Terminals = new Terminal[NumberTerminals];
            Initialize();
            SelectedTerminal = 0;

            Terminals[SelectedTerminal].Name = "Terminal 1";
            Terminals[SelectedTerminal].ChannelMode = Midaria.OpiCom.Opi.Channel.ChannelMode.Classic;
            Terminals[SelectedTerminal].IpAddress = "127.0.0.1";
            Terminals[SelectedTerminal].Port = "4100";
            Terminals[SelectedTerminal].DevicePort = "4102";
            Terminals[SelectedTerminal].MidariaPosAbortOverCardServiceSocket = false;
            Terminals[SelectedTerminal].Comport = 1;
        }

        /// <summary>
        /// From slot 0 this wraps to slot 9; from slot 1 it reaches 0 and validates that slot.
        /// </summary>
        public void SelectPrevious()
        {
            if (SelectedTerminal > 0)
               SelectedTerminal--;
            else
                SelectedTerminal = NumberTerminals - 1;

            if (SelectedTerminal == 0)
                ValidateFirstTerminal();
        }

        /// <summary>
        /// From slot 9 this wraps to 0, which then gets its missing fields filled.
        /// </summary>
        public void SelectNext()
        {
            if (SelectedTerminal < NumberTerminals - 1)
                SelectedTerminal++;
            else
                SelectedTerminal = 0;

            if (SelectedTerminal == 0)
                ValidateFirstTerminal();
        }

        public void ClearAll()
        {
            InitializeWithDefaults();
        }

        /// <summary>
        /// Validating first guarantees slot 0 has a name, so the first call of a listing never
        /// returns null.
        /// </summary>
        public string GetFirstTerminalName()
        {
            SelectedTerminal = 0;
            ValidateFirstTerminal();
            return GetTerminalName();
        }

        public string GetNextTerminalName()
        {
            return GetTerminalName();
        }

        /// <summary>
        /// Returns the name at the cursor or at the next slot with a name, leaving the cursor just
        /// past it. Example with names in slots 0 and 3: the first call returns slot 0 and sets the
        /// cursor to 1; the next skips 1 and 2, returns slot 3 and sets 4; the next scans 4 to 9,
        /// resets to 0 and returns null.
        /// </summary>
        private string GetTerminalName()
        {
            // The cursor is 10 only after slot 9 was returned, so the list ends without another
            // scan.
            if (SelectedTerminal == NumberTerminals)
            {
                SelectedTerminal = 0;
                return null;
            }

            // An array of any other length is replaced with the defaults, which drops every loaded
            // terminal.
            if (Terminals.Length != NumberTerminals) 
            {
                Terminals = new Terminal[NumberTerminals];
                InitializeWithDefaults();
            }

            do
            {
                if (!string.IsNullOrEmpty(Terminals[SelectedTerminal].Name))
                {
                    SelectedTerminal++;
                    return Terminals[SelectedTerminal - 1].Name;
                }
                SelectedTerminal++;
            } while (SelectedTerminal < NumberTerminals);

            SelectedTerminal = 0;
            return null;
        }

        public int GetSelectedTerminalIndex()
        {
            return SelectedTerminal;
        }

        public Terminal GetSelectedTerminal()
        {
            if (SelectedTerminal == 0)
            {
                ValidateFirstTerminal();
            }
            return Terminals[SelectedTerminal];
        }

        /// <summary>
        /// Selects and returns the first slot whose name matches exactly; with no match it returns
        /// null and keeps the selection.
        /// </summary>
        public Terminal GetConfigFromItemName(string item)
        {
            if (item == "")
                return null;

            for (int i = 0; i < NumberTerminals; i++)
                if (Terminals[i].Name == item)
                {
                    SelectedTerminal = i;
                    return Terminals[i];
                }
            return null;
        }

        /// <summary>
        /// Only empty values are replaced, and a port of "0" or a COM port of 0 or less counts as
        /// empty; values already set are kept.
        /// </summary>
        public void ValidateFirstTerminal()
        {
            // validate protocol settings
            if (string.IsNullOrEmpty(Terminals[0].IpAddress))
                Terminals[0].IpAddress = "127.0.0.1";
            if (string.IsNullOrEmpty(Terminals[0].Port) || Terminals[0].Port == "0")
                Terminals[0].Port = "4100";
            if (string.IsNullOrEmpty(Terminals[0].DevicePort) || Terminals[0].DevicePort == "0")
                Terminals[0].DevicePort = "4102";
            if (string.IsNullOrEmpty(Terminals[0].Name))
                Terminals[0].Name = "Terminal 1";
            if (Terminals[0].Comport <= 0)
                Terminals[0].Comport = 1;
        }
	}
}
