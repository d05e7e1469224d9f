/*
 * Exercises the configuration dialog and the main window's use of its settings, driving the real
 * forms. A test registers what to do in each dialog it expects and clicks the menu item or button
 * that opens that dialog. It then reads the written PayClientConfig and OpiCommConfig files back
 * through XmlConfig and checks both the files and the window. Dialog edits run inside those
 * handlers, so values captured there are asserted after the click. Further tests cover terminal
 * selection, the quick IP change, Clear and About, decimal input, a COM port terminal, session
 * short texts, the cashier display timeout and an XML round trip of both configuration types.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using Midaria.OpiCom;
using Midaria.OpiCom.Entity;
using Midaria.OpiCom.Enums;
using Midaria.OpiCom.Opi;
using Midaria.OpiCom.Opi.Channel;
using Midaria.OpiCom.Utility;
using PayClient.Config;
using PayClient.Forms;
using PayClient.UserControls.Printers;
using Xunit;

namespace PayClient.Tests
{
    /// <summary>
    /// The config dialog, terminal selection, Clear and About, ComPort, and the rules those
    /// jobs rest on.
    /// </summary>
    public partial class ServiceDeviceConfigTests
    {
        /// <summary>
        /// Shorthand for PosUnderTest.Find, used to reach designer controls by name.
        /// </summary>
        private static T Find<T>(Control root, string name) where T : Control => PosUnderTest.Find<T>(root, name);

        [Fact]
        public void ConfigDialog_SavesEveryTab_AndTheMainWindowAppliesIt()
        {
            using (var pos = new PosUnderTest())
            {
                // Both locals are filled in inside the dialog handler and checked once the dialog
                // has closed.
                string defaultPort = null;
                PayClientConfig edited = null;
                pos.On<FormArticleQuantity>(form =>
                {
                    // The quantity answered here, 3, is the quantity expected on the dropped
                    // article at the end.
                    Find<NumericUpDown>(form, "nudQuantity").Value = 3;
                    Find<Button>(form, "btnOK").PerformClick();
                });
                pos.On<FormConfig>(form =>
                {
                    // Reads the dialog's private working copy by reflection, to check afterwards
                    // that its product table holds no null rows.
                    edited = PosUnderTest.Field<PayClientConfig>(form, "_payClientConfig");
                    // Terminals: clear all, then an Http first terminal and a Classic second one.
                    Find<TabControl>(form, "tabConfigSettings").SelectedTab = Find<TabPage>(form, "tabTerminals");
                    // After clearing, the port box shows its default, which is read here and later
                    // expected to be 4100.
                    Find<Button>(form, "btnClearAllTerminals").PerformClick();
                    defaultPort = Find<TextBox>(form, "txtMIDARIAPosIpPort").Text;
                    Find<ComboBox>(form, "cmbActiveOpiChannelMode").Text = "Http";
                    // The Http endpoint uses the test's port, which the window title must show
                    // after saving.
                    Find<TextBox>(form, "txtHostHttpEndPoint").Text = "http://127.0.0.1:" + pos.Port;
                    Find<TextBox>(form, "txtModeHttpTerminalId").Text = "T9";
                    Find<CheckBox>(form, "chkbIts").Checked = true;
                    Find<CheckBox>(form, "chkbJournalPrinter").Checked = false;
                    Find<CheckBox>(form, "chkbEJournalPrinter").Checked = true;
                    Find<CheckBox>(form, "chkbTicketPrintLocal").Checked = true;
                    Find<CheckBox>(form, "chkbTicketPrintLocalHeader").Checked = true;
                    Find<TextBox>(form, "txtTicketPrintLocalHeaderLine1").Text = "MY SHOP";
                    // Moves to the second terminal; the values typed there belong to that terminal
                    // only.
                    Find<Button>(form, "btnNextTerminal").PerformClick();
                    Find<TextBox>(form, "txtbTerminalName").Text = "Second";
                    Find<ComboBox>(form, "cmbActiveOpiChannelMode").Text = "Classic";
                    Find<TextBox>(form, "txtMIDARIAPosIpAddress").Text = "127.0.0.1";
                    Find<TextBox>(form, "txtMIDARIAPosIpPort").Text = "4999";
                    Find<TextBox>(form, "txtDevicePort").Text = "4998";
                    // Returns to the first terminal before OK; the values of both terminals must
                    // still be saved.
                    Find<Button>(form, "btnPreviousTerminal").PerformClick();
                    // Products, manual PANs, methods of payment, pumps, Vending.
                    Find<DataGridView>(form, "dgvProductData").Rows.Add(99, "Test fuel", "LTR", 1.5m, "0");
                    // The two columns are saved joined as 5555=1230 in CardPan.
                    Find<DataGridView>(form, "dgvPanData").Rows.Add("5555", "1230");
                    Find<DataGridView>(form, "dgvMops").Rows.Add("Mine", "VISA");
                    Find<NumericUpDown>(form, "nudNumberOfPumps").Value = 3;
                    Find<CheckBox>(form, "chkbPinpadErrocodeEnabled").Checked = true;
                    // Flexo: an article dropped on the first quick-start item, and no articles left.
                    // The drop asks the quantity in a dialog of its own, so it runs after this tick.
                    Find<CheckBox>(form, "chkbArticles").Checked = true;
                    // Emptying the article grid must save a table whose entries are all null.
                    Find<DataGridView>(form, "dgvFlexoArticles").Rows.Clear();
                    form.BeginInvoke(new MethodInvoker(() =>
                    {
                        var drop = new DragEventArgs(new DataObject(new FlexoArticles { ArticleName = "Coffee", ArticleNumber = "7", UnitPrice = "2" }), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy);
                        // The private drop handler is called by reflection with a null sender,
                        // since no real drag takes place. The handler opens the quantity dialog
                        // handled above. If the method is not found, GetMethod returns null and
                        // this call throws.
                        typeof(FormConfig).GetMethod("dgvQuickStartArticles_DragDrop", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, drop });
                        // OK follows the drop in the same queued call, so the dropped article is
                        // part of what gets saved.
                        Find<Button>(form, "btnOK").PerformClick();
                    }));
                });
                // Opens the dialog whose handler above makes every edit.
                pos.Click("configToolStripMenuItem");

                Assert.Equal("4100", defaultPort);
                Assert.DoesNotContain(null, edited.ProductTable);
                var payClient = (PayClientConfig)XmlConfig.GetXmlConfig(PayClientConfig.ConfigFile, typeof(PayClientConfig));
                // Terminals[0] and Terminals[1] are the first and second terminals edited in the
                // dialog.
                Config.Terminal first = payClient.TerminalConfig.Terminals[0], second = payClient.TerminalConfig.Terminals[1];
                // Comparing object arrays checks all four values in one assertion, element by
                // element.
                Assert.Equal(new object[] { ChannelMode.Http, "T9", true, false }, new object[] { first.ChannelMode, first.ModeHttpTerminalId, first.Printers.EJournal, first.Printers.JournalPrinter });
                Assert.Equal(new[] { "Second", "127.0.0.1", "4999", "4998" }, new[] { second.Name, second.IpAddress, second.Port, second.DevicePort });
                Assert.Contains(payClient.ProductTable, p => p.ProductCode == 99 && p.UnitMeasure == UnitOfMeasureCode.LTR);
                Assert.Contains("5555=1230", payClient.CardPan);
                Assert.Contains(payClient.DefaultMopTable, m => m.Description == "Mine" && m.MopString == "VISA");
                Assert.Equal(3, payClient.NumberOfPumps);
                Assert.True(payClient.PinpadErrorCodeEnabled);
                // Single requires exactly one quick-start article on the first item, which is the
                // dropped one.
                FlexoQuickStartArticles dropped = payClient.FlexoConfig.Items[0].FlexoQuickStartArticles.Single();
                Assert.Equal(new[] { "Coffee", "3" }, new[] { dropped.ArticleName, dropped.Quantity });
                Assert.All(payClient.FlexoConfig.FlexoArticlesTable, Assert.Null);

                var opi = (OpiCommConfig)XmlConfig.GetXmlConfig(OpiCommConfig.ConfigFile, typeof(OpiCommConfig));
                // The OPI configuration file must carry the first terminal's settings: Http mode,
                // the header line and the printer flags.
                Assert.Equal(ChannelMode.Http, opi.ActiveOpiChannelMode);
                Assert.Equal("MY SHOP", opi.TicketPrintLocalHeaderLines[0].TextLine);
                Assert.True(opi.EJournal && opi.TicketPrintLocal && !opi.JournalPrinter);

                // The window applies the saved settings at once. The title shows the mode and
                // endpoint, and the terminal list shows the first terminal under its default name.
                // Only the electronic journal control is present, and the new method of payment is
                // offered.
                Assert.Contains("Mode: Http (http://127.0.0.1:" + pos.Port + ")", pos.Form.Text);
                Assert.True(Find<Button>(pos.Form, "btnFree").Visible);
                Assert.Equal(new[] { "Terminal 1", "Second" }, Find<ComboBox>(pos.Form, "cmbTerminals").Items.Cast<string>());
                Assert.Single(pos.Form.Controls.OfType<EJournal>());
                Assert.Empty(pos.Form.Controls.OfType<JournalPrinter>());
                Assert.Contains("Mine", Find<ComboBox>(pos.Form.PosController.UserControlPos, "cmbMop").Items.Cast<object>().Select(i => i.ToString()));
            }
        }

        [Fact]
        public void ConfigDialog_KeepsAParameterLeftEmpty_AndADropWhoseQuantityIsClosedAddsNothing()
        {
            using (var pos = new PosUnderTest())
            {
                // Closing the quantity dialog instead of answering it must cancel the drop.
                pos.On<FormArticleQuantity>(form => form.Close());
                pos.On<FormConfig>(form =>
                {
                    Find<TabControl>(form, "tabConfigSettings").SelectedTab = Find<TabPage>(form, "tabFlexo");
                    Find<CheckBox>(form, "chkbArticles").Checked = false;
                    // A parameter with only a key must be saved with an empty value.
                    Find<DataGridView>(form, "dgvFlexoParameters").Rows.Add("Key");
                    // The drop below lands on the second quick-start item, which must then have no
                    // articles at all.
                    Find<Button>(form, "btnNextQuickStartItem").PerformClick();
                    Find<CheckBox>(form, "chkbArticles").Checked = true;
                    form.BeginInvoke(new MethodInvoker(() =>
                    {
                        var drop = new DragEventArgs(new DataObject(new FlexoArticles { ArticleName = "Tea", ArticleNumber = "8", UnitPrice = "1" }), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy);
                        typeof(FormConfig).GetMethod("dgvQuickStartArticles_DragDrop", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, drop });
                        Find<Button>(form, "btnOK").PerformClick();
                    }));
                });
                pos.Click("configToolStripMenuItem");

                FlexoConfig flexo = ((PayClientConfig)XmlConfig.GetXmlConfig(PayClientConfig.ConfigFile, typeof(PayClientConfig))).FlexoConfig;
                Assert.Equal(new[] { "Key", "" }, new[] { flexo.Items[0].FlexoParameters.Single().Key, flexo.Items[0].FlexoParameters.Single().Value });
                // The value is null rather than an empty array, because the cancelled drop added
                // nothing.
                Assert.Null(flexo.Items[1].FlexoQuickStartArticles);
            }
        }

        [Fact]
        public void TerminalCombo_AndQuickIpChange_PointTheConnectionAtTheChosenTerminal()
        {
            using (var pos = new PosUnderTest((payClient, opi) =>
            {
                // The second terminal gets a name, an address and ports before the window starts.
                Config.Terminal second = payClient.TerminalConfig.Terminals[1];
                second.Name = "Second";
                second.IpAddress = "127.0.0.1";
                second.Port = "4999";
                second.DevicePort = "4998";
            }))
            {
                // Terminal 1's journal printer off, Next, then Cancel: the window keeps what is saved.
                byte[] saved = File.ReadAllBytes(PayClientConfig.ConfigFile);
                pos.On<FormConfig>(form =>
                {
                    Find<TabControl>(form, "tabConfigSettings").SelectedTab = Find<TabPage>(form, "tabTerminals");
                    Find<CheckBox>(form, "chkbJournalPrinter").Checked = false;
                    Find<Button>(form, "btnNextTerminal").PerformClick();
                    Find<Button>(form, "btnCancel").PerformClick();
                });
                pos.Click("configToolStripMenuItem");
                Assert.Equal(saved, File.ReadAllBytes(PayClientConfig.ConfigFile));
                // Moving to the next terminal in the cancelled dialog must not change which
                // terminal the window uses.
                Assert.Equal(0, PosUnderTest.Field<PayClientConfig>(pos.Form, "payClientConfig").TerminalConfig.SelectedTerminal);

                // Selecting the second terminal points both the title and the OPI configuration
                // file at its address and port.
                Find<ComboBox>(pos.Form, "cmbTerminals").SelectedIndex = 1;
                Assert.EndsWith("(127.0.0.1:4999)", pos.Form.Text);
                Assert.Equal(4999, ((OpiCommConfig)XmlConfig.GetXmlConfig(OpiCommConfig.ConfigFile, typeof(OpiCommConfig))).MIDARIAPosIpPort);

                pos.On<FormQuickChangeTerminalIP>(form =>
                {
                    // A host name is accepted as the new address, not only a numeric IP.
                    Find<TextBox>(form, "txtNewIpAddress").Text = "localhost";
                    Find<Button>(form, "btnSave").PerformClick();
                });
                // The quick change applies to the selected terminal only; the first terminal keeps
                // 127.0.0.1.
                Find<Button>(pos.Form, "btnQuickChangeTerminalIp").PerformClick();
                Assert.EndsWith("(localhost:4999)", pos.Form.Text);
                var written = (PayClientConfig)XmlConfig.GetXmlConfig(PayClientConfig.ConfigFile, typeof(PayClientConfig));
                Assert.Equal(new[] { "127.0.0.1", "localhost" }, new[] { written.TerminalConfig.Terminals[0].IpAddress, written.TerminalConfig.Terminals[1].IpAddress });
                // Still on, because the change made to terminal 1 in the cancelled dialog was
                // never saved.
                Assert.True(written.TerminalConfig.Terminals[0].Printers.JournalPrinter);
            }
        }

        [Fact]
        public void ClearAndAbout()
        {
            using (var pos = new PosUnderTest())
            {
                // Puts text on the ticket printer and a record in the session, so Clear has
                // something to remove.
                pos.Form.ticketPrinter.PrintTicketText(new OutputTextLineCollection { new OutputTextLine { Value = "OLD RECEIPT" } });
                Session.AddText(SessionAction.SessionInfo, "old", "old record");
                pos.Click("clearToolStripMenuItem");
                Assert.DoesNotContain("OLD RECEIPT", Find<RichTextBox>(pos.Form.ticketPrinter, "rtbTicketPrinter").Text);
                // Session is reached statically; after Clear it must hold no records.
                Assert.Empty(Session.Records);

                string about = null;
                pos.On<FormAbout>(form =>
                {
                    about = Find<Label>(form, "lblVersion").Text;
                    Find<Button>(form, "btnOK").PerformClick();
                });
                pos.Click("aboutToolStripMenuItem");
                // Checks only that some version text was shown.
                Assert.False(string.IsNullOrEmpty(about));

            }
        }

        [Fact]
        public void DecimalsPrompt_StaysOpenOnTextThatIsNoNumber()
        {
            // A GetDecimals command makes the simple input form ask for a number.
            using (var form = new FormDeviceInputSimple(new OutputTextLineCollection(), new DeviceRequestInputCommand { Value = CommandType.GetDecimals }))
            {
                form.Show();
                Find<TextBox>(form, "textBox").Text = "12x";
                // Text that is not a decimal number leaves the result at Failure.
                Find<Button>(form, "btnOK").PerformClick();
                Assert.Equal(RequestResultType.Failure, form.RequestResult);
                Find<TextBox>(form, "textBox").Text = "12";
                Find<Button>(form, "btnOK").PerformClick();
                // A valid number sets the result to Success and holds the parsed value 12.
                Assert.Equal(new object[] { RequestResultType.Success, 12m }, new object[] { form.RequestResult, form.InNumber });
            }
        }

        [Fact]
        public void ComPortTerminal_ReachesTheChannelFactory()
        {
            using (var pos = new PosUnderTest((payClient, opi) =>
            {
                // The first terminal uses a COM port given by number.
                payClient.TerminalConfig.Terminals[0].ChannelMode = ChannelMode.ComPort;
                payClient.TerminalConfig.Terminals[0].Comport = 7;
            }))
            {
                Assert.EndsWith("(com://com7)", pos.Form.Text);
                // The factory is a private field and is read by reflection.
                var factory = PosUnderTest.Field<OpiChannelFactory>(pos.Form.PosController.ProcessMessages.opiCommunication, "channelFactory");
                Assert.Equal(ChannelMode.ComPort, factory.ActiveMode);
                Assert.Equal("COM7", factory.Comport);
            }
        }

        [Fact]
        public void SessionShortText_NamesTheRequestTypeAndEveryOutputTarget()
        {
            // Adds a terminal response record and returns the short text of the newest record.
            string Short(string name, string xml)
            {
                Session.AddXml(SessionAction.XmlResponse, MessageInitiator.Terminal, name, Encoding.UTF8.GetBytes(xml));
                return ((SessionRecord)Session.Records[Session.Records.Count - 1]).shortText;
            }
            // An Output request lists its request type and every OutDeviceTarget, in document
            // order.
            Assert.Equal("DeviceRequest 5 Output Printer CashierDisplay", Short("DeviceRequest 5",
                "<DeviceRequest RequestType=\"Output\"><Output OutDeviceTarget=\"Printer\"/><Output OutDeviceTarget=\"CashierDisplay\"/></DeviceRequest>"));
            // An Input request lists no targets, even when it contains an Output element.
            Assert.Equal("DeviceRequest 6 Input", Short("DeviceRequest 6",
                "<DeviceRequest RequestType=\"Input\"><Output OutDeviceTarget=\"CashierDisplay\"/></DeviceRequest>"));
            // A CardServiceResponse is named by its own RequestType, not by the one in
            // OriginalHeader.
            Assert.Equal("CardServiceResponse 7 CardPayment", Short("CardServiceResponse 7",
                "<CardServiceResponse RequestType=\"CardPayment\"><OriginalHeader RequestType=\"Reservation\"/></CardServiceResponse>"));
            // Without a RequestType, the text keeps the trailing space after the name.
            Assert.Equal("DeviceResponse 8 ", Short("DeviceResponse 8", "<DeviceResponse OverallResult=\"Success\"/>"));
        }

        [Fact]
        public void CashierDisplay_ClearsAfterItsTimeOut_AndATimeOutOfZeroKeepsTheText()
        {
            using (var pos = new PosUnderTest())
            {
                // The display's text is read directly, to see whether the timeout has cleared it.
                RichTextBox display = Find<RichTextBox>(pos.Form, "rtbCashierDisplay");
                DeviceRequestOutput Line(string text, int timeOut)
                {
                    // A TimeOut="0" read from XML arrives as specified.
                    DeviceRequestOutput output = PosUnderTest.Lines(DeviceType.CashierDisplay, text);
                    // TimeOutSpecified is set as well, so a zero counts as given rather than
                    // absent.
                    output.TextLine[0].TimeOut = timeOut;
                    output.TextLine[0].TimeOutSpecified = true;
                    return output;
                }
                // The same response object is reused; only its first result is checked.
                var response = new DeviceResponseOutput();
                pos.Form.ProcessDeviceRequestCashierDisplay(Line("Stays", 0), response);
                Assert.Equal(RequestResultType.Success, response.OutResult);
                // Waits and handles pending messages, giving any clearing a chance to happen
                // before the text is checked.
                Thread.Sleep(300);
                Application.DoEvents();
                // Each line written leaves the display text ending in a newline.
                Assert.Equal("Stays\n", display.Text);

                pos.Form.ProcessDeviceRequestCashierDisplay(Line("Goes", 1), response);
                Assert.Equal("Goes\n", display.Text);
                // Waits, handling window messages, until the display is empty.
                pos.Pump(() => display.Text == "", "the display to clear");
            }
        }

        [Fact]
        public void ConfigFiles_RoundTripThroughXmlConfig()
        {
            // A temporary file, deleted in finally even if an assertion fails.
            string file = Path.GetTempFileName();
            try
            {
                // The values differ from the defaults, so the round trip shows they are written
                // and read back.
                var payClient = new PayClientConfig { NumberOfPumps = 4, TerminalMopTable = new[] { new MethodOfPayment("Terminal All", "DEBIT; CREDIT") } };
                Config.Terminal terminal = payClient.TerminalConfig.Terminals[2];
                terminal.Name = "Third";
                terminal.ChannelMode = ChannelMode.FlatMode;
                terminal.Printers.TicketPrintLocalFooterLines[4].TextLine = "BYE";
                // UnitPrice is a string, so its comma must come back verbatim.
                payClient.FlexoConfig.Items[1].FlexoQuickStartArticles = new[] { new FlexoQuickStartArticles { ArticleName = "Tea", UnitPrice = "1,50", Quantity = "2" } };
                XmlConfig.SetXmlConfig(file, payClient, typeof(PayClientConfig));
                var readPayClient = (PayClientConfig)XmlConfig.GetXmlConfig(file, typeof(PayClientConfig));
                Config.Terminal read = readPayClient.TerminalConfig.Terminals[2];
                Assert.Equal(new object[] { "Third", ChannelMode.FlatMode, "BYE", "DEBIT; CREDIT", 4, "1,50" }, new object[] { read.Name, read.ChannelMode,
                    read.Printers.TicketPrintLocalFooterLines[4].TextLine, readPayClient.TerminalMopTable.Single().MopString, readPayClient.NumberOfPumps,
                    readPayClient.FlexoConfig.Items[1].FlexoQuickStartArticles.Single().UnitPrice });
                // Flexo settings without quick-start items list no item names.
                Assert.Null(((FlexoConfig)new XmlSerializer(typeof(FlexoConfig)).Deserialize(new StringReader("<FlexoConfig />"))).GetFirstItemName());

                var opi = new OpiCommConfig { ActiveOpiChannelMode = ChannelMode.ComPort, Comport = 3, IncludeFlexo = IncludeFlexoMode.Disabled, EditRequestMessages = true };
                opi.TicketPrintLocalHeaderLines[0].TextLine = "HEAD";
                // Writes the OPI configuration over the same file.
                XmlConfig.SetXmlConfig(file, opi, typeof(OpiCommConfig));
                var readOpi = (OpiCommConfig)XmlConfig.GetXmlConfig(file, typeof(OpiCommConfig));
                // The enum values, the COM port number, the flag and a header line must all come
                // back unchanged.
                Assert.Equal(new object[] { ChannelMode.ComPort, 3, IncludeFlexoMode.Disabled, true, "HEAD" },
                    new object[] { readOpi.ActiveOpiChannelMode, readOpi.Comport, readOpi.IncludeFlexo, readOpi.EditRequestMessages, readOpi.TicketPrintLocalHeaderLines[0].TextLine });
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
