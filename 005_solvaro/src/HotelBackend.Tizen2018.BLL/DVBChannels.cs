/*
 * Factory that gives each channel source type its implementation for a region code. Most types use
 * one class for every region. The exceptions are "CHI", which gets its own antenna class, and
 * "PHI", which gets its own DTV and CDTV classes. Region strings are compared exactly and
 * case-sensitively, so "chi", unknown codes and null all fall to the default branch. Every call
 * creates a new instance, and for the DTV, CDTV and IPTV classes the caller must then give it a
 * data object through SetDataObject. An exception thrown while constructing an instance is
 * replaced by a TizenException.
 */
namespace HotelBackend.Tizen2018.BLL
{
    /// <summary>
    /// Holds no state, so one instance can serve any number of regions and calls.
    /// </summary>
    public class DVBChannels : IChannel
    {
        /// <summary>
        /// Only "CHI" selects the China-specific antenna class. "ASIA", "EU" and any other value
        /// get the general DVB antenna.
        /// </summary>
        public IChannelAntenna ChannelAntenna(string region)
        {
            IChannelAntenna returnObject = null;
            try
            {
                switch (region)
                {
                    // String switch cases use ordinal equality, so the region code must match this
                    // casing exactly.
                    case "CHI":
                        returnObject = new DVBChinaAntenna();
                        break;
                    case "ASIA":
                        returnObject = new DVBAntenna();
                        break;
                    case "EU":
                        returnObject = new DVBAntenna();
                        break;
                    default:
                        returnObject = new DVBAntenna();
                        break;
                }
            }
            catch
            {
                throw new TizenException("Not able to create instance of DVBAntenna.");
            }
            return returnObject;
        }
        /// <summary>
        /// Every branch returns the same analog class, so the region currently has no effect on the
        /// result.
        /// </summary>
        public IATV ATV(string region)
        {
            IATV returnObject = null;
            try
            {
                switch (region)
                {
                    case "CHI":
                        returnObject = new DVBAtv();
                        break;
                    case "ASIA":
                        returnObject = new DVBAtv();
                        break;
                    case "EU":
                        returnObject = new DVBAtv();
                        break;
                    default:
                        returnObject = new DVBAtv();
                        break;
                }
            }
            catch
            {
                throw new TizenException("Not able to create instance of DVB ATV.");
            }
            return returnObject;
        }
        /// <summary>
        /// "PHI" is the only region with a different digital terrestrial class. Every other value,
        /// including null, gets DVBDtv.
        /// </summary>
        public IDTV DTV(string region)
        {
            IDTV returnObject = null;
            try
            {
                switch (region)
                {
                    case "CHI":
                        returnObject = new DVBDtv();
                        break;
                    case "ASIA":
                        returnObject = new DVBDtv();
                        break;
                    case "EU":
                        returnObject = new DVBDtv();
                        break;
                    // "PHI" is handled only by DTV and CDTV. The other factory methods send it to
                    // their default branch.
                    case "PHI":
                        returnObject = new DVBPhiDtv();
                        break;
                    default:
                        returnObject = new DVBDtv();
                        break;
                }
            }
            catch
            {
                throw new TizenException("Not able to create instance of DVB DTV.");
            }
            return returnObject;
        }
        /// <summary>
        /// All regions, including unrecognised ones, get the same cable analog class.
        /// </summary>
        public ICATV CATV(string region)
        {
            ICATV returnObject = null;
            try
            {
                switch (region)
                {
                    case "CHI":
                        returnObject = new DVBCatv();
                        break;
                    case "ASIA":
                        returnObject = new DVBCatv();
                        break;
                    case "EU":
                        returnObject = new DVBCatv();
                        break;
                    default:
                        returnObject = new DVBCatv();
                        break;
                }
            }
            catch
            {
                throw new TizenException("Not able to create instance of DVB CATV.");
            }
            return returnObject;
        }
        /// <summary>
        /// Like DTV, this switches only "PHI" to its own class. The region passed here must match
        /// the one given to DTV if both are to come from the same regional family.
        /// </summary>
        public ICDTV CDTV(string region)
        {
            ICDTV returnObject = null;
            try
            {
                switch (region)
                {
                    case "CHI":
                        returnObject = new DVBCdtv();
                        break;
                    case "ASIA":
                        returnObject = new DVBCdtv();
                        break;
                    case "EU":
                        returnObject = new DVBCdtv();
                        break;
                    // Any region other than "PHI" gets DVBCdtv, whose power-on conversion packs
                    // the program number and PTC into one integer.
                    case "PHI":
                        returnObject = new DVBPhiCdtv();
                        break;
                    default:
                        returnObject = new DVBCdtv();
                        break;
                }
            }
            catch
            {
                throw new TizenException("Not able to create instance of DVB CDTV.");
            }
            return returnObject;
        }
        /// <summary>
        /// The satellite implementation is the same for every region value.
        /// </summary>
        public ISDTV SDTV(string region)
        {
            ISDTV returnObject = null;
            try
            {
                switch (region)
                {
                    case "CHI":
                        returnObject = new DVBSatellite();
                        break;
                    case "ASIA":
                        returnObject = new DVBSatellite();
                        break;
                    case "EU":
                        returnObject = new DVBSatellite();
                        break;
                    default:
                        returnObject = new DVBSatellite();
                        break;
                }
            }
            catch
            {
                throw new TizenException("Not able to create instance of DVB SDTV.");
            }
            return returnObject;
        }
        /// <summary>
        /// Every region gets DVBIptv, whose frequency list is always empty and whose power-on
        /// lookup uses DisplayNumber1.
        /// </summary>
        public IIPTV IPTV(string region)
        {
            IIPTV returnObject = null;
            try
            {
                switch (region)
                {
                    case "CHI":
                        returnObject = new DVBIptv();
                        break;
                    case "ASIA":
                        returnObject = new DVBIptv();
                        break;
                    case "EU":
                        returnObject = new DVBIptv();
                        break;
                    default:
                        returnObject = new DVBIptv();
                        break;
                }
            }
            catch
            {
                throw new TizenException("Not able to create instance of DVB IPTV.");
            }
            return returnObject;
        }
        /// <summary>
        /// Returns a fresh analog external-input handler for any region. The switch only leaves
        /// room for regional variants.
        /// </summary>
        public IAExternal AExternal(string region)
        {
            IAExternal returnObject = null;
            try
            {
                switch (region)
                {
                    case "CHI":
                        returnObject = new DVBAnalogExternal();
                        break;
                    case "ASIA":
                        returnObject = new DVBAnalogExternal();
                        break;
                    case "EU":
                        returnObject = new DVBAnalogExternal();
                        break;
                    default:
                        returnObject = new DVBAnalogExternal();
                        break;
                }
            }
            catch
            {
                throw new TizenException("Not able to create instance of DVB Analog External.");
            }
            return returnObject;
        }
        /// <summary>
        /// Cable external input is also region-independent. As with every method here, the
        /// try/catch only wraps constructor failures.
        /// </summary>
        public ICExternal CExternal(string region)
        {
            ICExternal returnObject = null;
            try
            {
                switch (region)
                {
                    case "CHI":
                        returnObject = new DVBCableExternal();
                        break;
                    case "ASIA":
                        returnObject = new DVBCableExternal();
                        break;
                    case "EU":
                        returnObject = new DVBCableExternal();
                        break;
                    default:
                        returnObject = new DVBCableExternal();
                        break;
                }
            }
            catch
            {
                throw new TizenException("Not able to create instance of DVB Cable External.");
            }
            return returnObject;
        }
    }
}
