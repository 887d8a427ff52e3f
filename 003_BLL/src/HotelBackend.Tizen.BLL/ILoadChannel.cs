using HotelBackend.Tizen.Entity;

namespace HotelBackend.Tizen.BLL
{
    /// <summary>
    /// Declares the loading of a clone's channel database into a channel map.
    /// </summary>
    public interface ILoadChannel
    {
        void CreateFactory(TizenModelInformation tizenModelInfo, string inputPath);

        ChannelMap FillCollection();
    }
}
