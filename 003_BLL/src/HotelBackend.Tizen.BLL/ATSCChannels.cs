/*
 * Hands out the channel handler for each broadcast category, chosen by a region code: antenna,
 * analog, digital, cable analog and digital, satellite, IP, air external and cable external. Only
 * ChannelAntenna depends on the region; every other method returns the same class in both switch
 * branches. Region matching is exact and case-sensitive, so "us" takes the default branch. An
 * exception thrown while constructing a handler is reported as a TizenException naming the
 * category. The cable handlers shown here have no data object when returned, so SetDataObject must
 * be called on them before reading or saving.
 */
using HotelBackend.Tizen.Entity;

namespace HotelBackend.Tizen.BLL
{
    public class ATSCChannels : IChannel
    {
        /// <summary>
        /// "KOR", "US" and "USA" get ATSCAntenna; any other code, including lowercase forms, gets
        /// DVBAntenna.
        /// </summary>
        public IChannelAntenna ChannelAntenna(string region)
        {
            IChannelAntenna channelAntenna = null;

            try
            {
                switch (region)
                {
                    case "KOR":
                    case "US":
                    case "USA":
                        channelAntenna = new ATSCAntenna();
                        break;
                    // This branch also covers a null region, because a C# switch on a null string
                    // matches no case label.
                    default:
                        channelAntenna = new DVBAntenna();
                        break;
                }
            }
            catch
            {
                throw new TizenException("Not able to create instance of ATSC Antenna.");
            }
            return channelAntenna;
        }

        public IATV ATV(string region)
        {
            IATV atv = null;
            try
            {
                switch (region)
                {
                    case "KOR":
                    case "US":
                    case "USA":
                        atv = new ATSCAtv();
                        break;
                    default:
                        atv = new ATSCAtv();
                        break;
                }
            }
            catch
            {
                throw new TizenException("Not able to create instance of ATSC ATV.");
            }
            return atv;
        }

        public IDTV DTV(string region)
        {
            IDTV dtv = null;
            try
            {
                switch (region)
                {
                    case "KOR":
                    case "US":
                    case "USA":
                        dtv = new ATSCDtv();
                        break;
                    default:
                        dtv = new ATSCDtv();
                        break;
                }
            }
            catch
            {
                throw new TizenException("Not able to create instance of ATSC DTV.");
            }
            return dtv;
        }

        public ICATV CATV(string region)
        {
            ICATV catv = null;
            try
            {
                switch (region)
                {
                    case "KOR":
                    case "US":
                    case "USA":
                        catv = new ATSCCatv();
                        break;
                    default:
                        catv = new ATSCCatv();
                        break;
                }
            }
            catch
            {
                throw new TizenException("Not able to create instance of ATSC CATV.");
            }
            return catv;
        }

        public ICDTV CDTV(string region)
        {
            ICDTV cdtv = null;
            try
            {
                switch (region)
                {
                    case "KOR":
                    case "US":
                    case "USA":
                        cdtv = new ATSCCdtv();
                        break;
                    default:
                        cdtv = new ATSCCdtv();
                        break;
                }
            }
            catch
            {
                throw new TizenException("Not able to create instance of ATSC CDTV.");
            }
            return cdtv;
        }

        /// <summary>
        /// Satellite handling uses DVBSatellite for every region, including the ATSC ones.
        /// </summary>
        public ISDTV SDTV(string region)
        {
            ISDTV sdtv = null;
            try
            {
                switch (region)
                {
                    case "KOR":
                    case "US":
                    case "USA":
                        sdtv = new DVBSatellite();
                        break;
                    default:
                        sdtv = new DVBSatellite();
                        break;
                }
            }
            catch
            {
                throw new TizenException("Not able to create instance of ATSC SDTV.");
            }
            return sdtv;
        }

        public IIPTV IPTV(string region)
        {
            IIPTV iptv = null;
            try
            {
                switch (region)
                {
                    case "KOR":
                    case "US":
                    case "USA":
                        iptv = new ATSCIptv();
                        break;
                    default:
                        iptv = new ATSCIptv();
                        break;
                }
            }
            catch
            {
                throw new TizenException("Not able to create instance of ATSC IPTV.");
            }
            return iptv;
        }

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
        /// Returns ATSCCableExternal, whose reads map numeric source codes to input names and whose
        /// saves map the names back.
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
