using HotelBackend.Tizen.BLL.DataObject;
using HotelBackend.Tizen.Entity;
using System.Collections.Generic;

namespace HotelBackend.Tizen.BLL
{
    /// <summary>
    /// Declares a SDTV (satellite digital) object which contains the prototypes of
    /// TV specific Methods.
    /// </summary>
    public interface ISDTV
    {
        void SetDataObject(AbstractDataObject abstractDataObject);

        List<TizenChannelMapEntity> GetChannelData();

        List<Freq> Frequency(string localSet);

        void SaveChannel(List<TizenChannelMapEntity> channelMapCollection);

        string LoadPowerOnChannel(ChannelMap channelMap, int value);

        string SavePowerOnChannel(ChannelMap channelMap, string value);

        void SetSatelliteDataObject(AbstractSatelliteDataObject abstractSatelliteDataObject);

        List<SatelliteInfo> Satellites(string localSet);

        List<Sym> SymbolRates(string localSet);

        void SaveSatChannel(List<TizenChannelMapEntity> channelMapCollection);
    }
}
