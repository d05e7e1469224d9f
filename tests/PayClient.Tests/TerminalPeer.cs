/*
 * Lets tests act as the terminal on one TCP connection. Listen and Accept cover the case where the
 * POS connects in, and Connect dials a port. Receive and Send use a 4-byte big-endian length
 * before the XML payload. In extended mode that length follows four more header bytes, and a
 * 2-byte CRC comes after the payload. Receive keeps the whole raw frame in Frame, and each read is
 * limited by TimeoutMs.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Xml.Linq;
using Midaria.OpiCom.Opi;
using Midaria.OpiCom.Opi.Communication;
using Xunit;

namespace PayClient.Tests
{
    /// <summary>
    /// Plays the terminal on one loopback connection: reads and writes framed OPI messages.
    /// </summary>
    internal sealed class TerminalPeer : IDisposable
    {
        /// <summary>
        /// This is the limit for each stream read and for waiting on Accept.
        /// </summary>
        public const int TimeoutMs = 5000;

        private readonly TcpClient client;
        private readonly NetworkStream stream;
        /// <summary>
        /// Only Accept can turn this on; Connect always uses the plain 4-byte header.
        /// </summary>
        private readonly bool extendedHeader;

        /// <summary>
        /// Holds the last frame that Receive read, with header and CRC, so tests can inspect the
        /// exact bytes.
        /// </summary>
        public byte[] Frame { get; private set; }

        private TerminalPeer(TcpClient client, bool extendedHeader)
        {
            this.client = client;
            this.extendedHeader = extendedHeader;
            stream = client.GetStream();
            stream.ReadTimeout = TimeoutMs;
        }

        /// <summary>
        /// Binding to port 0 lets the system choose a free port, which can be read from
        /// LocalEndpoint. The caller owns the listener and must stop it.
        /// </summary>
        public static TcpListener Listen()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            return listener;
        }

        public static int FreePort()
        {
            var listener = Listen();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// The test fails if no connection arrives within TimeoutMs; otherwise the accepted client
        /// is wrapped.
        /// </summary>
        public static TerminalPeer Accept(TcpListener listener, bool extendedHeader = false)
        {
            var accept = listener.AcceptTcpClientAsync();
            Assert.True(accept.Wait(TimeoutMs), "the POS did not connect");
            return new TerminalPeer(accept.Result, extendedHeader);
        }

        public static TerminalPeer Connect(int port)
        {
            var tcp = new TcpClient();
            tcp.Connect(IPAddress.Loopback, port);
            return new TerminalPeer(tcp, false);
        }

        /// <summary>
        /// Reads one frame (header, payload, CRC in flat mode) and returns the XML root.
        /// </summary>
        public XElement Receive()
        {
            // In extended mode the length is in the last four of the eight header bytes, after the
            // prefix that Send writes.
            int headerSize = extendedHeader ? 8 : 4;
            byte[] header = ReadExactly(headerSize);
            // This is big-endian; for example, the bytes 00 00 01 2C give 300.
            int length = (header[headerSize - 4] << 24) | (header[headerSize - 3] << 16) | (header[headerSize - 2] << 8) | header[headerSize - 1];
            // In extended mode the two CRC bytes are read too, so they end up in Frame, but only
            // the first length bytes are parsed.
            byte[] rest = ReadExactly(length + (extendedHeader ? 2 : 0));

            Frame = new byte[headerSize + rest.Length];
            header.CopyTo(Frame, 0);
            rest.CopyTo(Frame, headerSize);
            return XDocument.Load(new MemoryStream(rest, 0, length)).Root;
        }

        public void Send(OpiHeader message, byte channel = 0)
        {
            byte[] payload = OpiCommunication2.Serialize(message);
            var frame = new MemoryStream();
            if (extendedHeader)
            {
                // Extended frames begin with these four bytes, and the last of them carries the
                // channel.
                frame.Write(new byte[] { 0xff, 0xfa, 0, channel }, 0, 4);
            }
            // The payload length is written big-endian; a 300-byte payload gives 00 00 01 2C.
            frame.Write(new[] { (byte)(payload.Length >> 24), (byte)(payload.Length >> 16), (byte)(payload.Length >> 8), (byte)payload.Length }, 0, 4);
            frame.Write(payload, 0, payload.Length);
            if (extendedHeader)
            {
                // The CRC covers every byte written so far, including the prefix, the length and
                // the payload, and is appended high byte first.
                ushort crc = Crc16(frame.ToArray(), (int)frame.Length);
                frame.Write(new[] { (byte)(crc >> 8), (byte)crc }, 0, 2);
            }
            stream.Write(frame.ToArray(), 0, (int)frame.Length);
        }

        /// <summary>
        /// Writes raw bytes with no header or CRC added.
        /// </summary>
        public void Write(params byte[] bytes)
        {
            stream.Write(bytes, 0, bytes.Length);
        }

        /// <summary>
        /// True when the POS has closed its side of the connection.
        /// </summary>
        public bool IsClosedByPos()
        {
            // This blocks for up to TimeoutMs. A byte that does arrive is consumed and gives
            // false, and a timeout raises an IOException instead of returning.
            return stream.Read(new byte[1], 0, 1) == 0;
        }

        /// <summary>
        /// CRC16 with polynomial 0x1021 and start value 0xFFFF, one bit at a time.
        /// </summary>
        public static ushort Crc16(byte[] data, int count)
        {
            // Each byte is XORed into the high half, then shifted out eight times, and the
            // polynomial is applied whenever the top bit falls off. An empty input returns 0xFFFF.
            ushort crc = 0xffff;
            for (int i = 0; i < count; i++)
            {
                crc ^= (ushort)(data[i] << 8);
                for (int bit = 0; bit < 8; bit++)
                {
                    crc = (crc & 0x8000) != 0 ? (ushort)((crc << 1) ^ 0x1021) : (ushort)(crc << 1);
                }
            }
            return crc;
        }

        private byte[] ReadExactly(int count)
        {
            var buffer = new byte[count];
            int read = 0;
            while (read < count)
            {
                // A read may return fewer bytes than asked for, so the loop keeps going until
                // count bytes are filled.
                int n = stream.Read(buffer, read, count - read);
                // A read of zero means the peer closed the connection, so a partial frame can
                // never be returned.
                if (n == 0)
                {
                    throw new EndOfStreamException("connection closed after " + read + " of " + count + " bytes");
                }
                read += n;
            }
            return buffer;
        }

        public void Dispose()
        {
            // Closing the client also closes the stream taken from it.
            client.Close();
        }
    }
}
