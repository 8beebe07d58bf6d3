using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Xml;

namespace HtmlToXamlConvert
{
    /// <summary>
    /// Turns the HTML of a server notification into WPF XAML: one Paragraph inside a FlowDocument
    /// or a Section, with b/strong, i/em, u, a href, br, p and div mapped to Bold, Italic,
    /// Underline, Hyperlink and line breaks. Other tags keep only their text.
    /// </summary>
    public static class HtmlToXamlConverter
    {
        private const string XamlNamespace = "http://schemas.microsoft.com/winfx/2006/xaml/presentation";

        public static string ConvertHtmlToXaml(string htmlString, bool asFlowDocument)
        {
            StringBuilder xaml = new StringBuilder();
            XmlWriterSettings settings = new XmlWriterSettings { OmitXmlDeclaration = true };
            using (XmlWriter writer = XmlWriter.Create(xaml, settings))
            {
                writer.WriteStartElement(asFlowDocument ? "FlowDocument" : "Section", XamlNamespace);
                writer.WriteStartElement("Paragraph", XamlNamespace);
                Stack<string> open = new Stack<string>();
                bool hasContent = false;
                HtmlLexer lexer = new HtmlLexer(htmlString ?? string.Empty);
                HtmlTokenType token;
                while ((token = lexer.Next()) != HtmlTokenType.EOF)
                {
                    if (token == HtmlTokenType.Text)
                    {
                        string text = WebUtility.HtmlDecode(lexer.Value);
                        if (text.Length > 0)
                        {
                            writer.WriteStartElement("Run", XamlNamespace);
                            writer.WriteAttributeString("Text", text);
                            writer.WriteEndElement();
                            hasContent = true;
                        }
                    }
                    else if (token == HtmlTokenType.OpeningTagStart)
                    {
                        string element = InlineElement(lexer.Value);
                        if (lexer.Value == "br" || ((lexer.Value == "p" || lexer.Value == "div") && hasContent))
                        {
                            writer.WriteElementString("LineBreak", XamlNamespace, string.Empty);
                        }
                        if (element != null && !lexer.SelfClosing)
                        {
                            writer.WriteStartElement(element, XamlNamespace);
                            string href;
                            if (element == "Hyperlink" && lexer.Attributes.TryGetValue("href", out href))
                            {
                                writer.WriteAttributeString("NavigateUri", WebUtility.HtmlDecode(href));
                            }
                            open.Push(lexer.Value);
                        }
                    }
                    else if (token == HtmlTokenType.ClosingTagStart && open.Contains(lexer.Value))
                    {
                        string name;
                        do
                        {
                            name = open.Pop();
                            writer.WriteEndElement();
                        }
                        while (name != lexer.Value);
                    }
                }
                while (open.Count > 0)
                {
                    open.Pop();
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
            return xaml.ToString();
        }

        private static string InlineElement(string tag)
        {
            switch (tag)
            {
                case "b":
                case "strong":
                    return "Bold";
                case "i":
                case "em":
                    return "Italic";
                case "u":
                    return "Underline";
                case "a":
                    return "Hyperlink";
                default:
                    return null;
            }
        }

        /// <summary>
        /// Reads HTML as text, comments and tags (lower-case names, attributes with or without
        /// quotes).
        /// </summary>
        private class HtmlLexer
        {
            private readonly string _html;
            private int _pos;

            public HtmlLexer(string html)
            {
                _html = html;
            }

            /// <summary>The text, or the tag name, of the last token.</summary>
            public string Value { get; private set; }

            public bool SelfClosing { get; private set; }

            public Dictionary<string, string> Attributes { get; private set; }

            public HtmlTokenType Next()
            {
                if (_pos >= _html.Length)
                {
                    return HtmlTokenType.EOF;
                }
                if (string.CompareOrdinal(_html, _pos, "<!--", 0, 4) == 0)
                {
                    int end = _html.IndexOf("-->", _pos + 4, StringComparison.Ordinal);
                    _pos = end < 0 ? _html.Length : end + 3;
                    return HtmlTokenType.Comment;
                }
                bool isTag = _html[_pos] == '<' && _pos + 1 < _html.Length
                    && (char.IsLetter(_html[_pos + 1]) || _html[_pos + 1] == '/' || _html[_pos + 1] == '!');
                if (!isTag)
                {
                    int next = _html.IndexOf('<', _pos + 1);
                    if (next < 0) next = _html.Length;
                    Value = _html.Substring(_pos, next - _pos);
                    _pos = next;
                    return HtmlTokenType.Text;
                }
                bool closing = _html[_pos + 1] == '/';
                int tagEnd = _html.IndexOf('>', _pos);
                if (tagEnd < 0) tagEnd = _html.Length;
                string body = _html.Substring(_pos + (closing ? 2 : 1), Math.Max(0, tagEnd - _pos - (closing ? 2 : 1)));
                _pos = Math.Min(_html.Length, tagEnd + 1);
                SelfClosing = body.EndsWith("/");
                body = body.TrimEnd('/');
                int nameEnd = 0;
                while (nameEnd < body.Length && !char.IsWhiteSpace(body[nameEnd])) nameEnd++;
                Value = body.Substring(0, nameEnd).ToLowerInvariant();
                Attributes = ReadAttributes(body.Substring(nameEnd));
                return closing ? HtmlTokenType.ClosingTagStart : HtmlTokenType.OpeningTagStart;
            }

            private static Dictionary<string, string> ReadAttributes(string text)
            {
                Dictionary<string, string> attributes = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                int i = 0;
                while (i < text.Length)
                {
                    while (i < text.Length && char.IsWhiteSpace(text[i])) i++;
                    int start = i;
                    while (i < text.Length && text[i] != '=' && !char.IsWhiteSpace(text[i])) i++;
                    string name = text.Substring(start, i - start);
                    string value = string.Empty;
                    if (i < text.Length && text[i] == '=')
                    {
                        i++;
                        char quote = i < text.Length ? text[i] : ' ';
                        if (quote == '"' || quote == '\'')
                        {
                            int end = text.IndexOf(quote, i + 1);
                            if (end < 0) end = text.Length;
                            value = text.Substring(i + 1, end - i - 1);
                            i = end + 1;
                        }
                        else
                        {
                            start = i;
                            while (i < text.Length && !char.IsWhiteSpace(text[i])) i++;
                            value = text.Substring(start, i - start);
                        }
                    }
                    if (name.Length > 0)
                        attributes[name] = value;
                    else
                        i++;
                }
                return attributes;
            }
        }
    }
}
