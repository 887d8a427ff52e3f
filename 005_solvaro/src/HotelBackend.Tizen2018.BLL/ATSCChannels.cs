/*
 * Builds the per-source channel services for the ATSC platform: antenna, analog, digital, cable
 * analog, cable digital, satellite, IPTV and the two external inputs. Each factory method switches
 * on a region string, but only ChannelAntenna returns a different type depending on it. Any
 * exception while constructing a service is rethrown as a TizenException that names the service.
 * The returned objects are new, and those that read from the data store still need SetDataObject
 * before use.
 */
namespace HotelBackend.Tizen2018.BLL
{
    public class ATSCChannels : IChannel
    {
        /// <summary>
        /// Antenna service create function- ATSC
        /// </summary>
        /// <returns></returns>
        public IChannelAntenna ChannelAntenna(string region)
        {
            IChannelAntenna antennaService = null;
            try
            {
                switch (region)
                {
                    case "KOR":
                    case "US":
                    case "USA":
                        antennaService = new ATSCAntenna();
                        break;
                    default:
                        antennaService = new DVBAntenna();
                        break;
                }
            }
            catch
            {
                // Only a failing constructor can reach here; its exception is replaced by this
                // fixed message.
                throw new TizenException("Not able to create instance of ATSC Antenna.");
            }

            return antennaService;
        }

        /// <summary>
        /// ATV service create function 
        /// </summary>
        /// <returns></returns>
        public IATV ATV(string region)
        {
            IATV atvService = null;
            try
            {
                switch (region)
                {
                    case "KOR":
                    case "US":
                    case "USA":
                        atvService = new ATSCAtv();
                        break;
                    default:
                        atvService = new ATSCAtv();
                        break;
                }
            }
            catch
            {
                throw new TizenException("Not able to create instance of ATSC ATV.");
            }

            return atvService;
        }

        /// <summary>
        /// DTV service create function for ATSC
        /// </summary>
        /// <returns></returns>
        public IDTV DTV(string region)
        {
            IDTV dtvService = null;
            try
            {
                switch (region)
                {
                    case "KOR":
                    case "US":
                    case "USA":
                        dtvService = new ATSCDtv();
                        break;
                    default:
                        dtvService = new ATSCDtv();
                        break;
                }
            }
            catch
            {
                throw new TizenException("Not able to create instance of ATSC DTV.");
            }

            return dtvService;
        }

        /// <summary>
        /// CATV service create function for ATSC.
        /// </summary>
        /// <returns></returns>
        public ICATV CATV(string region)
        {
            ICATV catvService = null;
            try
            {
                switch (region)
                {
                    case "KOR":
                    case "US":
                    case "USA":
                        catvService = new ATSCCatv();
                        break;
                    default:
                        catvService = new ATSCCatv();
                        break;
                }
            }
            catch
            {
                throw new TizenException("Not able to create instance of ATSC CATV.");
            }

            return catvService;
        }

        /// <summary>
        /// CDTV service create function for ATSC.
        /// </summary>
        /// <returns></returns>
        public ICDTV CDTV(string region)
        {
            ICDTV catvService = null;
            try
            {
                switch (region)
                {
                    case "KOR":
                    case "US":
                    case "USA":
                        catvService = new ATSCCdtv();
                        break;
                    default:
                        catvService = new ATSCCdtv();
                        break;
                }
            }
            catch
            {
                throw new TizenException("Not able to create instance of ATSC CDTV.");
            }

            return catvService;
        }

        /// <summary>
        /// SDTV service create function for ATSC.
        /// </summary>
        /// <returns></returns>
        public ISDTV SDTV(string region)
        {
            ISDTV sDTV = null;
            try
            {

                switch (region)
                {
                    case "KOR":
                    case "US":
                    case "USA":
                        sDTV = new DVBSatellite();
                        break;
                    default:
                        sDTV = new DVBSatellite();
                        break;
                }
            }
            catch
            {
                throw new TizenException("Not able to create instance of ATSC SDTV.");
            }

            return sDTV;
        }

        /// <summary>
        /// Every region gets an ATSCIptv, which also needs SetDataObject before its data methods
        /// are used.
        /// </summary>
        public IIPTV IPTV(string region)
        {
            IIPTV iptvService = null;
            try
            {


                switch (region)
                {
                    case "KOR":
                    case "US":
                    case "USA":
                        iptvService = new ATSCIptv();
                        break;
                    default:
                        iptvService = new ATSCIptv();
                        break;
                }
            }
            catch
            {
                throw new TizenException("Not able to create instance of ATSC IPTV.");
            }

            return iptvService;
        }

        /// <summary>
        /// Both branches create ATSCAirExternal, so the region is effectively ignored.
        /// </summary>
        public IAExternal AExternal(string region)
        {
            IAExternal aExternal = null;
            try
            {
                switch (region)
                {
                    case "KOR":
                    case "US":
                    case "USA":
                        aExternal = new ATSCAirExternal();
                        break;
                    default:
                        aExternal = new ATSCAirExternal();
                        break;
                }
            }
            catch
            {
                throw new TizenException("Not able to create instance of ATSC Air External.");
            }

            return aExternal;
        }

        /// <summary>
        /// Both branches create ATSCCableExternal; an unknown or null region gives the same result.
        /// </summary>
        public ICExternal CExternal(string region)
        {
            ICExternal cExternal = null;
            try
            {
                switch (region)
                {
                    case "KOR":
                    case "US":
                    case "USA":
                        cExternal = new ATSCCableExternal();
                        break;
                    default:
                        cExternal = new ATSCCableExternal();
                        break;
                }
            }
            catch
            {
                throw new TizenException("Not able to create instance of ATSC Cable External.");
            }

            return cExternal;
        }

    }
}
