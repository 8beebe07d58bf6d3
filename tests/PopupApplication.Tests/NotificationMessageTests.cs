using System.Linq;
using System.Xml.Linq;
using HtmlToXamlConvert;
using Xunit;

namespace PopupApplication.Tests
{
    /// <summary>The HTML of a notification activity as MainWindow parses it into the message text block.</summary>
    public class NotificationMessageTests
    {
        private static readonly XNamespace Xaml = "http://schemas.microsoft.com/winfx/2006/xaml/presentation";

        [Fact]
        public void ParagraphWithBoldTextBecomesOneParagraphWithBold()
        {
            XElement section = XElement.Parse(HtmlToXamlConverter.ConvertHtmlToXaml("<p>Print <b>in colour</b> &amp; save</p>", false));

            Assert.Equal(Xaml + "Section", section.Name);
            XElement paragraph = Assert.Single(section.Elements());
            Assert.Equal(Xaml + "Paragraph", paragraph.Name);
            Assert.Equal(new[] { "Run", "Bold", "Run" }, paragraph.Elements().Select(e => e.Name.LocalName).ToArray());
            Assert.Equal("Print ", (string)paragraph.Elements().First().Attribute("Text"));
            Assert.Equal("in colour", (string)paragraph.Element(Xaml + "Bold").Element(Xaml + "Run").Attribute("Text"));
            Assert.Equal(" & save", (string)paragraph.Elements().Last().Attribute("Text"));
        }

        [Fact]
        public void JobLinkKeepsItsAddressAndUnclosedTagsAreClosed()
        {
            XElement document = XElement.Parse(HtmlToXamlConverter.ConvertHtmlToXaml(
                "Rule hit.<br>Print <a href=\"dalvoza://set.job?color=no&amp;duplex=yes\">black and white</a> <i>or cancel", true));

            Assert.Equal(Xaml + "FlowDocument", document.Name);
            XElement paragraph = document.Element(Xaml + "Paragraph");
            Assert.NotNull(paragraph.Element(Xaml + "LineBreak"));
            XElement link = paragraph.Element(Xaml + "Hyperlink");
            Assert.Equal("dalvoza://set.job?color=no&duplex=yes", (string)link.Attribute("NavigateUri"));
            Assert.Equal("or cancel", (string)paragraph.Element(Xaml + "Italic").Element(Xaml + "Run").Attribute("Text"));
        }
    }
}
