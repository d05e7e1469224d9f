/*
 * Keeps one application-wide, in-memory log of session events, all held in static state shared by
 * every caller. Each entry records an action, a short caption, a text and the time it was created.
 * Entries are added as plain text, as indented XML with the request type appended to the caption,
 * or as a hex dump of a byte range. Each add first hands the record to the optional delegate, then
 * appends it to the synchronized list.
 */
using System;
using System.Collections;
using System.Text;
using System.Xml;
using System.IO;

namespace PayClient
{
    public class Session
    {
        /// <summary>
        /// Single calls such as Add are synchronized across threads; enumerating the list still
        /// needs a lock on its SyncRoot.
        /// </summary>
        public static ArrayList Records = ArrayList.Synchronized(new ArrayList());

        /// <summary>
        /// Called on the caller's thread before the record is stored; if it throws, the record is
        /// not added.
        /// </summary>
        public static newMessageDelegate messageDelegate;

        #region EventRecord

        public static void AddText(SessionAction sessionAction, string shortText, string text)
        {
            SessionRecord newRecord = new SessionRecord();
            newRecord.sessionAction = sessionAction;
            newRecord.shortText = shortText;
            newRecord.text = text;

            if (messageDelegate != null)
            {
                messageDelegate(newRecord);
            }
            Records.Add(newRecord);
        }

        /// <summary>
        /// Pretty-prints the message, then splits it on double quotes, so each attribute value
        /// follows a piece ending in its name. Example: RequestType="Output" with
        /// OutDeviceTarget="Printer" turns caption "Sent" into "Sent Output Printer". If no request
        /// type is found, the null item adds only a trailing space.
        /// </summary>
        public static void AddXml(SessionAction sessionAction, string shortText, byte[] messageData)
        {
            SessionRecord newRecord = new SessionRecord();
            newRecord.sessionAction = sessionAction;
            newRecord.shortText = shortText;
            // If the XML cannot be read, FormatXml logs it and throws, so no record from this call
            // is stored.
            newRecord.text = FormatXml(new MemoryStream(messageData));

            string[] strs = newRecord.text.Split('\"');
            string itemText = null;
            
            for (int i = 0; i < strs.Length; i++)
            {
                if (strs[i].EndsWith(" RequestType=") == true)
                {
                    itemText = strs[i + 1];
                    if (itemText == "Output")
                    {
                        // The scan starts at the request type and collects every OutDeviceTarget
                        // value after it, one per output target.
                        for (int j = i; j < strs.Length; j++)
                        {
                            if (strs[j].EndsWith(" OutDeviceTarget=") == true)
                            {
                                itemText += " " + strs[j + 1];
                            }
                        }
                        break;
                    }
                    break;
                }
            }
           
            newRecord.shortText += " " + itemText;

            if (messageDelegate != null)
            {
                messageDelegate(newRecord);
            }
            Records.Add(newRecord);
        }


        public static void AddHex(SessionAction sessionAction, string shortText, byte[] messageData, int offset, int length)
        {
            SessionRecord newRecord = new SessionRecord();
            newRecord.sessionAction = sessionAction;
            newRecord.shortText = shortText;
            newRecord.text = FormatHex(messageData, offset, length);

            if (messageDelegate != null)
            {
               messageDelegate(newRecord);
            }
            Records.Add(newRecord);
        }

        /// <summary>
        /// Writes a length header, then one line per 16 bytes. Each line has a six-digit hex
        /// position relative to the range start, hex bytes grouped in pairs, padding to column 41,
        /// and the bytes as characters. A full line uses 32 hex digits plus 8 spaces, so it pads by
        /// 1. A 5-byte final line uses 10 digits plus 2 spaces and pads by 29.
        /// </summary>
        private static string FormatHex(byte[] data, int offset, int length)
        {
            StringBuilder line = new StringBuilder(data.Length * 4);

            line.AppendFormat("Data length: {0}\r\n", length);
            for (int begin = 0; begin < length; begin += 16)
            {
                line.AppendFormat("{0:x6}: ", begin);

                // Positions are counted from 0 for the line label but shifted by offset to index
                // the array; end is the absolute index just past the line.
                int end = Math.Min(begin + 16, length) + offset;
                Int32 count = 0;
                for (int i = begin + offset; i < end; i++)
                {
                    line.Append(data[i].ToString("x2"));
                    count += 2;
                    if (((i - offset) % 2) == 1)
                    {
                        line.Append(' ');
                        count++;
                    }
                }

                line.Append("".PadRight(41 - count));

                for (int i = begin + offset; i < end; i++)
                    line.Append(data[i] >= ' ' && data[i] <= '~' ? (char)data[i] : '.');
                line.Append("\r\n");
            }
            return line.ToString();
        }

        /// <summary>
        /// Re-reads the bytes and rewrites them with a four-space indent. Setting the resolver to
        /// null stops external resources from being fetched. On failure it logs an XmlError record
        /// with the raw bytes decoded as ASCII, then throws with only the message.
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
                writer.Formatting = Formatting.Indented;
                writer.Indentation = 4;
                writer.WriteNode(reader, false);
                writer.Flush();
            }
            catch (Exception ex)
            {
                AddText(SessionAction.XmlError, "XmlError", ex.Message + "\r\n\r\n" + Encoding.ASCII.GetString(stream.ToArray()));
                throw new ApplicationException(ex.Message);
            }
            return sb.ToString();
        }
        #endregion EventRecord
    }

    public class SessionRecord
    {
        public SessionAction sessionAction;
        /// <summary>
        /// Set when the record is built, before the delegate sees it.
        /// </summary>
        public DateTime eventTime = DateTime.Now;
        public string text = "";
        public string shortText = "";
    }
}
