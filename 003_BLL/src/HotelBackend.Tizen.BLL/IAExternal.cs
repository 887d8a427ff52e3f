using HotelBackend.Tizen.BLL.DataObject;
using HotelBackend.Tizen.Entity;
using System.Collections.Generic;

namespace HotelBackend.Tizen.BLL
{
    /// <summary>
    /// Declares a A-Source external object which contains the prototypes of  
    /// TV specific Methods.
    /// </summary>
    public interface IAExternal
    {
        /// <summary>
        /// IAExternal declares the same members as IATV, minus the power-on channel pair.
        /// </summary>
        void SetDataObject(AbstractDataObject abstractDataObject);

        /// <summary>
        /// Calls the IAExternalGetData internally gets the tuned channel data of satellite.
        /// </summary>

        List<TizenChannelMapEntity> GetChannelData();

        List<Freq> Frequency(string localSet);

        /// <summary>
        /// Takes the whole channel map list in one call, the same type GetChannelData returns.
        /// </summary>
        void SaveChannel(List<TizenChannelMapEntity> channelMapCollection);
    }
}
