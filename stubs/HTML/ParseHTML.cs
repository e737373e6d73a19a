// Stand-in for the outside HTML tokenizer library (namespace HTML) that DataGetterForBusinessMall
// uses: only the members that file calls, written from its callers.
using System;
using System.Collections.Generic;
using System.Net;

namespace HTML
{
    /// <summary>
    /// One attribute of a tag. Value is entity-decoded, or null when the attribute has no value.
    /// </summary>
    public class Attribute
    {
        public string Name;
        public string Value;
    }

    /// <summary>
    /// A tag: its name and its attributes, looked up by name without regard to case.
    /// </summary>
    public class AttributeList
    {
        public string Name;
        private List<Attribute> m_list = new List<Attribute>();

        public Attribute this[string name]
        {
            get { return m_list.Find(a => string.Equals(a.Name, name, StringComparison.OrdinalIgnoreCase)); }
        }

        internal void Add(Attribute attribute)
        {
            m_list.Add(attribute);
        }
    }

    /// <summary>
    /// Walks Source one step at a time. Parse returns each character of text as it is, and 0 when
    /// it has read a whole tag, which GetTag then returns. Comments are skipped.
    /// </summary>
    public class ParseHTML
    {
        private string m_source = "";
        private int m_index;
        private AttributeList m_tag;

        public string Source
        {
            get { return m_source; }
            set { m_source = value ?? ""; m_index = 0; m_tag = null; }
        }

        public bool Eof()
        {
            return m_index >= m_source.Length;
        }

        public AttributeList GetTag()
        {
            return m_tag;
        }

        public char Parse()
        {
            char ch = m_source[m_index];
            if (ch != '<' || m_index + 1 >= m_source.Length)
            {
                m_index++;
                return ch;
            }
            if (string.CompareOrdinal(m_source, m_index, "<!--", 0, 4) == 0)
            {
                int end = m_source.IndexOf("-->", m_index + 4, StringComparison.Ordinal);
                m_index = end < 0 ? m_source.Length : end + 3;
                return ' ';
            }
            char next = m_source[m_index + 1];
            if (!char.IsLetter(next) && next != '/' && next != '!')
            {
                m_index++;
                return ch;
            }
            m_index++;
            m_tag = new AttributeList();
            m_tag.Name = readName();
            while (!Eof() && m_source[m_index] != '>')
            {
                if (char.IsWhiteSpace(m_source[m_index]) || m_source[m_index] == '/')
                {
                    m_index++;
                    continue;
                }
                Attribute attribute = new Attribute();
                attribute.Name = readName();
                if (attribute.Name.Length == 0)
                {
                    m_index++;
                    continue;
                }
                skipSpaces();
                if (!Eof() && m_source[m_index] == '=')
                {
                    m_index++;
                    skipSpaces();
                    attribute.Value = WebUtility.HtmlDecode(readValue());
                }
                m_tag.Add(attribute);
            }
            m_index++;
            return (char)0;
        }

        private string readName()
        {
            int start = m_index;
            while (!Eof() && !char.IsWhiteSpace(m_source[m_index]) && "=>\"'".IndexOf(m_source[m_index]) < 0
                && !(m_index > start && m_source[m_index] == '/'))
            {
                m_index++;
            }
            return m_source.Substring(start, m_index - start);
        }

        private string readValue()
        {
            if (Eof())
            {
                return "";
            }
            char quote = m_source[m_index];
            if (quote == '"' || quote == '\'')
            {
                int end = m_source.IndexOf(quote, m_index + 1);
                if (end < 0)
                {
                    end = m_source.Length;
                }
                string value = m_source.Substring(m_index + 1, end - m_index - 1);
                m_index = Math.Min(end + 1, m_source.Length);
                return value;
            }
            int start = m_index;
            while (!Eof() && !char.IsWhiteSpace(m_source[m_index]) && m_source[m_index] != '>')
            {
                m_index++;
            }
            return m_source.Substring(start, m_index - start);
        }

        private void skipSpaces()
        {
            while (!Eof() && char.IsWhiteSpace(m_source[m_index]))
            {
                m_index++;
            }
        }
    }
}
