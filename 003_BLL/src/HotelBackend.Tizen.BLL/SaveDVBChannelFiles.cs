/*
 * Writes the dvb branch of a ChannelMap into a DVB hotel database, plus a separate satellite
 * database for satellite models. CreateFactory opens both data objects and wires the handlers,
 * giving the satellite handler the main and satellite data objects. SaveToTable saves each sublist
 * in turn, handles satellite and IPTV only when present, and always ends with the cache id update
 * and connection close on the main data object. CreateFactory must succeed before SaveToTable.
 */
using System;
using HotelBackend.Tizen.BLL.DataObject;
using HotelBackend.Tizen.Entity;

namespace HotelBackend.Tizen.BLL
{
    public class SaveDVBChannelFiles : ISaveChannel
    {
        private IATV Atv = null;
        private IDTV Dtv = null;
        private ICATV Catv = null;
        private ICDTV Cdtv = null;
        private ISDTV Sdtv = null;
        private IIPTV Iptv = null;
        private IAExternal AnalogExternal = null;
        private ICExternal CableExternal = null;        
        private string OutputPath = string.Empty;
        private AbstractDataObject dataObject = null;
        /// <summary>
        /// Set only for satellite models; it is closed inside SaveToTable's satellite branch, not
        /// in its finally block.
        /// </summary>
        private AbstractSatelliteDataObject satelliteObject = null;
        public void CreateFactory(TizenModelInformation tizenModelInfo, string path)
        {
            try
            {
                // Folder of path, up to its last BackSlash, plus SatelliteDatabase; computed for
                // every model, so a path without a BackSlash fails creation.
                string tempPath = path.Substring(0, path.LastIndexOf(TizenConstant.BackSlash)) + TizenConstant.SatelliteDatabase;
                dataObject = new HotelDVBDataObject(path);
                var objFactory = new ChannelFactory(new DVBChannels(), tizenModelInfo.ModelRegion);
                Atv = objFactory.GetATV();
                Dtv = objFactory.GetDTV();
                Catv = objFactory.GetCATV();
                Cdtv = objFactory.GetCDTV();
                Iptv = objFactory.GetIPTV();
                AnalogExternal = objFactory.GetAnalogExt();
                CableExternal = objFactory.GetCableExt();
                Atv.SetDataObject(dataObject);
                Dtv.SetDataObject(dataObject);
                Catv.SetDataObject(dataObject);
                Cdtv.SetDataObject(dataObject);
                Iptv.SetDataObject(dataObject);
                AnalogExternal.SetDataObject(dataObject);
                CableExternal.SetDataObject(dataObject);
                if (tizenModelInfo.IsSatellite)
                {
                    Sdtv = objFactory.GetSDTV();
                    Sdtv.SetDataObject(dataObject);
                    satelliteObject = new SatelliteDVBDataObject(tempPath);
                    Sdtv.SetSatelliteDataObject(satelliteObject);
                }
                OutputPath = path;
            }
            catch (TizenException) 
            { throw; }
            catch (Exception) 
            { throw new TizenException(FailureReason.FailedDVBSaveFactoryCreation.ToString()); }
        }
        
        /// <summary>
        /// Air and cable nodes must be present; other failures are reported as
        /// FailedToSaveDVBChannel.
        /// </summary>
        public void SaveToTable(ChannelMap channelMap)
        {
            try
            {
                // ConvertAll copies each list into the base entity type List<T> needs; handlers
                // run in order, so an exception leaves earlier lists saved.
                Atv.SaveChannel(channelMap.dvb.dvbAir.DvbAirAnalog.AnalogChannel.ConvertAll(b => (TizenChannelMapEntity)b));
                Dtv.SaveChannel(channelMap.dvb.dvbAir.DvbAirDigital.DigitalChannel.ConvertAll(b => (TizenChannelMapEntity)b));
                AnalogExternal.SaveChannel(channelMap.dvb.dvbAir.DvbAirExternal.ExternalChannel.ConvertAll(b => (TizenChannelMapEntity)b));
                Catv.SaveChannel(channelMap.dvb.dvbCable.DvbCableAnalog.AnalogChannel.ConvertAll(b => (TizenChannelMapEntity)b));
                Cdtv.SaveChannel(channelMap.dvb.dvbCable.DvbCableDigital.DigitalChannel.ConvertAll(b => (TizenChannelMapEntity)b));
                CableExternal.SaveChannel(channelMap.dvb.dvbCable.DvbCableExternal.ExternalChannel.ConvertAll(b => (TizenChannelMapEntity)b));
                // Both a satellite node and a satellite handler are needed; a map from a
                // non-satellite load carries a null satellite list, which would throw here for a
                // satellite model.
                if ((channelMap.dvb.dvbSatellite != null)&&(Sdtv!=null))
                {
                    // The same satellite list is written twice: first through SaveSatChannel, then
                    // through SaveChannel.
                    Sdtv.SaveSatChannel(channelMap.dvb.dvbSatellite.DvbSatelliteDigital.DigitalChannel.ConvertAll(b => (TizenChannelMapEntity)b));
                    // The satellite connection is closed after SaveSatChannel and before the
                    // second write.
                    satelliteObject.CloseConnection();
                    Sdtv.SaveChannel(channelMap.dvb.dvbSatellite.DvbSatelliteDigital.DigitalChannel.ConvertAll(b => (TizenChannelMapEntity)b));
                }
                // A null IPTV node skips this step.
                if(channelMap.dvb.dvbIPTV!=null)Iptv.SaveChannel(channelMap.dvb.dvbIPTV.DvbIPTVDigital.DigitalChannel.ConvertAll(b => (TizenChannelMapEntity)b));
            }
            catch (TizenException) { throw; }
            catch (Exception) { throw new TizenException(FailureReason.FailedToSaveDVBChannel.ToString()); }
            finally
            {
                // Runs whether or not saving succeeded, so the main connection is always updated
                // and closed.
                dataObject.UpdateWithUniqueChacheId();
                dataObject.CloseConnection();
            }
        }
    }
}
