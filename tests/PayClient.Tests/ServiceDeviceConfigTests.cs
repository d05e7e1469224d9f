/*
 * Runs the point-of-sale client end to end under xUnit. PosUnderTest saves both configuration
 * files with the first terminal on loopback, starts the main window and plays the payment terminal
 * on a TCP listener, while a Windows Forms timer fills in and closes the dialogs the client opens.
 * Each test registers dialog answers with On and starts a Terminal task before it clicks a menu
 * item or button. It then waits with Wait or Pump, which keep the message loop running on the test
 * thread. An exception from a dialog answer is stored and rethrown on the test thread by Pump and
 * Click, and the tests finally check the captured XML, the controls and the session records.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Linq;
using Midaria.OpiCom;
using Midaria.OpiCom.Opi;
using Midaria.OpiCom.Utility;
using PayClient.Config;
using PayClient.Forms;
using Xunit;

namespace PayClient.Tests
{
    /// <summary>
    /// The main window started as Program.Main does, in a directory of its own, with the first
    /// terminal profile on a loopback peer. A forms timer answers the dialogs the jobs open; one
    /// shown off the main window's thread fails the test.
    /// </summary>
    internal sealed class PosUnderTest : IDisposable
    {
        /// <summary>
        /// Elements of the captured messages are looked up in this namespace; their attributes are
        /// read unqualified.
        /// </summary>
        public static readonly XNamespace Ns = "http://www.nrf-arts.org/IXRetail/namespace";

        /// <summary>
        /// Field initializers run before the constructor, so the listener is already bound when
        /// Port is written into the terminal profile; each Terminal call accepts one connection
        /// from it.
        /// </summary>
        public readonly TcpListener TerminalListener = TerminalPeer.Listen();
        public readonly FormPos Form;
        /// <summary>
        /// Disposed last in Dispose, after the window and the listener are closed.
        /// </summary>
        private readonly OwnDirectory directory = new OwnDirectory();
        /// <summary>
        /// A forms timer ticks only while this thread's message loop runs: in Pump's DoEvents, or
        /// in the loop of a modal dialog that a click opened. That lets a dialog shown inside
        /// PerformClick be answered before the click returns.
        /// </summary>
        private readonly System.Windows.Forms.Timer dialogTimer = new System.Windows.Forms.Timer { Interval = 50 };
        /// <summary>
        /// Searched in registration order for the form's exact type, so a second On for the same
        /// type never runs and a subclass of a registered type is not matched.
        /// </summary>
        private readonly List<KeyValuePair<Type, Action<Form>>> answers = new List<KeyValuePair<Type, Action<Form>>>();
        /// <summary>
        /// Forms already given their answer; an answer that leaves its form open is not run again
        /// on the next tick.
        /// </summary>
        private readonly HashSet<Form> answered = new HashSet<Form>();
        /// <summary>
        /// Only the first failure is kept; later ones are dropped by the null-coalescing
        /// assignments.
        /// </summary>
        private Exception failure;

        /// <summary>
        /// setup runs after the defaults are filled in and before both configurations are saved, so
        /// its changes are what gets written.
        /// </summary>
        public PosUnderTest(Action<PayClientConfig, OpiCommConfig> setup = null)
        {
            var payClient = new PayClientConfig();
            // Only the first terminal profile is set; its port is the listener's, so the POS
            // connects to this object.
            Config.Terminal terminal = payClient.TerminalConfig.Terminals[0];
            terminal.Name = "Terminal 1";
            terminal.IpAddress = "127.0.0.1";
            terminal.Port = Port.ToString();
            // A second free port where the POS listens for device requests; the petrol outdoor
            // test connects to it directly.
            terminal.DevicePort = TerminalPeer.FreePort().ToString();
            terminal.Its = true;
            var opi = new OpiCommConfig { POSIpAddress = "127.0.0.1" };
            setup?.Invoke(payClient, opi);
            XmlConfig.SetXmlConfig(PayClientConfig.ConfigFile, payClient, typeof(PayClientConfig));
            XmlConfig.SetXmlConfig(OpiCommConfig.ConfigFile, opi, typeof(OpiCommConfig));
            // The timer starts before the window is created, so dialogs opened while it starts can
            // be answered once the loop runs.
            dialogTimer.Tick += AnswerDialogs;
            dialogTimer.Start();
            Form = FormPosTests.Start();
        }

        /// <summary>
        /// The port the listener actually bound, read from its local endpoint.
        /// </summary>
        public int Port => ((IPEndPoint)TerminalListener.LocalEndpoint).Port;

        /// <summary>
        /// Tests poll this in Pump until the reply text appears.
        /// </summary>
        public string Status => Find<TextBox>(Form, "txtStatus").Text;

        /// <summary>
        /// Searches every descendant (searchAllChildren is true) and takes the first control of
        /// type T with that name; First throws when none matches, which fails the test.
        /// </summary>
        public static T Find<T>(Control root, string name) where T : Control
        {
            return root.Controls.Find(name, true).OfType<T>().First();
        }

        /// <summary>
        /// Reads a private instance field by reflection, as the tests do for designer menu items;
        /// fields declared only on a base class are not found, and a missing name makes GetValue
        /// fail.
        /// </summary>
        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>
        /// Answers every later dialog of type T, once each, on the thread that shows it.
        /// </summary>
        public void On<T>(Action<T> answer) where T : Form
        {
            answers.Add(new KeyValuePair<Type, Action<Form>>(typeof(T), form =>
            {
                try
                {
                    // The cast cannot fail because the answer is only picked for a form whose type
                    // equals typeof(T).
                    answer((T)form);
                }
                catch (Exception e)
                {
                    // An exception out of a timer tick would end the test process.
                    failure = failure ?? e;
                    // Closing the form ends a modal dialog, so the code waiting on it returns and
                    // the stored failure surfaces at the next Rethrow instead of as a ten-second
                    // timeout.
                    form.Close();
                }
            }));
        }

        /// <summary>
        /// Takes a snapshot of OpenForms with ToArray, because answers close forms and would change
        /// the collection while it is enumerated.
        /// </summary>
        private void AnswerDialogs(object sender, EventArgs e)
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
            {
                var answer = answers.FirstOrDefault(a => a.Key == form.GetType()).Value;
                // Thanks to the short-circuit, a form is added to answered only when an answer
                // exists, so a form without one stays unrecorded and is answered if On is called
                // for its type later.
                if (answer == null || !answered.Add(form))
                {
                    continue;
                }
                if (form.InvokeRequired)
                {
                    // Mono's Windows Forms cannot bear a dialog shown off the main window's thread.
                    failure = failure ?? new InvalidOperationException(form.GetType().Name + " was shown off the main window's thread");
                    // The dialog is still answered on its own thread so it closes, while the
                    // recorded failure fails the test at the next Rethrow.
                    form.BeginInvoke(answer, form);
                }
                else
                {
                    answer(form);
                }
            }
        }

        /// <summary>
        /// Runs the message loop in 10 ms steps until done returns true, checking for a dialog
        /// failure each round. After 10000 ms it fails with "timed out waiting for" plus what.
        /// </summary>
        public void Pump(Func<bool> done, string what)
        {
            var watch = Stopwatch.StartNew();
            while (!done())
            {
                Rethrow();
                Assert.True(watch.ElapsedMilliseconds < 10000, "timed out waiting for " + what);
                // Processes the timer ticks and the main window's messages on this thread while
                // the test waits.
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Pumps until the peer task ends; Result then returns the exchanged messages, or throws an
        /// AggregateException that wraps whatever failed in the peer task.
        /// </summary>
        public T Wait<T>(Task<T> task)
        {
            Pump(() => task.IsCompleted, "the terminal peer");
            return task.Result;
        }

        /// <summary>
        /// PerformClick runs the handler synchronously, including any modal dialog it shows, so a
        /// failure from answering that dialog is rethrown right after the click.
        /// </summary>
        public void Click(string menuItem)
        {
            Field<ToolStripMenuItem>(Form, menuItem).PerformClick();
            Rethrow();
        }

        /// <summary>
        /// failure is never reset, so once it is set every later Pump and Click throws, with the
        /// first failure as the inner exception.
        /// </summary>
        private void Rethrow()
        {
            if (failure != null)
            {
                throw new InvalidOperationException("answering a dialog failed", failure);
            }
        }

        /// <summary>
        /// Plays the terminal for the next request: receives it, sends each device request on the
        /// same connection and reads the POS's answer, then sends the reply built from the request.
        /// Returns the request and the device responses.
        /// </summary>
        public Task<XElement[]> Terminal(Func<XElement, OpiHeader> reply, params DeviceRequest[] deviceRequests)
        {
            // The socket exchange runs on a pool thread while the test thread pumps messages; the
            // tests start it before the click that makes the POS connect.
            return Task.Run(() =>
            {
                using (var peer = TerminalPeer.Accept(TerminalListener))
                {
                    // exchanged[0] is the POS's request and exchanged[n] the answer to
                    // deviceRequests[n-1]; with five device requests the array holds six messages.
                    var exchanged = new List<XElement> { peer.Receive() };
                    foreach (DeviceRequest request in deviceRequests)
                    {
                        peer.Send(request);
                        exchanged.Add(peer.Receive());
                    }
                    // The final reply is built from the first request so it can echo its RequestID
                    // and RequestType.
                    peer.Send(reply(exchanged[0]));
                    return exchanged.ToArray();
                }
            });
        }

        /// <summary>
        /// Copies RequestID and RequestType from the request's attributes and reports success. For
        /// example, RequestType="Login" parses to ServiceRequestType.Login; a value that is not a
        /// member name makes Enum.Parse throw inside the peer task.
        /// </summary>
        public static ServiceResponse ServiceReply(XElement request)
        {
            return new ServiceResponse
            {
                RequestID = (string)request.Attribute("RequestID"),
                RequestType = (ServiceRequestType)Enum.Parse(typeof(ServiceRequestType), (string)request.Attribute("RequestType")),
                RequestTypeSpecified = true,
                OverallResult = RequestResultType.Success,
            };
        }

        /// <summary>
        /// The card-request counterpart of ServiceReply, parsing the RequestType into
        /// CardRequestType.
        /// </summary>
        public static CardServiceResponse CardReply(XElement request)
        {
            return new CardServiceResponse
            {
                RequestID = (string)request.Attribute("RequestID"),
                RequestType = (CardRequestType)Enum.Parse(typeof(CardRequestType), (string)request.Attribute("RequestType")),
                RequestTypeSpecified = true,
                OverallResult = RequestResultType.Success,
            };
        }

        /// <summary>
        /// The ID is "D" followed by the first six of the 32 hex digits that format "N" gives a new
        /// GUID, so each device request gets a seven-character ID.
        /// </summary>
        public static DeviceRequest Output(params DeviceRequestOutput[] outputs)
        {
            var request = new DeviceRequest { RequestID = "D" + Guid.NewGuid().ToString("N").Substring(0, 6), RequestType = DeviceRequestType.Output };
            request.Output.AddRange(outputs);
            return request;
        }

        /// <summary>
        /// Makes one output text line per given string for the target device.
        /// </summary>
        public static DeviceRequestOutput Lines(DeviceType target, params string[] lines)
        {
            var output = new DeviceRequestOutput(target);
            output.TextLine.AddRange(lines.Select(line => new OutputTextLine { Value = line }).ToArray());
            return output;
        }

        /// <summary>
        /// The timer goes first so no tick answers forms while they close; the controller is closed
        /// before the window, and the directory is removed last.
        /// </summary>
        public void Dispose()
        {
            dialogTimer.Dispose();
            Form.PosController?.Close();
            Form.Close();
            Form.Dispose();
            TerminalListener.Stop();
            directory.Dispose();
        }
    }

    /// <summary>
    /// Service requests, terminal device requests, the session log and message editing, each
    /// run as a user runs it: menu or button, the program's own code, a loopback terminal.
    /// </summary>
    public partial class ServiceDeviceConfigTests
    {
        private static readonly XNamespace Ns = PosUnderTest.Ns;

        [Fact]
        public void ActionsMenu_SendsEachServiceRequest_AndShowsTheReply()
        {
            using (var pos = new PosUnderTest())
            {
                pos.On<FormReconciliationResult>(form => form.Close());
                // Check is either "@Attr=value" for an attribute of the request, or a slash path
                // of child elements; for example, "POSdata/Mode=1" reads sent's POSdata element,
                // then its Mode element, and expects "1".
                var cases = new[]
                {
                    new { Item = "loginToolStripMenuItem", Type = "Login", Check = "", Status = "Login Success" },
                    new { Item = "logoffMode1ToolStripMenuItem", Type = "Logoff", Check = "POSdata/Mode=1", Status = "Success" },
                    new { Item = "logoffMode2ToolStripMenuItem", Type = "Logoff", Check = "POSdata/Mode=2", Status = "Success" },
                    new { Item = "logoffMode3ToolStripMenuItem", Type = "Logoff", Check = "POSdata/Mode=3", Status = "Success" },
                    new { Item = "suspendToolStripMenuItem", Type = "Suspend", Check = "", Status = "Success" },
                    new { Item = "printLast2TransactionsToolStripMenuItem", Type = "TicketReprint", Check = "@ApplicationID=Chipknip", Status = "Success" },
                    new { Item = "sendOfflineTransactionsDirectToolStripMenuItem", Type = "SendOfflineTransactions", Check = "SendOfflineTransactionsMode=Direct", Status = "Success" },
                    new { Item = "sendOfflineTransactionsScheduledToolStripMenuItem", Type = "SendOfflineTransactions", Check = "SendOfflineTransactionsMode=Schedule", Status = "Success" },
                    new { Item = "GetOfflineTransactionStatusToolStripMenuItem", Type = "GetOfflineTransactionStatus", Check = "@ApplicationID=Chipknip", Status = "Success" },
                    new { Item = "eVoucherToolStripMenuItem", Type = "OnlineAgent", Check = "Agent=MobilePhonePrepaid", Status = "Success" },
                    new { Item = "checkCurrentBatchToolStripMenuItem", Type = "Reconciliation", Check = "@ApplicationID=Petrol", Status = "Success" },
                    new { Item = "startNewBatchToolStripMenuItem", Type = "ReconciliationWithClosure", Check = "@ApplicationID=Petrol", Status = "Success" },
                };
                foreach (var c in cases)
                {
                    pos.Form.DisplayCardServiceResponse("");
                    // A CardServiceRequest gets a CardServiceResponse and any other request a
                    // ServiceResponse; the cast to OpiHeader gives the conditional a single type.
                    var terminal = pos.Terminal(request => request.Name.LocalName == "CardServiceRequest" ? (OpiHeader)PosUnderTest.CardReply(request) : PosUnderTest.ServiceReply(request));
                    pos.Click(c.Item);
                    XElement sent = pos.Wait(terminal)[0];
                    Assert.Equal(c.Type, (string)sent.Attribute("RequestType"));
                    if (c.Check != "")
                    {
                        string[] check = c.Check.Split('=');
                        // The Aggregate starts at sent and steps into one namespaced child element
                        // per path segment.
                        string value = check[0].StartsWith("@") ? (string)sent.Attribute(check[0].Substring(1))
                            : (string)check[0].Split('/').Aggregate(sent, (element, name) => element.Element(Ns + name));
                        Assert.True(check[1] == value, c.Item + ": " + c.Check + " but was " + value);
                    }
                    // Waits for the status text that this case expects.
                    pos.Pump(() => pos.Status == c.Status, c.Item + " shows " + c.Status);
                }
            }
        }

        [Fact]
        public void Reconciliation_AsksDateAndShift_ThenShowsTheTerminalsTotals()
        {
            using (var pos = new PosUnderTest())
            {
                // Dequeued one per dialog, so the first input dialog gets the date and the second
                // gets the shift.
                var typed = new Queue<string>(new[] { "2026-12-13", "7" });
                pos.On<FormDeviceInputSimple>(form =>
                {
                    PosUnderTest.Find<TextBox>(form, "textBox").Text = typed.Dequeue();
                    PosUnderTest.Find<Button>(form, "btnOK").PerformClick();
                });
                ListViewItem[] totals = null;
                string shift = null;
                pos.On<FormReconciliationResult>(form =>
                {
                    totals = PosUnderTest.Find<ListView>(form, "lvCircuitTotals").Items.Cast<ListViewItem>().ToArray();
                    shift = PosUnderTest.Find<Label>(form, "lblShiftNumberValue").Text;
                    form.Close();
                });
                var terminal = pos.Terminal(request =>
                {
                    ServiceResponse reply = PosUnderTest.ServiceReply(request);
                    // The reply echoes ShiftNumber from the request, so the "7" shown later proves
                    // the typed shift went out and came back.
                    reply.Reconciliation = new ServiceResponseReconciliation
                    {
                        ShiftNumber = (string)request.Element(Ns + "POSdata").Element(Ns + "ShiftNumber"),
                        CircuitTotal = new List<ServiceResponseReconciliationCircuitTotal>
                        {
                            new ServiceResponseReconciliationCircuitTotal
                            {
                                CardCircuit = "DEBIT", NumberOfPayments = 2,
                                TotalAmount = new OpiTotalAmount { Value = 25m, CurrencyCode = CurrencyCode.EUR, CurrencyCodeSpecified = true },
                            },
                        },
                    };
                    return reply;
                });
                pos.Click("reconciliationToolStripMenuItem");
                XElement sent = pos.Wait(terminal)[0];
                Assert.Equal("Reconciliation", (string)sent.Attribute("RequestType"));
                // StartsWith allows for any time part that follows the date.
                Assert.StartsWith("2026-12-13", (string)sent.Element(Ns + "POSdata").Element(Ns + "DateOfShift"));
                pos.Pump(() => totals != null, "the reconciliation result");
                Assert.Equal("7", shift);
                // Single also asserts that exactly one circuit row is shown; sub-items 0, 2 and 3
                // hold the circuit, the payment count and the amount.
                Assert.Equal(new[] { "DEBIT", "2" }, new[] { totals.Single().SubItems[0].Text, totals[0].SubItems[2].Text });
                Assert.Equal(25m, decimal.Parse(totals[0].SubItems[3].Text));
            }
        }

        [Fact]
        public void GetMethodsOfPayment_ListsTheCircuits_AndFillsTheTerminalTableShownInConfig()
        {
            using (var pos = new PosUnderTest())
            {
                int listed = -1;
                pos.On<FormGetMethodOfPaymentsResult>(form =>
                {
                    listed = PosUnderTest.Find<ListView>(form, "lvMethodOfPayments").Items.Count;
                    form.Close();
                });
                var terminal = pos.Terminal(request =>
                {
                    ServiceResponse reply = PosUnderTest.ServiceReply(request);
                    // Three circuits over two modules, with "A/M1" split into circuit A and module
                    // M1.
                    reply.CardCircuitCollection = new[] { "A/M1", "B/M1", "C/M2" }.Select(c => new CardServiceCardCircuit
                    {
                        CardCircuit = c.Split('/')[0], Module = c.Split('/')[1], DisplayName = c,
                    }).ToList();
                    return reply;
                });
                pos.Click("getMethodsOfPaymentToolStripMenuItem");
                Assert.Equal("GetCardCircuits", (string)pos.Wait(terminal)[0].Attribute("RequestType"));
                // Waits for both the result dialog's row count and the status, since they are
                // updated separately.
                pos.Pump(() => listed == 3 && pos.Status == "Success", "the methods of payment");

                string[] shown = null;
                // Reads each filled row as "first cell=second cell", skipping the grid's new-row
                // placeholder, then closes with Cancel.
                pos.On<FormConfig>(form =>
                {
                    shown = PosUnderTest.Find<DataGridView>(form, "dgvMops").Rows.Cast<DataGridViewRow>()
                        .Where(row => !row.IsNewRow).Select(row => row.Cells[0].Value + "=" + row.Cells[1].Value).ToArray();
                    PosUnderTest.Find<Button>(form, "btnCancel").PerformClick();
                });
                // shown is asserted right after the click, which holds when the config window runs
                // as a modal dialog inside the click.
                pos.Click("configToolStripMenuItem");
                // The three circuits fill a "Terminal All" row plus one row per module, joined
                // with "; ".
                Assert.Contains("Terminal All=A; B; C", shown);
                Assert.Contains("M1=A; B", shown);
                Assert.Contains("M2=C", shown);
            }
        }

        [Fact]
        public void CardDetection_ItsRequestIdGoesAsReferenceWithTheNextPayment()
        {
            using (var pos = new PosUnderTest())
            {
                // Card detection and payment are separate connections, each with its own Terminal
                // task.
                var terminal = pos.Terminal(PosUnderTest.CardReply);
                pos.Click("cardDetectionToolStripMenuItem");
                XElement detection = pos.Wait(terminal)[0];
                Assert.Equal("CardDetection", (string)detection.Attribute("RequestType"));
                pos.Pump(() => pos.Status == "Success", "the card detection reply");

                pos.Form.txtAmount.Text = "12.50";
                terminal = pos.Terminal(PosUnderTest.CardReply);
                PosUnderTest.Find<Button>(pos.Form, "btnStart").PerformClick();
                XElement payment = pos.Wait(terminal)[0];
                Assert.Equal("CardPayment", (string)payment.Attribute("RequestType"));
                // The payment's ReferenceNumber must carry the RequestID of the earlier detection
                // request.
                Assert.Equal((string)detection.Attribute("RequestID"), (string)payment.Attribute("ReferenceNumber"));
            }
        }

        [Fact]
        public void DeviceOutputs_ReachDisplayAndPrinters_AndTheTicketPrinterStatusIsReported()
        {
            using (var pos = new PosUnderTest())
            {
                // Set before the payment starts, so the status must appear in that request's
                // POSdata.
                PosUnderTest.Find<ComboBox>(pos.Form.ticketPrinter, "cmbPrinterStatus").SelectedItem = "PaperEmpty";
                DeviceRequestOutput receipt = PosUnderTest.Lines(DeviceType.Printer, "RECEIPT 12.50");
                receipt.ReceiptCopies = 1;
                receipt.ReceiptCopiesSpecified = true;
                DeviceRequestOutput customer = PosUnderTest.Lines(DeviceType.CustomerDisplay, "12.50");
                customer.MainText = new DeviceRequestOutputMainText { Value = "12.50 EUR" };
                // The E-Journal element is built in the message namespace so it is serialized
                // inside it.
                var record = new System.Xml.XmlDocument().CreateElement("E-Journal", Ns.NamespaceName);
                record.InnerText = "EJ RECORD";
                var terminal = pos.Terminal(PosUnderTest.CardReply,
                    PosUnderTest.Output(PosUnderTest.Lines(DeviceType.CashierDisplay, "Insert card")),
                    PosUnderTest.Output(receipt),
                    PosUnderTest.Output(PosUnderTest.Lines(DeviceType.JournalPrinter, "JOURNAL 12.50")),
                    PosUnderTest.Output(new DeviceRequestOutput(DeviceType.EJournal) { EJournal = record, EJournalSpecified = true }),
                    PosUnderTest.Output(customer));
                // Cleared so the final check sees only this payment's session records.
                Session.Records.Clear();
                PosUnderTest.Find<Button>(pos.Form, "btnStart").PerformClick();
                XElement[] exchanged = pos.Wait(terminal);

                Assert.Equal("PaperEmpty", (string)exchanged[0].Element(Ns + "POSdata").Element(Ns + "PrinterStatus"));
                Assert.Contains("Insert card", PosUnderTest.Find<RichTextBox>(pos.Form, "rtbCashierDisplay").Text);
                // exchanged[2] answers the receipt output: with the printer set to PaperEmpty it
                // reports Failure both overall and on the output, yet the text still shows below.
                Assert.Equal(new[] { "Failure", "Failure" }, new[] { (string)exchanged[2].Attribute("OverallResult"), (string)exchanged[2].Element(Ns + "Output").Attribute("OutResult") });
                Assert.Contains("RECEIPT 12.50", PosUnderTest.Find<RichTextBox>(pos.Form.ticketPrinter, "rtbTicketPrinter").Text);
                Assert.Contains("JOURNAL 12.50", PosUnderTest.Find<RichTextBox>(pos.Form.journalPrinter, "rtbTicketPrinter").Text);
                Assert.Contains("EJ RECORD", PosUnderTest.Find<RichTextBox>(pos.Form.eJournal, "rtbTicketPrinter").Text);
                // Retail shows no customer display: the request is answered without an error.
                Assert.Equal("Success", (string)exchanged[5].Attribute("OverallResult"));
                Assert.DoesNotContain(Session.Records.ToArray().Cast<SessionRecord>(), r => r.sessionAction == SessionAction.SessionError);
            }
        }

        [Fact]
        public void CustomerDisplay_ShowsOnThePetrolOutdoorDisplay_ThroughThePosListener()
        {
            // Captured by the setup lambda, which reads the free device port chosen in the
            // constructor.
            int devicePort = 0;
            using (var pos = new PosUnderTest((payClient, opi) =>
            {
                payClient.ControllerController = ControllerType.PetrolOutdoor;
                payClient.HasPUI = true;
                devicePort = int.Parse(payClient.TerminalConfig.Terminals[0].DevicePort);
            }))
            {
                // The POS-side listener starts with the first request the POS sends.
                var terminal = pos.Terminal(PosUnderTest.ServiceReply);
                pos.Click("loginToolStripMenuItem");
                pos.Wait(terminal);
                DeviceRequestOutput customer = PosUnderTest.Lines(DeviceType.CustomerDisplay, "x");
                customer.MainText = new DeviceRequestOutputMainText { Value = "Welcome" };
                customer.SubText = "Pump 2";
                // The test plays the terminal calling the POS's device listener: it sends one
                // output and reads the POS's answer.
                var listener = Task.Run(() =>
                {
                    using (var peer = TerminalPeer.Connect(devicePort))
                    {
                        peer.Send(PosUnderTest.Output(customer));
                        return peer.Receive();
                    }
                });
                Assert.Equal("Success", (string)pos.Wait(listener).Attribute("OverallResult"));
                string shown = PosUnderTest.Find<RichTextBox>(pos.Form.PosController.UserControlPos.PuiControl, "rtbPUIDisplay").Text;
                // Main text and sub text each end with "\n" in the PUI display.
                Assert.Equal("Welcome\nPump 2\n", shown);
            }
        }

        [Fact]
        public void DevicePrompts_AreAnsweredWithWhatTheUserChoseOrTyped_ThenSignatureAndTransparentMode()
        {
            using (var pos = new PosUnderTest())
            {
                pos.On<FormDeviceInputMenu>(form =>
                {
                    PosUnderTest.Find<ListBox>(form, "lbMenuOptions").SelectedIndex = 1;
                    PosUnderTest.Find<Button>(form, "btnOK").PerformClick();
                });
                pos.On<FormDeviceInputSimple>(form =>
                {
                    PosUnderTest.Find<TextBox>(form, "textBox").Text = "REF42";
                    PosUnderTest.Find<Button>(form, "btnOK").PerformClick();
                });
                string prompts = null;
                pos.On<FormRequestInput>(form =>
                {
                    prompts = PosUnderTest.Find<Label>(form, "lblMessages").Text;
                    PosUnderTest.Find<Button>(form, "btnOK").PerformClick();
                });
                // Builds an Input request on top of an Output one. For GetMenu the lines become
                // menu items numbered from 1, so "Debit" and "Credit" are items 1 and 2.
                DeviceRequest Input(CommandType command, params string[] lines)
                {
                    DeviceRequest request = PosUnderTest.Output(PosUnderTest.Lines(DeviceType.CashierDisplay, lines));
                    request.RequestType = DeviceRequestType.Input;
                    request.Input = new DeviceRequestInput { InDeviceTarget = DeviceType.CashierDisplay, Command = new DeviceRequestInputCommand { Value = command, TimeOut = 30, TimeOutSpecified = true } };
                    for (int i = 0; command == CommandType.GetMenu && i < lines.Length; i++)
                    {
                        request.Output[0].TextLine[i].MenuItem = i + 1;
                        request.Output[0].TextLine[i].MenuItemSpecified = true;
                    }
                    return request;
                }
                DeviceRequestOutput signed = PosUnderTest.Lines(DeviceType.Printer, "SIGN HERE");
                // Chained assignment sets both the flag and its Specified companion to true.
                signed.RequestSignature = signed.RequestSignatureSpecified = true;
                signed.RequestIdentification = signed.RequestIdentificationSpecified = true;
                var transparent = new DeviceRequest
                {
                    RequestID = "T1", RequestType = DeviceRequestType.Event,
                    Event = new Event { EventType = EventType.TransparentModeActive, EventData = new EventData { item = new TransparentMode() } },
                };
                var terminal = pos.Terminal(PosUnderTest.CardReply,
                    Input(CommandType.GetMenu, "Debit", "Credit"),
                    Input(CommandType.GetChar, "Reference"),
                    PosUnderTest.Output(signed),
                    transparent);
                PosUnderTest.Find<Button>(pos.Form, "btnStart").PerformClick();
                XElement[] exchanged = pos.Wait(terminal);

                // The menu answer picked list index 1, which is menu item 2, so InNumber is "2";
                // exchanged[2] carries the text typed for GetChar.
                Assert.Equal("2", (string)exchanged[1].Element(Ns + "Input").Element(Ns + "InputValue").Element(Ns + "InNumber"));
                Assert.Equal("REF42", (string)exchanged[2].Element(Ns + "Input").Element(Ns + "InputValue").Element(Ns + "InString"));
                pos.Pump(() => prompts != null, "the signature and identification prompts");
                Assert.Contains("ASK IDENTIFICATION", prompts);
                Assert.Contains("ASK SIGNATURE", prompts);

                // At this point the transparent window is open and the main window hidden; closing
                // it must bring the main window back.
                FormTransparent transparentForm = Application.OpenForms.OfType<FormTransparent>().Single();
                Assert.False(pos.Form.Visible);
                pos.Pump(() => PosUnderTest.Find<ListBox>(transparentForm, "lbEvents").Items.Count == 1, "the transparent event");
                Assert.Contains("TransparentModeActive TransparentMode", (string)PosUnderTest.Find<ListBox>(transparentForm, "lbEvents").Items[0]);
                transparentForm.Close();
                pos.Pump(() => pos.Form.Visible, "the main window back");
            }
        }

        [Fact]
        public void SessionWindow_ListsWhatWentOutAndCameIn_Live()
        {
            using (var pos = new PosUnderTest())
            {
                pos.Click("sessionToolStripMenuItem");
                // The session window is read through FormSession.Instance once the menu has opened
                // it.
                FormSession session = FormSession.Instance;
                ListView records = PosUnderTest.Find<ListView>(session, "lvRecords");
                var terminal = pos.Terminal(PosUnderTest.ServiceReply);
                pos.Click("suspendToolStripMenuItem");
                string id = (string)pos.Wait(terminal)[0].Attribute("RequestID");
                // Matches rows on the fourth column, for example "ServiceRequest " plus the
                // request ID plus " Suspend".
                Func<string, ListViewItem> row = text => records.Items.Cast<ListViewItem>().FirstOrDefault(item => item.SubItems[3].Text == text);
                pos.Pump(() => row("ServiceRequest " + id + " Suspend") != null && row("ServiceResponse " + id + " Suspend") != null, "the session rows");
                row("ServiceRequest " + id + " Suspend").Selected = true;
                // Lets the selection change be handled so the record's XML reaches txtRecord.
                Application.DoEvents();
                Assert.Contains("<ServiceRequest", PosUnderTest.Find<TextBox>(session, "txtRecord").Text);
                session.Close();
            }
        }

        [Fact]
        public void EditRequestMessages_SendsEdited_SendsUnchanged_OrDrops()
        {
            using (var pos = new PosUnderTest((payClient, opi) => opi.EditRequestMessages = true))
            {
                // One choice per edit dialog, in order: OK, then Cancel, then Ignore.
                var choices = new Queue<string>(new[] { "btnOK", "btnCancel", "btnIgnore" });
                pos.On<FormEditMessage>(form =>
                {
                    TextBox text = PosUnderTest.Find<TextBox>(form, "txtMessage");
                    // Each dialog rewrites the Login request as Suspend, so the type received
                    // shows whether the edited or the unchanged text was sent.
                    text.Text = text.Text.Replace("RequestType=\"Login\"", "RequestType=\"Suspend\"");
                    PosUnderTest.Find<Button>(form, choices.Dequeue()).PerformClick();
                });
                // OK sends the edited Suspend; Cancel sends the original Login.
                foreach (string expected in new[] { "Suspend", "Login" })
                {
                    var terminal = pos.Terminal(PosUnderTest.ServiceReply);
                    pos.Click("loginToolStripMenuItem");
                    Assert.Equal(expected, (string)pos.Wait(terminal)[0].Attribute("RequestType"));
                }
                Session.Records.Clear();
                // No Terminal task is started, because the third, ignored message must never reach
                // the terminal.
                pos.Click("loginToolStripMenuItem");
                pos.Pump(() => choices.Count == 0, "the third edit dialog");
                Assert.Contains(Session.Records.ToArray().Cast<SessionRecord>(), r => r.shortText == "Message discarded.");
                // A discarded message leaves a "Message discarded." record and no ServiceRequest
                // record.
                Assert.DoesNotContain(Session.Records.ToArray().Cast<SessionRecord>(), r => r.sessionAction == SessionAction.XmlRequest && r.shortText.StartsWith("ServiceRequest"));
            }
        }
    }
}
