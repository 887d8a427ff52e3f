namespace HotelBackend.Tizen.BLL
{
    using System;
    using System.IO;
    using System.Linq;

    /// <summary>
    /// This file writes a checksum over the files in the subdirectories of the Given Directory into a txt file
    /// </summary>
    public class ValidateTxtFile
    {
        /// <summary>
        /// Running hash value over all processed files
        /// </summary>
        private uint hashValue = 0x00;

        /// <summary>
        /// Gets or sets Xml Configuration Path 
        /// </summary>
        private string XmlPath { get; set; }

        /// <summary>
        /// Writing the Validate*.txt file in the Given Path and Name
        /// </summary>
        /// <param name="path">The Path to the Folder which contains all the XML's</param>
        public void WriteValidateTxtFile(string path)
        {
            bool ret = true;
            try
            {
                // path and ValidatetxtFile are joined by plain concatenation, so one of them must
                // supply the separator.
                string validatetxtFilePath = path + TizenConstant.ValidatetxtFile;

                if (!Directory.Exists(path))
                {
                    throw new TizenException(ErrorOutput.TizenValidateTxtFileDirectoryNotExists);
                }

                DirectoryInfo folder = new DirectoryInfo(path);
                int fileCount = Directory.GetFiles(path, "*.*", SearchOption.AllDirectories).Count();

                // Only files directly inside the immediate subdirectories are hashed. Files in
                // path itself and at deeper levels are not. Because the per-file keys are added,
                // the total does not depend on directory or file order.
                foreach (DirectoryInfo folderItem in folder.GetDirectories())
                {
                    FileInfo[] files = folderItem.GetFiles();
                    foreach (FileInfo file in files)
                    {
                        ret = this.CalculateHashValue(file);
                    }
                }

                // hashValue is never reset, so a second call on the same instance adds to the
                // earlier total.
                File.WriteAllText(validatetxtFilePath, hashValue.ToString());
            }
            catch (TizenException)
            {
                throw;
            }
            catch (Exception)
            {
                throw new TizenException(ErrorOutput.TizenValidateTxtFileGenerationError);
            }
        }

        /// <summary>
        /// Writing the Validate*.txt file in the Given Path, including the channel icons archive
        /// </summary>
        /// <param name="path">destination path</param>
        public void WriteValidateTxtFile2018(string path)
        {
            bool ret = true;
            try
            {
                string validatetxtFilePath = path + TizenConstant.ValidatetxtFile;

                if (!Directory.Exists(path))
                {
                    throw new TizenException(ErrorOutput.TizenValidateTxtFileDirectoryNotExists);
                }

                DirectoryInfo folder = new DirectoryInfo(path);
                int fileCount = Directory.GetFiles(path, "*.*", SearchOption.AllDirectories).Count();

                foreach (DirectoryInfo folderItem in folder.GetDirectories())
                {
                    FileInfo[] files = folderItem.GetFiles();
                    foreach (FileInfo file in files)
                    {
                        ret = this.CalculateHashValue(file);
                    }
                }

                try
                {
                    string[] hFile = Directory.GetFiles(path, "*", SearchOption.AllDirectories);
                    // Any failure while hashing the archive is swallowed, and the validate file is
                    // still written.
                    if (hFile.Any(d => d.Contains("ChannelIcons.zip")))
                    {
                        string ChannelPath = hFile.Where(d => d.Contains("ChannelIcons.zip")).FirstOrDefault();
                        FileInfo file = new FileInfo(ChannelPath);
                        this.CalculateHashValue(file);
                    }
                }
                catch { }

                File.WriteAllText(validatetxtFilePath, this.hashValue.ToString());
            }
            catch (TizenException)
            {
                throw;
            }
            catch (Exception)
            {
                throw new TizenException(ErrorOutput.TizenValidateTxtFileGenerationError);
            }
        }

        /// <summary>
        /// Calculate the Value for valdiate.txt file using the FileInfo
        /// </summary>
        /// <param name="file">FileInfo containing Filename,Path,Length etc.</param>
        /// <returns>true when the file was processed</returns>
        private bool CalculateHashValue(FileInfo file)
        {
            FileStream fs = null;
            bool ret = true;
            try
            {
                uint hashKey = 0x00;
                fs = new FileStream(file.FullName, FileMode.Open);
                int size = (int)fs.Length;

                byte[] byteBuffer = new byte[size + 1];
                fs.Read(byteBuffer, 0, size);

                for (uint j = 0x00; j < (uint)size; j++)
                {
                    // Each byte makes hashKey = hashKey * 3 + byte, wrapping modulo 2^32. For
                    // example, bytes 1 and 2 give 1, then 5. The per-file keys are then summed,
                    // also wrapping.
                    hashKey = (hashKey << 0x01) + hashKey + byteBuffer[j];
                }

                hashValue += hashKey;
              
            }
            catch (Exception)
            {
                ret = false;
                // A single unreadable file aborts the whole run with the file-open error.
                throw new TizenException(ErrorOutput.TizenValidateTxtFileFileoOpenError);
            }
            finally
            {
                if (fs != null)
                {
                    fs.Close();
                    fs.Dispose();
                }
            }

            return ret;
        }
    }
}
