using System;
using System.Collections.Generic;
using System.Linq;
using HotelBackend.Tizen.BLL.DataObject;
using HotelBackend.Tizen.Entity;
using System.Web.Script.Serialization;
using System.Web;

namespace HotelBackend.Tizen.BLL
{
    /// <summary>
    /// DVB Analog External class definition.
    /// </summary>
    public class DVBAnalogExternal : IAExternal
    {
        /// <summary>
        /// Null until SetDataObject is called, so GetChannelData and SaveChannel need it set first.
        /// </summary>
        private AbstractDataObject dataObject;

        /// <summary>
        /// Set the data object to get the dataObject.
        /// </summary>
        /// <param name="abstractDataObject">the data for dataObject.</param>
        public void SetDataObject(AbstractDataObject abstractDataObject)
        {
            dataObject = abstractDataObject;
        }

        /// <summary>
        /// Get the channel data from the database.
        /// </summary>
        /// <returns>all channel data.</returns>
        public System.Collections.Generic.List<TizenChannelMapEntity> GetChannelData()
        {
            // Any failure, including an unset data object, is replaced by a TizenException, and
            // the original exception does not reach the caller.
            try
            {
                return dataObject.GetAirExternal();
            }
            catch
            {
                throw new TizenException("DVB Analog External get data from database error.");
            }
        }

        /// <summary>
        /// Get the frequency parameter.
        /// </summary>
        /// <returns>the frequency parameter.</returns>
        public List<Freq> Frequency(String localSet)
        {
            // Always returns an empty list. localSet is not read, so no frequency table applies to
            // this source.
            List<Freq> FreqList = null;
             try
             {
                 FreqList = new List<Freq>();
             }
            catch
             {
                 throw new TizenException("DVB Analog External Frequency error.");
             }
             return FreqList;
        }

        /// <summary>
        /// Save the channel data to the atabase.
        /// </summary>
        /// <param name="channelMapCollection">the channelmap collection.</param>
        public void SaveChannel(List<TizenChannelMapEntity> channelMapCollection)
        {
            try
            {
                dataObject.SaveAirExternal(channelMapCollection);
            }
            catch
            {
                throw new TizenException("DVB Analog External save in database error.");
            }
        }
    }
}
