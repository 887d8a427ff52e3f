/*
 * Handles ATSC cable analog channels through the AbstractHotelDataObject given to SetDataObject,
 * and translates the power-on channel between its PTC and its display number. Before saving,
 * SaveChannel fills each channel's Frequency from the Cable section of an XML table keyed by PTC.
 * The power-on methods read the cable analog list of the given ChannelMap and swallow errors,
 * returning a default value instead.
 */
using System;
using System.Collections.Generic;
using HotelBackend.Tizen.Entity;
using HotelBackend.Tizen2018.BLL.DataObject;
using System.Data;
using System.Data.SqlClient;
using System.Xml.Linq;
using System.Linq;

namespace HotelBackend.Tizen2018.BLL
{
	public class ATSCCatv : ICATV
	{
		private AbstractHotelDataObject dataObject;

		// Set AbstractHotelDataObject
		public void SetDataObject (AbstractHotelDataObject abstractDataObject)
		{
			dataObject = abstractDataObject;
		}

		//Get CATV ChannelData
		public List<TizenChannelMapEntity> GetChannelData ()
		{
			try {
				return dataObject.GetCATV();
			} catch {
				throw new TizenException ("ATSC CATV get data from database error.");
			}
		}
		//Get CATV Frequency
		public List<Freq> Frequency (string localSet)
		{
			List<Freq> frequencyCollection = null;
			try {
				frequencyCollection = new List<Freq> ();
			} catch {
				throw new TizenException ("ATSC CATV Frequency error.");
			}

			return frequencyCollection;
		}
		//Save CATV ChannelMapEntity
		public void SaveChannel (List<TizenChannelMapEntity> channelMapCollection)
		{
			try {			
				List<TizenChannelMapEntity> TempcollcetionAtscChannelData = new List<TizenChannelMapEntity>();
				// Every entry must be a TizenATSCAnalog; a failed cast reaches the catch and
				// becomes the TizenException.
				List<TizenATSCAnalog> ListAtscAnalog = channelMapCollection.ConvertAll (new Converter<TizenChannelMapEntity, TizenATSCAnalog> (b => (TizenATSCAnalog)b));
				// The table is loaded from disk on each save; a missing or malformed file also
				// ends as the TizenException.
				XDocument data = XDocument.Load (TizenGlobalMember.ApplicationAssemblyPath + @"\Frequencies\ATSCPTCFrequency.xml");
				if (data != null) {
					IEnumerable<XElement> val = from f in data.Descendants ("Frequencies").Descendants ("Cable").Descendants ("Freq") select f;
					if (ListAtscAnalog != null) {
						foreach (var t in ListAtscAnalog) {
							// Channels without a PTC are left untouched but are still saved.
							if (t != null && t.PTC.HasValue) {

								var PTC = Convert.ToInt64 (t.PTC);
								// With no matching PTC attribute the channel keeps its current
								// Frequency; with several, the first in document order wins.
								// Example: PTC 40 and an element with PTC="40" sets Frequency to
								// that element's integer text.
								if (val.Any (d => d.Attribute ("PTC") != null && Convert.ToInt32 (d.Attribute ("PTC").Value) == PTC == true)) {
									var Freq = (from d in val
												where d.Attribute ("PTC") != null && Convert.ToInt32 (d.Attribute ("PTC").Value) == PTC == true
												select d).FirstOrDefault ();
									if (Freq != null)
										t.Frequency = Convert.ToInt32 (Freq.Value);
								}
							}
						}
						// The cast back keeps the same objects, so the data object receives the
						// entries with their frequencies filled in.
						TempcollcetionAtscChannelData = ListAtscAnalog.ConvertAll (d => (TizenChannelMapEntity)d);
						dataObject.SaveCATV (TempcollcetionAtscChannelData);
					}
				}
			} catch {				
				throw new TizenException ("ATSC CATV save in database error.");
			}
		}
		/// <summary>
		/// Returns the display number of the first cable analog channel whose PTC equals value, or
		/// an empty string when none matches, the match has no display number, or any step of the
		/// ChannelMap path is null.
		/// </summary>
		public String LoadPowerOnChannel (ChannelMap channelMap, int value)
		{
			List<TizenATSCAnalog> analogChannels = null;
			bool isValid = true;
			string returnValue = string.Empty;
			try {
				isValid = true;
				analogChannels = channelMap.atsc.atscCable.AtscCableAnalog.AnalogChannel;
				returnValue = string.Empty;
				if (analogChannels != null && analogChannels.Count > 0) {
					//PTC need exist DisplayNumber
					if (analogChannels.Any (d => d.PTC.HasValue && d.PTC == value)) {
						// A channel with no PTC compares unequal to value, so this finds the same
						// channel the Any check above matched.
						TizenATSCAnalog analogChannel = analogChannels.Where (d => d.PTC == value).FirstOrDefault ();
						if (analogChannel != null && analogChannel.DisplayNumber.HasValue) {
							returnValue = analogChannel.DisplayNumber.ToString ();
						}
					}
				}
			} catch {
				returnValue = string.Empty;
			}

			return returnValue;
		}


		/// <summary>
		/// Returns "PTC,minor" for the first cable analog channel whose display number equals
		/// value. "0,0" comes back when value is null, empty or not a number, nothing matches, or
		/// the match lacks a PTC or minor number. Example: display number 3 with PTC 40 and minor 1
		/// gives "40,1".
		/// </summary>
		public String SavePowerOnChannel (ChannelMap channelMap, string value)
		{
			int iPTC = 0;
			string iMinorNumber = "0";
			List<TizenATSCAnalog> analogChannels = null;
			try {
				if (value != null && value != string.Empty) {
					analogChannels = channelMap.atsc.atscCable.AtscCableAnalog.AnalogChannel;
					if (analogChannels != null && analogChannels.Count () > 0) {
						if (analogChannels.Any (d => d.DisplayNumber.HasValue && d.DisplayNumber == Convert.ToInt64 (value))) {
							TizenATSCAnalog analogChannel = analogChannels.Where (d => d.DisplayNumber.HasValue && d.DisplayNumber == Convert.ToInt64 (value)).FirstOrDefault ();
							if (analogChannel != null && analogChannel.PTC.HasValue  && analogChannel.MinorNumber.HasValue) {
								iPTC = (int)(analogChannel.PTC.Value);
								iMinorNumber = analogChannel.MinorNumber.ToString ();
							}
						}
					}
				}
			} catch {
			}

			string returnValue = iPTC.ToString () + "," + iMinorNumber;
			return returnValue;
		}

	}
}
