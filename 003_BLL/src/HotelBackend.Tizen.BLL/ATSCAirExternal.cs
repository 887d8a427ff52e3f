/*
 * Passes ATSC air-external channel-map entities between callers and the data object set through
 * SetDataObject, which must be called before GetChannelData or SaveChannel. Any failure in those
 * two calls becomes a TizenException with a fixed message, and Frequency always returns a new
 * empty list whatever localSet holds.
 */
using System.Collections.Generic;
using System.Linq;
using HotelBackend.Tizen.BLL.DataObject;
using HotelBackend.Tizen.Entity;

namespace HotelBackend.Tizen.BLL
{
	public class ATSCAirExternal : IAExternal
	{
		private AbstractDataObject dataObject;
		public void SetDataObject(AbstractDataObject abstractDataObject)
		{
			this.dataObject = abstractDataObject;
		}
		public List<TizenChannelMapEntity> GetChannelData()
		{
			try
			{
				return this.dataObject.GetAirExternal();
			}
			catch
			{
				throw new TizenException("ATSC AirExternal get data from database error.");
			}
		}
		public List<Freq> Frequency(string localSet)
		{
			List<Freq> result = null;
			try
			{
				result = new List<Freq>();
			}
			catch
			{
				throw new TizenException("ATSC AirExternal Frequency error.");
			}
			return result;
		}
		public void SaveChannel(List<TizenChannelMapEntity> channelMapCollection)
		{
			try
			{
				this.dataObject.SaveAirExternal(channelMapCollection);
			}
			catch
			{
				throw new TizenException("ATSC AirExternal save in database error.");
			}
		}
	}
}
