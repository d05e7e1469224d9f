using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Midaria.OpiCom;
using Midaria.OpiCom.Opi.Channel;
using Midaria.OpiCom.Utility;
using PayClient.Config;
using PayClient.Forms;
using Xunit;

namespace PayClient.Tests
{
    /// <summary>
    /// The card jobs of the Retail controller, clicked on the main window as Program.Main starts it,
    /// against the stand-in terminal.
    /// </summary>
    public class CardTransactionTests : IClassFixture<StandInTerminal>, IDisposable
    {
        private const string Password = "2468";

        private readonly StandInTerminal terminal;
        private readonly string previousDirectory = Directory.GetCurrentDirectory();
        private readonly string directory = Path.Combine(Path.GetTempPath(), "payclient-" + Guid.NewGuid().ToString("N"));
        private readonly List<string> statuses = new List<string>();
        private FormPos form;

        public CardTransactionTests(StandInTerminal terminal)
        {
            this.terminal = terminal;
            // Windows of earlier tests keep pool threads in their channels' receive loops.
            System.Threading.ThreadPool.SetMinThreads(64, 64);
            Directory.CreateDirectory(directory);
            Directory.SetCurrentDirectory(directory);
        }

        public void Dispose()
        {
            if (form != null)
            {
                form.PosController.Close();
                form.Close();
                form.Dispose();
            }
            Directory.SetCurrentDirectory(previousDirectory);
            Directory.Delete(directory, true);
        }

        [Theory]
        [InlineData(ChannelMode.Classic)]
        [InlineData(ChannelMode.FlatMode)]
        [InlineData(ChannelMode.Http)]
        public void PaymentShowsResultDisplayAndReceipt(ChannelMode mode)
        {
            Start(mode);
            Pay("12.34");

            Assert.Equal("Success", TextOf("txtStatus"));
            Assert.Contains("Present card", TextOf("rtbCashierDisplay"));
            Assert.Matches(new Regex("^Shop header\n.*12.34 EUR\n.*APPROVED\n.*\nShop footer\n", RegexOptions.Singleline), Receipt());
        }

        [Fact]
        public void RefundAndCancellationAskTheMerchantPassword()
        {
            Start(ChannelMode.Classic);
            SetType("Refund");
            int sent = CardRequestsSent();
            using (AnswerDialogs(dialog => Enter(dialog, "1111")))
            {
                Click("btnStart");
            }
            Assert.Equal(sent, CardRequestsSent());
            Assert.Equal("", TextOf("txtStatus"));
            Assert.True(Find("btnStart").Enabled);

            SetType("Cancellation");
            var asked = new List<Form>();
            using (AnswerDialogs(dialog => { asked.Add(dialog); Enter(dialog, Password); }))
            {
                Pay("12.34");
            }
            Assert.IsType<PassWordBox>(Assert.Single(asked));
            Assert.Equal("Success", TextOf("txtStatus"));
            Assert.Contains("PaymentReversal", Receipt());
        }

        [Fact]
        public void AbortEndsTheTransactionInProgress()
        {
            Start(ChannelMode.Http);
            // The stand-in waits 15 seconds before it answers an amount with 21 cents.
            Find("txtAmount").Text = "1.21";
            Click("btnStart");
            WaitFor(() => TextOf("rtbCashierDisplay").Contains("Present card"));
            Click("btnAbort");

            WaitFor(() => statuses.Contains("Aborted") && statuses.Contains("AbortRequest: Success"));
        }

        [Fact]
        public void RepeatShowsTheLastTransaction()
        {
            Start(ChannelMode.FlatMode);
            Pay("5.00");
            var shown = new List<string>();
            using (AnswerDialogs(dialog => dialog.BeginInvoke((MethodInvoker)(() =>
            {
                shown.Add(dialog.Controls.Find("txtRequestType", true)[0].Text);
                shown.Add(dialog.Controls.Find("txtTransactionResult", true)[0].Text);
                dialog.Close();
            }))))
            {
                Click("btnRepeat");
                WaitFor(() => shown.Count == 2);
            }
            Assert.Equal(new[] { "CardPayment", "Success" }, shown);
        }

        [Fact]
        public void ReprintPrintsTheLastReceiptAgain()
        {
            Start(ChannelMode.Classic);
            Pay("7.00");

            // Reprint empties the ticket printer first.
            Click("btnReprint");
            WaitFor(() => Receipt().Contains("7.00 EUR"));
            Assert.Equal("Success", TextOf("txtStatus"));
        }

        [Fact]
        public void FreeIsOfferedAndAnsweredInHttpMode()
        {
            Start(ChannelMode.Http);
            Assert.True(Find("btnFree").Visible);

            Click("btnFree");
            WaitFor(() => TextOf("lblHttpResponseStatusCode") == "200");
        }

        [Fact]
        public void EmptyAmountIsSentAsZeroInTheConfiguredCurrency()
        {
            Start(ChannelMode.Classic);
            Pay("");

            Assert.Equal("Success", TextOf("txtStatus"));
            Assert.Equal("€ " + 0m.ToString("N"), TextOf("txtAmount"));
        }

        /// <summary>
        /// Writes a Retail configuration whose first terminal is the stand-in in the given mode and
        /// opens the main window.
        /// </summary>
        private void Start(ChannelMode mode)
        {
            var payClientConfig = new PayClientConfig { TicketHeader = "Shop header", TicketFooter = "Shop footer", MerchantPassword = Password };
            Terminal profile = payClientConfig.TerminalConfig.GetSelectedTerminal();
            profile.ChannelMode = mode;
            profile.Port = terminal.Port.ToString();
            profile.DevicePort = terminal.PosPort.ToString();
            profile.HostHttpEndPoint = "http://127.0.0.1:" + terminal.HttpPort;
            profile.ModeHttpTerminalId = "T1";
            XmlConfig.SetXmlConfig(PayClientConfig.ConfigFile, payClientConfig, typeof(PayClientConfig));
            XmlConfig.SetXmlConfig(OpiCommConfig.ConfigFile, new OpiCommConfig { POSIpAddress = "127.0.0.1" }, typeof(OpiCommConfig));

            form = FormPosTests.Start();
            Control status = Find("txtStatus");
            status.TextChanged += (sender, e) => statuses.Add(status.Text);
        }

        /// <summary>
        /// Types the amount, presses Start and waits for the terminal's result.
        /// </summary>
        private void Pay(string amount)
        {
            statuses.Clear();
            Find("txtAmount").Text = amount;
            Click("btnStart");
            WaitFor(() => statuses.Any(s => s != ""));
        }

        private void SetType(string type)
        {
            ((ComboBox)Find("cmbTransactionType")).SelectedItem = type;
        }

        private Control Find(string name)
        {
            return form.Controls.Find(name, true)[0];
        }

        private string TextOf(string name)
        {
            return Find(name).Text;
        }

        private string Receipt()
        {
            return form.ticketPrinter.Controls.Find("rtbTicketPrinter", true)[0].Text;
        }

        private void Click(string name)
        {
            ((Button)Find(name)).PerformClick();
        }

        private static int CardRequestsSent()
        {
            return Session.Records.ToArray().Cast<SessionRecord>().Count(r => r.sessionAction == SessionAction.XmlRequest && r.shortText.StartsWith("CardServiceRequest"));
        }

        /// <summary>
        /// The password box gets the text and OK; any other dialog (the password error) is closed.
        /// </summary>
        private static void Enter(Form dialog, string password)
        {
            if (dialog is PassWordBox)
            {
                dialog.Controls.Find("txtPassWord", true)[0].Text = password;
                dialog.AcceptButton.PerformClick();
            }
            else
            {
                dialog.Close();
            }
        }

        private IDisposable AnswerDialogs(Action<Form> answer) => ControllerWindow.AnswerDialogs(form, answer);

        /// <summary>
        /// Runs the window's messages until condition holds; fails after 10 seconds.
        /// </summary>
        private static void WaitFor(Func<bool> condition)
        {
            var watch = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(watch.ElapsedMilliseconds < 10000, "timed out");
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }
    }
}
