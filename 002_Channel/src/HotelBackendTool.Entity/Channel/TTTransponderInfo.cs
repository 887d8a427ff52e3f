/*
 * Public-field record for one transponder that stores every value, including frequency and symbol
 * rate, as int. t_useFlag is its only byte field.
 */
namespace HotelBackendTool.Entity.Channel
{
    public struct TTTransponderInfo
    {
        /// <summary>
        /// Int here, while TTPtcStorageElement keeps its freq as a float.
        /// </summary>
        public int t_fFreq;
        public int t_fecInner;
        public int t_modulation;
        public int t_nDataFormat;
        public int t_nPID;
        public int t_nSigAlgId;
        public int t_nSymbolRate;
        public int t_nhasOAD;
        public int t_nsatelliteId;
        public int t_ntransponderId;
        public int t_polarisation;
        public byte t_useFlag;
    }
}
