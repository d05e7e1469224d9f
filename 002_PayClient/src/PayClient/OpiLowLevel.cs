/*
 * Moves OPI messages over a TCP socket as frames made of a four-byte big-endian length followed by
 * the body. Each send writes one frame. Receiving is either synchronous through Receive or
 * asynchronous, where ReceiveBytes alternates between a header phase and a body phase held in the
 * receive fields and hands each complete body to OpiChannel.ProcessReceivedMessage. Counts of sent
 * and received frames let the asynchronous loop stop once as many frames have arrived as were
 * sent.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Midaria.OPI;

namespace PayClient
{
    internal class OpiLowLevel
    {
        /// <summary>
        /// Milliseconds set on every socket this class opens or wraps; a blocking Receive that
        /// waits longer throws a SocketException.
        /// </summary>
        private const int receiveTimeout = 1000;
        /// <summary>
        /// Body buffers start at no more than this size and grow as data arrives, so a large
        /// declared length is not allocated in full up front.
        /// </summary>
        private const int initialBufferSize = 8192;
        private OpiChannel opiChannel;
        private Socket socket;
        /// <summary>
        /// Incremented only after a frame is handed to the socket; compared with messagesReceived
        /// to end the asynchronous loop.
        /// </summary>
        private int messagesSend;
        private int messagesReceived;

        /* receiving*/
        private byte[] receiveMessage;
        /// <summary>
        /// Bytes expected in the current phase: 4 while reading the header, then the body length.
        /// </summary>
        private int messageLength;
        private int bytesReceived;
        private bool receivingHeader;

        public OpiLowLevel(OpiChannel opiChannel)
        {
            this.opiChannel = opiChannel;
        }

        public OpiLowLevel(OpiChannel opiChannel, Socket socket)
        {
            this.opiChannel = opiChannel;
            this.socket = socket;
            this.socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, receiveTimeout);
        }

        /// <summary>
        /// Synchronous read of one frame. A short read of the header is not retried; a peer that
        /// closes before the body is complete ends the read with an IOException.
        /// </summary>
        public byte[] Receive()
        {
            byte[] messageLengthAsByteArray = new byte[4];
            byte[] messageData = null;

            Initialize();
            socket.Receive(messageLengthAsByteArray, 4, SocketFlags.None);
            // Big-endian decode, e.g. bytes 00 00 01 2C give 300. A first byte of 128 or more
            // overflows int arithmetic (in the default unchecked context) to a negative value,
            // which the next check rejects.
            int messageLength = messageLengthAsByteArray[0] * 256 * 256 * 256 + messageLengthAsByteArray[1] * 256 * 256 + messageLengthAsByteArray[2] * 256 + messageLengthAsByteArray[3];
            Session.AddHex(SessionAction.SocketReceive, "SocketReceive", messageLengthAsByteArray, 0, 4);
            if (messageLength < 0)
                throw new InvalidDataException("Invalid message length " + messageLength);

            // A zero length gives an empty array, the loop is skipped and the empty array is
            // returned.
            messageData = new byte[Math.Min(messageLength, initialBufferSize)];
            int bytesRead = 0;
            int offset = 0;
            while (messageLength > 0)
            {
                if (offset == messageData.Length)
                    Array.Resize(ref messageData, NextBufferSize(messageData.Length, offset + messageLength));
                // Reads at most the bytes still owed, so bytes of a following frame stay in the
                // socket.
                bytesRead = socket.Receive(messageData, offset, Math.Min(messageLength, messageData.Length - offset), SocketFlags.None);
                // Peer closed before the whole body arrived.
                if (bytesRead == 0)
                    throw new IOException("Channel closed unexpectedly");
                offset += bytesRead;
                messageLength -= bytesRead;
            }
            Session.AddHex(SessionAction.SocketReceive, "SocketReceive", messageData, 0, offset);
            return messageData;
        }

        public void StartReceiving()
        {
            Initialize();
            BeginReceive();
        }

        /// <summary>
        /// Doubles the buffer (at least 8192) but never past the total body length. Long arithmetic
        /// keeps the doubling from overflowing int.
        /// </summary>
        private static int NextBufferSize(int currentSize, int totalLength)
        {
            return (int)Math.Min((long)totalLength, Math.Max((long)currentSize * 2, initialBufferSize));
        }

        /// <summary>
        /// Resets to the header phase with a fresh 4-byte buffer. Called before each synchronous
        /// read, when asynchronous receiving starts, and after each asynchronous body.
        /// </summary>
        private void Initialize()
        {
            this.receiveMessage = new byte[4];
            this.messageLength = 4;
            this.bytesReceived = 0;
            this.receivingHeader = true;
        }

        public void Connect(string hostName, int port)
        {
            // Uses the first resolved address. Connection failures are swallowed and leave an
            // unconnected socket, on which SendMessage sends nothing.
            IPAddress ip = Dns.GetHostAddresses(hostName)[0];
            socket = new Socket(ip.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
            socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, receiveTimeout);
            Session.AddText(SessionAction.SocketConnect, "SocketConnect", ip + ":" + port + " (" + hostName + ")");
            try
            {
                socket.Connect(ip, port);
            }
            catch (SocketException)
            {
            }
        }

        private void BeginReceive()
        {
            // Requests only the bytes still missing from the current buffer, placed after those
            // already received.
            socket.BeginReceive(receiveMessage, bytesReceived, receiveMessage.Length - bytesReceived, SocketFlags.None, new AsyncCallback(ReceiveBytes), null);
        }

        private void ReceiveBytes(IAsyncResult asyncResult)
        {
            try
            {
                int bytesRead;
                try
                {
                    // A disconnected or disposed socket ends the loop quietly; this is how Close
                    // stops a pending receive.
                    if (!socket.Connected)
                        return;
                    bytesRead = socket.EndReceive(asyncResult);
                }
                catch (ObjectDisposedException)
                {
                    return;
                }
                // Zero bytes means the peer closed the connection, so the socket is closed and the
                // loop ends.
                if (bytesRead == 0)
                {
                    Session.AddText(SessionAction.SocketDisconnect, "SocketDisconnect", "Socket Disconnected (" + socket.RemoteEndPoint.AddressFamily + ")");
                    socket.Close();
                    return;
                }
                Session.AddHex(SessionAction.SocketReceive, "SocketReceive", receiveMessage, bytesReceived, bytesRead);

                bytesReceived += bytesRead;
                if (bytesReceived == messageLength)
                {
                    if (receivingHeader)
                    {
                        // Same big-endian decode and sign check as Receive; the body buffer then
                        // starts at up to 8192 bytes.
                        messageLength = receiveMessage[0] * 256 * 256 * 256 + receiveMessage[1] * 256 * 256 + receiveMessage[2] * 256 + receiveMessage[3];
                        if (messageLength < 0)
                            throw new InvalidDataException("Invalid message length " + messageLength);
                        receiveMessage = new byte[Math.Min(messageLength, initialBufferSize)];
                        receivingHeader = false;
                        bytesReceived = 0;
                    }
                    else
                    {
                        messagesReceived++;
                        // The buffer holds exactly the body at this point, because growth is
                        // capped at messageLength.
                        opiChannel.ProcessReceivedMessage(this.receiveMessage);

                        // Stops once as many frames have arrived as were sent, e.g. one request
                        // sent and one response received; StartReceiving must be called again to
                        // read more. While more frames have arrived than were sent, the loop
                        // continues.
                        if (messagesSend == messagesReceived)
                            return;
                        Initialize();
                    }
                }
                else if (bytesReceived == receiveMessage.Length)
                {
                    // The buffer is full but the body is longer, so it grows as in Receive and
                    // reading continues.
                    Array.Resize(ref receiveMessage, NextBufferSize(receiveMessage.Length, messageLength));
                }
                if (socket.Connected)
                    BeginReceive();
            }
            catch (Exception ex)
            {
                // Any failure, including a negative length or an exception from message processing
                // or its callback, is logged and closes the connection.
                Session.AddText(SessionAction.SocketDisconnect, "SocketDisconnect", ex.ToString());
                Close();
            }
        }

        /// <summary>
        /// Prefixes the body with its length in big-endian order, e.g. 300 bytes give 00 00 01 2C,
        /// and sends header and body in one call. If the socket is not connected, nothing is sent
        /// or logged and the counter stays unchanged.
        /// </summary>
        public void SendMessage(byte[] messageData)
        {
            byte[] messageLengthAsByteArray = new byte[4 + messageData.Length];
            messageLengthAsByteArray[0] = (byte)(messageData.Length / 256 / 256 / 256 % 256);
            messageLengthAsByteArray[1] = (byte)(messageData.Length / 256 / 256 % 256);
            messageLengthAsByteArray[2] = (byte)(messageData.Length / 256 % 256);
            messageLengthAsByteArray[3] = (byte)(messageData.Length / 1 % 256);
            Array.Copy(messageData, 0, messageLengthAsByteArray, 4, messageData.Length);
            if (socket.Connected)
            {
                Session.AddHex(SessionAction.SocketSend, "SocketSend", messageLengthAsByteArray, 0, messageLengthAsByteArray.Length);
                socket.Send(messageLengthAsByteArray);
                this.messagesSend++;
            }
        }

        /// <summary>
        /// The socket is shut down and closed only while still connected, and shutdown errors are
        /// ignored.
        /// </summary>
        public void Close()
        {
            if (socket.Connected)
            {
                try
                {
                    socket.Shutdown(SocketShutdown.Both);
                }
                catch
                {
                }
                socket.Close();
            }
        }
    }
}
