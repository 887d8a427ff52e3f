/*
 * Static, process-wide store for clone paths and model settings, which callers set and read
 * through the properties. It also holds the application directory, taken from the executing
 * assembly's first module, which other classes use to find templates and XML tables. It also
 * offers two byte checksums: one sums a buffer, the other is built from a PTC, a frequency and a
 * frequency type.
 */
using System;
using System.Reflection;
using System.IO;
using System.Globalization;

namespace HotelBackend.Tizen.BLL
{
    /// <summary>
    /// 
    /// </summary>
    public class TizenGlobalMember
    {
        /// <summary>
        /// 
        /// </summary>
        private static string applicationAssemblyPath = System.Reflection.Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName;
        /// <summary>
        /// 
        /// </summary>
        public static string CloneInputPath { get; set; }
        /// <summary>
        /// 
        /// </summary>
        public static string CloneOuputPath { get; set; }
        /// <summary>
        /// 
        /// </summary>
        public static string ModelRegion { get; set; }
        /// <summary>
        /// 
        /// </summary>
        public static string ModelName { get; set; }
        /// <summary>
        /// 
        /// </summary>
        public static string ModelSoftWareName { get; set; }
        /// <summary>
        /// 
        /// </summary>
        public static string ModelYear { get; set; }
        /// <summary>
        /// 
        /// </summary>
        public static string ModelSeries { get; set; }
        /// <summary>
        /// 
        /// </summary>
        public static string ModelPanelSize { get; set; }
        /// <summary>
        /// 
        /// </summary>
        public static string Modelstandard { get; set; }
        /// <summary>
        /// 
        /// </summary>
        public static string ApplicationAssemblyPath
        {
            get
            {
                // For a module at …/bin/X.dll this gives …/bin, the base that TizenConstant's
                // relative paths are added to.
                return Path.GetDirectoryName(applicationAssemblyPath);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public TizenGlobalMember() { }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="buff"></param>
        /// <param name="uiSize"></param>
        /// <returns></returns>
        public static byte CalculateCRC(byte[] buff, ushort uiSize)
        {
            byte crc = 0;

            // The last byte of the given size is left out of the sum. Byte addition wraps modulo
            // 256, so {200, 100, 7} with uiSize 3 gives 300 − 256 = 44. A uiSize of 0 makes the
            // bound −1, so the loop never runs and the result is 0.
            for (ushort i = 0; i < uiSize - 1; i++)
            {
                crc += buff[i];
            }

            return crc;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="ptc"></param>
        /// <param name="freq"></param>
        /// <param name="freqType"></param>
        /// <returns></returns>
        public static byte CalculateCRC(int ptc, float freq, int freqType)
        {
            byte crc = 0;
            try
            {
                string temp = "0";
                // Convert.ToChar turns freqType into a char, and its code is added as a number.
                // Example: ptc 7, freq 175.25, freqType 1 gives 183.25. A freqType outside 0–65535
                // throws and the method returns 0.
                Decimal num = Convert.ToDecimal(ptc) + Convert.ToDecimal(freq) + Convert.ToChar(freqType);
                if (num.ToString(CultureInfo.InvariantCulture).IndexOf(".") != -1)
                {
                    // The fraction is cut off at the decimal point, without rounding, so 183.25
                    // becomes "183" and −3.5 becomes "−3".
                    temp = num.ToString(CultureInfo.InvariantCulture).Substring(0, num.ToString(CultureInfo.InvariantCulture).IndexOf("."));
                }
                else
                {
                    temp = num.ToString(CultureInfo.InvariantCulture);
                }
                // The cast to byte keeps only the low 8 bits, so 300 becomes 44. A value outside
                // int range makes int.Parse throw, and the catch returns 0.
                crc = (byte)int.Parse(temp);
            }
            catch (Exception)
            {
                return 0;
            }

            return crc;
        }
    }
}
