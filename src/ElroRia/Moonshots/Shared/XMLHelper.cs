/*
 * Reads localization XML whose "text" elements carry a key in "id" and a text in "name". One
 * method collects them into a dictionary. The other writes them as a binary blob: a two-byte entry
 * count, then for each entry the key and the text, each as a two-byte length followed by UTF-8
 * bytes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;

namespace ElroRia.Moonshots.Shared
{
    public static class XMLHelper
    {
        /// <summary>
        /// xml parsing for pelsalia file format
        /// </summary>
        const string TOKEN_NODE = "text";
        const string TOKEN_NAME = "id";
        const string TOKEN_VALUE = "name";

        public static Dictionary<string, string> parsePELSALIALocaTexts(XmlReader reader)
        {
            if (reader == null) { throw new ArgumentNullException(); }

            Dictionary<string, string> ret = new Dictionary<string, string>();

            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    if (reader.Name == TOKEN_NODE)
                    {
                        string keylang = reader.GetAttribute(TOKEN_NAME);
                        string tvalue = reader.GetAttribute(TOKEN_VALUE);
                        // A later element with the same id replaces the earlier text; a missing id
                        // makes the dictionary throw.
                        ret[keylang] = tvalue;
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// The count goes back into the first two bytes once all entries are known; ToArray returns
        /// the whole stream whatever its position.
        /// </summary>
        public static byte[] serializePELSALIALocaTexts(XmlReader reader)
        {
            if (reader == null) { throw new ArgumentNullException(); }

            // Layout for one entry with id "a" and name "bc": count 1, length 1, 'a', length 2,
            // 'b', 'c', with lengths in BitConverter's machine byte order.
            MemoryStream ms = new MemoryStream();
            // encoding (we need UTF8 w/o BOM)
            Encoding encoding = new UTF8Encoding(false);

            // placeholder for element count (2 bytes)
            ms.Write(new byte[2], 0, 2);

            // element counter
            UInt16 count = 0;

            // parse and serialize
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    if (reader.Name == TOKEN_NODE)
                    {
                        string keylang = reader.GetAttribute(TOKEN_NAME);
                        string tvalue = reader.GetAttribute(TOKEN_VALUE);

                        // - string, 2 bytes encoded length, UTF8

                        Byte[] str = encoding.GetBytes(keylang);
                        // Convert.ToUInt16 throws OverflowException for a string over 65535 UTF-8
                        // bytes; a missing attribute makes GetBytes throw.
                        ms.Write(BitConverter.GetBytes(Convert.ToUInt16(str.Length)), 0, 2);
                        ms.Write(str, 0, str.Length);

                        str = encoding.GetBytes(tvalue);
                        ms.Write(BitConverter.GetBytes(Convert.ToUInt16(str.Length)), 0, 2);
                        ms.Write(str, 0, str.Length);

                        // inc element counter
                        count++;
                    }
                }
            }

            // seek
            ms.Seek(0, SeekOrigin.Begin);

            // write element count
            ms.Write(BitConverter.GetBytes(count), 0, 2);

            // done
            return ms.ToArray();
        }
    }
}
