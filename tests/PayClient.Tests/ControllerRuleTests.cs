/*
 * Checks controller rules on the real main window that ControllerWindow opens: merged product
 * lines and the sale limit, a pump's claim and fuelling states, an advice the terminal refuses,
 * and the Flexo article totals and parameters. Three of the four tests open the window on two free
 * ports with nothing listening on them. The advice test binds a TcpListener instead and lets
 * Answer play the terminal, taking one connection and one request per call. Answer's delegate may
 * trade device messages on that connection before Reply builds the card service response, which
 * copies the request's type and identifiers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Linq;
using Midaria.OpiCom.Entity;
using Midaria.OpiCom.Opi;
using Midaria.OpiCom.Utility;
using PayClient.Config;
using PayClient.Forms;
using PayClient.UserControls;
using Xunit;

namespace PayClient.Tests
{
    /// <summary>
    /// The rules the controller jobs rest on: the sale's amount, the pump's states, the advice queue
    /// and the Flexo totals.
    /// </summary>
    public class ControllerRuleTests : ControllerWindow
    {
        [Fact]
        public void SoldProductsMergeByCodeAndStayUnderTheLimit()
        {
            PayClientConfig config = Config(ControllerType.PetrolIndoor);
            // The tax code is set in the configuration before Start writes it, so the sold record
            // checked below carries 2.
            config.ProductTable.First(p => p.ProductCode == 30).TaxCode = 2;
            Start(config, TerminalPeer.FreePort(), TerminalPeer.FreePort());
            AddProduct(30, 10);
            // A second add of code 30 merges into the first record instead of adding a row, so the
            // quantity is 10 + 5 = 15.
            AddProduct(30, 5);
            ProductSoldRecord diesel = ((UserControlPetrolIndoor)form.PosController.UserControlPos).SoldProducts[0];
            Assert.Equal(15m, diesel.Quantity);
            Assert.Equal(2, diesel.TaxCode);
            Assert.Equal(16.64m, Amount());

            // 999 units of code 83 raise the amount by 99900.00, so one more unit would bring it
            // to 100016.64.
            AddProduct(83, 999);
            Assert.Equal(99916.64m, Amount());
            AddProduct(83, 1);
            // The amount is unchanged and the list still has two rows, so the extra unit was
            // refused; Pick closes the warning dialog it raises.
            Assert.Equal(99916.64m, Amount());
            Assert.Equal(2, ((ListView)Find("lvProducts")).Items.Count);
        }

        [Fact]
        public void PumpIsClaimedOnceAndStopsFuellingAtTheAuthorisedAmount()
        {
            PayClientConfig config = Config(ControllerType.PetrolOutdoor);
            Start(config, TerminalPeer.FreePort(), TerminalPeer.FreePort());
            Pump pump = Pumps()[0];
            var authorised = new CardServiceResponseTenderTotalAmount { Value = 0.50m, Currency = CurrencyCode.EUR };
            ProductRecord[] offered = config.ProductTable.Where(p => p.ProductCode == 30 || p.ProductCode == 41).ToArray();

            // Motor oil (41) alone is not sold at this pump: the claim is declined.
            Assert.False(pump.Claim(authorised, offered.Where(p => p.ProductCode == 41).ToArray(), new List<byte[]>()));
            // With Diesel (30) among the offered products the claim succeeds; a second claim on
            // the now claimed pump is declined.
            Assert.True(pump.Claim(authorised, offered, new List<byte[]>()));
            Assert.False(pump.Claim(authorised, offered, new List<byte[]>()));
            // Of the two products offered, only the one this pump sells is listed.
            Assert.Equal(new object[] { "Diesel" }, ((ComboBox)Child(pump, "cbbProducts")).Items.Cast<object>());

            // Nozzle up, then the tank button starts fuelling toward the authorised 0.50.
            ClickIn(pump, "btnNozzle");
            Assert.Equal("Nozzle", Text(pump, "lblPumpState"));
            ClickIn(pump, "btnTank");
            Assert.Equal("Fueling", Text(pump, "lblPumpState"));
            // The pump leaves Fueling by itself once the authorised amount is reached, and the
            // tank button stays disabled afterwards.
            WaitFor(() => Text(pump, "lblPumpState") == "Nozzle");
            Assert.False(Child(pump, "btnTank").Enabled);
            Assert.True(decimal.Parse(Text(pump, "lblTotalAmount")) >= 0.50m);
            // Putting the nozzle back frees the pump.
            ClickIn(pump, "btnNozzle");
            Assert.Equal("Idle", Text(pump, "lblPumpState"));
        }

        [Fact]
        public void FailedAdviceStaysQueuedAndIsSentAgain()
        {
            TcpListener listener = TerminalPeer.Listen();
            try
            {
                PayClientConfig config = Config(ControllerType.PetrolOutdoor);
                config.NumberOfPumps = 1;
                // The terminal port is the listener's own, so every card request from the POS
                // reaches Answer; the device port is left unused.
                Start(config, ((IPEndPoint)listener.LocalEndpoint).Port, TerminalPeer.FreePort());
                Pump pump = Pumps().Single();

                // The card goes in on the request's own connection; one pump: its products come back.
                Func<XElement, TerminalPeer, OpiHeader> swipe = (request, peer) =>
                {
                    // A customer display output with text lines and no main text shows nothing.
                    peer.Send(new DeviceRequest
                    {
                        RequestType = DeviceRequestType.Output, RequestID = "0",
                        Output = new DeviceRequestOutputCollection { new DeviceRequestOutput { OutDeviceTarget = DeviceType.CustomerDisplay, TextLine = new OutputTextLineCollection { new OutputTextLine { Value = "Welcome" } } } },
                    });
                    // The POS's answer to the display output is read before the card event is sent
                    // on the same connection.
                    peer.Receive();
                    peer.Send(new DeviceRequest
                    {
                        RequestType = DeviceRequestType.Event, RequestID = "1",
                        Event = new Event { EventType = EventType.CardInserted, EventData = new EventData { CardIndex = new List<byte[]> { new byte[] { 7 } } } },
                    });
                    // The POS answers the card event with the pump's products, and code 30 must be
                    // among them.
                    Assert.Contains(peer.Receive().Descendants(Ns + "ProductCode"), code => code.Value == "30");
                    return Reply(request, RequestResultType.Success);
                };
                // Answer runs on a pool thread while WaitFor pumps the window's messages, so it is
                // started before Start is pressed.
                Task<XElement> preAuthorisation = Answer(listener, swipe);
                Find("txtAmount").Text = "10.00";
                Click("btnStart");
                WaitFor(() => preAuthorisation.IsCompleted && Text(pump, "lblPumpState") == "Claimed");
                // The display output without main text must not be logged as a device request
                // error.
                Assert.DoesNotContain(Session.Records.ToArray().Cast<SessionRecord>(), r => r.shortText == "Error processing DeviceRequest");

                Task<XElement> failed = Answer(listener, (request, peer) => Reply(request, RequestResultType.Failure));
                ClickIn(pump, "btnNozzle");
                // Nozzle up and straight back down ends the refuel, and the advice it sends is
                // answered with Failure.
                ClickIn(pump, "btnNozzle");
                WaitFor(() => failed.IsCompleted && Status == "Failure");

                // Five seconds later the queued advice goes out again.
                Task<XElement> retried = Answer(listener, (request, peer) => Reply(request, RequestResultType.Success));
                WaitFor(() => retried.IsCompleted && Status == "Success", 15000);
                Assert.Equal("CardFinancialAdvice", (string)retried.Result.Attribute("RequestType"));
                // The same original STAN shows that the retry is the queued advice itself, not a
                // new one.
                Assert.Equal((string)failed.Result.Element(Ns + "OriginalTransaction").Attribute("STAN"), (string)retried.Result.Element(Ns + "OriginalTransaction").Attribute("STAN"));
                // With ?. a missing ReasonCode fails the assertion instead of throwing.
                Assert.Equal("0", retried.Result.Element(Ns + "ReasonCode")?.Value);

                // The POS starts the next pre-authorisation: the same card again refuels on its
                // stored transaction, which stays stored once.
                Task<XElement> again = Answer(listener, swipe);
                WaitFor(() => again.IsCompleted && Text(pump, "lblPumpState") == "Claimed");
                // The controller's private transactions list, read by reflection, holds a single
                // entry after the same card is used again.
                Assert.Single(PosUnderTest.Field<List<PayClient.Controllers.Transaction>>(form.PosController, "transactions"));
            }
            finally
            {
                // The listener is stopped even when an assertion fails, which frees its port.
                listener.Stop();
            }
        }

        [Fact]
        public void FlexoTotalAndParametersFollowTheArticles()
        {
            Start(FlexoConfig(), TerminalPeer.FreePort(), TerminalPeer.FreePort());
            AddArticle("Coffee", 1);
            AddArticle("Tea", 1);
            var articles = (ListView)Find("lvArticles");
            Assert.Equal(new[] { "Coffee 3", "Tea 1" }, articles.Items.Cast<ListViewItem>().Select(i => i.Text + " " + i.SubItems[3].Text));
            Assert.Equal(11m, Amount());
            var control = (UserControlFlexo)form.PosController.UserControlPos;
            Assert.Equal(new[] { "MVVartNumbers 200 300", "MVVunitPrice 3 2", "MVVquantity 3 1" },
                control.ParamArrayCollection.Cast<ParamArray>().Select(a => a.Name + " " + string.Join(" ", a.Value.Cast<string>())));

            articles.Items[0].Focused = true;
            articles.Items[0].Selected = true;
            Click("btnRemoveParameter");
            Assert.Equal(2m, Amount());
            Assert.Equal(new[] { "trxAmount " + Amount(), "artNumbers 300", "unitPrice 2", "quantity 1" }, control.ParamCollection.Cast<Param>().Select(p => p.Name + " " + p.Value));
            Assert.Empty(control.ParamArrayCollection);
        }

        /// <summary>
        /// Plays the terminal for the next request the POS sends: reply may first exchange device
        /// messages on the connection.
        /// </summary>
        private static Task<XElement> Answer(TcpListener listener, Func<XElement, TerminalPeer, OpiHeader> reply)
        {
            return Task.Run(() =>
            {
                // Polls every 10 ms for at most 15 s; after that Accept is called anyway.
                for (int waited = 0; !listener.Pending() && waited < 15000; waited += 10)
                {
                    Thread.Sleep(10);
                }
                // Disposing the peer after one reply ends the connection, so each call serves
                // exactly one request.
                using (TerminalPeer peer = TerminalPeer.Accept(listener))
                {
                    XElement request = peer.Receive();
                    peer.Send(reply(request, peer));
                    return request;
                }
            });
        }

        /// <summary>
        /// Enum.Parse throws when the request has no RequestType attribute; the fixed total of 10
        /// matches the 10.00 the advice test types.
        /// </summary>
        private static CardServiceResponse Reply(XElement request, RequestResultType result) => new CardServiceResponse
        {
            RequestType = (CardRequestType)Enum.Parse(typeof(CardRequestType), (string)request.Attribute("RequestType")), RequestTypeSpecified = true,
            RequestID = (string)request.Attribute("RequestID"), WorkstationID = (string)request.Attribute("WorkstationID"), OverallResult = result,
            Terminal = new CardServiceResponseTerminal { TerminalID = "T1", STAN = "77" },
            Tender = new CardServiceResponseTender
            {
                TotalAmount = new CardServiceResponseTenderTotalAmount { Value = 10, Currency = CurrencyCode.EUR, CurrencySpecified = true },
                Authorisation = new CardServiceResponseTenderAuthorisation { TimeStamp = new DateTime(2026, 1, 2, 3, 4, 5) },
            },
        };
    }
}
