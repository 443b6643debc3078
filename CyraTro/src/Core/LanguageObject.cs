using System.Collections;
using System.Collections.Specialized;
using System.IO;
using System.Text;

namespace CyraTro.Core
{
    /// <summary>
    /// The texts of one language file lng/&lt;language&gt;.lng, one line a key:
    /// "controlName:tag=text" (the tag is empty for an untagged control). A language with no
    /// file has no texts.
    /// </summary>
    public class LanguageObject
    {
        private string m_language;
        private OrderedDictionary m_texts;

        public LanguageObject(string language)
        {
            m_language = language;
            m_texts = new OrderedDictionary();
        }

        public string FileName
        {
            get { return Path.Combine("lng", m_language + ".lng"); }
        }

        public void LoadLanguageFile()
        {
            m_texts.Clear();
            if (!File.Exists(FileName))
            {
                return;
            }
            foreach (string line in File.ReadAllLines(FileName, Encoding.UTF8))
            {
                int i = line.IndexOf('=');
                if (i > 0)
                {
                    m_texts[line.Substring(0, i)] = line.Substring(i + 1);
                }
            }
        }

        public void SaveLanguageFile()
        {
            StringBuilder sb = new StringBuilder();
            foreach (DictionaryEntry entry in m_texts)
            {
                sb.Append(entry.Key).Append('=').Append(entry.Value).Append('\n');
            }
            File.WriteAllText(FileName, sb.ToString(), new UTF8Encoding(false));
        }

        /// <summary>
        /// The text of the key "name:tag", or the name itself when there is none.
        /// </summary>
        public string Translate(string name, string tag)
        {
            string text = (string)m_texts[name + ":" + tag];
            return text ?? name;
        }

        public void SetText(string name, string tag, string text)
        {
            m_texts[name + ":" + tag] = text;
        }

        /// <summary>
        /// Every key with the use count 0.
        /// </summary>
        public Hashtable GetAllKeys()
        {
            Hashtable keys = new Hashtable();
            foreach (string key in m_texts.Keys)
            {
                keys[key] = 0;
            }
            return keys;
        }
    }
}
