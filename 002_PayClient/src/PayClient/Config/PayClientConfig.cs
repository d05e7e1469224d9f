/*
 * Holds the client settings that XmlSerializer reads from and writes to an XML file. It supplies
 * defaults for ticket text, currency, card PANs, a product table, payment-method groups, pump
 * simulation timings and per-pump products. The serializer calls the parameterless constructor
 * first and then overwrites only the fields the file contains, so every initializer and the
 * constructor body act as defaults for missing elements. The constructor also renames an older
 * settings file, builds the pump defaults and creates FlexoConfig and TerminalConfig. The two
 * terminal queries read whichever terminal TerminalConfig has selected.
 */
using System.Drawing;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using System.Windows.Forms;

using Midaria.OpiCom.Entity;
using Midaria.OpiCom.Opi;
using PayClient.Forms;

namespace PayClient.Config
{
    /// <summary>
    /// PayClient.xml configuration
    /// </summary>
    [XmlInclude(typeof(SingleFileConfiguration))]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class PayClientConfig
    {
        /// <summary>
        /// Default file name. SingleFileConfiguration hides it with its own name, but the
        /// constructor below names this field directly, so the rename of the older file always
        /// targets this name, also when a SingleFileConfiguration is built.
        /// </summary>
        public static readonly string ConfigFile = "PayClient.xml";

        /// <summary>
        /// Color has no usable XmlSerializer form, so this property is skipped and PaperColorAsArgb
        /// carries it as one int under the element name PaperColor.
        /// </summary>
        [XmlIgnore]
        public Color PaperColor { get; set; }
        [XmlElement("PaperColor")]
        public int PaperColorAsArgb
        {
            get
            {
                // Packs alpha, red, green and blue into one int: opaque white gives 0xFFFFFFFF,
                // which is -1 as an int, and an unset Color.Empty gives 0.
                return PaperColor.ToArgb();
            }
            set
            {
                // Color.FromArgb(0) is fully transparent black, not Color.Empty, so a color that
                // was never set comes back after a save and load as a real color with alpha 0.
                PaperColor = Color.FromArgb(value);
            }
        }

        public string TicketHeader = "";
        public string TicketFooter = "";

        public string Currency = "EUR";
        public string ClerkId = "0";
        public string ShiftNumber = "0";

        public bool SendBitmapRequest = true;

        public string MerchantPassword = "";

        /// <summary>
        /// Written as CardPan items inside a CardPans element. When the file has this element the
        /// serializer assigns a new array, so these two defaults are replaced, not extended;
        /// without it they stay.
        /// </summary>
        [XmlArray("CardPans")]
        [XmlArrayItem("CardPan")]
        public string[] CardPan = new string[] 
        {
            "12345678901234=1212", 
            "43210987654321=0203" 
        };

        /// <summary>
        /// Default product list, kept when the file has no ProductTable element. IsNullable = false
        /// leaves a null entry out on write instead of writing it as nil.
        /// </summary>
        [XmlArray("ProductTable")]
        [XmlArrayItem("Product", IsNullable = false)]
        public ProductRecord[] ProductTable = 
        {
            new ProductRecord("E85",                 Midaria.OpiCom.Opi.UnitOfMeasureCode.LTR, 1.288M,  0, 5),
            new ProductRecord("Bio Diesel",          Midaria.OpiCom.Opi.UnitOfMeasureCode.LTR, 0.785M,  0, 14),
            new ProductRecord("Bio Diesel Truck",    Midaria.OpiCom.Opi.UnitOfMeasureCode.LTR, 0.755M,  0, 15),
            new ProductRecord("Ad Blue",             Midaria.OpiCom.Opi.UnitOfMeasureCode.LTR, 1.800M,  0, 17),
            new ProductRecord("Super Plus",          Midaria.OpiCom.Opi.UnitOfMeasureCode.LTR, 1.343M,  0, 21),
            new ProductRecord("Euro Loodvrij",       Midaria.OpiCom.Opi.UnitOfMeasureCode.LTR, 1.288M,  0, 22),
            new ProductRecord("Special bezine",      Midaria.OpiCom.Opi.UnitOfMeasureCode.LTR, 1.288M,  0, 24),
            new ProductRecord("Super LoodVV 98",     Midaria.OpiCom.Opi.UnitOfMeasureCode.LTR, 1.560M,  0, 26),
            new ProductRecord("Diesel",              Midaria.OpiCom.Opi.UnitOfMeasureCode.LTR, 1.109M,  0, 30),
            new ProductRecord("Special diesel",      Midaria.OpiCom.Opi.UnitOfMeasureCode.LTR, 0.985M,  0, 32),
            new ProductRecord("Autogas",             Midaria.OpiCom.Opi.UnitOfMeasureCode.LTR, 0.483M,  0, 34),
            new ProductRecord("Twee-takt",           Midaria.OpiCom.Opi.UnitOfMeasureCode.LTR, 1.824M,  0, 35),
            new ProductRecord("Rode gasolie",        Midaria.OpiCom.Opi.UnitOfMeasureCode.LTR, 0.782M,  0, 36),
            new ProductRecord("Petroleum",           Midaria.OpiCom.Opi.UnitOfMeasureCode.LTR, 0.820M,  0, 37),
            new ProductRecord("Benz. motor olie",    Midaria.OpiCom.Opi.UnitOfMeasureCode.EA, 1.10M, 0, 41),
            new ProductRecord("Dsl. motor olie",     Midaria.OpiCom.Opi.UnitOfMeasureCode.EA, 1.20M , 0, 42),
            new ProductRecord("Smeermiddelen",       Midaria.OpiCom.Opi.UnitOfMeasureCode.EA, 1.30M , 0, 43),
            new ProductRecord("Koelvloeistof",       Midaria.OpiCom.Opi.UnitOfMeasureCode.EA, 1.40M , 0, 46),
            new ProductRecord("Banden",              Midaria.OpiCom.Opi.UnitOfMeasureCode.EA, 40.00M,  0, 51),
            new ProductRecord("Accus",               Midaria.OpiCom.Opi.UnitOfMeasureCode.EA, 17.95M,  0, 52),
            new ProductRecord("Onderdelen",          Midaria.OpiCom.Opi.UnitOfMeasureCode.EA, 23.00M,  0, 53),
            new ProductRecord("Services",            Midaria.OpiCom.Opi.UnitOfMeasureCode.EA, 22.00M,  0, 54),
            new ProductRecord("Diversen hoog",       Midaria.OpiCom.Opi.UnitOfMeasureCode.EA, 86.56M, 0, 56),
            new ProductRecord("Werk derden",         Midaria.OpiCom.Opi.UnitOfMeasureCode.EA, 32.55M, 0, 60),
            new ProductRecord("Tank reinigen",       Midaria.OpiCom.Opi.UnitOfMeasureCode.EA, 40.00M,  0, 61),
            new ProductRecord("Doorbel. loon",       Midaria.OpiCom.Opi.UnitOfMeasureCode.EA, 21.15M, 0, 62),
            new ProductRecord("Autowassen",          Midaria.OpiCom.Opi.UnitOfMeasureCode.EA, 7.95M,   0, 65),
            new ProductRecord("Ad Blue (shop)",      Midaria.OpiCom.Opi.UnitOfMeasureCode.EA, 6.76M,  0, 66),
            new ProductRecord("Shop 0%",             Midaria.OpiCom.Opi.UnitOfMeasureCode.EA, 1.00M,   0, 70),
            new ProductRecord("Shop laag",           Midaria.OpiCom.Opi.UnitOfMeasureCode.EA, 2.00M,   0, 71),
            new ProductRecord("Shop hoog",           Midaria.OpiCom.Opi.UnitOfMeasureCode.EA, 3.00M,   0, 72),
            new ProductRecord("Tabak",               Midaria.OpiCom.Opi.UnitOfMeasureCode.EA, 13.65M,  0, 73),
            new ProductRecord("Zoetwaren",           Midaria.OpiCom.Opi.UnitOfMeasureCode.EA, 3.25M,   0, 74),
            new ProductRecord("Food & Snacks",       Midaria.OpiCom.Opi.UnitOfMeasureCode.EA, 5.55M,   0, 75),
            new ProductRecord("Ijs",                 Midaria.OpiCom.Opi.UnitOfMeasureCode.EA, 3.50M,   0, 76),
            new ProductRecord("Levensmiddelen",      Midaria.OpiCom.Opi.UnitOfMeasureCode.EA, 9.95M,   0, 77),
            new ProductRecord("Specialiteit",        Midaria.OpiCom.Opi.UnitOfMeasureCode.EA, 15.95M,  0, 78),
            new ProductRecord("Accessoires",         Midaria.OpiCom.Opi.UnitOfMeasureCode.EA, 22.95M,  0, 79),
            new ProductRecord("Dranken",             Midaria.OpiCom.Opi.UnitOfMeasureCode.EA, 2.50M,   0, 80),
            new ProductRecord("Lectuur",             Midaria.OpiCom.Opi.UnitOfMeasureCode.EA, 2.25M,   0, 81),
            new ProductRecord("Bloemen",             Midaria.OpiCom.Opi.UnitOfMeasureCode.EA, 14.00M,   0, 82),
            new ProductRecord("Waarborg",            Midaria.OpiCom.Opi.UnitOfMeasureCode.EA, 100.00M,   0, 83),
            new ProductRecord("Emballage",           Midaria.OpiCom.Opi.UnitOfMeasureCode.EA, 2.00M,   0, 84),
            new ProductRecord("Verhuur",             Midaria.OpiCom.Opi.UnitOfMeasureCode.EA, 55.00M,  0, 85),
            new ProductRecord("Telefoon / Fax",      Midaria.OpiCom.Opi.UnitOfMeasureCode.EA, 10.00M,  0, 86),
            new ProductRecord("Cash",                Midaria.OpiCom.Opi.UnitOfMeasureCode.EA, 70.00M,  0, 90),
            new ProductRecord("Waardecoupon",        Midaria.OpiCom.Opi.UnitOfMeasureCode.EA, 10.00M,  0, 92)
        };

        /// <summary>
        /// Named groups of card circuit codes, each held as one semicolon-separated string.
        /// TerminalMopTable has no default and stays null unless the file supplies it.
        /// </summary>
        public MethodOfPayment[] DefaultMopTable = new MethodOfPayment[] 
        {
            new MethodOfPayment("All", "MAES; VISA; ECMC; AMEX; JCB; PRLI; CMFC; VPAY; XX; MIDARIA; DC; CUP; BACA; VIEL; BCMC; PAYF; SODX; EDRD; KADZ; RES; CB; BWAY; MIFA;"),
            new MethodOfPayment("Debit", "MAES; VPAY; VIEL"),
            new MethodOfPayment("Credit", "VISA; ECMC; AMEX; JCB; PRLI; CMFC; DC;"),
            new MethodOfPayment("Belgium only", "BCMC; PAYF; SODX; EDRD; KADZ; RES; CB; BWAY;"),
        };
        public MethodOfPayment[] TerminalMopTable;

        public ControllerType ControllerController;

        /// <summary>
        /// The constructor sees only this initializer value 2. A different NumberOfPumps in the
        /// file is set after the constructor has run, so it does not resize PumpProductConfig.
        /// </summary>
        public int NumberOfPumps = 2;
        public decimal NozzleTakeoffDelay = 1; // Simulate pump time between hook up and fueling (in seconds)
        public decimal RefillCompleteDelay = 5; // Simulate pump time between finish fueling and hook down (in seconds)
        public decimal PumpSelectionTimeout = 30; // Simulate pump no-send timeout, when not nozzeling (in seconds)

        /// <summary>
        /// Serialized as DeferredSale items under DeferredSales, not under the field name.
        /// </summary>
        [XmlArray("DeferredSales")]
        [XmlArrayItem("DeferredSale")]
        public PumpProductConfig[] PumpProductConfig;

        public bool HasPUI;
        public bool PinpadErrorCodeEnabled;
        public bool KeepTrxFieldsEnabled;
        public FlexoConfig FlexoConfig;
        public TerminalConfig TerminalConfig;

        public PayClientConfig()
        {
            // XmlSerializer runs this constructor on every load as well, so the check leaves an
            // existing PayClient.xml alone and only renames a leftover PayClient.config when no
            // PayClient.xml exists.
            if (File.Exists("PayClient.config") && !File.Exists(ConfigFile))
            {
                File.Move("PayClient.config", ConfigFile);
            }

            // Field initializers have already run, so NumberOfPumps is 2 here. Two entries are
            // built, numbered 1 and 2, each with 22 and 30, the same numbers that end the Euro
            // Loodvrij and Diesel ProductTable entries.
            PumpProductConfig = new PumpProductConfig[NumberOfPumps];
            for (int pumpNr = 0; pumpNr < NumberOfPumps; pumpNr++)
			{
                PumpProductConfig[pumpNr] = new PumpProductConfig(pumpNr + 1, new int[] { 22, 30 });
			}

            // Both sub-configurations get defaults here. A file that holds FlexoConfig or
            // TerminalConfig elements replaces these objects afterwards with deserialized ones.
            InitializeFlexoConfig();
            InitializeTerminalConfig();
        }

        void InitializeTerminalConfig()
        {
            TerminalConfig = new TerminalConfig();
            TerminalConfig.Initialize();
        }

        void InitializeFlexoConfig()
        {
            FlexoConfig = new FlexoConfig();
            FlexoConfig.Initialize();
        }

        public bool IsEp2Terminal()
        {
            // Asks TerminalConfig for the selected terminal on each call, so the answer follows
            // the selection at call time rather than at load time.
            return TerminalConfig.GetSelectedTerminal().Ep2;
        }

        public bool IsItsTerminal()
        {
            return TerminalConfig.GetSelectedTerminal().Its;
        }
    }


    /// <summary>
    /// PayClient.PosConfig configuration
    /// </summary>
    [XmlRoot(Namespace = "", IsNullable = false, ElementName = "PosConfig")]
    public class SingleFileConfiguration : PayClientConfig
    {
        /// <summary>
        /// Hides the base ConfigFile with a second file name. With XmlRoot PosConfig, the same
        /// fields are written under a PosConfig root element, and the XmlInclude on the base lets a
        /// PayClientConfig serializer handle this derived type.
        /// </summary>
        public static readonly string ConfigFile = "PayClient.settings";
    }
}
