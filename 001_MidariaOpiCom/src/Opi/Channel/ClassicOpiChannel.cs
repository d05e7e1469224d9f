/*
 * Sends and receives length-framed messages over one readable and writable stream. Each outgoing
 * message gets a 4-byte big-endian length prefix. With ExtendedHeader it also gets a 4-byte marker
 * and channel prefix and a trailing CRC-16. SendMessage counts the replies it still expects, and
 * for the first one starts a single thread-pool loop that reads whole frames and raises
 * ReceiveMessage for each frame or failure. With CloseAfterResponse the loop closes the stream
 * once that count reaches zero; otherwise it keeps reading until a read fails or the stream ends.
 */
using Midaria.OpiCom.Utility;
using System;
using System.IO;
using System.Net.Sockets;
using System.Threading;

namespace Midaria.OpiCom.Opi.Channel
{
    public class ClassicOpiChannel : IOpiChannel2
    {
        /// <summary>
        /// Both flags can only be set from outside. The header flag must match the peer, because it
        /// changes the frame layout for both sending and receiving.
        /// </summary>
        public bool ExtendedHeader { private get; set; }
        public bool CloseAfterResponse { private get; set; }

        public event EventHandler<OpiChannelMessageArgs> ReceiveMessage;
        public MessageInitiator RemoteEndpoint => MessageInitiator.Terminal;

        /// <summary>
        /// Frames sent minus frames received; the loop lowers it for each frame or failure. It
        /// drops below zero when frames arrive that no send asked for.
        /// </summary>
        private int messagesToReceive;
        /// <summary>
        /// Set by the worker while its loop runs, so a second WaitForMessages call returns without
        /// starting another loop.
        /// </summary>
        private bool receiveThreadActive;
        /// <summary>
        /// Loop condition for the receiver; it becomes true only when a usable stream is assigned
        /// and false on Close.
        /// </summary>
        private bool isOpen;
        private Stream dataStream;

        public Stream DataStream
        {
            private get { return dataStream; }
            set
            {
                // A null stream, or one that cannot both read and write, is ignored, and the
                // previous stream and open state stay as they were.
                if (value != null && value.CanRead && value.CanWrite)
                {
                    dataStream = value;
                    isOpen = true;
                }
            }
        }

        public void SendMessage(byte[] message, string requestType, OpiChannelId channelId)
        {
            byte[] messageBuffer = CreateRequestMessageWithHeaderAndFooter(message, channelId);
            // Raised before writing, so a loop that is already running and reads the reply at once
            // lowers a count that already includes it.
            ++messagesToReceive;
            SendMessageData(messageBuffer);

            // A count of zero here means the loop had already received one more frame than was
            // sent, so nothing is awaited; in close-after-response mode the stream is closed at
            // once.
            if (messagesToReceive == 0 && CloseAfterResponse)
            {
                Session.AddText(SessionAction.SocketDisconnect, "Disconnecting socket", "");
                DataStream.Close();
            }
            else if (messagesToReceive == 1)
            {
                // Only the first outstanding message starts the receiver; while more are pending,
                // the running loop reads their replies too.
                WaitForMessages();
            }
        }

        private byte[] CreateRequestMessageWithHeaderAndFooter(byte[] messageData, OpiChannelId channelId)
        {
            // Example: 300 data bytes give 304 bytes without the extended header (00 00 01 2C,
            // then the data), and 310 with it (4 prefix bytes, 4 length bytes, the data, 2 CRC
            // bytes).
            int offset = ExtendedHeader ? 10 : 4;
            byte[] messageBuffer = new byte[messageData.Length + offset];
            int messageBufferIndex = 0;
            if (ExtendedHeader)
            {
                // The prefix is two constant bytes, a zero byte and the channel id cast to one
                // byte.
                messageBuffer[messageBufferIndex++] = 0xff;
                messageBuffer[messageBufferIndex++] = 0xfa;
                messageBuffer[messageBufferIndex++] = 0;
                messageBuffer[messageBufferIndex++] = (byte)channelId;
            }

            // The length is big-endian and counts only the payload, not the header or the CRC.
            messageBuffer[messageBufferIndex++] = (byte)(messageData.Length >> 24);
            messageBuffer[messageBufferIndex++] = (byte)(messageData.Length >> 16);
            messageBuffer[messageBufferIndex++] = (byte)(messageData.Length >> 8);
            messageBuffer[messageBufferIndex++] = (byte)messageData.Length;

            Array.Copy(messageData, 0, messageBuffer, messageBufferIndex, messageData.Length);
            messageBufferIndex += messageData.Length;

            if (ExtendedHeader)
            {
                // The CRC starts at 0xFFFF, covers the prefix, length and payload, and is appended
                // high byte first.
                ushort crc = 0xffff;
                CalcCrc16CcittM(messageBuffer, 0, messageBufferIndex, ref crc);

                messageBuffer[messageBufferIndex++] = (byte)(crc >> 8);
                messageBuffer[messageBufferIndex++] = (byte)(crc);
            }

            return messageBuffer;
        }

        private void SendMessageData(byte[] messageBuffer)
        {
            DataStream.Write(messageBuffer, 0, messageBuffer.Length);
            Session.AddHex(SessionAction.SocketSend, "SocketSend", messageBuffer, 0, messageBuffer.Length);
        }

        public void WaitForSingleMessage()
        {
            // Refuses while sends are still waiting for replies. The count is not raised here, so
            // a frame received this way takes it to minus one.
            if (messagesToReceive != 0)
                throw new OpiChannelException("Receive thread is already running");

            WaitForMessages();
        }

        public void Close()
        {
            // Clearing the flag first stops the loop after its current read, and closing the
            // stream ends that read with an error or end of stream.
            isOpen = false;
            if (DataStream != null)
                DataStream.Close();
        }

        private void WaitForMessages()
        {
            if (receiveThreadActive)
                return;

            // The caller blocks until the worker signals that it has started, so SendMessage
            // returns only once the receive loop is under way.
            AutoResetEvent threadStarted = new AutoResetEvent(false);
            ThreadPool.QueueUserWorkItem(state =>
            {
                ExecuteRequestOnThreadPool(state);
            }, threadStarted);
            threadStarted.WaitOne();

        }
        private void ExecuteRequestOnThreadPool(object state)
        {
            if (state is AutoResetEvent)
                ((AutoResetEvent)state).Set();
            receiveThreadActive = true;
            try
            {
                bool allMessagesAreReceived = false;
                while (isOpen)
                {
                    OpiChannelMessageArgs messageArgs;
                    try
                    {
                        OpiChannelId channelId;
                        byte[] responseData = ExecuteReceive(out channelId);
                        messageArgs = new OpiChannelMessageArgs { Message = responseData, Channel = channelId };
                    }
                    catch (Exception ex)
                    {
                        messageArgs = new OpiChannelMessageArgs { Exception = ex };
                    }
                    // Each frame or failure counts against the outstanding replies, whether or not
                    // a send asked for it.
                    --messagesToReceive;
                    allMessagesAreReceived = messagesToReceive == 0;
                    // Raised on this thread-pool thread; handler exceptions are swallowed, so they
                    // cannot end the loop.
                    OnReceiveMessage(messageArgs);

                    // A failed read ends the loop, and so does the last expected reply in
                    // close-after-response mode; otherwise the loop waits for the next frame.
                    if (messageArgs.Exception != null || CloseAfterResponse && messagesToReceive == 0)
                        break;
                }

                // The stream is closed here only when the loop ended with every reply received;
                // after a failure it is left for Close or Dispose.
                if (allMessagesAreReceived && CloseAfterResponse)
                {
                    Session.AddText(SessionAction.SocketDisconnect, "Disconnecting socket", "");
                    DataStream.Close();
                }
            }
            finally
            {
                // Cleared even when the loop ends by exception, so a later send can start a new
                // loop.
                receiveThreadActive = false;
            }

        }

        private byte[] ExecuteReceive(out OpiChannelId channelId)
        {
            byte[] completeMessage = ReceiveCompleteMessage();
            // Null means the peer ended the stream before a full frame arrived; it becomes an
            // exception, which the loop reports before stopping.
            if (completeMessage == null)
            {
                Session.AddText(SessionAction.SocketDisconnect, "Disconnect by remote party", "");
                throw new OpiChannelException("Channel closed unexpectedly");
            }

            Session.AddHex(SessionAction.SocketReceive, "SocketReceive", completeMessage, 0, completeMessage.Length);

            return GetResponseData(completeMessage, out channelId);
        }

        private byte[] GetResponseData(byte[] completeMessage, out OpiChannelId channelId)
        {
            // Strips the 8- or 4-byte header and the 2-byte CRC; a 310-byte extended frame, for
            // example, yields 300 data bytes.
            int headerPrefix = ExtendedHeader ? 8 : 4;
            int headerSuffix = ExtendedHeader ? 2 : 0;

            byte[] data = new byte[completeMessage.Length - headerPrefix - headerSuffix];
            Array.Copy(completeMessage, headerPrefix, data, 0, data.Length);

            channelId = OpiChannelId.Unspecified;
            if (ExtendedHeader)
                channelId = (OpiChannelId)(completeMessage[2] * 256 + completeMessage[3]);

            return data;
        }

        private byte[] ReceiveCompleteMessage()
        {
            int headerSize = ExtendedHeader ? 8 : 4;
            byte[] receiveBuffer = new byte[headerSize];
            byte[] completeBuffer = null;

            int receivedBytes = 0;

            // The loop first fills a header-sized buffer, then swaps in the full-frame buffer, so
            // later reads carry on into the payload and CRC.
            while (receivedBytes < receiveBuffer.Length)
            {
                int receivedResult = DataStream.Read(receiveBuffer, receivedBytes, receiveBuffer.Length - receivedBytes); //read remainder
                if (receivedResult == 0) //zero, but waited for more bytes, must be interrupted
                    return null;

                receivedBytes += receivedResult;
                // Runs once, when the header is complete; a plain frame with length zero gives a
                // 4-byte buffer and ends the loop at once.
                if (receivedBytes == headerSize)
                {
                    int sizeOfCompleteMessage = CalculateCompleteMessageSizeOfResponse(receiveBuffer);
                    completeBuffer = new byte[sizeOfCompleteMessage];
                    Array.Copy(receiveBuffer, 0, completeBuffer, 0, receivedBytes);
                    receiveBuffer = completeBuffer;
                }
            }
            return completeBuffer;
        }

        private int CalculateCompleteMessageSizeOfResponse(byte[] buffer)
        {
            int headerPrefix = this.ExtendedHeader ? 4 : 0;
            // The first byte is widened to long before shifting, so a top byte of 0x80 or more
            // cannot turn the length negative.
            long messageLength = ((long)buffer[headerPrefix + 0] << 24) + (buffer[headerPrefix + 1] << 16) + (buffer[headerPrefix + 2] << 8) + (buffer[headerPrefix + 3]);
            // Example: with the extended header, a length of 300 gives 8 + 300 + 2 = 310; any
            // total above int.MaxValue is rejected.
            long completeSize = buffer.Length + messageLength + (this.ExtendedHeader ? 2 : 0);
            if (messageLength < 0 || completeSize > int.MaxValue)
                throw new OpiChannelException("Invalid message length in header");
            return (int)completeSize;
        }

        /// <summary>
        /// Bitwise CRC-16 with polynomial 0x1021, most significant bit first; the caller passes the
        /// starting value in crc.
        /// </summary>
        private static void CalcCrc16CcittM(byte[] data, int offset, int length, ref ushort crc)
        {
            for (int idx = offset; idx < offset + length; idx++)
            {
                byte currByte = data[idx];

                for (int bitcounter = 0; bitcounter < 8; bitcounter++)
                {
                    // If the CRC's top bit differs from the data byte's top bit, the shifted CRC
                    // is XORed with the polynomial.
                    ushort val = (ushort)(((crc >> 8) ^ currByte) & 0x80);
                    crc <<= 1;

                    if (val == 0x80)
                    {
                        crc ^= 0x1021; //CCITT
                    }

                    currByte <<= 1;
                }
            }
        }

        protected virtual void OnReceiveMessage(OpiChannelMessageArgs e)
        {
            var handler = ReceiveMessage;
            if (handler != null)
            {
                try
                {
                    handler(this, e);
                }
                catch { }
            }
        }

        /// <summary>
        /// Close clears the loop condition first, and then the stream is disposed as well.
        /// </summary>
        public void Dispose()
        {
            Close();
            if (DataStream != null)
                DataStream.Dispose();
        }
    }
}
