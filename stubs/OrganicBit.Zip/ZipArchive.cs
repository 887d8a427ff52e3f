// Stand-in for OrganicBit.Zip (not available): only the members TizenClone calls, handing on to System.IO.Compression.
using System.Collections.Generic;
using System.IO;

namespace OrganicBit.Zip
{
    /// <summary>
    /// An existing zip file whose root entries are replaced by what is written to them; Close() writes the archive.
    /// </summary>
    public class ZipArchive
    {
        private readonly string zipPath;
        private readonly FileAccess access;
        private readonly Dictionary<string, MemoryStream> entries = new Dictionary<string, MemoryStream>();

        public ZipArchive(string zipPath, FileAccess access)
        {
            if (!File.Exists(zipPath))
                throw new FileNotFoundException("Zip file not found.", zipPath);
            this.zipPath = zipPath;
            this.access = access;
        }

        /// <summary>
        /// The root entry of that name; the bytes written to it replace (or create) the entry on Close().
        /// </summary>
        public Stream this[string name]
        {
            get
            {
                if (!entries.ContainsKey(name))
                    entries[name] = new MemoryStream();
                return entries[name];
            }
        }

        public void Close()
        {
            if (access == FileAccess.Read || entries.Count == 0)
                return;
            using (var archive = System.IO.Compression.ZipFile.Open(zipPath, System.IO.Compression.ZipArchiveMode.Update))
            {
                foreach (var pair in entries)
                {
                    archive.GetEntry(pair.Key)?.Delete();
                    using (Stream target = archive.CreateEntry(pair.Key).Open())
                        target.Write(pair.Value.GetBuffer(), 0, (int)pair.Value.Length);
                }
            }
            entries.Clear();
        }
    }
}
