namespace HotelBackend.Tizen.BLL
{
    /// <summary>
    /// Declares the factory of the channel objects of one broadcast family (DVB, ATSC) for a region.
    /// </summary>
    public interface IChannel
    {
        IChannelAntenna ChannelAntenna(string region);

        IATV ATV(string region);

        IDTV DTV(string region);

        ICATV CATV(string region);

        ICDTV CDTV(string region);

        ISDTV SDTV(string region);

        IIPTV IPTV(string region);

        IAExternal AExternal(string region);

        ICExternal CExternal(string region);
    }
}
