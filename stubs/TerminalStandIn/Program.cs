// Stand-in payment terminal for PayClient: not a real terminal; it answers the program's OPI
// requests from what each request carries (type, RequestID, amount, currency, circuit), so that
// PayClient's own code can run here. No card is read and no money moves.
//
// Build: dotnet build stubs/TerminalStandIn/TerminalStandIn.csproj
// Run: mono stubs/TerminalStandIn/bin/Debug/net48/TerminalStandIn.exe [options]
//   --port N             Classic and FlatMode frames on 127.0.0.1:N, told apart by the first bytes (4100)
//   --http-port N        Http channel mode on http://127.0.0.1:N/opi/v1/... (4180; 0 turns it off)
//   --pos-host H         Classic: the POS-side listener that gets the device requests (127.0.0.1)
//   --pos-port N         its port (4102); a request's DeviceChannel Host/PortNumber wins over both
//   --same-connection    Classic: send device requests on the request's own connection instead
//   --delivery-box       the terminal sits in a vending machine with a delivery box (see Vending below)
//   --terminal-id ID     TerminalID in replies and device requests (ST000001)
//   --extra LIST         device requests added to every money-moving card request, comma separated:
//                        menu, char, decimals, amount, confirm, customer, signature, identification,
//                        transparent, or all
//   --delay S            seconds to wait before the final card reply; an AbortRequest ends the wait
//   --display-timeout S  TimeOut on the cashier display lines (5)
// The cents of a request's amount add one of these for that request: .11 menu, .12 char,
// .13 decimals, .14 amount, .15 confirm, .16 customer, .17 signature, .18 identification,
// .19 transparent, .20 all of them, .21 a 15 second wait (time to press Abort), .99 declined.
// Printer, journal printer and E-Journal output follow the status elements in the request's POSdata.
// FlatMode and Http send device requests on their own exchange. An AbortRequest ends the request in
// progress: that request answers Aborted and the AbortRequest Success (Failure when none is in
// progress).
// Petrol Outdoor: a CardPreAuthorisation sends Event CardInserted (the whole units of the amount pick
// the card: 20.00 and 20.01 are the same card) and Event DispenserSelected (the first free pump the
// POS offers) before its reply. A pre-authorisation with the amount of the card inserted last (the
// POS starting the next one by itself) waits for an AbortRequest (or the POS closing the connection),
// as the terminal waits for the next customer; so press Abort, change the amount and press Start for
// the next swipe. The receipt of a CardFinancialAdvice is sent with 0 copies: the POS prints it at the
// next swipe of that card.
// Vending (--delivery-box): an approved CardPayment that carries one sale item of quantity 1 asks for
// the delivery box (Output to DeliveryBox) before its reply; a failed delivery fails the payment.
// Each message received or sent is logged in one line to stdout.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Serialization;
using Midaria.OpiCom.Opi;

namespace TerminalStandIn
{
    static class Options
    {
        public static int Port = 4100;
        public static int HttpPort = 4180;
        public static string PosHost = "127.0.0.1";
        public static int PosPort = 4102;
        public static bool SameConnection;
        public static bool DeliveryBox;
        public static string TerminalId = "ST000001";
        public static HashSet<string> Extras = new HashSet<string>();
        public static int Delay;
        public static int DisplayTimeout = 5;
    }

    static class Program
    {
        static readonly Terminal terminal = new Terminal();
        static Link httpExchange;

        static int Main(string[] args)
        {
            for (int i = 0; i < args.Length; i++)
            {
                string next() => ++i < args.Length ? args[i] : "";
                switch (args[i])
                {
                    case "--port": Options.Port = int.Parse(next()); break;
                    case "--http-port": Options.HttpPort = int.Parse(next()); break;
                    case "--pos-host": Options.PosHost = next(); break;
                    case "--pos-port": Options.PosPort = int.Parse(next()); break;
                    case "--same-connection": Options.SameConnection = true; break;
                    case "--delivery-box": Options.DeliveryBox = true; break;
                    case "--terminal-id": Options.TerminalId = next(); break;
                    case "--extra": Options.Extras.UnionWith(Terminal.ExpandExtras(next())); break;
                    case "--delay": Options.Delay = int.Parse(next()); break;
                    case "--display-timeout": Options.DisplayTimeout = int.Parse(next()); break;
                    default:
                        Console.Error.WriteLine("Unknown option " + args[i] + "; see the top of Program.cs");
                        return 2;
                }
            }

            var tcpListener = new TcpListener(IPAddress.Loopback, Options.Port);
            tcpListener.Start();
            Wire.Say("listening on 127.0.0.1:" + Options.Port + " (Classic and FlatMode)");
            if (Options.HttpPort > 0)
            {
                var httpListener = new HttpListener();
                httpListener.Prefixes.Add("http://127.0.0.1:" + Options.HttpPort + "/");
                httpListener.Start();
                Wire.Say("listening on http://127.0.0.1:" + Options.HttpPort + "/opi/v1/ (Http)");
                new Thread(() =>
                {
                    while (true)
                    {
                        HttpListenerContext context = httpListener.GetContext();
                        ThreadPool.QueueUserWorkItem(state => ServeHttpRequest(context));
                    }
                }) { IsBackground = true }.Start();
            }
            while (true)
            {
                TcpClient client = tcpListener.AcceptTcpClient();
                new Thread(() => ServeConnection(client)) { IsBackground = true }.Start();
            }
        }

        /// <summary>
        /// One POS connection: Classic carries one request (and the device exchanges before its
        /// reply), FlatMode stays open for all of them.
        /// </summary>
        static void ServeConnection(TcpClient client)
        {
            var link = new Link(client.GetStream());
            try
            {
                byte[] data;
                while ((data = Wire.ReadFrame(link.Stream, out link.Flat, out byte channel)) != null)
                {
                    OpiHeader message;
                    try
                    {
                        message = Wire.Deserialize(data);
                    }
                    catch (Exception e)
                    {
                        Wire.Say("<- " + link.Via + " unreadable message: " + e.Message);
                        continue;
                    }
                    Wire.Log("<-", link.Via, message);
                    if (message is DeviceResponse)
                    {
                        link.Deliver((DeviceResponse)message);
                    }
                    else if (message is DeviceRequest)
                    {
                        link.Send(terminal.AnswerPosDeviceRequest((DeviceRequest)message), channel);
                    }
                    else
                    {
                        byte replyChannel = channel;
                        ThreadPool.QueueUserWorkItem(state => Answer(message, link, replyChannel));
                    }
                }
            }
            catch (Exception e)
            {
                Wire.Say("!! " + link.Via + " " + e.Message);
            }
            finally
            {
                link.Close();
                client.Close();
            }
        }

        static void Answer(OpiHeader message, Link link, byte channel)
        {
            try
            {
                link.Send(terminal.Handle(message, link), channel);
            }
            catch (Exception e)
            {
                Wire.Say("!! " + link.Via + " no reply to " + message.RequestID + ": " + e);
            }
        }

        /// <summary>
        /// /opi/v1/{start,abort,continue,free}/{WorkstationId}/{TerminalId}: the reply body is the
        /// terminal's next message; a DeviceRequest keeps the exchange going until the POS posts
        /// its DeviceResponse to continue.
        /// </summary>
        static void ServeHttpRequest(HttpListenerContext context)
        {
            try
            {
                string[] parts = context.Request.Url.AbsolutePath.Trim('/').Split('/');
                string action = parts.Length == 5 && parts[0] == "opi" && parts[1] == "v1" ? parts[2] : "";
                string verb = context.Request.HttpMethod;
                Wire.Say("<- http " + verb + " " + context.Request.Url.AbsolutePath);
                var body = new MemoryStream();
                context.Request.InputStream.CopyTo(body);
                OpiHeader message = body.Length > 0 ? Wire.Deserialize(body.ToArray()) : null;
                if (message != null)
                {
                    Wire.Log("<-", "http", message);
                }
                bool isAbort = (message as CardServiceRequest)?.RequestType == CardRequestType.AbortRequest;
                if (action == "free" && message != null)
                {
                    action = message is DeviceResponse || message is DeviceRequest ? "continue" : isAbort ? "abort" : "start";
                    verb = "POST";
                    Wire.Say("!! http free carries a message: taken as " + action);
                }
                Link current = httpExchange;
                if (verb != (action == "free" ? "DELETE" : "POST"))
                {
                    HttpError(context, 405, "MethodNotAllowed", verb + " " + context.Request.Url.AbsolutePath);
                }
                else if (action == "start" && (message is CardServiceRequest || message is ServiceRequest) && !isAbort)
                {
                    var link = new Link(null, "http");
                    httpExchange = link;
                    ThreadPool.QueueUserWorkItem(state => Answer(message, link, 0));
                    HttpNext(context, link);
                }
                else if (action == "continue" && message is DeviceRequest)
                {
                    HttpReply(context, terminal.AnswerPosDeviceRequest((DeviceRequest)message));
                }
                else if (action == "continue" && message is DeviceResponse && current != null)
                {
                    current.Deliver((DeviceResponse)message);
                    HttpNext(context, current);
                }
                else if (action == "abort" && isAbort)
                {
                    HttpReply(context, terminal.Handle(message, null));
                }
                else if (action == "free")
                {
                    terminal.AbortCurrent();
                    current?.Close();
                    httpExchange = null;
                    HttpReply(context, null);
                }
                else
                {
                    HttpError(context, action == "" ? 404 : 409, action == "" ? "NotFound" : "Unexpected",
                        (message?.GetType().Name ?? "no message") + " on " + context.Request.Url.AbsolutePath + (current == null ? " with no exchange open" : ""));
                }
            }
            catch (Exception e)
            {
                HttpError(context, e is XmlException || e is InvalidOperationException || e is InvalidDataException ? 400 : 500, "Error", e.Message);
            }
        }

        static void HttpNext(HttpListenerContext context, Link link)
        {
            if (!link.Outbox.TryTake(out OpiHeader next, 180000))
            {
                HttpError(context, 504, "TimedOut", "The terminal sent nothing within 180 seconds");
                return;
            }
            if (!(next is DeviceRequest) && httpExchange == link)
            {
                httpExchange = null;
            }
            HttpReply(context, next);
        }

        static void HttpReply(HttpListenerContext context, OpiHeader message)
        {
            if (message != null)
            {
                Wire.Log("->", "http", message);
            }
            HttpWrite(context, 200, message == null ? new byte[0] : Wire.Serialize(message));
        }

        static void HttpError(HttpListenerContext context, int status, string code, string text)
        {
            Wire.Say("-> http " + status + " " + code + ": " + text);
            HttpWrite(context, status, Encoding.UTF8.GetBytes("<ResultMessage><Code>" + SecurityElement.Escape(code)
                + "</Code><Message>" + SecurityElement.Escape(text) + "</Message></ResultMessage>"));
        }

        static void HttpWrite(HttpListenerContext context, int status, byte[] body)
        {
            context.Response.StatusCode = status;
            context.Response.KeepAlive = false;
            context.Response.ContentType = "application/xml";
            context.Response.ContentLength64 = body.Length;
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }
    }

    /// <summary>
    /// One exchange with the POS: a TCP stream, or (Stream null) the Outbox the HTTP replies take
    /// from; the POS's device responses come back through Deliver.
    /// </summary>
    class Link
    {
        public readonly Stream Stream;
        public bool Flat;
        public readonly BlockingCollection<OpiHeader> Outbox = new BlockingCollection<OpiHeader>();
        readonly BlockingCollection<DeviceResponse> responses = new BlockingCollection<DeviceResponse>();
        readonly string name;

        public Link(Stream stream, string name = null)
        {
            Stream = stream;
            this.name = name;
        }

        public string Via => name ?? (Flat ? "flat" : "classic");

        public void Send(OpiHeader message, byte channel)
        {
            try
            {
                if (Stream == null)
                {
                    Outbox.Add(message);
                    return;
                }
                byte[] frame = Wire.Frame(Wire.Serialize(message), Flat, channel);
                Wire.Log("->", Via, message);
                lock (Stream)
                {
                    Stream.Write(frame, 0, frame.Length);
                }
            }
            catch (Exception e) when (e is IOException || e is ObjectDisposedException)
            {
                Wire.Say("!! " + Via + " not sent: " + e.Message);
            }
        }

        public void Deliver(DeviceResponse response)
        {
            if (!responses.IsAddingCompleted)
            {
                responses.Add(response);
            }
        }

        public void Close() => responses.CompleteAdding();

        public bool Closed => responses.IsAddingCompleted;

        /// <summary>
        /// The POS's answer to device request requestId; null when the link closed, the wait took
        /// over three minutes or the transaction was aborted.
        /// </summary>
        public DeviceResponse Await(string requestId, CancellationToken abort)
        {
            try
            {
                while (responses.TryTake(out DeviceResponse response, 180000, abort))
                {
                    if (response.RequestID == requestId)
                    {
                        return response;
                    }
                    Wire.Say("!! " + Via + " DeviceResponse " + response.RequestID + " ignored, waiting for " + requestId);
                }
            }
            catch (OperationCanceledException)
            {
            }
            return null;
        }
    }

    /// <summary>
    /// XML with the library's message types, the two frame forms, and the one-line log.
    /// </summary>
    static class Wire
    {
        static readonly Dictionary<string, XmlSerializer> serializers = new[] { typeof(CardServiceRequest), typeof(CardServiceResponse),
            typeof(ServiceRequest), typeof(ServiceResponse), typeof(DeviceRequest), typeof(DeviceResponse) }.ToDictionary(t => t.Name, t => new XmlSerializer(t));
        static readonly XmlSerializerNamespaces namespaces = new XmlSerializerNamespaces(new[] { new XmlQualifiedName("", "http://www.nrf-arts.org/IXRetail/namespace") });

        public static byte[] Serialize(OpiHeader message)
        {
            var stream = new MemoryStream();
            var writer = new XmlTextWriter(stream, new UTF8Encoding(false)) { Formatting = Formatting.Indented };
            serializers[message.GetType().Name].Serialize(writer, message, namespaces);
            writer.Flush();
            return stream.ToArray();
        }

        public static OpiHeader Deserialize(byte[] data)
        {
            var reader = new XmlTextReader(new MemoryStream(data)) { XmlResolver = null };
            reader.MoveToContent();
            if (!serializers.TryGetValue(reader.LocalName, out XmlSerializer serializer))
            {
                throw new InvalidDataException("unknown message " + reader.LocalName);
            }
            return (OpiHeader)serializer.Deserialize(reader);
        }

        /// <summary>
        /// Classic: 4-byte big-endian length and the XML. FlatMode: FF FA 00 channel, the length,
        /// the XML and a CRC16 (0x1021, start 0xFFFF, big-endian) over all before it.
        /// </summary>
        public static byte[] Frame(byte[] payload, bool flat, byte channel)
        {
            var frame = new List<byte>(flat ? new byte[] { 0xFF, 0xFA, 0, channel } : new byte[0]);
            frame.AddRange(new[] { (byte)(payload.Length >> 24), (byte)(payload.Length >> 16), (byte)(payload.Length >> 8), (byte)payload.Length });
            frame.AddRange(payload);
            ushort crc = Crc16(frame);
            return flat ? frame.Concat(new[] { (byte)(crc >> 8), (byte)crc }).ToArray() : frame.ToArray();
        }

        /// <summary>
        /// Null when the connection ends; a frame that starts FF FA is a FlatMode frame.
        /// </summary>
        public static byte[] ReadFrame(Stream stream, out bool flat, out byte channel)
        {
            byte[] header = ReadExactly(stream, 4);
            flat = header != null && header[0] == 0xFF && header[1] == 0xFA;
            channel = flat ? header[3] : (byte)0;
            byte[] length = flat ? ReadExactly(stream, 4) : null;
            header = flat ? (length == null ? null : header.Concat(length).ToArray()) : header;
            if (header == null)
            {
                return null;
            }
            int size = (header[header.Length - 4] << 24) | (header[header.Length - 3] << 16) | (header[header.Length - 2] << 8) | header[header.Length - 1];
            if (size < 0 || size > 16 * 1024 * 1024)
            {
                throw new InvalidDataException("frame length " + size);
            }
            byte[] rest = ReadExactly(stream, size + (flat ? 2 : 0));
            byte[] payload = rest?.Take(size).ToArray();
            if (flat && rest != null && ((rest[size] << 8) | rest[size + 1]) != Crc16(header.Concat(payload)))
            {
                throw new InvalidDataException("CRC16 mismatch in FlatMode frame");
            }
            return payload;
        }

        static byte[] ReadExactly(Stream stream, int count)
        {
            byte[] buffer = new byte[count];
            for (int done = 0, read; done < count; done += read)
            {
                if ((read = stream.Read(buffer, done, count - done)) <= 0)
                {
                    return null;
                }
            }
            return buffer;
        }

        static ushort Crc16(IEnumerable<byte> data)
        {
            ushort crc = 0xFFFF;
            foreach (byte b in data)
            {
                crc ^= (ushort)(b << 8);
                for (int bit = 0; bit < 8; bit++)
                {
                    crc = (crc & 0x8000) != 0 ? (ushort)((crc << 1) ^ 0x1021) : (ushort)(crc << 1);
                }
            }
            return crc;
        }

        public static void Log(string direction, string via, OpiHeader message)
        {
            object result = (message as CardServiceResponseHeader)?.OverallResult ?? (message as ServiceResponseHeader)?.OverallResult ?? (object)(message as DeviceResponse)?.OverallResult;
            var device = message as DeviceRequest;
            var amount = (message as CardServiceRequest)?.TotalAmount;
            var tender = (message as CardServiceResponse)?.Tender;
            var input = (message as DeviceResponse)?.Input;
            Say(direction + " " + via + " " + message.GetType().Name + " " + message.GetRequestType() + " id=" + message.RequestID + (result == null ? "" : " " + result)
                + (amount == null ? "" : " amount=" + amount.Value + " " + amount.CurrencyCode)
                + (tender?.Authorisation == null ? "" : " amount=" + tender.TotalAmount.Value + " " + tender.TotalAmount.Currency + " circuit=" + tender.Authorisation.CardCircuit
                    + " approval=" + tender.Authorisation.ApprovalCode + " stan=" + ((CardServiceResponse)message).Terminal.STAN)
                + (device == null ? "" : string.Concat(device.Output.Cast<DeviceRequestOutput>().Select(o => " " + o.OutDeviceTarget))
                    + (device.Input?.Command == null ? "" : " " + device.Input.Command.Value) + (device.Event == null ? "" : " " + device.Event.EventType))
                + (input == null ? "" : " input " + input.InResult + " " + (input.InputValue?.InString ?? (input.InputValue?.InBooleanSpecified == true
                    ? input.InputValue.InBoolean.ToString() : input.InputValue?.InNumber.ToString()))));
        }

        public static void Say(string line)
        {
            lock (serializers)
            {
                Console.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff") + " " + line);
            }
        }
    }
}
