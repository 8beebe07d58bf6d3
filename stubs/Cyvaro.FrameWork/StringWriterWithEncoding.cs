// Stand-in for the maker's framework (Cyvaro.FrameWork), which can't be had: a StringWriter that reports the encoding it is given.
using System.IO;
using System.Text;

namespace Cyvaro.FrameWork
{
    public class StringWriterWithEncoding : StringWriter
    {
        private readonly Encoding _encoding;

        public StringWriterWithEncoding(StringBuilder builder, Encoding encoding) : base(builder)
        {
            _encoding = encoding;
        }

        public override Encoding Encoding
        {
            get { return _encoding; }
        }
    }
}
