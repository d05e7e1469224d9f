using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Midaria.OpiCom.Utility;
using PayClient.Config;
using PayClient.Forms;
using PayClient.UserControls;
using Xunit;

namespace PayClient.Tests
{
    /// <summary>
    /// The Petrol Indoor, Petrol Outdoor, Vending and Flexo jobs, worked on the main window as
    /// Program.Main starts it, against the stand-in terminal.
    /// </summary>
    public class ControllerTests : ControllerWindow, IClassFixture<StandInTerminal>
    {
        private readonly StandInTerminal terminal;

        public ControllerTests(StandInTerminal terminal)
        {
            this.terminal = terminal;
        }

        /// <summary>
        /// The forecourt script keeps the last card's pre-authorisation open at the stand-in, so
        /// each Petrol Outdoor test gets a stand-in of its own.
        /// </summary>
        private StandInTerminal StartForecourt(PayClientConfig config)
        {
            var forecourt = new StandInTerminal();
            Start(config, forecourt.Port, forecourt.PosPort);
            return forecourt;
        }

        [Fact]
        public void PetrolIndoorPaysTheListedProductsAsSaleItems()
        {
            Start(Config(ControllerType.PetrolIndoor), terminal.Port, terminal.PosPort);
            AddProduct(30, 10);
            AddProduct(41, 2);
            AddProduct(72, 1);
            Assert.Equal(16.29m, Amount());

            var products = (ListView)Find("lvProducts");
            products.Items[1].Focused = true;
            products.Items[1].Selected = true;
            Click("btnRemoveProduct");
            Assert.Equal(14.09m, Amount());

            Pay(null);
            Assert.Equal("Success", Status);
            XElement[] items = Sent("CardServiceRequest").Last().Descendants(Ns + "SaleItem").ToArray();
            Assert.Equal(new[] { "30", "72" }, items.Select(i => i.Element(Ns + "ProductCode").Value));
            Assert.Equal(new[] { "11.09", "3.00" }, items.Select(i => i.Element(Ns + "Amount").Value));
            Assert.Contains("Diesel", Receipt(form.ticketPrinter));
        }

        [Fact]
        public void PetrolOutdoorServesSeveralPumpsAndPrintsTheTicketAtTheNextSwipe()
        {
            PayClientConfig config = Config(ControllerType.PetrolOutdoor);
            config.NozzleTakeoffDelay = 0.1m;
            using (StartForecourt(config))
            {
                List<Pump> pumps = Pumps();

                // The stand-in's card is inserted, the POS answers with both free pumps, the first is
                // selected and its products come back; the pre-authorised amount claims it.
                Pay("20.00");
                WaitFor(() => Text(pumps[0], "lblPumpState") == "Claimed");
                Assert.Equal("Success", Status);
                Assert.True(Find("btnStart").Enabled);
                Assert.Equal(new object[] { "Euro Loodvrij", "Diesel" }, ((ComboBox)Child(pumps[0], "cbbProducts")).Items.Cast<object>());

                // The POS started the next pre-authorisation itself; the next customer's card.
                NextCustomer("30.00");
                WaitFor(() => Text(pumps[1], "lblPumpState") == "Claimed");

                // Nozzle up, refuel, nozzle down: the advice goes out (after the open pre-authorisation
                // is aborted) and its ticket waits for the card.
                ClickIn(pumps[0], "btnNozzle");
                ClickIn(pumps[0], "btnTank");
                WaitFor(() => Text(pumps[0], "lblTotalAmount") != "" && decimal.Parse(Text(pumps[0], "lblTotalAmount")) > 0.5m);
                ClickIn(pumps[0], "btnTank");
                ClickIn(pumps[0], "btnNozzle");
                WaitForAdviceAnswered();
                Assert.Contains("CardFinancialAdvice", Receipt(form.journalPrinter));
                Assert.Equal("Idle", Text(pumps[0], "lblPumpState"));
                XElement advice = Sent("CardServiceRequest").Last(r => (string)r.Attribute("RequestType") == "CardFinancialAdvice");
                Assert.NotNull(advice.Element(Ns + "OriginalTransaction").Attribute("STAN"));
                Assert.DoesNotContain("CardFinancialAdvice", Receipt(form.ticketPrinter));

                MenuItem(pumps[1], "toolStripMenuItemTakeNozzle").PerformClick();
                WaitFor(() => Sent("DeviceRequest").Any(r => (string)r.Attribute("RequestType") == "FillingStarted"));
                MenuItem(pumps[1], "toolStripMenuItemFreePump").PerformClick();
                WaitFor(() => Sent("CardServiceRequest").Count(r => (string)r.Attribute("RequestType") == "CardFinancialAdvice") == 2);
                WaitForAdviceAnswered();
                Assert.Equal("Idle", Text(pumps[1], "lblPumpState"));

                // A printer with no paper keeps the ticket; the same card (the stand-in's card follows
                // the whole units) prints it once the printer is back.
                var printerStatus = (ComboBox)Child(form.ticketPrinter, "cmbPrinterStatus");
                printerStatus.SelectedItem = "PaperEmpty";
                NextCustomer("20.01");
                WaitFor(() => statuses.Contains("Aborted"));
                printerStatus.SelectedItem = "Available";
                NextCustomer("20.02");
                WaitFor(() => Receipt(form.ticketPrinter).Contains("CardFinancialAdvice"));
                WaitFor(() => statuses.Contains("Aborted"));
                AbortHeldPreAuthorisation();
            }
        }

        [Fact]
        public void PetrolOutdoorCardStopsOnlyItsOwnRefuel()
        {
            PayClientConfig config = Config(ControllerType.PetrolOutdoor);
            config.NozzleTakeoffDelay = 0.1m;
            using (StartForecourt(config))
            {
                List<Pump> pumps = Pumps();
                Pay("20.00");
                WaitFor(() => Text(pumps[0], "lblPumpState") == "Claimed");
                NextCustomer("30.00");
                WaitFor(() => Text(pumps[1], "lblPumpState") == "Claimed");

                // The first card comes back while its pump fuels; the other pump ends normally
                // before the stopped refuel's advice is answered.
                ClickIn(pumps[0], "btnNozzle");
                ClickIn(pumps[0], "btnTank");
                NextCustomer("20.01");
                WaitFor(() => Text(pumps[0], "lblPumpState") == "Idle");
                ClickIn(pumps[1], "btnNozzle");
                ClickIn(pumps[1], "btnNozzle");
                WaitForAdviceAnswered();
                IEnumerable<XElement> advices = Sent("CardServiceRequest").Where(r => (string)r.Attribute("RequestType") == "CardFinancialAdvice");
                Assert.Equal(new[] { "20", "0" }, advices.Select(a => a.Element(Ns + "ReasonCode")?.Value));
            }
        }

        [Fact]
        public void PetrolOutdoorAutoRefuelHangsUpAtTheAuthorisedAmount()
        {
            PayClientConfig config = Config(ControllerType.PetrolOutdoor);
            config.NumberOfPumps = 1;
            config.NozzleTakeoffDelay = 0.1m;
            config.RefillCompleteDelay = 3;
            using (StartForecourt(config))
            {
                ((NumericUpDown)Find("nudAmount")).Value = 5;
                ((CheckBox)Find("cbAutoRefuel")).Checked = true;

                // The authorised amount is reached before the refill delay ends: then the pump hangs up.
                Pay("0.50");
                WaitForAdviceAnswered();
                Assert.Equal("Idle", Text(Pumps().Single(), "lblPumpState"));
            }
        }

        [Fact]
        public void PetrolOutdoorSinglePumpRefuelsByItselfAndTakesTheNozzle()
        {
            PayClientConfig config = Config(ControllerType.PetrolOutdoor);
            config.NumberOfPumps = 1;
            config.NozzleTakeoffDelay = 0.1m;
            config.RefillCompleteDelay = 0.3m;
            using (StartForecourt(config))
            {
                Pump pump = Pumps().Single();
                ((NumericUpDown)Find("nudAmount")).Value = 5;
                ((CheckBox)Find("cbAutoRefuel")).Checked = true;

                Pay("40.00");
                WaitForAdviceAnswered();
                XElement advice = Sent("CardServiceRequest").Last(r => (string)r.Attribute("RequestType") == "CardFinancialAdvice");
                Assert.Equal("22", advice.Descendants(Ns + "ProductCode").Single().Value);
                Assert.Contains("CardFinancialAdvice", Receipt(form.journalPrinter));
                ((CheckBox)Find("cbAutoRefuel")).Checked = false;

                // One pump: Take Nozzle is a FillingStarted service request.
                MenuItem(pump, "toolStripMenuItemTakeNozzle").PerformClick();
                WaitFor(() => Received("ServiceResponse").Any(r => (string)r.Attribute("RequestType") == "FillingStarted"));

                // Reset frees the pump without an advice.
                MenuItem(pump, "resetToolStripMenuItem").PerformClick();
                Assert.Equal("Idle", Text(pump, "lblPumpState"));
                Assert.Equal(1, Sent("CardServiceRequest").Count(r => (string)r.Attribute("RequestType") == "CardFinancialAdvice"));
            }
        }

        [Fact]
        public void VendingDeliversAndPaysAReservationLater()
        {
            Start(Config(ControllerType.Vending), terminal.Port, terminal.PosPort);
            ((ComboBox)Find("cmbProduct")).SelectedItem = "17 - Ad Blue - " + 1.80m.ToString("N2");
            Assert.Equal(1.80m, Amount());

            Click("btnStart");
            WaitFor(() => Find("btnDeliveryFailure").Enabled);
            Click("btnDeliveryFailure");
            WaitFor(() => Status == "Failure");

            Click("btnStart");
            WaitFor(() => Find("btnDeliverySuccess").Enabled);
            Click("btnDeliverySuccess");
            WaitFor(() => Status == "Success");
            Assert.Equal("Delivered", Find("lblDeliveryResult").Text);

            SetType("Reservation");
            Pay("1.80");
            var reservations = (ComboBox)Find("cmbReservation");
            WaitFor(() => reservations.Items.Contains("Ad Blue"));

            // A declined payment keeps the reservation; the paid one takes it off the list.
            SetType("Payment");
            reservations.SelectedItem = "Ad Blue";
            Pay("1.99");
            Assert.Equal("Failure", Status);
            Assert.Contains("Ad Blue", reservations.Items.Cast<object>());
            Find("txtAmount").Text = "1.80";
            Click("btnStart");
            WaitFor(() => Find("btnDeliverySuccess").Enabled);
            Click("btnDeliverySuccess");
            WaitFor(() => !reservations.Items.Contains("Ad Blue"));
            Assert.Equal(2, Sent("CardServiceRequest").Count(r => r.Element(Ns + "OriginalTransaction") != null));
        }

        [Fact]
        public void VendingValidityTokensAndCardDetectionWithPayment()
        {
            PayClientConfig config = Config(ControllerType.Vending);
            config.TerminalConfig.GetSelectedTerminal().Its = true;
            Start(config, terminal.Port, terminal.PosPort);

            SetType("Validity");
            ((CheckBox)Find("ckbRequestToken")).Checked = true;
            ((CheckBox)Find("ckbWebToken")).Checked = true;
            Pay("5.00");
            var tokens = (ListView)Find("lvTokenResult");
            WaitFor(() => tokens.Items.Count == 1);
            Assert.Equal("Web", tokens.Items[0].Text);
            Assert.Equal("0", Sent("CardServiceRequest").Last().Element(Ns + "TotalAmount").Value);
            // The token list is filled before the reply's handling ends (which clears the kept card
            // detection id): let it end before the next request.
            Settle();

            SetType("CardDetectionAndPayment");
            Find("txtAmount").Text = "4.00";
            Click("btnStart");
            WaitFor(() => Received("CardServiceResponse").Count == 3);
            Assert.Contains("CardPayment", Receipt(form.ticketPrinter));
            XElement[] sent = Sent("CardServiceRequest").Skip(1).ToArray();
            Assert.Equal(new[] { "CardDetection", "CardPayment" }, sent.Select(r => (string)r.Attribute("RequestType")));
            Assert.Equal((string)sent[0].Attribute("RequestID"), (string)sent[1].Attribute("ReferenceNumber"));
        }

        [Fact]
        public void FlexoSendsTheArticlesAndShowsTheAcceptedOnes()
        {
            PayClientConfig config = FlexoConfig();
            config.FlexoConfig.FlexoArticlesTable[2] = new FlexoArticles { ArticleName = "Example", ArticleNumber = "100", UnitPrice = "0,01" };
            Start(config, terminal.Port, terminal.PosPort);
            // Config OK stores the article table the reply's articles are looked up in.
            using (AnswerDialogs(dialog => ClickIn(dialog, "btnOK")))
            {
                PosUnderTest.Field<ToolStripMenuItem>(form, "configToolStripMenuItem").PerformClick();
            }
            Assert.Equal(6m, Amount());
            AddArticle("Tea", 3);
            AddArticle("Example", 2);
            Assert.Equal(12.02m, Amount());

            Click("btnStart");
            var accepted = (ListView)Find("lvArticlesAccepted");
            WaitFor(() => accepted.Items.Count == 3);
            Assert.Equal(new[] { "Coffee 2", "Tea 3", "Example 2" }, accepted.Items.Cast<ListViewItem>().Select(i => i.Text + " " + i.SubItems[3].Text));
            XElement request = Sent("ServiceRequest").Single();
            Assert.Equal("Flexo", (string)request.Attribute("ApplicationID"));
            Assert.Equal("OnlineAgent", (string)request.Attribute("RequestType"));
            WaitFor(() => Status == "Success");
        }

        /// <summary>
        /// An advice stays at the head of the queue until its reply; after it the POS starts the next
        /// pre-authorisation.
        /// </summary>
        private void WaitForAdviceAnswered()
        {
            WaitFor(() =>
            {
                List<string> types = Sent("CardServiceRequest").Select(r => (string)r.Attribute("RequestType")).ToList();
                return types.Contains("CardFinancialAdvice") && types.LastIndexOf("CardPreAuthorisation") > types.LastIndexOf("CardFinancialAdvice");
            });
        }

        private void NextCustomer(string amount)
        {
            AbortHeldPreAuthorisation();
            Pay(amount);
        }

        private void AbortHeldPreAuthorisation()
        {
            // The pre-authorisation the POS starts after a claim or an advice has reached the terminal
            // (it sent a device request) and is unanswered.
            WaitFor(() =>
            {
                List<SessionRecord> records = Session.Records.ToArray().Cast<SessionRecord>().ToList();
                int last = records.FindLastIndex(r => r.sessionAction == SessionAction.XmlRequest && r.shortText.StartsWith("CardServiceRequest "));
                List<string> after = records.Skip(last).Where(r => r.sessionAction == SessionAction.XmlResponse).Select(r => r.shortText).ToList();
                return last >= 0 && records[last].shortText.EndsWith(" CardPreAuthorisation")
                    && after.Any(t => t.StartsWith("DeviceRequest ")) && !after.Any(t => t.StartsWith("CardServiceResponse "));
            });
            statuses.Clear();
            Click("btnAbort");
            WaitFor(() => statuses.Contains("Aborted") && statuses.Any(s => s.StartsWith("AbortRequest: ")));
            // The controller restarts an aborted pre-authorisation unless Abort was pressed; a Start
            // pressed before it looks would clear that mark.
            Settle();
        }
    }
}
