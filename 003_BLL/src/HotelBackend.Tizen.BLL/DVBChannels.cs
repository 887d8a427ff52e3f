/*
 * A factory that picks a concrete channel handler from a region code for each signal source:
 * antenna, analog and digital air, analog and digital cable, satellite, IPTV and the two external
 * inputs. Region codes are compared exactly and case-sensitively. "CHI" changes the antenna type,
 * "PHI" changes the digital air and digital cable types, and every other code, including null or
 * unknown ones, gets the default type. The class holds no state, so each call returns a new
 * instance that the caller must still configure, for example through SetDataObject on the handlers
 * that have it. Any failure while constructing is rethrown as a TizenException with a fixed
 * message.
 */
using HotelBackend.Tizen.Entity;

namespace HotelBackend.Tizen.BLL
{
    public class DVBChannels : IChannel
    {
        /// <summary>
        /// Create an IChannelAntenna instance according to the parameters.
        /// </summary>
        /// <param name="region">the Region to be selected</param>
        /// <returns>the IChannelAntenna instance</returns>
        public IChannelAntenna ChannelAntenna(string region)
        {
            IChannelAntenna channelAntenna = null;
            try
            {
                // Only "CHI" selects the China-specific antenna; "ASIA", "EU" and every other code
                // give DVBAntenna.
                switch (region)
                {
                    case "CHI":
                        channelAntenna = new DVBChinaAntenna();
                        break;
                    case "ASIA":
                    case "EU":
                        channelAntenna = new DVBAntenna();
                        break;
                    default:
                        channelAntenna = new DVBAntenna();
                        break;
                }
            }
            catch
            {
                // The constructor's original exception is not preserved; this fixed message is all
                // the caller receives, and the same holds for every factory method below.
                throw new TizenException("Not able to create instance of DVBAntenna.");
            }
            return channelAntenna;
        }


        /// <summary>
        /// Create an IATV instance 
        /// </summary>
        /// <returns>the IATV instance</returns>
        public IATV ATV(string region)
        {
            IATV atv = null;
            try
            {
                // All named regions and the default produce DVBAtv, so a region-specific analog
                // air type would need its own case ahead of default.
                switch (region)
                {
                    case "CHI":
                    case "ASIA":
                    case "EU":
                        atv = new DVBAtv();
                        break;
                    default:
                        atv = new DVBAtv();
                        break;
                }
            }
            catch
            {
                throw new TizenException("Not able to create instance of DVB ATV.");
            }
            return atv;
        }

        /// <summary>
        /// Create an IDTV instance 
        /// </summary>
        /// <returns>The IDTV instance</returns>
        public IDTV DTV(string region)
        {
            IDTV dtv = null;
            try
            {
                switch (region)
                {
                    case "CHI":
                    case "ASIA":
                    case "EU":
                        dtv = new DVBDtv();
                        break;
                    // "PHI" is the only region with its own digital air handler; a null region
                    // falls to default and gets DVBDtv.
                    case "PHI":
                        dtv = new DVBPhiDtv();
                        break;
                    default:
                        dtv = new DVBDtv();
                        break;
                }
            }
            catch
            {
                throw new TizenException("Not able to create instance of DVB DTV.");
            }
            return dtv;
        }

        /// <summary>
        /// Create an ICATV instance 
        /// </summary>
        /// <returns>the ICATV instance</returns>
        public ICATV CATV(string region)
        {
            ICATV catv = null;
            try
            {
                // Cable analog uses DVBCatv for every region code.
                switch (region)
                {
                    case "CHI":
                    case "ASIA":
                    case "EU":
                        catv = new DVBCatv();
                        break;
                    default:
                        catv = new DVBCatv();
                        break;
                }
            }
            catch
            {
                throw new TizenException("Not able to create instance of DVB CATV.");
            }

            return catv;
        }

        /// <summary>
        /// Create an ICDTV instance
        /// </summary>
        /// <returns>the ICDTV instance</returns>
        public ICDTV CDTV(string region)
        {
            ICDTV cdtv = null;
            try
            {
                switch (region)
                {
                    case "CHI":
                    case "ASIA":
                    case "EU":
                        cdtv = new DVBCdtv();
                        break;
                    // Follows the same split as DTV: "PHI" gets DVBPhiCdtv and any other code gets
                    // DVBCdtv.
                    case "PHI":
                        cdtv = new DVBPhiCdtv();
                        break;
                    default:
                        cdtv =  new DVBCdtv();
                        break;
                }
            }
            catch
            {
                throw new TizenException("Not able to create instance of DVB CDTV.");
            }
            return cdtv;
        }

        /// <summary>
        /// Create an ISDTV instance
        /// </summary>
        /// <returns>the ISDTV instance</returns>
        public ISDTV SDTV(string region)
        {
            ISDTV sdtv = null;
            try
            {
                // Satellite has no regional variant; every code yields DVBSatellite.
                switch (region)
                {
                    case "CHI":
                    case "ASIA":
                    case "EU":
                        sdtv =  new DVBSatellite();
                        break;
                    default:
                        sdtv = new DVBSatellite();
                        break;
                }
            }
            catch
            {
                throw new TizenException("Not able to create instance of DVB SDTV.");
            }
            return sdtv;
        }

        /// <summary>
        /// Returns a new DVBIptv for any region code.
        /// </summary>
        public IIPTV IPTV(string region)
        {
            IIPTV iptv = null;
            try
            {
                switch (region)
                {
                    case "CHI":
                    case "ASIA":
                    case "EU":
                        iptv = new DVBIptv();
                        break;
                    default:
                        iptv = new DVBIptv();
                        break;
                }
            }
            catch
            {
                throw new TizenException("Not able to create instance of DVB IPTV.");
            }
            return iptv;
        }

        /// <summary>
        /// Every region gets DVBAnalogExternal, whose Frequency returns an empty list and whose
        /// channel data goes through the air-external data calls.
        /// </summary>
        public IAExternal AExternal(string region)
        {
            IAExternal atvExternal = null;
            try
            {
                switch (region)
                {
                    case "CHI":
                    case "ASIA":
                    case "EU":
                        atvExternal = new DVBAnalogExternal();
                        break;
                    default:
                        atvExternal = new DVBAnalogExternal();
                        break;
                }
            }
            catch
            {
                throw new TizenException("Not able to create instance of DVB Analog External.");
            }
            return atvExternal;
        }

        /// <summary>
        /// Every region gets DVBCableExternal.
        /// </summary>
        public ICExternal CExternal(string region)
        {
            ICExternal catvExternal = null;
            try
            {
                switch (region)
                {
                    case "CHI":
                    case "ASIA":
                    case "EU":
                        catvExternal = new DVBCableExternal();
                        break;
                    default:
                        catvExternal = new DVBCableExternal();
                        break;
                }
            }
            catch
            {
                throw new TizenException("Not able to create instance of DVB Cable External.");
            }
            return catvExternal;
        }


    }
}
