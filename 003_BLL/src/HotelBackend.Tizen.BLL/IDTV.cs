using HotelBackend.Tizen.BLL.DataObject;
using HotelBackend.Tizen.Entity;
using System.Collections.Generic;

namespace HotelBackend.Tizen.BLL
{
    /// <summary>
    /// Declares a DTV (air digital) object which contains the prototypes of
    /// TV specific Methods.
    /// </summary>
    public interface IDTV
    {
        void SetDataObject(AbstractDataObject abstractDataObject);

        List<TizenChannelMapEntity> GetChannelData();

        List<Freq> Frequency(string localSet);

        void SaveChannel(List<TizenChannelMapEntity> channelMapCollection);

        string LoadPowerOnChannel(ChannelMap channelMap, int value);

        string SavePowerOnChannel(ChannelMap channelMap, string value);
    }
}
