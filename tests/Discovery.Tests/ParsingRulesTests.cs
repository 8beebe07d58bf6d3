using System;
using System.Net;
using System.Reflection;
using DalvoZa.PrinterDiscoveryLite.DiscoveryAgents;
using DalvoZa.PrinterDiscoveryLite.Models;
using Makaretu.Dns;
using Xunit;

namespace Discovery.Tests
{
    /// <summary>
    /// The agents' parsing rules on their own: what a ProbeMatch and an mDNS answer turn into.
    /// </summary>
    public class ParsingRulesTests
    {
        [Fact]
        public void ProbeMatchWithTwoXAddrsUsesTheFirstAsPrinterAddress()
        {
            string probeMatch =
                "<s:Envelope xmlns:s='http://www.w3.org/2003/05/soap-envelope' xmlns:a='http://schemas.xmlsoap.org/ws/2004/08/addressing' xmlns:d='http://schemas.xmlsoap.org/ws/2005/04/discovery'>" +
                "<s:Header><a:MessageID>urn:uuid:m-1</a:MessageID><a:RelatesTo>urn:uuid:probe-1</a:RelatesTo></s:Header>" +
                "<s:Body><d:ProbeMatches><d:ProbeMatch><a:EndpointReference><a:Address>urn:uuid:printer-1</a:Address></a:EndpointReference>" +
                "<d:Types>wsdp:Device wprt:PrintDeviceType</d:Types><d:XAddrs>http://192.0.2.7:5357/p1 http://[fe80::7]:5357/p1</d:XAddrs>" +
                "<d:MetadataVersion>3</d:MetadataVersion></d:ProbeMatch></d:ProbeMatches></s:Body></s:Envelope>\0\0\0";

            var response = (ProbeResponse)Invoke(new WsdDiscoveryAgent(1000), "ExtractProbeResponseTokens", probeMatch);

            Assert.Equal(new Uri("http://192.0.2.7:5357/p1"), response.BaseUri);
            Assert.Equal(new[] { "http://192.0.2.7:5357/p1", "http://[fe80::7]:5357/p1" }, response.DeviceUrls);
            Assert.Equal("urn:uuid:printer-1", response.Address);
            Assert.Equal("urn:uuid:m-1", response.MessageID);
            Assert.Equal("urn:uuid:probe-1", response.RelatesTo);
            Assert.Equal("3", response.MetaDataVersion);
        }

        [Theory]
        [InlineData("rp=ipp/print|product=(Zenit IPP 200)|pdl=application/pdf", "Zenit IPP 200", "Zenit", "http://192.0.2.9:8631/ipp/print", "application/pdf")]
        [InlineData("usb_MFG=Acme|pdl=application/pdf", "", "Acme", "http://192.0.2.9:8631/ipp/print", "application/pdf")]
        [InlineData("rp=ipp/print|product=(Zenit IPP 200)", "Zenit IPP 200", "Zenit", "http://192.0.2.9:8631/ipp/print", "")]
        public void TxtRecordGivesModelMakerUrlAndLanguages(string txt, string model, string maker, string url, string languages)
        {
            Message answer = new Message { QR = true };
            answer.Answers.Add(new PTRRecord { Name = "_ipp._tcp.local", DomainName = "Office._ipp._tcp.local" });
            answer.AdditionalRecords.Add(new SRVRecord { Name = "Office._ipp._tcp.local", Port = 8631, Target = "office.local" });
            answer.AdditionalRecords.Add(new TXTRecord { Name = "Office._ipp._tcp.local", Strings = { "txtvers=1" } });
            ((TXTRecord)answer.AdditionalRecords[1]).Strings.AddRange(txt.Split('|'));
            answer.AdditionalRecords.Add(new ARecord { Name = "office.local", Address = IPAddress.Parse("192.0.2.9") });

            var printer = (DiscoveredPrinterInformation)Invoke(new IppDiscoveryAgent(1000), "ConvertToPrinterInformation", answer);

            Assert.Equal(model, printer.NameOrModel);
            Assert.Equal(maker, printer.VendorOrManufacturer);
            Assert.Equal(url, printer.PrinterUrl);
            Assert.Equal("192.0.2.9", printer.IPAddressOrQueueName);
            Assert.Equal(8631, printer.PrinterPort);
            Assert.Equal(languages, string.Join(",", printer.PrinterLanguages));
        }

        static object Invoke(object agent, string method, object argument)
        {
            return agent.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(agent, new[] { argument });
        }
    }
}
