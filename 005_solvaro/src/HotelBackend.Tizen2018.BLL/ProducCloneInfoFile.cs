/*
 * Creates the product clone info file in an existing folder from the model information and never
 * overwrites a file that is already there.
 */
using HotelBackend.Tizen.Entity;
using System;
using System.IO;

namespace HotelBackend.Tizen2018.BLL
{
   internal class ProducCloneInfoFile
    {
        /// <summary>
        /// Returns true when the file exists or was created. A missing folder throws TIZ139, and
        /// any other failure is rethrown as TIZ140.
        /// </summary>
        public bool SaveProductCloneInfo(string path,TizenModelInformation modelInfo)
        {
            try
            {
                // The file name constant is appended directly to path, so any separator must
                // already be part of path or of the constant.
                string productCloneInfofilePath = path + TizenConstant.ProductCloneInfoFile;

                if (!Directory.Exists(path))
                {
                    throw new TizenException(TizenConstant.TizenCloneException.TIZ139.ToString());
                }

                if (!File.Exists(productCloneInfofilePath))
                {
                    // The content has three lines: the software name, the series followed by a NUL
                    // character, and the tuner value.
                    string templeteCloneInfoString = modelInfo.ModelSoftWareName + "\n"
                    + modelInfo.ModelSeries + "\0" + "\n"
                    + modelInfo.TunnerValue;

                    //Create the product clone info file from the model information.
                    File.WriteAllText(productCloneInfofilePath, templeteCloneInfoString);
                }
            }
            catch (TizenException)
            {
                throw;
            }
            catch (Exception)
            {

                throw new TizenException(TizenConstant.TizenCloneException.TIZ140.ToString());
            }
            return true;

        }
    }
}
