/*
 * Holds the client's settings and moves them to and from an XML file. PosConfig keeps every
 * default in its field initializers. Its constructor renames a file under the older name and
 * builds the per-pump and printer-line arrays. XmlConfig reads a file into any type through
 * XmlSerializer, or writes an object back out. The serializer creates a PosConfig with the
 * parameterless constructor and only then assigns the values found in the file. So the defaults
 * and constructor-built arrays stay in place for every element the file leaves out.
 */
using System;
using System.Text;
using System.Xml.Serialization;
using System.IO;
using System.Windows.Forms;
using Midaria.OPI;

namespace PayClient
{
    // --- Pos config ---
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class PosConfig
    {
        /// <summary>
        /// This is a relative name, so it resolves against the process's current directory, as does
        /// the older name checked in the constructor.
        /// </summary>
        public static readonly string ConfigFile = "PayClient.settings";

        public string MIDARIAPosIpAddress = "127.0.0.1";
        public Int32 MIDARIAPosIpPort = 4100;

        public string POSIpAddress = "0.0.0.0";
        public Int32 POSIpPort = 4102;

        public string WorkstationId = "POS";
        public string RequestId = "0";
        public string LanguageCode = "NL";
        public string ClerkId = "";
        public string ShiftNumber = "0";
        public string Currency = "EUR";

        public Boolean MidariaPosAbortOverCardServiceSocket;

        public string POPId;

        public ControllerType controllerController;

        public Boolean EditRequestMessages = false;

        public Boolean RepeatTransaction = false;
        public int RepeatTransactionTimeout = 5;

        public string TicketHeader = "";
        public string TicketFooter = "";

        public Boolean HasPUI = false;

        public Boolean sendBitmapRequest = true;

        public string MerchantPassword = "";

        /// <summary>
        /// Serialized as a CardPans element holding one CardPan element per string; a file that
        /// contains CardPans replaces both defaults as a whole.
        /// </summary>
        [XmlArray("CardPans")]
        [XmlArrayItem("CardPan")]
        public string[] CardPan = {
            "12345678901234=1212",
            "43210987654321=0203"
        };

        /// <summary>
        /// Each record is built as (name, unit, unit price, tax code, product code); e.g. the
        /// Diesel entry gets ProductCode 30, UnitPrice 1.109 and TaxCode 0.
        /// </summary>
        [XmlArrayItem("Product", IsNullable = false)]
        [XmlArray("ProductTable")]
        public ProductRecord[] ProductTable = {
            new ProductRecord("E85", UnitOfMeasureCode.LTR, 1.288M, 0, 5),
            new ProductRecord("Bio Diesel", UnitOfMeasureCode.LTR, 0.785M, 0, 14),
            new ProductRecord("Bio Diesel Truck", UnitOfMeasureCode.LTR, 0.755M, 0, 15),
            new ProductRecord("Ad Blue", UnitOfMeasureCode.LTR, 1.800M, 0, 17),
            new ProductRecord("Super Plus", UnitOfMeasureCode.LTR, 1.343M, 0, 21),
            new ProductRecord("Euro Loodvrij", UnitOfMeasureCode.LTR, 1.288M, 0, 22),
            new ProductRecord("Special bezine", UnitOfMeasureCode.LTR, 1.288M, 0, 24),
            new ProductRecord("Super LoodVV 98", UnitOfMeasureCode.LTR, 1.560M, 0, 26),
            new ProductRecord("Diesel", UnitOfMeasureCode.LTR, 1.109M, 0, 30),
            new ProductRecord("Special diesel", UnitOfMeasureCode.LTR, 0.985M, 0, 32),
            new ProductRecord("Autogas", UnitOfMeasureCode.LTR, 0.483M, 0, 34),
            new ProductRecord("Twee-takt", UnitOfMeasureCode.LTR, 1.824M, 0, 35),
            new ProductRecord("Rode gasolie", UnitOfMeasureCode.LTR, 0.782M, 0, 36),
            new ProductRecord("Petroleum", UnitOfMeasureCode.LTR, 0.820M, 0, 37),
            new ProductRecord("Benz. motor olie", UnitOfMeasureCode.EA, 1.10M, 0, 41),
            new ProductRecord("Dsl. motor olie", UnitOfMeasureCode.EA, 1.20M, 0, 42),
            new ProductRecord("Smeermiddelen", UnitOfMeasureCode.EA, 1.30M, 0, 43),
            new ProductRecord("Koelvloeistof", UnitOfMeasureCode.EA, 1.40M, 0, 46),
            new ProductRecord("Banden", UnitOfMeasureCode.EA, 40.00M, 0, 51),
            new ProductRecord("Accus", UnitOfMeasureCode.EA, 17.95M, 0, 52),
            new ProductRecord("Onderdelen", UnitOfMeasureCode.EA, 23.00M, 0, 53),
            new ProductRecord("Services", UnitOfMeasureCode.EA, 22.00M, 0, 54),
            new ProductRecord("Diversen hoog", UnitOfMeasureCode.EA, 86.56M, 0, 56),
            new ProductRecord("Werk derden", UnitOfMeasureCode.EA, 32.55M, 0, 60),
            new ProductRecord("Tank reinigen", UnitOfMeasureCode.EA, 40.00M, 0, 61),
            new ProductRecord("Doorbel. loon", UnitOfMeasureCode.EA, 21.15M, 0, 62),
            new ProductRecord("Autowassen", UnitOfMeasureCode.EA, 7.95M, 0, 65),
            new ProductRecord("Ad Blue (shop)", UnitOfMeasureCode.EA, 6.76M, 0, 66),
            new ProductRecord("Shop 0%", UnitOfMeasureCode.EA, 1.00M, 0, 70),
            new ProductRecord("Shop laag", UnitOfMeasureCode.EA, 2.00M, 0, 71),
            new ProductRecord("Shop hoog", UnitOfMeasureCode.EA, 3.00M, 0, 72),
            new ProductRecord("Tabak", UnitOfMeasureCode.EA, 13.65M, 0, 73),
            new ProductRecord("Zoetwaren", UnitOfMeasureCode.EA, 3.25M, 0, 74),
            new ProductRecord("Food & Snacks", UnitOfMeasureCode.EA, 5.55M, 0, 75),
            new ProductRecord("Ijs", UnitOfMeasureCode.EA, 3.50M, 0, 76),
            new ProductRecord("Levensmiddelen", UnitOfMeasureCode.EA, 9.95M, 0, 77),
            new ProductRecord("Specialiteit", UnitOfMeasureCode.EA, 15.95M, 0, 78),
            new ProductRecord("Accessoires", UnitOfMeasureCode.EA, 22.95M, 0, 79),
            new ProductRecord("Dranken", UnitOfMeasureCode.EA, 2.50M, 0, 80),
            new ProductRecord("Lectuur", UnitOfMeasureCode.EA, 2.25M, 0, 81),
            new ProductRecord("Bloemen", UnitOfMeasureCode.EA, 14.00M, 0, 82),
            new ProductRecord("Waarborg", UnitOfMeasureCode.EA, 100.00M, 0, 83),
            new ProductRecord("Emballage", UnitOfMeasureCode.EA, 2.00M, 0, 84),
            new ProductRecord("Verhuur", UnitOfMeasureCode.EA, 55.00M, 0, 85),
            new ProductRecord("Telefoon / Fax", UnitOfMeasureCode.EA, 10.00M, 0, 86),
            new ProductRecord("Cash", UnitOfMeasureCode.EA, 70.00M, 0, 90),
            new ProductRecord("Waardecoupon", UnitOfMeasureCode.EA, 10.00M, 0, 92)
        };

        /// <summary>
        /// Each entry pairs a display name with a semicolon-separated list of codes; the first
        /// entry's list is the union of the other four lists plus one more code.
        /// </summary>
        public MethodOfPayment[] MopTable = {
            new MethodOfPayment("All", "BANK; GIRO; CK; MAES; VISA; ECMC; AMEX; DCC; JCB; PRLI; CMFC; XX;"),
            new MethodOfPayment("PIN", "BANK; GIRO;"),
            new MethodOfPayment("ChipKnip", "CK;"),
            new MethodOfPayment("MAESTRO", "MAES;"),
            new MethodOfPayment("Credit", "VISA; ECMC; AMEX; DCC; JCB; PRLI; CMFC;")
        };

        /// <summary>
        /// Read once, by the constructor, to size PumpProductConfig; because XmlSerializer assigns
        /// fields after the constructor runs, a different value loaded from the file does not
        /// resize that array.
        /// </summary>
        public int NumberOfPumps = 2;

        public decimal NozzleTakeoffDelay = 1;
        public decimal RefillCompleteDelay = 5;

        public decimal PumpSelectionTimeout = 30;

        // Printers
        public Boolean TicketPrinter = true;

        /// <summary>
        /// The constructor fills this with one entry per pump; it is written as
        /// DeferredSales/DeferredSale, and a file holding that element replaces the built array.
        /// </summary>
        [XmlArray("DeferredSales")]
        [XmlArrayItem("DeferredSale")]
        public PumpProductConfig[] PumpProductConfig;

        public Boolean PinpadErrorCodeEnabled = false;
        public Boolean Its = false;

        // Printer
        public Boolean TicketPrintLocal = false;
        public Boolean TicketPrintLocalHeader = false;
        public Boolean TicketPrintLocalFooter = false;

        /// <summary>
        /// Both arrays start with five null slots that the constructor fills; its loop takes its
        /// bound from the header array alone, so the footer array must be at least as long.
        /// </summary>
        public PrinterTicketCustomTextLine[] TicketPrintLocalHeaderLines = new PrinterTicketCustomTextLine[5];
        public PrinterTicketCustomTextLine[] TicketPrintLocalFooterLines = new PrinterTicketCustomTextLine[5];

        public Boolean JournalPrinter = false;
        public Boolean JournalPrintLocal = false;

        public Boolean EJournal = false;

        public Boolean Ep2 = false;

        public Boolean RequestTransactionInfo = false;

        /// <summary>
        /// XmlSerializer calls this constructor on every load too, so the rename and the default
        /// arrays happen before any file values are applied.
        /// </summary>
        public PosConfig() /* PosConfig Constructor */
        {
            // A file under the older name is renamed only when nothing exists yet under
            // ConfigFile, so an existing file under the new name is left in place rather than
            // making File.Move throw.
            String file = @"PayClient.config";
            if (File.Exists(file) && !File.Exists(ConfigFile))
            {
                File.Move(file, ConfigFile); // convert config file to new name
            }

            PumpProductConfig = new PumpProductConfig[NumberOfPumps];
            for (int pump = 0; pump < NumberOfPumps; pump++ )
            {
                // Pumps are numbered from 1 while the array is indexed from 0: with the default of
                // 2 pumps, slots 0 and 1 hold pumps 1 and 2, each given the array {22, 30}, two
                // values that also appear as product codes in ProductTable.
                PumpProductConfig[pump] = new PumpProductConfig(pump + 1, new int[] { 22, 30 });
            }

            for (int n = 0; n < TicketPrintLocalHeaderLines.Length; n++)
            {
                TicketPrintLocalHeaderLines[n] = new PrinterTicketCustomTextLine();
                TicketPrintLocalFooterLines[n] = new PrinterTicketCustomTextLine();
            }
        }
    }

    /// <summary>
    /// Static helpers that load and save any XmlSerializer-compatible object; PosConfig is stored
    /// through them under ConfigFile.
    /// </summary>
    public class XmlConfig
    {
        /// <summary>
        /// Deserializes the file at path into an instance of type, which the caller must cast; a
        /// missing file or a SerializationException gives null, and any other exception reaches the
        /// caller.
        /// </summary>
        public static object GetXmlConfig(string path, Type type)
        {
            try
            {
                XmlSerializer serializer = new XmlSerializer(type);
                System.Xml.XmlReaderSettings settings = new System.Xml.XmlReaderSettings();
                // DTDs in the file are skipped rather than processed, and with no resolver no
                // external entity or schema is fetched.
                settings.DtdProcessing = System.Xml.DtdProcessing.Ignore;
                settings.XmlResolver = null;
                using (FileStream fs = File.OpenRead(path))
                using (System.Xml.XmlReader reader = System.Xml.XmlReader.Create(fs, settings))
                {
                    // Returning from inside the using blocks still disposes both the reader and
                    // the file stream.
                    return serializer.Deserialize(reader);
                }
            }
            catch (System.IO.FileNotFoundException)
            {
            }
            catch (System.Runtime.Serialization.SerializationException)
            {
            }
            return null;
        }

        /// <summary>
        /// FileMode.Create truncates an existing file, and FileShare.None keeps other openers out
        /// until the stream closes.
        /// </summary>
        public static void SetXmlConfig(string path, Object obj)
        {
            using (FileStream fs = File.Open(path, FileMode.Create, FileAccess.Write, FileShare.None))
            {
                XmlSerializer serializer = new XmlSerializer(obj.GetType());
                // UTF8Encoding(false) writes no byte-order mark at the start of the file.
                System.Xml.XmlTextWriter writer = new System.Xml.XmlTextWriter(fs, new UTF8Encoding(false));
                writer.Formatting = System.Xml.Formatting.Indented;
                writer.Indentation = 4;

                System.Xml.Serialization.XmlSerializerNamespaces xmlns = new System.Xml.Serialization.XmlSerializerNamespaces();
                // Mapping the empty prefix to the empty namespace keeps the serializer from adding
                // its default xsi and xsd declarations to the root element.
                xmlns.Add("", "");

                serializer.Serialize(writer, obj, xmlns);
                // The writer itself is never disposed, so this flush is what moves the buffered
                // XML into the stream before the using block closes it.
                writer.Flush();
            }
        }
    }

    /// <summary>
    /// One product in PosConfig.ProductTable; the public parameterless constructor lets
    /// XmlSerializer create records when loading.
    /// </summary>
    public class ProductRecord
    {
        public Int32 ProductCode;
        public string ProductName;
        public UnitOfMeasureCode UnitMeasure;
        public decimal UnitPrice;
        public Int32 TaxCode;

        public ProductRecord() {}
        /// <summary>
        /// Parameters arrive in a different order from the fields, with the product code last, so
        /// ("Ad Blue", LTR, 1.800M, 0, 17) yields ProductCode 17 and TaxCode 0.
        /// </summary>
        public ProductRecord(string productName, UnitOfMeasureCode unitMeasure, decimal unitprice, int taxCode, int productCode)
        {
            this.ProductName = productName;
            this.UnitMeasure = unitMeasure;
            this.UnitPrice = unitprice;
            this.TaxCode = taxCode;
            this.ProductCode = productCode;
        }
    }

}
