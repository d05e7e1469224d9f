/*
 * Keeps a static in-memory log of protocol traffic and errors as SessionRecord entries. Each Add
 * method builds a record, passes it to messageDelegate if one is set, and then appends it to
 * Records, so a handler sees the record before it is in the list. AddXml pretty-prints the payload
 * and appends the request type, plus any output targets, to the short text. AddHex stores a hex
 * dump. A parse failure in FormatXml is logged as its own XmlError record before the exception is
 * rethrown.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Xml;

namespace Midaria.OpiCom.Utility
{
    public class Session
    {
        /// <summary>
        /// This runs synchronously on the caller's thread; if it throws, the Add method stops and
        /// the record is never appended to Records.
        /// </summary>
        public static newMessageDelegate messageDelegate;
        /// <summary>
        /// The synchronized wrapper locks each single call, but enumerating while other threads add
        /// still needs a lock on Records.SyncRoot.
        /// </summary>
        public static ArrayList Records = ArrayList.Synchronized(new ArrayList());

        /// <summary>
        /// Convenience overload that records the initiator as Unknown.
        /// </summary>
        public static void AddText(SessionAction sessionAction, string shortText, string text)
        {
            AddText(sessionAction, MessageInitiator.Unknown, shortText, text);
        }

        public static void AddText(SessionAction sessionAction, MessageInitiator messageInitator, string shortText, string text)
        {
            SessionRecord record = new SessionRecord();
            record.sessionAction = sessionAction;
            record.messageInitiator = messageInitator;
            record.shortText = shortText;
            record.text = text;
            if (messageDelegate != null) messageDelegate(record);
            Records.Add(record);
        }

        public static void AddXml(SessionAction sessionAction, MessageInitiator messageInitator, string shortText, byte[] messageData)
        {
            SessionRecord record = new SessionRecord();
            record.sessionAction = sessionAction;
            record.messageInitiator = messageInitator;
            record.shortText = shortText;
            // If the bytes are not well-formed XML, FormatXml throws, so only the XmlError record
            // is logged and this record is never added.
            record.text = FormatXml(new MemoryStream(messageData));
            // The writer quotes attribute values with double quotes, so splitting on '"' leaves
            // each attribute value in the element after the one ending with its name and '='. For
            // example, ' RequestType="Output"' gives a segment ending in ' RequestType=' followed
            // by 'Output'.
            string[] lines = record.text.Split('"');
            //OpiRequest.OpiDeviceRequest.RequestType output message
            string deviceRequestType = null;
            for (int i = 0; i < lines.Length; i++)
            {
                // Only the first RequestType attribute in the document is used, because the loop
                // breaks after the first match.
                if (lines[i].EndsWith(" RequestType="))
                {
                    deviceRequestType = lines[i + 1];
                    //OpiRequest.OpiDeviceRequest.RequestType = Output output message
                    if (deviceRequestType == "Output")
                    {
                        // Scanning from this point to the end collects every OutDeviceTarget
                        // value, so two targets produce "Output" followed by both values,
                        // separated by spaces.
                        for (int j = i; j < lines.Length; j++)
                        {
                            if (lines[j].EndsWith(" OutDeviceTarget="))
                            {
                                deviceRequestType += " " + lines[j + 1];
                            }
                        }
                    }
                    break;
                }
            }
            // If no RequestType was found, the value is null and concatenates as empty, leaving
            // shortText with a trailing space.
            record.shortText += " " + deviceRequestType;
            if (messageDelegate != null) messageDelegate(record);
            Records.Add(record);
        }

        /// <summary>
        /// messageInitiator is not set here, so it keeps the enum default, Unknown.
        /// </summary>
        public static void AddHex(SessionAction sessionAction, string shortText, byte[] messageData, int offset, int length)
        {
            SessionRecord record = new SessionRecord();
            record.sessionAction = sessionAction;
            record.shortText = shortText;
            record.text = FormatHex(messageData, offset, length);
            if (messageDelegate != null) messageDelegate(record);
            Records.Add(record);
        }

        /// <summary>
        /// Dumps length bytes starting at offset, 16 per row. Each row holds a six-digit hex
        /// position counted from offset, the bytes in hex with a space after every second byte,
        /// padding to column 41, and then the bytes as ASCII, where anything outside 32 to 126
        /// becomes '.'. offset + length must not exceed data.Length. A length of 0 yields only the
        /// header line.
        /// </summary>
        private static string FormatHex(byte[] data, int offset, int length)
        {
            StringBuilder sb = new StringBuilder(data.Length * 4);
            sb.AppendFormat("Data length: {0}\r\n", length);
            for (int i = 0; i < length; i += 16)
            {
                sb.AppendFormat("{0:x6}: ", i);
                int end = Math.Min(i + 16, length) + offset;
                int n = 0;
                for (int j = i + offset; j < end; j++)
                {
                    sb.Append(data[j].ToString("x2"));
                    n += 2;
                    if ((j - offset) % 2 == 1)
                    {
                        sb.Append(' ');
                        n++;
                    }
                }
                // A full row uses 32 hex digits plus 8 spaces, so n is 40 and one space is padded.
                // A 3-byte row gives n = 7 and 34 spaces, which keeps the ASCII column aligned.
                sb.Append("".PadRight(41 - n));
                for (int j = i + offset; j < end; j++)
                {
                    sb.Append(data[j] < 32 || data[j] > 126 ? '.' : (char)data[j]);
                }
                sb.Append("\r\n");
            }
            return sb.ToString();
        }

        /// <summary>
        /// Rewinds the stream and copies the whole document to the writer with 4-space indentation;
        /// a null XmlResolver stops the reader from fetching external DTDs or entities.
        /// </summary>
        private static string FormatXml(MemoryStream stream)
        {
            StringBuilder sb = new StringBuilder();
            try
            {
                stream.Position = 0;
                XmlTextReader reader = new XmlTextReader(stream);
                reader.XmlResolver = null;
                XmlTextWriter writer = new XmlTextWriter(new StringWriter(sb));
                writer.Formatting = System.Xml.Formatting.Indented;
                writer.Indentation = 4;
                writer.WriteNode(reader, false);
                writer.Flush();
            }
            catch (Exception e)
            {
                // The raw bytes are decoded as ASCII for the log, so non-ASCII bytes show as '?'.
                // Callers then see only an ApplicationException carrying the original message.
                Session.AddText(SessionAction.XmlError, "XmlError", e.Message + "\r\n\r\n" + Encoding.ASCII.GetString(stream.ToArray()));
                throw new ApplicationException(e.Message);
            }
            return sb.ToString();
        }
    }

    /// <summary>
    /// One log entry; eventTime is the local time when the record object is created, and both text
    /// fields default to empty strings.
    /// </summary>
    public class SessionRecord
    {
        public DateTime eventTime = DateTime.Now;
        public SessionAction sessionAction;
        public MessageInitiator messageInitiator;
        public string text = "";
        public string shortText = "";
    }
}
