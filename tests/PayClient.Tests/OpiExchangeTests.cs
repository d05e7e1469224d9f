/*
 * Drives ProcessMessages against a terminal played by a loopback TCP peer, and checks what crosses
 * the wire and what reaches the fake client. A test opens the terminal's listener first, builds
 * ProcessMessages from a config that points at it, and sends a request so the POS connects. It
 * then accepts that connection and exchanges XML messages, waiting with timeouts for replies that
 * arrive on other threads. Further tests cover error results on the HTTP channel, restarting the
 * listener, sequence numbers under concurrency and the flat-mode framing.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;
using Midaria.OpiCom;
using Midaria.OpiCom.Entity;
using Midaria.OpiCom.Opi;
using Midaria.OpiCom.Opi.Channel;
using Midaria.OpiCom.Opi.Listener;
using Midaria.OpiCom.Utility;
using Xunit;

namespace PayClient.Tests
{
    /// <summary>
    /// ProcessMessages against a loopback terminal peer, in Classic and flat mode. One class, so
    /// the tests run one after another.
    /// </summary>
    public class OpiExchangeTests
    {
        /// <summary>
        /// Element names the peer receives are compared in this namespace, not by local name alone.
        /// </summary>
        private static readonly XNamespace Ns = "http://www.nrf-arts.org/IXRetail/namespace";

        /// <summary>
        /// xUnit creates a class instance for each test, so every test starts with empty queues.
        /// </summary>
        private readonly FakeOpiClient client = new FakeOpiClient();

        /// <summary>
        /// The POS connects out to the terminal listener's port. Its own listener, which takes
        /// connections the terminal opens, gets a separate free port on loopback.
        /// </summary>
        private static OpiCommConfig Config(ChannelMode mode, TcpListener terminal)
        {
            return new OpiCommConfig
            {
                ActiveOpiChannelMode = mode,
                MIDARIAPosIpAddress = "127.0.0.1",
                MIDARIAPosIpPort = ((IPEndPoint)terminal.LocalEndpoint).Port,
                POSIpAddress = "127.0.0.1",
                POSIpPort = TerminalPeer.FreePort(),
            };
        }

        private static void SendPayment(ProcessMessages pos)
        {
            // A card payment with no extra data; each test then accepts the connection the POS
            // opens to send it.
            pos.SendCardServiceRequest(pos.CreateCardServiceRequest(CardRequestType.CardPayment, null, new TransactionMetadata()));
        }

        /// <summary>
        /// A successful payment reply. Its RequestID decides whether the POS passes the reply to
        /// the client, as the dropped-reply test shows by adding one character.
        /// </summary>
        private static CardServiceResponse Reply(string requestId)
        {
            return new CardServiceResponse
            {
                RequestID = requestId,
                RequestType = CardRequestType.CardPayment,
                OverallResult = RequestResultType.Success,
            };
        }

        /// <summary>
        /// An Output request with a single printer target, which the fake client answers with the
        /// response it is handed.
        /// </summary>
        private static DeviceRequest PrinterRequest(string requestId)
        {
            var request = new DeviceRequest { RequestID = requestId, RequestType = DeviceRequestType.Output };
            request.Output.Add(new DeviceRequestOutput { OutDeviceTarget = DeviceType.Printer });
            return request;
        }

        /// <summary>
        /// A device response counts only when its name is in the message namespace, it echoes the
        /// request's RequestID, and its OverallResult is Success.
        /// </summary>
        private static void AssertDeviceResponse(XElement response, string requestId)
        {
            Assert.Equal(Ns + "DeviceResponse", response.Name);
            Assert.Equal(requestId, (string)response.Attribute("RequestID"));
            Assert.Equal("Success", (string)response.Attribute("OverallResult"));
        }

        [Fact]
        public void Classic_DeviceRequestIsAnsweredOnTheCardConnection_ThenMatchingReplyReachesClient()
        {
            // Listening starts before ProcessMessages is built, so the POS's first connect finds
            // the port open.
            var terminal = TerminalPeer.Listen();
            using (var pos = new ProcessMessages(client, Config(ChannelMode.Classic, terminal)))
            {
                SendPayment(pos);
                using (var peer = TerminalPeer.Accept(terminal))
                {
                    XElement request = peer.Receive();
                    Assert.Equal(Ns + "CardServiceRequest", request.Name);
                    Assert.Equal("CardPayment", (string)request.Attribute("RequestType"));
                    string requestId = (string)request.Attribute("RequestID");

                    // The device request goes out on the connection that carries the payment,
                    // before the payment reply.
                    peer.Send(PrinterRequest("D" + requestId));
                    AssertDeviceResponse(peer.Receive(), "D" + requestId);
                    // Single also checks that exactly one device request reached the client.
                    Assert.Equal("D" + requestId, client.DeviceRequests.Single().RequestID);

                    peer.Send(Reply(requestId));
                    // Waits up to the timeout, because the reply is handed over on the receiving
                    // thread.
                    Assert.True(client.CardResponses.TryTake(out CardServiceResponse response, TerminalPeer.TimeoutMs));
                    Assert.Equal(requestId, response.RequestID);
                    // After the matching reply, the POS closes the card connection.
                    Assert.True(peer.IsClosedByPos());
                }
            }
            terminal.Stop();
        }

        [Fact]
        public void Classic_DeviceRequestOnTheCardConnection_IsAnsweredThereAfterAnAbortWasSent()
        {
            var terminal = TerminalPeer.Listen();
            using (var pos = new ProcessMessages(client, Config(ChannelMode.Classic, terminal)))
            {
                SendPayment(pos);
                using (var payment = TerminalPeer.Accept(terminal))
                {
                    payment.Receive();
                    // The abort opens a second connection while the payment connection is still
                    // open.
                    pos.SendCardServiceRequest(pos.CreateCardServiceRequest(CardRequestType.AbortRequest, null, new TransactionMetadata()));
                    using (var abort = TerminalPeer.Accept(terminal))
                    {
                        abort.Receive();
                        // The device request arrives on the payment connection after the abort was
                        // sent, and must still be answered there.
                        payment.Send(PrinterRequest("D1"));
                        AssertDeviceResponse(payment.Receive(), "D1");
                    }
                }
            }
            terminal.Stop();
        }

        [Fact]
        public void Classic_ReplyWithOtherRequestId_IsDropped()
        {
            var terminal = TerminalPeer.Listen();
            using (var pos = new ProcessMessages(client, Config(ChannelMode.Classic, terminal)))
            {
                var completed = new ManualResetEventSlim();
                pos.opiCommunication.SendCompleted += (s, e) => completed.Set();

                SendPayment(pos);
                using (var peer = TerminalPeer.Accept(terminal))
                {
                    string requestId = (string)peer.Receive().Attribute("RequestID");
                    // Appending a character makes the RequestID differ from the one that was sent.
                    peer.Send(Reply(requestId + "0"));

                    // Raised after ProcessMessages' own handler, which was attached first.
                    Assert.True(completed.Wait(TerminalPeer.TimeoutMs));
                    // Because the wait above has returned, the reply has already been processed,
                    // so an empty collection means it was dropped, not delayed.
                    Assert.Empty(client.CardResponses);
                }
            }
            terminal.Stop();
        }

        [Fact]
        public void Classic_ConnectionClosedInsideTheBody_EndsTheSendWithAChannelError()
        {
            var terminal = TerminalPeer.Listen();
            using (var pos = new ProcessMessages(client, Config(ChannelMode.Classic, terminal)))
            {
                // Collects the completion arguments, so the exception can be inspected after the
                // connection is gone.
                var completed = new BlockingCollection<OpiMessageArgs>();
                pos.opiCommunication.SendCompleted += (s, e) => completed.Add(e);

                SendPayment(pos);
                using (var peer = TerminalPeer.Accept(terminal))
                {
                    peer.Receive();
                    // Writes only the start of a message; leaving the using block then closes the
                    // connection before the rest arrives.
                    peer.Write(0, 0, 0, 100, (byte)'<');
                }
                Assert.True(completed.TryTake(out OpiMessageArgs args, TerminalPeer.TimeoutMs));
                // The cut-off message shows up as a channel error on the completion event, not as
                // a reply.
                Assert.IsType<OpiChannelException>(args.Exception);
            }
            terminal.Stop();
        }

        [Fact]
        public void Classic_SendEmptiedByTheEditor_LeavesNoSendActive()
        {
            var terminal = TerminalPeer.Listen();
            OpiCommConfig config = Config(ChannelMode.Classic, terminal);
            // With editing on, the outgoing bytes pass through EditOpiMessage before they are
            // sent.
            config.EditRequestMessages = true;
            using (var pos = new ProcessMessages(client, config))
            {
                // The editor empties the message, so the test never accepts a connection for it.
                pos.EditOpiMessage = (ref byte[] message) => message = new byte[0];
                SendPayment(pos);
                // An emptied send must not leave the communication marked active.
                Assert.False(pos.opiCommunication.IsActive);
            }
            terminal.Stop();
        }

        [Fact]
        public void Http_ErrorStatus_KeepsTheResultCodeAndMessage()
        {
            int port = TerminalPeer.FreePort();
            var host = new HttpListener();
            host.Prefixes.Add("http://127.0.0.1:" + port + "/");
            host.Start();
            // The channel posts to the local HttpListener on the free port chosen above.
            var channel = new HttpOpiChannel { BaseUri = new Uri("http://127.0.0.1:" + port), WorkstationId = "W", TerminalId = "T" };
            var received = new BlockingCollection<OpiChannelMessageArgs>();
            channel.ReceiveMessage += (s, e) => received.Add(e);
            // Sends no message body; the test needs only a request it can answer.
            channel.SendMessage(null, "CardPayment", OpiChannelId.Service);

            // Blocks until the channel's request arrives.
            HttpListenerResponse response = host.GetContext().Response;
            // An error status whose body is a ResultMessage; the channel must still read Code and
            // Message from that body.
            response.StatusCode = 409;
            byte[] body = Encoding.UTF8.GetBytes("<ResultMessage><Code>Unexpected</Code><Message>busy</Message></ResultMessage>");
            response.OutputStream.Write(body, 0, body.Length);
            response.Close();

            Assert.True(received.TryTake(out OpiChannelMessageArgs args, TerminalPeer.TimeoutMs));
            // The error comes through ReceiveMessage as an HttpOpiChannelException that carries
            // the parsed result.
            HttpResult result = Assert.IsType<HttpOpiChannelException>(args.Exception).HttpResult;
            Assert.Equal(new[] { "Unexpected", "busy" }, new[] { result.ResultCode, result.ResultMessage });
            host.Stop();
        }

        [Fact]
        public void ListenerStoppedAndStartedAgain_KeepsAccepting()
        {
            int port = TerminalPeer.FreePort();
            var listener = new OpiListener2 { EndPoint = new IPEndPoint(IPAddress.Loopback, port) };
            var accepted = new ManualResetEventSlim();
            listener.ChannelAccepted += (s, e) => accepted.Set();
            listener.Start();
            // Stop and then Start on the same instance; after the restart the listener must accept
            // again.
            listener.Stop();
            listener.Start();
            // Gives the restarted listener time to start accepting before the peer connects.
            Thread.Sleep(500);
            using (TerminalPeer.Connect(port))
            {
                Assert.True(accepted.Wait(TerminalPeer.TimeoutMs));
            }
            listener.Stop();
        }

        [Fact]
        public void SequenceGivesEachConcurrentCallerItsOwnNumber()
        {
            // Starting from 0, 100000 parallel calls must return 100000 distinct numbers. Two
            // callers that got the same number would make the distinct count smaller.
            Sequence.Initialize("Concurrent", 0);
            var numbers = new ConcurrentBag<int>();
            Parallel.For(0, 100000, i => numbers.Add(Sequence.Next("Concurrent")));
            Assert.Equal(100000, numbers.Distinct().Count());
        }

        [Fact]
        public void FlatMode_FramesCarryExtendedHeaderAndCrc()
        {
            var terminal = TerminalPeer.Listen();
            using (var pos = new ProcessMessages(client, Config(ChannelMode.FlatMode, terminal)))
            {
                SendPayment(pos);
                using (var peer = TerminalPeer.Accept(terminal, extendedHeader: true))
                {
                    string requestId = (string)peer.Receive().Attribute("RequestID");
                    // The raw bytes of the frame just received, header and CRC included.
                    byte[] frame = peer.Frame;
                    // The first four bytes of the frame must equal this header, which ends in the
                    // Service channel id.
                    Assert.Equal(new byte[] { 0xff, 0xfa, 0, (byte)OpiChannelId.Service }, frame.Take(4).ToArray());
                    // The CRC16 covers every byte except the last two, and those two must hold it
                    // high byte first. A CRC of 0x1234, for example, must end the frame with 0x12,
                    // 0x34.
                    ushort crc = TerminalPeer.Crc16(frame, frame.Length - 2);
                    Assert.Equal(new[] { (byte)(crc >> 8), (byte)crc }, frame.Skip(frame.Length - 2).ToArray());

                    // The reply goes back on the Service channel and must reach the client with
                    // the same RequestID.
                    peer.Send(Reply(requestId), (byte)OpiChannelId.Service);
                    Assert.True(client.CardResponses.TryTake(out CardServiceResponse response, TerminalPeer.TimeoutMs));
                    Assert.Equal(requestId, response.RequestID);
                }
            }
            terminal.Stop();
        }

        [Fact]
        public void Classic_PosListenerAnswersTerminalDeviceRequest()
        {
            var terminal = TerminalPeer.Listen();
            OpiCommConfig config = Config(ChannelMode.Classic, terminal);
            using (var pos = new ProcessMessages(client, config))
            {
                // The listener starts with the first send.
                SendPayment(pos);
                // The payment connection is accepted and left idle; the device request comes over
                // a separate connection to the POS's own port.
                using (TerminalPeer.Accept(terminal))
                using (var device = TerminalPeer.Connect(config.POSIpPort))
                {
                    device.Send(PrinterRequest("D1"));
                    AssertDeviceResponse(device.Receive(), "D1");
                    // The POS closes the device connection after answering it.
                    Assert.True(device.IsClosedByPos());
                }
            }
            terminal.Stop();
        }
    }
}
