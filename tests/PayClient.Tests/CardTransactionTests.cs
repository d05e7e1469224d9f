using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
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
    public class CardTransactionTests : ControllerWindow, IClassFixture<StandInTerminal>
    {
        /// <summary>
        /// Start(ChannelMode) writes this password into the configuration as MerchantPassword, so
        /// entering it passes the password box, while "1111" is a wrong one.
        /// </summary>
        private const string Password = "2468";

        private readonly StandInTerminal terminal;

        /// <summary>
        /// xUnit builds the StandInTerminal fixture once and hands the same instance to every test
        /// of this class.
        /// </summary>
        public CardTransactionTests(StandInTerminal terminal) : base(10000)
        {
            this.terminal = terminal;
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
            // With Singleline, .* also spans line breaks, so the receipt must begin with the
            // header line and then show the amount, APPROVED and the footer in that order.
            Assert.Matches(new Regex("^Shop header\n.*12.34 EUR\n.*APPROVED\n.*\nShop footer\n", RegexOptions.Singleline), Receipt(form.ticketPrinter));
        }

        [Fact]
        public void RefundAndCancellationAskTheMerchantPassword()
        {
            Start(ChannelMode.Classic);
            SetType("Refund");
            // The count is taken before the click, so an equal count afterwards shows the wrong
            // password stopped the refund before any CardServiceRequest went out.
            int sent = CardRequestsSent();
            using (AnswerDialogs(dialog => Enter(dialog, "1111")))
            {
                Click("btnStart");
            }
            Assert.Equal(sent, CardRequestsSent());
            // An empty status and an enabled start button show that the job never began.
            Assert.Equal("", TextOf("txtStatus"));
            Assert.True(Find("btnStart").Enabled);

            SetType("Cancellation");
            var asked = new List<Form>();
            using (AnswerDialogs(dialog => { asked.Add(dialog); Enter(dialog, Password); }))
            {
                Pay("12.34");
            }
            // Exactly one dialog appeared and it was the password box, so the right password
            // brought no error dialog.
            Assert.IsType<PassWordBox>(Assert.Single(asked));
            Assert.Equal("Success", TextOf("txtStatus"));
            Assert.Contains("PaymentReversal", Receipt(form.ticketPrinter));
        }

        [Fact]
        public void RefundIsRefusedWithoutAConfiguredPassword()
        {
            // The bare configuration sets no MerchantPassword, so whatever is typed must not let
            // the refund through.
            Start(new PayClientConfig(), terminal.Port, terminal.PosPort);
            SetType("Refund");
            int sent = CardRequestsSent();
            using (AnswerDialogs(dialog => Enter(dialog, "99999")))
            {
                Click("btnStart");
            }
            Settle();
            Assert.Equal(sent, CardRequestsSent());
        }

        [Fact]
        public void AbortEndsTheTransactionInProgress()
        {
            Start(ChannelMode.Http);
            // The stand-in waits 15 seconds before it answers an amount with 21 cents.
            Find("txtAmount").Text = "1.21";
            Click("btnStart");
            // Waiting for the card prompt makes the abort land while the delayed transaction is
            // still open.
            WaitFor(() => TextOf("rtbCashierDisplay").Contains("Present card"));
            Click("btnAbort");

            // Both must appear: the transaction ending as Aborted and the separate AbortRequest
            // answering Success.
            WaitFor(() => statuses.Contains("Aborted") && statuses.Contains("AbortRequest: Success"));
        }

        [Fact]
        public void RepeatShowsTheLastTransaction()
        {
            Start(ChannelMode.FlatMode);
            Pay("5.00");
            var shown = new List<string>();
            using (AnswerDialogs(dialog =>
            {
                // Mono's Windows Forms cannot bear a dialog shown off the main window's thread.
                shown.Add(dialog.InvokeRequired ? "other thread" : "main thread");
                // The fields are read and the dialog closed in a queued call on the dialog's own
                // thread, so the handler returns first and the test must wait for the entries.
                dialog.BeginInvoke((MethodInvoker)(() =>
                {
                    shown.Add(dialog.Controls.Find("txtRequestType", true)[0].Text);
                    shown.Add(dialog.Controls.Find("txtTransactionResult", true)[0].Text);
                    dialog.Close();
                }));
            }))
            {
                Click("btnRepeat");
                WaitFor(() => shown.Count == 3);
            }
            // The thread check is recorded before the queued reads, so the order is fixed.
            Assert.Equal(new[] { "main thread", "CardPayment", "Success" }, shown);
        }

        [Fact]
        public void ReprintPrintsTheLastReceiptAgain()
        {
            Start(ChannelMode.Classic);
            Pay("7.00");

            // Reprint empties the ticket printer first.
            Click("btnReprint");
            // The receipt is polled until the reprinted amount appears.
            WaitFor(() => Receipt(form.ticketPrinter).Contains("7.00 EUR"));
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
        public void CardDetectionCarriesTheTickedRequestToken()
        {
            Start(ChannelMode.Classic);
            SetType("CardDetection");
            ((CheckBox)Find("ckbRequestToken")).Checked = true;
            Pay(null);

            // With ?. a missing RequestToken attribute yields null and fails the comparison
            // instead of throwing.
            Assert.Equal("true", Sent("CardServiceRequest").Last().Element(Ns + "POSdata").Attribute("RequestToken")?.Value);
        }

        [Fact]
        public void EmptyAmountIsSentAsZeroInTheConfiguredCurrency()
        {
            Start(ChannelMode.Classic);
            Pay("");

            Assert.Equal("Success", TextOf("txtStatus"));
            // The empty amount is rewritten with the euro sign and zero in the current culture's N
            // format, for example "€ 0.00" under en-US.
            Assert.Equal("€ " + 0m.ToString("N"), TextOf("txtAmount"));

            // An unknown currency sends nothing and says why.
            int sent = CardRequestsSent();
            Pay("XYZ 1.00");
            Assert.Equal(sent, CardRequestsSent());
            Assert.Contains("XYZ", TextOf("txtStatus"));
        }

        /// <summary>
        /// Writes a Retail configuration whose first terminal is the stand-in in the given mode and
        /// opens the main window.
        /// </summary>
        private void Start(ChannelMode mode)
        {
            // The header and footer are the texts the receipt pattern in the payment test expects.
            var payClientConfig = new PayClientConfig { TicketHeader = "Shop header", TicketFooter = "Shop footer", MerchantPassword = Password };
            Terminal profile = payClientConfig.TerminalConfig.GetSelectedTerminal();
            profile.ChannelMode = mode;
            profile.HostHttpEndPoint = "http://127.0.0.1:" + terminal.HttpPort;
            profile.ModeHttpTerminalId = "T1";
            Start(payClientConfig, terminal.Port, terminal.PosPort);
        }

        private string TextOf(string name) => Find(name).Text;

        private static int CardRequestsSent()
        {
            // Only XmlRequest records whose short text starts with CardServiceRequest count, so
            // other requests logged in the session are left out.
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
    }
}
