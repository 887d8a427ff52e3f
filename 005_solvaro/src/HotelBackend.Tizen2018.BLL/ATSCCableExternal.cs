/*
 * Handles ATSC cable external channels, whose Source field holds a numeric code on the database
 * side and an input name such as "HDMI1" on the caller's side. GetChannelData reads rows through
 * the AbstractHotelDataObject set by SetDataObject and turns codes into names with GetSourceValue.
 * SaveChannel turns names back into codes with GetSourceString before saving. The interface
 * members are implemented explicitly, so they are reachable only through ICExternal, and read or
 * save failures become a TizenException with a fixed message.
 */
using System;
using System.Collections.Generic;
using HotelBackend.Tizen.Entity;
using HotelBackend.Tizen2018.BLL.DataObject;
using System.Data.SqlClient;
using System.Linq;

namespace HotelBackend.Tizen2018.BLL
{
	public class ATSCCableExternal : ICExternal
	{
		private AbstractHotelDataObject dataObject;

		// Set AbstractHotelDataObject
		public void SetDataObject (AbstractHotelDataObject abstractDataObject)
		{
			dataObject = abstractDataObject;
		}

		//Get CEXT ChannelData
		List<TizenChannelMapEntity> ICExternal.GetChannelData ()
		{	
			try {				
				List<TizenChannelMapEntity> source = new List<TizenChannelMapEntity> ();
				source = dataObject.GetCableExternal ();
				List<TizenChannelMapEntity> chList = new List<TizenChannelMapEntity> ();
				// GetSourceValue rewrites Source on the very entities the data object returned, so
				// they hold names from here on.
				chList = this.GetSourceValue (source);
				return chList;
			} catch {
				throw new TizenException ("ATSC CableExternal get data from database error.");
			}
		}
		//List CEXT Frequency
		List<Freq> ICExternal.Frequency (string localSet)
		{
			List<Freq> frequencyCollection = null;
			try {
				frequencyCollection = new List<Freq> ();

			} catch {
				throw new TizenException ("ATSC CableExternal Frequency error.");
			}

			return frequencyCollection;

		}
		//Save CEXT ChannelMapEntity
		void ICExternal.SaveChannel (List<TizenChannelMapEntity> channelMapCollection)
		{
			try {				
				List<TizenChannelMapEntity> source = new List<TizenChannelMapEntity> ();
				// Source is rewritten on the caller's own entities, so after this call they hold
				// codes, not names.
				source = this.GetSourceString (channelMapCollection);
				dataObject.SaveCableExternal (source);
			} catch {
				throw new TizenException ("ATSC CableExternal save in database error.");
			}
		}

		//Xml 定义的Source和Api 定义的source值是不一样的，
		//所以传入的ChannelList得转换发送到机芯的SOURCE值 
		private List<TizenChannelMapEntity> GetSourceValue (List<TizenChannelMapEntity> channelMapCollection)
		{
			// This cast runs outside the try below, so a non-TizenATSCExternal entry escapes as
			// InvalidCastException and is wrapped by GetChannelData's catch.
			List<TizenATSCExternal> ListAtscExternalData = channelMapCollection.ConvertAll (new Converter<TizenChannelMapEntity, TizenATSCExternal> (b => (TizenATSCExternal)b));					
			List<TizenChannelMapEntity> TempcollcetionAtscChannelData = new List<TizenChannelMapEntity>();
			
			// An error inside the loop, such as a null entry, is swallowed and the empty list is
			// returned, so the caller sees no channels rather than a failure.
			try {
				if (ListAtscExternalData != null) {
					for (int i = 0; i < ListAtscExternalData.Count(); i++) {
						string sourcename = string.Empty;
						// Codes map to names; for example "13" becomes "HDMI1". Any code not
						// listed, including null, falls to "TV".
						switch (ListAtscExternalData [i].Source) {
						case "0":
							sourcename = "TV";
							break;
						case "1":
							sourcename = "AV1";
							break;
						case "2":
							sourcename = "AV2";
							break;
						case "7":
							sourcename = "COMP";
							break;
						case "10":
							sourcename = "PC";
							break;
						case "13":
							sourcename = "HDMI1";
							break;
						case "14":
							sourcename = "HDMI2";
							break;
						case "15":
							sourcename = "HDMI3";
							break;
						// Unknown value.
						default:
							sourcename = "TV";
							break;
						}
						ListAtscExternalData [i].Source = sourcename;
					}
					TempcollcetionAtscChannelData = ListAtscExternalData.ConvertAll (d => (TizenChannelMapEntity)d);
				}
			} catch {
			}
			return TempcollcetionAtscChannelData;
		}

		//Api 定义的Source和数据库的source值是不一样的，
		//所以传入的ChannelList得转换发送到Databse里SOURCE值 
		private List<TizenChannelMapEntity> GetSourceString (List<TizenChannelMapEntity> channelMapCollection)
		{
			List<TizenATSCExternal> ListAtscExternalData = channelMapCollection.ConvertAll (new Converter<TizenChannelMapEntity, TizenATSCExternal> (b => (TizenATSCExternal)b));
            List<TizenChannelMapEntity> TempcollcetionAtscChannelData = new List<TizenChannelMapEntity>();

			// Unlike GetSourceValue, errors here are rethrown, so SaveChannel reports them as its
			// TizenException rather than saving an empty list.
			try {
				if (ListAtscExternalData != null) {
					for (int i = 0; i < ListAtscExternalData.Count(); i++) {
						string sourcename = string.Empty;
						// The name is upper-cased first, so matching ignores case, and a null
						// Source becomes empty so it reaches the default. Example: "hdmi2/dvi" is
						// stored as "14".
						switch ((ListAtscExternalData [i].Source ?? string.Empty).ToUpper ()) {
						case "TV":
							sourcename = "0";
							break;
						// Several spellings share one code: "AV" and "AV1" both give "1", and
						// plain "HDMI" or a "/DVI" suffix count as the matching HDMI input.
						case "AV":
						case "AV1":
							sourcename = "1";
							break;
						case "AV2":
							sourcename = "2";
							break;
						case "COMP":
							sourcename = "7";
							break;
						case "PC":
							sourcename = "10";
							break;
						case "HDMI":
						case "HDMI1":
						case "HDMI/DVI":
						case "HDMI1/DVI":
							sourcename = "13";
							break;
						case "HDMI2": 
						case "HDMI2/DVI":
							sourcename = "14";
							break;
						case "HDMI3":
						case "HDMI3/DVI":
							sourcename = "15";
							break;
						// Unknown value.
						default:
							// Unknown names are stored as the TV code, so reading them back
							// through GetSourceValue shows "TV".
							sourcename = "0";
							break;
						}
						ListAtscExternalData [i].Source = sourcename;
					}
					TempcollcetionAtscChannelData = ListAtscExternalData.ConvertAll (d => (TizenChannelMapEntity)d);
				}
			} catch {
				throw;
			}
			return TempcollcetionAtscChannelData;
		}	
	}
}
