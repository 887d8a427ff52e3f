using HotelBackend.Tizen.BLL.DataObject;
using HotelBackend.Tizen.Entity;
using System.Collections.Generic;

namespace HotelBackend.Tizen.BLL
{
    /// <summary>
    /// Declares a ATV object which contains the prototypes of  
    /// TV specific Methods.
    /// </summary>
    public interface IATV
    {
        /// <summary>
        /// Same signature as IAExternal.SetDataObject, so one AbstractDataObject type serves both
        /// sources.
        /// </summary>
        void SetDataObject(AbstractDataObject abstractDataObject);

        /// <summary>
        /// Calls the IATVGetData internally gets the tuned channel data of antenna.
        /// </summary>

        /// <returns>Returns the collection of Tuned Channel map.</returns>
        List<TizenChannelMapEntity> GetChannelData();

        List<Freq> Frequency(string localSet);

        void SaveChannel(List<TizenChannelMapEntity> channelMapCollection);

        /// <summary>
        /// The power-on value is passed as an int here but as a string to SavePowerOnChannel. Both
        /// methods return a string.
        /// </summary>
        string LoadPowerOnChannel(ChannelMap channelMap,int value);

        string SavePowerOnChannel(ChannelMap channelMap, string value);
    }
}
