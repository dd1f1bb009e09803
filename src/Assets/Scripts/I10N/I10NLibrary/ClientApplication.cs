/*
 * Holds the translation table that _() reads and fills it from a gettext .po file. Initialize
 * either finishes at once and keeps the source texts, or starts CoLoad. CoLoad builds the file
 * name from the platform language, fetches it from the net URL with a version query or from
 * StreamingAssets, parses it and replaces the table. platform.LoadFinish is called on every path,
 * even when the download fails, and in that case the table stays as it was.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using I10NLibrary.Definations;
using I10NLibrary.Extensions;

namespace I10NLibrary
{
    /// <summary>
    /// Loads the language file the platform names (gettext .po: msgid "source text" / msgstr "translated text")
    /// and hands its texts to _().
    /// </summary>
    public class ClientApplication : SingletonMonoBehaviourBase<ClientApplication>
    {
        /// <summary>
        /// Maps each source text to its translation, and stays empty until a file loads, so GetText
        /// returns its input unchanged.
        /// </summary>
        private static Dictionary<string, string> texts = new Dictionary<string, string>();

        public static string GetText(string text)
        {
            string value;
            if (text != null && texts.TryGetValue(text, out value))
            {
                return value;
            }
            // Null or untranslated text comes back unchanged.
            return text;
        }

        /// <param name="keepSourceText">true: no language file, the texts stay as written</param>
        public void Initialize(IPlatformFunctions platform, bool keepSourceText)
        {
            if (keepSourceText)
            {
                platform.LoadFinish();
                return;
            }
            StartCoroutine(CoLoad(platform));
        }

        private IEnumerator CoLoad(IPlatformFunctions platform)
        {
            string fileName = platform.GetLanguage() + ".po";
            string url;
            if (platform.GetLoadType() == LoadLanguageType.LoadFromNet)
            {
                // For example, language en gives the base URL plus "en.po?v=" plus the version.
                url = platform.GetZhUrl() + fileName + "?v=" + platform.GetZhVersion();
            }
            else
            {
                url = platform.GetZhUrlLocal() + Application.streamingAssetsPath + "/" + fileName;
            }
            WWW www = new WWW(url);
            yield return www;
            if (www.error == null)
            {
                texts = Parse(www.text);
            }
            else
            {
                Debug.Log("language file " + url + ": " + www.error);
            }
            platform.LoadFinish();
        }

        private static Dictionary<string, string> Parse(string po)
        {
            Dictionary<string, string> result = new Dictionary<string, string>();
            string id = null;
            string str = null;
            // Each msgid line flushes the previous pair. A continuation line that starts with a
            // quote extends msgstr once it has begun, and the msgid otherwise.
            foreach (string raw in po.Split('\n'))
            {
                string line = raw.Trim();
                if (line.StartsWith("msgid "))
                {
                    Add(result, id, str);
                    id = Unquote(line.Substring(6));
                    str = null;
                }
                else if (line.StartsWith("msgstr ") && id != null)
                {
                    str = Unquote(line.Substring(7));
                }
                else if (line.StartsWith("\"") && id != null)
                {
                    if (str != null)
                    {
                        str += Unquote(line);
                    }
                    else
                    {
                        id += Unquote(line);
                    }
                }
            }
            Add(result, id, str);
            return result;
        }

        private static void Add(Dictionary<string, string> result, string id, string str)
        {
            // Entries with an empty msgid, such as the .po header, or an empty msgstr are skipped,
            // and a later duplicate msgid overwrites the earlier one.
            if (!string.IsNullOrEmpty(id) && !string.IsNullOrEmpty(str))
            {
                result[id] = str;
            }
        }

        private static string Unquote(string quoted)
        {
            quoted = quoted.Trim();
            StringBuilder sb = new StringBuilder();
            // Drops the first and last characters, the quotes, and turns the escapes n, t and r
            // after a backslash into newline, tab and carriage return. Any other escaped
            // character, such as a quote or a backslash, is kept as itself.
            for (int i = 1; i < quoted.Length - 1; i++)
            {
                char c = quoted[i];
                if (c == '\\' && i + 1 < quoted.Length - 1)
                {
                    c = quoted[++i];
                    c = c == 'n' ? '\n' : c == 't' ? '\t' : c == 'r' ? '\r' : c;
                }
                sb.Append(c);
            }
            return sb.ToString();
        }
    }
}
