/*
 * Builds the path of the hotelcmsws.cfg settings file from the SystemRoot variable, under SysWOW64
 * on a 64-bit OS and under System32 otherwise.
 */
using System;

namespace ClearLogsTasks
{
    class HotelCMSConfig
    {
        const string hotelcmsws = "hotelcmsws.cfg";

        public string getIniFilePath()
        {
            string winDir = string.Empty;

            winDir = Environment.GetEnvironmentVariable("SystemRoot");
            if (Environment.Is64BitOperatingSystem)
            {
                winDir += @"//SysWOW64";
            }
            else
            {
                winDir += @"//System32";
            }                        

            return winDir + @"//" + hotelcmsws;
        }
    }
}
