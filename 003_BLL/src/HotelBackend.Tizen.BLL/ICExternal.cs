using HotelBackend.Tizen.BLL.DataObject;
using HotelBackend.Tizen.Entity;
using System.Collections.Generic;

namespace HotelBackend.Tizen.BLL
{
    /// <summary>
    /// Declares a C-Source external object which contains the prototypes of
    /// TV specific Methods.
    /// </summary>
    public interface ICExternal
    {
        void SetDataObject(AbstractDataObject abstractDataObject);

        List<TizenChannelMapEntity> GetChannelData();

        List<Freq> Frequency(string localSet);

        void SaveChannel(List<TizenChannelMapEntity> channelMapCollection);
    }
}
