namespace HtmlToXamlConvert
{
    /// <summary>
    /// Types of tokens read from html text
    /// </summary>
    internal enum HtmlTokenType
    {
        /// <summary>
        /// Members take implicit values 0 to 9 in declaration order.
        /// </summary>
        OpeningTagStart,
        ClosingTagStart,
        TagEnd,
        EmptyTagEnd,
        EqualSign,
        Name,
        Atom,
        Text,
        Comment,
        EOF,
    }
}
