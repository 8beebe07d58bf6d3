// Stand-in for the HttpMultipartParser package, which is not served: the members the popup host
// calls (ParameterHandler, FileHandler, Run). The parsing itself is done by the served
// Microsoft.AspNetCore.WebUtilities MultipartReader.
using System.Collections.Generic;
using System.IO;
using System.Text;
using Microsoft.AspNetCore.WebUtilities;
using Microsoft.Net.Http.Headers;

namespace HttpMultipartParser
{
    /// <summary>A part without a file name: a form field.</summary>
    public class ParameterPart
    {
        public ParameterPart(string name, string data)
        {
            Name = name;
            Data = data;
        }

        public string Name { get; private set; }

        public string Data { get; private set; }
    }

    public delegate void ParameterDelegate(ParameterPart part);

    /// <summary>
    /// One chunk of a file part: buffer holds exactly the bytes read (bytes long); partNumber
    /// counts the chunks of that part from 0.
    /// </summary>
    public delegate void FileStreamDelegate(string name, string fileName, string contentType, string contentDisposition,
        byte[] buffer, int bytes, int partNumber, IDictionary<string, string> additionalProperties);

    /// <summary>
    /// Reads a multipart body whose boundary is taken from its first line and hands each part to
    /// the handlers: parts with a file name to FileHandler in chunks, the others to ParameterHandler.
    /// </summary>
    public class StreamingMultipartFormDataParser
    {
        private const int ChunkSize = 4096;
        private readonly Stream _stream;

        public StreamingMultipartFormDataParser(Stream stream)
        {
            _stream = stream;
        }

        public ParameterDelegate ParameterHandler { get; set; }

        public FileStreamDelegate FileHandler { get; set; }

        public void Run()
        {
            MemoryStream body = new MemoryStream();
            _stream.CopyTo(body);
            body.Position = 0;
            string boundary = ReadBoundary(body);
            body.Position = 0;

            MultipartReader reader = new MultipartReader(boundary, body);
            MultipartSection section;
            while ((section = reader.ReadNextSectionAsync().GetAwaiter().GetResult()) != null)
            {
                ContentDispositionHeaderValue disposition;
                ContentDispositionHeaderValue.TryParse(section.ContentDisposition, out disposition);
                string name = disposition == null ? null : HeaderUtilities.RemoveQuotes(disposition.Name).Value;
                string fileName = disposition == null ? null : HeaderUtilities.RemoveQuotes(disposition.FileName).Value;
                if (string.IsNullOrEmpty(fileName) && disposition != null && disposition.FileNameStar.HasValue)
                    fileName = disposition.FileNameStar.Value;

                if (string.IsNullOrEmpty(fileName))
                {
                    using (StreamReader text = new StreamReader(section.Body, Encoding.UTF8))
                    {
                        string data = text.ReadToEnd();
                        if (ParameterHandler != null)
                            ParameterHandler(new ParameterPart(name, data));
                    }
                    continue;
                }

                Dictionary<string, string> additional = new Dictionary<string, string>();
                foreach (NameValueHeaderValue parameter in disposition.Parameters)
                {
                    string key = parameter.Name.Value;
                    if (key != "name" && key != "filename" && key != "filename*")
                        additional[key] = HeaderUtilities.RemoveQuotes(parameter.Value).Value;
                }

                byte[] chunk = new byte[ChunkSize];
                int read, partNumber = 0;
                while ((read = section.Body.Read(chunk, 0, chunk.Length)) > 0)
                {
                    byte[] buffer = new byte[read];
                    System.Buffer.BlockCopy(chunk, 0, buffer, 0, read);
                    if (FileHandler != null)
                        FileHandler(name, fileName, section.ContentType, disposition.DispositionType.Value, buffer, read, partNumber++, additional);
                }
            }
        }

        /// <summary>The first non-empty line is "--" and the boundary.</summary>
        private static string ReadBoundary(Stream body)
        {
            StringBuilder line = new StringBuilder();
            int b;
            while ((b = body.ReadByte()) >= 0)
            {
                if (b == '\n')
                {
                    if (line.ToString().Trim().Length > 0)
                        break;
                    line.Clear();
                }
                else if (b != '\r')
                {
                    line.Append((char)b);
                }
            }
            string first = line.ToString().Trim();
            if (!first.StartsWith("--"))
                throw new InvalidDataException("multipart body does not start with a boundary");
            return first.Substring(2);
        }
    }
}
