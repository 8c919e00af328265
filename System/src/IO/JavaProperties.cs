using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace System.IO
{
    /// <summary>
    /// A set of string keys and values read from and written to the Java .properties format:
    /// ISO 8859-1 text, '#' and '!' comments, line continuations, backslash escapes, and '=',
    /// ':' or white space between key and value. Keys keep the order in which they were added.
    /// </summary>
    public class JavaProperties : Dictionary<string, string>
    {
        private static readonly Encoding Latin1 = Encoding.GetEncoding(28591);

        /// <summary>
        /// Returns the value of key, or null when the key is absent.
        /// </summary>
        public string GetProperty(string key)
        {
            string value;
            return TryGetValue(key, out value) ? value : null;
        }

        /// <summary>
        /// Sets the value of key, adding the key when it is absent.
        /// </summary>
        public void SetProperty(string key, string value)
        {
            this[key] = value;
        }

        /// <summary>
        /// Reads the properties of stream and adds them; a key read again takes the later value.
        /// </summary>
        public void Load(Stream stream)
        {
            TextReader reader = new StreamReader(stream, Latin1);
            string line;
            while ((line = ReadLogicalLine(reader)) != null)
            {
                int i = 0;
                int keyEnd = line.Length;
                int valueStart = line.Length;
                while (i < line.Length)
                {
                    char c = line[i];
                    if (c == '\\')
                    {
                        i += 2;
                        continue;
                    }
                    if (c == '=' || c == ':' || IsWhite(c))
                    {
                        keyEnd = i;
                        int j = i;
                        while (j < line.Length && IsWhite(line[j])) j++;
                        if (!IsWhite(c) || (j < line.Length && (line[j] == '=' || line[j] == ':')))
                        {
                            if (IsWhite(c)) i = j;
                            j = i + 1;
                            while (j < line.Length && IsWhite(line[j])) j++;
                        }
                        valueStart = j;
                        break;
                    }
                    i++;
                }
                keyEnd = Math.Min(keyEnd, line.Length);
                this[Unescape(line.Substring(0, keyEnd))] = Unescape(line.Substring(Math.Min(valueStart, line.Length)));
            }
        }

        /// <summary>
        /// Writes the comments, when given, a date comment, and then one key=value line for each
        /// property, escaped so that Load reads them back unchanged.
        /// </summary>
        public void Store(Stream stream, string comments)
        {
            StreamWriter writer = new StreamWriter(stream, Latin1);
            writer.NewLine = "\n";
            if (comments != null)
            {
                writer.WriteLine("#" + comments);
            }
            writer.WriteLine("#" + DateTime.Now.ToString("ddd MMM dd HH:mm:ss yyyy", CultureInfo.InvariantCulture));
            foreach (KeyValuePair<string, string> entry in this)
            {
                writer.WriteLine(Escape(entry.Key, true) + "=" + Escape(entry.Value, false));
            }
            writer.Flush();
        }

        private static bool IsWhite(char c)
        {
            return c == ' ' || c == '\t' || c == '\f';
        }

        /// <summary>
        /// Reads the next line that is neither blank nor a comment, joined with the lines that
        /// continue it, and with its leading white space removed. Returns null at the end.
        /// </summary>
        private static string ReadLogicalLine(TextReader reader)
        {
            StringBuilder logical = null;
            string natural;
            while ((natural = reader.ReadLine()) != null)
            {
                int start = 0;
                while (start < natural.Length && IsWhite(natural[start])) start++;
                if (logical == null)
                {
                    if (start == natural.Length || natural[start] == '#' || natural[start] == '!')
                    {
                        continue;
                    }
                    logical = new StringBuilder();
                }
                logical.Append(natural, start, natural.Length - start);
                int slashes = 0;
                for (int i = natural.Length - 1; i >= start && natural[i] == '\\'; i--) slashes++;
                if (slashes % 2 == 0)
                {
                    return logical.ToString();
                }
                logical.Length--;
            }
            return logical == null ? null : logical.ToString();
        }

        private static string Unescape(string text)
        {
            StringBuilder result = new StringBuilder(text.Length);
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (c != '\\' || i + 1 == text.Length)
                {
                    result.Append(c);
                    continue;
                }
                c = text[++i];
                switch (c)
                {
                    case 't': result.Append('\t'); break;
                    case 'n': result.Append('\n'); break;
                    case 'r': result.Append('\r'); break;
                    case 'f': result.Append('\f'); break;
                    case 'u':
                        if (i + 4 >= text.Length)
                        {
                            throw new FormatException("Malformed \\uxxxx encoding.");
                        }
                        result.Append((char)int.Parse(text.Substring(i + 1, 4), NumberStyles.HexNumber, CultureInfo.InvariantCulture));
                        i += 4;
                        break;
                    default: result.Append(c); break;
                }
            }
            return result.ToString();
        }

        private static string Escape(string text, bool isKey)
        {
            StringBuilder result = new StringBuilder(text.Length);
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                switch (c)
                {
                    case '\\': result.Append("\\\\"); break;
                    case '\t': result.Append("\\t"); break;
                    case '\n': result.Append("\\n"); break;
                    case '\r': result.Append("\\r"); break;
                    case '\f': result.Append("\\f"); break;
                    case ' ':
                        result.Append(i == 0 || isKey ? "\\ " : " ");
                        break;
                    case '=': case ':': case '#': case '!':
                        result.Append('\\').Append(c);
                        break;
                    default:
                        if (c < 0x20 || c > 0x7e)
                        {
                            result.Append("\\u").Append(((int)c).ToString("X4", CultureInfo.InvariantCulture));
                        }
                        else
                        {
                            result.Append(c);
                        }
                        break;
                }
            }
            return result.ToString();
        }
    }
}
