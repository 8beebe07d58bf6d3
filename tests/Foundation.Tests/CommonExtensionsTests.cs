using System;
using System.Collections.Generic;
using DalvoZa.Common;
using Xunit;

namespace Foundation.Tests
{
    public class CommonExtensionsTests
    {
        public class Sample
        {
            public string Name { get; set; }
            public List<int> Values { get; set; }
        }

        [Fact]
        public void AsBoolReadsOneTrueAndZero()
        {
            Assert.True("1".AsBool());
            Assert.True("true".AsBool());
            Assert.True("True".AsBool());
            Assert.False("0".AsBool(true));
            Assert.True("not a flag".AsBool(true));
            Assert.False(((object)null).AsBool());
        }

        [Fact]
        public void AsGuidOfBadInputGivesTheDefault()
        {
            Guid fallback = Guid.NewGuid();
            Assert.Equal(Guid.Empty, "not a guid".AsGuid());
            Assert.Equal(fallback, "not a guid".AsGuid(fallback));
            Assert.Equal(fallback, fallback.ToString().AsGuid());
        }

        [Fact]
        public void ToXmlAndFromXmlToObjectRoundTrip()
        {
            Sample sample = new Sample { Name = "queue <1> & 2", Values = new List<int> { 3, 5 } };

            Sample back = sample.ToXml().FromXMLToObject<Sample>();

            Assert.Equal(sample.Name, back.Name);
            Assert.Equal(sample.Values, back.Values);
        }

        [Fact]
        public void EncriptDecriptRoundTripIsSafeOnACommandLine()
        {
            string data = "op=InstallPrinter|p1=\\\\server\\queue one|p2=<xml a=\"1\"/>";

            string encrypted = data.Encript();

            Assert.Matches("^[A-Za-z0-9_-]+$", encrypted);
            Assert.DoesNotContain("InstallPrinter", encrypted);
            Assert.Equal(data, ExtensionClass.Decript(encrypted));
        }

        [Fact]
        public void RegistryPathsEndInASeparator()
        {
            Assert.True(EndsInSeparator(RegistrySettingsReader.GetTempFolderPath()));
            Assert.True(EndsInSeparator(RegistrySettingsReader.GetInstallDirPath()));
        }

        private static bool EndsInSeparator(string path)
        {
            return path.EndsWith("\\") || path.EndsWith("/");
        }
    }
}
