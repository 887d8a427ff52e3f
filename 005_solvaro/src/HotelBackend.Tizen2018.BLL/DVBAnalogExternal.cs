using HotelBackend.Tizen.Entity;
using System;
using System.Collections.Generic;
using System.Linq;

namespace HotelBackend.Tizen2018.BLL
{
    /// <summary>
    /// DVB analog External class
    /// </summary>
    public class DVBAnalogExternal : IAExternal
    {
        private AbstractHotelDataObject dataObject;

        /// <summary>
        /// Set Hotel Data Object
        /// </summary>
        /// <param name="abstractDataObject"></param>
        public void SetDataObject(AbstractHotelDataObject abstractDataObject)
        {
            this.dataObject = abstractDataObject;
        }

        /// <summary>
        /// Get DVB Channel Data
        /// </summary>
        /// <returns>TV Channel Map Collection</returns>
        public List<TizenChannelMapEntity> GetChannelData()
        {
            try
            {
                return this.dataObject.GetAirExternal();
            }
            catch (Exception)
            {
                throw new TizenException("DVB Analog External get data from database error.");
            }
        }

        /// <summary>
        /// This function just return an empty list. Because the system return null values that'll effect to throw an exception.
        /// </summary>
        /// <param name="localSet">location</param>
        /// <returns>Freq collection</returns>
        public List<Freq> Frequency(string localSet)
        {
            List<Freq> Collection = null;

            try
            {
                Collection = new List<Freq>();

            }
            catch (Exception)
            {
                throw new TizenException("DVB Analog External Frequency error.");
            }

            return Collection;
        }

        /// <summary>
        /// Save DVB Channel Data
        /// </summary>
        /// <param name="channelMapCollection"></param>
        public void SaveChannel(List<TizenChannelMapEntity> channelMapCollection)
        {
            try
            {
                this.dataObject.SaveAirExternal(channelMapCollection);

            }
            catch (Exception)
            {
                throw new TizenException("DVB Analog External save in database error.");
            }
        }
    }
}
