/*
 * Carries a file's name, extension, size and path, together with a response message that adds an
 * existence flag to its text content.
 */
namespace AbacusSync.Entities
{
    public class Message
    {
        public string Content { get; set; }
    }

    public class FileResponseMessage : Message
    {
        public bool IsExists { get; set; }
    }

    public class FileMetaData
    {
        private FileResponseMessage _fileResponseMessage = new FileResponseMessage();

        public FileResponseMessage FileResponseMessage
        {
            // A null assignment is tolerated: the getter then hands back a fresh object on every
            // read, and that object is not stored.
            get => _fileResponseMessage ?? new FileResponseMessage();
            set => _fileResponseMessage = value;
        }

        public string FileName { get; set; }

        public string FileExtension { get; set; }

        public long FileSize { get; set; }

        public string FilePath { get; set; }
    }
}
