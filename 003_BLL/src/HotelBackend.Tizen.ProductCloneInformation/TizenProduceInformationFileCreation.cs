/*
 * Writes a product clone info file into an existing folder only when none is there yet, leaving an
 * existing file untouched.
 */
namespace HotelBackend.Tizen.ProductCloneInformation
{
    using BLL;
    using System;
    using System.IO;
    using Tizen.Entity;

    internal class ProducCloneInfoFile
    {
        public bool SaveProductCloneInfo(string path, TizenModelInformation modelInfo)
        {
            try
            {
                // The file name is appended with no separator, so path must already end with one
                // for the file to land inside the folder.
                string productCloneInfoFile = path + TizenConstant.ProductCloneInfoFile;

                if (!Directory.Exists(path))
                {
                    throw new TizenException(((int)TizenExceptionCode.PathNotExist).ToString());
                }

                if (!File.Exists(productCloneInfoFile))
                {
                    // The content is the software name, a newline, the series followed by a NUL
                    // character and a newline, then the tuner value; names S and R with tuner T
                    // give S, newline, R, NUL, newline, T.
                    string fileData = modelInfo.ModelSoftWareName + "\n" + modelInfo.ModelSeries + "\0\n" + modelInfo.TunnerValue;
                    File.WriteAllText(productCloneInfoFile, fileData);
                }  
            }
            catch (TizenException)
            {
                throw;
            }
            catch (Exception)
            {
                throw new TizenException(((int)TizenExceptionCode.SavingProductCloneModel).ToString());
            }

            // Returns true whenever nothing was thrown, whether or not a file was written.
            return true;
        }
    }
}
