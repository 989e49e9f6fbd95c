/*
 * Serves localized texts by number. The first lookup reads the embedded resource
 * Localization.Strings.txt into a dictionary under a lock, and every later lookup takes its text
 * from that dictionary. DecryptString, DecodeString and LoadString all forward to Decrypt, which
 * also records each result in Cache.
 */
namespace Localization
{
    using System.Collections.Generic;
    using System.IO;
    using System.Text;

    internal partial class StringTable
    {
        // The texts, one a line as "index<TAB>text" in the embedded resource Localization.Strings.txt.
        private static readonly string[] Cache = new string[4505];

        private static Dictionary<int, string> texts;

        private static readonly object SyncRoot = new object();

        // offset and length addressed the original encrypted blob; the text is now looked up by index.
        private static string Decrypt(int index, int offset, int length)
        {
            // The lock covers both the one-time load and the lookup, so two threads cannot both
            // build the dictionary.
            lock (SyncRoot)
            {
                if (texts == null)
                {
                    texts = Load();
                }

                texts.TryGetValue(index, out string text);
                // An index without a line in the resource gives an empty string, not null. An
                // index outside 0 to 4504 throws on the Cache write.
                return Cache[index] = text ?? string.Empty;
            }
        }

        private static string DecryptString(int index, int offset, int length) => Decrypt(index, offset, length);

        private static string DecodeString(int index, int offset, int length) => Decrypt(index, offset, length);

        private static string LoadString(int index, int offset, int length) => Decrypt(index, offset, length);

        private static Dictionary<int, string> Load()
        {
            var result = new Dictionary<int, string>();
            // If the resource is missing, the stream is null and the StreamReader constructor
            // throws ArgumentNullException.
            using (Stream stream = typeof(StringTable).Assembly.GetManifestResourceStream("Localization.Strings.txt"))
            using (var reader = new StreamReader(stream, Encoding.UTF8))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    int tab = line.IndexOf('\t');
                    // Lines without a tab, lines starting with a tab and lines with a non-numeric
                    // prefix are skipped. A repeated index keeps the text of its last line.
                    if (tab > 0 && int.TryParse(line.Substring(0, tab), out int index))
                    {
                        result[index] = Unescape(line.Substring(tab + 1));
                    }
                }
            }

            return result;
        }

        private static string Unescape(string value)
        {
            var builder = new StringBuilder(value.Length);
            for (int i = 0; i < value.Length; i++)
            {
                char c = value[i];
                // A backslash followed by n, r or t becomes that control character, and any other
                // escaped character stands for itself, so two backslashes give one. A final lone
                // backslash is kept as it is.
                if (c == '\\' && i + 1 < value.Length)
                {
                    c = value[++i];
                    c = c == 'n' ? '\n' : c == 'r' ? '\r' : c == 't' ? '\t' : c;
                }

                builder.Append(c);
            }

            return builder.ToString();
        }
    }
}
