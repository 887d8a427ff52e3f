using HotelBackend.Tizen.Entity;

namespace HotelBackend.Tizen.BLL
{
    /// <summary>
    /// Declares the saving of a channel map into a clone's channel database.
    /// </summary>
    public interface ISaveChannel
    {
        void CreateFactory(TizenModelInformation tizenModelInfo, string path);

        void SaveToTable(ChannelMap channelMap);
    }
}
