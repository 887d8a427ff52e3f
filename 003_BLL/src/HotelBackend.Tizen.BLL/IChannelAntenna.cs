using HotelBackend.Tizen.Entity;

namespace HotelBackend.Tizen.BLL
{
    /// <summary>
    /// Declares the antenna properties of a channel family.
    /// </summary>
    public interface IChannelAntenna
    {
        ChannelProperties GetChannelProperties();
    }
}
