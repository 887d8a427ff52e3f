/*
 * Passes air external channel rows between callers and the AbstractHotelDataObject that
 * SetDataObject supplies, which must be set before GetChannelData or SaveChannel runs. Reads and
 * saves go straight to that object, and any failure is replaced by a TizenException with a fixed
 * message, so the original cause is not carried along. Frequency returns a new empty list on each
 * call.
 */
using System.Collections.Generic;
using HotelBackend.Tizen.Entity;
using HotelBackend.Tizen2018.BLL.DataObject;
using System.Data.SqlClient;

namespace HotelBackend.Tizen2018.BLL
{
	public class ATSCAirExternal : IAExternal
	{
		private AbstractHotelDataObject dataObject;

		// Set AbstractHotelDataObject
		public void SetDataObject (AbstractHotelDataObject abstractDataObject)
		{
			dataObject = abstractDataObject;
		}
		//Get AEXT ChannelData
		public List<TizenChannelMapEntity> GetChannelData ()
		{
			try {
				return dataObject.GetAirExternal();
			} catch {
				throw new TizenException ("ATSC AirExternal get data from database error.");
			}
		}
		//Get AEXT Frequency
		public List<Freq> Frequency (string localSet)
		{
			List<Freq> frequencyCollection = null;
			try {
				frequencyCollection = new List<Freq> ();
			} catch {
				throw new TizenException ("ATSC AirExternal Frequency error.");
			}

			return frequencyCollection;
		}
		//Save AEXT ChannelMapEntity
		public void SaveChannel (List<TizenChannelMapEntity> channelMapCollection)
		{
			try {
				dataObject.SaveAirExternal (channelMapCollection);
			} catch {
				throw new TizenException ("ATSC AirExternal save in database error.");
			}
		}

	}
}
