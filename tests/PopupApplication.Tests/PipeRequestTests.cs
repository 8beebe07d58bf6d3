using System.Text;
using Cyvaro.FrameWork.LogManagement;
using DalvoZa.Net.Pipe;
using DalvoZa.Popup.Application;
using Xunit;

namespace PopupApplication.Tests
{
    /// <summary>
    /// The answers ObmeTro's pipe gives through PipeRequestHandler. The work each request starts
    /// runs on its own thread through the running App (WPF), which does not run here.
    /// </summary>
    public class PipeRequestTests
    {
        private static PipeMessageHeader Handle(uint type, string data, out string answer)
        {
            PipeMessageHeader header;
            byte[] reply;
            short result = new PipeRequestHandler().HandleServerRequest(new PipeMessageHeader { type = type },
                data == null ? null : Encoding.ASCII.GetBytes(data), out header, out reply);
            Assert.Equal(1, result);
            answer = reply == null ? null : Encoding.UTF8.GetString(reply);
            Assert.Equal(reply == null ? 0u : (uint)reply.Length, header.size);
            return header;
        }

        [Theory]
        [InlineData(1u, "server=127.0.0.1:serverport=8080")]
        [InlineData(2u, "server=127.0.0.1:serverport=8080:user=jsmith:client=popup:servertype=1")]
        [InlineData(3u, "")]
        [InlineData(5u, "<notification id=\"1\" user=\"jsmith\" servername=\"127.0.0.1\" serverport=\"8080\"/>")]
        [InlineData(6u, null)]
        public void WorkRequestsAreAcceptedAndAnswered(uint type, string data)
        {
            string answer;
            PipeMessageHeader header = Handle(type, data, out answer);

            Assert.Equal(type, header.type);
            Assert.Equal(1u, header.status);
            Assert.Equal("success", answer);
        }

        [Fact]
        public void LogFileRequestIsAnsweredWithTheLogPath()
        {
            string answer;
            PipeMessageHeader header = Handle(4, null, out answer);

            Assert.Equal(4u, header.type);
            Assert.Equal(1u, header.status);
            Assert.Equal(LogManager.LogFileName, answer);
        }

        [Theory]
        [InlineData(2u, "::==:serverport=port")]
        [InlineData(5u, "<notification id=")]
        public void BadPayloadIsStillAnswered(uint type, string data)
        {
            string answer;
            PipeMessageHeader header = Handle(type, data, out answer);

            Assert.Equal(1u, header.status);
            Assert.Equal("success", answer);
        }

        [Fact]
        public void UnknownTypeIsAnsweredWithoutData()
        {
            string answer;
            PipeMessageHeader header = Handle(9, "x", out answer);

            Assert.Equal(0u, header.status);
            Assert.Null(answer);
        }
    }
}
