/*
 * Writes the atsc branch of a ChannelMap into an ATSC hotel database. CreateFactory opens a
 * HotelATSCDataObject on the output path and wires the same handlers as the loader to it.
 * SaveToTable then hands each sublist to its handler's SaveChannel. Afterwards it always updates
 * the cache id and closes the connection, even on failure. CreateFactory must succeed before
 * SaveToTable.
 */
using System;
using HotelBackend.Tizen.BLL.DataObject;
using HotelBackend.Tizen.Entity;

namespace HotelBackend.Tizen.BLL
{
    public class SaveATSCChannelFiles : ISaveChannel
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
        /// <summary>
        /// Kept in a field because SaveToTable's finally block needs it after the handlers are
        /// done.
        /// </summary>
        private AbstractDataObject dataObject = null;
        public void CreateFactory(TizenModelInformation tizenModelInfo, string path)
        {
            try
            {
                dataObject = new HotelATSCDataObject(path);
                var objFactory = new ChannelFactory(new ATSCChannels(), tizenModelInfo.ModelRegion);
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
                OutputPath = path;
            }
            catch (TizenException) 
            { throw; }
            catch (Exception) 
            { throw new TizenException(FailureReason.FailedSaveFactoryCreation.ToString()); }
        }
        
        /// <summary>
        /// Air and cable nodes and their lists must be non-null, or the NullReferenceException is
        /// reported as FailedToSaveChannel; the IPTV node may be null.
        /// </summary>
        public void SaveToTable(ChannelMap channelMap)
        {
            try
            {
                // Each list is copied into a List<TizenChannelMapEntity>, since List<T> is not
                // covariant; handlers are written in this order, so a failure leaves earlier ones
                // saved.
                Atv.SaveChannel(channelMap.atsc.AtscAir.AtscAirAnalog.AnalogChannel.ConvertAll(b => (TizenChannelMapEntity)b));
                Dtv.SaveChannel(channelMap.atsc.AtscAir.AtscAirDigital.DigitalChannel.ConvertAll(b => (TizenChannelMapEntity)b));
                AnalogExternal.SaveChannel(channelMap.atsc.AtscAir.AtscAirExternal.ExternalChannel.ConvertAll(b => (TizenChannelMapEntity)b));
                Catv.SaveChannel(channelMap.atsc.atscCable.AtscCableAnalog.AnalogChannel.ConvertAll(b => (TizenChannelMapEntity)b));
                Cdtv.SaveChannel(channelMap.atsc.atscCable.AtscCableDigital.DigitalChannel.ConvertAll(b => (TizenChannelMapEntity)b));
                CableExternal.SaveChannel(channelMap.atsc.atscCable.AtscCableExternal.ExternalChannel.ConvertAll(b => (TizenChannelMapEntity)b));
                // A null IPTV node skips this step.
                if(channelMap.atsc.atscIPTV!=null)Iptv.SaveChannel(channelMap.atsc.atscIPTV.AtscIPTVDigital.DigitalChannel.ConvertAll(b => (TizenChannelMapEntity)b));
            }
            catch (TizenException) { throw; }
            catch (Exception) { throw new TizenException(FailureReason.FailedToSaveChannel.ToString()); }
            finally
            {
                // Runs on success and failure alike, so the cache id update and close follow even
                // a partial save; the object cannot be reused afterwards without a new
                // CreateFactory.
                dataObject.UpdateWithUniqueChacheId();
                dataObject.CloseConnection();
            }
        }
    }
}
