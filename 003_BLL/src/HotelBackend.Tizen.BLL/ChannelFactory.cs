using HotelBackend.Tizen.Entity;

namespace HotelBackend.Tizen.BLL
{
    /// <summary>
    /// Class represents ChannelFactory
    /// </summary>
    public class ChannelFactory
    {
        /// <summary>
        /// Each field is resolved once from the region given at construction; the getters return
        /// these cached instances, so a region change needs a new ChannelFactory.
        /// </summary>
        IATV atv;
        IDTV dtv;
        ICATV catv;
        ICDTV cdtv;
        ISDTV sdtv;
        IIPTV iptv;
        IAExternal analogExternal;
        ICExternal cableExternal;
        IChannelAntenna channelAntenna;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="channel">IChannel</param>
        /// <param name="region">Local set value selected by User on UI</param>
        public ChannelFactory(IChannel channel, string region)
        {
            // Every channel type is requested for the same region. Any exception thrown by
            // IChannel here stops construction, and no factory is returned.
            atv = channel.ATV(region);
            dtv = channel.DTV(region);
            catv = channel.CATV(region);
            cdtv = channel.CDTV(region);
            sdtv = channel.SDTV(region);
            iptv = channel.IPTV(region);
            analogExternal = channel.AExternal(region);
            cableExternal = channel.CExternal(region);
            channelAntenna = channel.ChannelAntenna(region);
        }

        /// <summary>
        /// Method to return ChannelAntenna obj
        /// </summary>
        /// <returns>ChannelAntenna obj</returns>
        public IChannelAntenna GetChannelAntenna()
        {
            return channelAntenna;
        }

        /// <summary>
        /// Method to return ATV obj
        /// </summary>
        /// <returns>ATV obj</returns>
        public IATV GetATV()
        {
            return atv;
        }

        /// <summary>
        /// Method to return DTV obj
        /// </summary>
        /// <returns>DTV obj</returns>
        public IDTV GetDTV()
        {
            return dtv;
        }

        /// <summary>
        /// Method to return CATV obj
        /// </summary>
        /// <returns>CATV obj</returns>
        public ICATV GetCATV()
        {
            return catv;
        }

        /// <summary>
        /// Method to return CDTV obj
        /// </summary>
        /// <returns>CDTV obj</returns>
        public ICDTV GetCDTV()
        {
            return cdtv;
        }

        /// <summary>
        /// Method to return SDTV obj
        /// </summary>
        /// <returns>SDTV obj</returns>
        public ISDTV GetSDTV()
        {
            return sdtv;
        }

        /// <summary>
        /// Method to return IPTV obj
        /// </summary>
        /// <returns>IPTV obj</returns>
        public IIPTV GetIPTV()
        {
            return iptv;
        }

        /// <summary>
        /// Method to return AnalogExternal obj
        /// </summary>
        /// <returns>AnalogExternal obj</returns>
        public IAExternal GetAnalogExt()
        {
            return analogExternal;
        }

        /// <summary>
        /// Method to return CableExternal obj
        /// </summary>
        /// <returns>CableExternal obj</returns>
        public ICExternal GetCableExt()
        {
            return cableExternal;
        }
    }
}
