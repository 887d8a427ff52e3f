/*
 * Reads an ATSC hotel channel database into a ChannelMap. CreateFactory opens a
 * HotelATSCDataObject on the given path and gets seven channel handlers from a ChannelFactory
 * built for ATSC and the model's region: air analog, air digital, cable analog, cable digital,
 * IPTV and two external ones. It gives all of them that one data object. FillCollection must run
 * after CreateFactory: it asks each handler for its rows, casts them to the ATSC entity types and
 * hangs the lists in the atsc branch of a new ChannelMap. Failures surface as TizenException
 * carrying a FailureReason name as its message.
 */
using System;
using System.Collections.Generic;
using HotelBackend.Tizen.BLL.DataObject;
using HotelBackend.Tizen.Entity;

namespace HotelBackend.Tizen.BLL
{
    /// <summary>
    /// Keeps the handlers in fields between the two calls; calling CreateFactory again replaces
    /// every field, so FillCollection reads whatever path was set last.
    /// </summary>
    public class LoadATSCChannelFiles : ILoadChannel
    {
        /// <summary>
        /// Null until CreateFactory succeeds; FillCollection on a fresh instance hits a
        /// NullReferenceException, which it reports as InvalidChannelMap.
        /// </summary>
        private IATV Atv = null;
        private IDTV Dtv = null;
        private ICATV Catv = null;
        private ICDTV Cdtv = null;
        private ISDTV Sdtv = null;
        private IIPTV Iptv = null;
        private IAExternal AnalogExternal = null;
        private ICExternal CableExternal = null;        
        private string InputPath = string.Empty;
      
        public void CreateFactory(TizenModelInformation tizenModelInfo, string inputPath)
        {
            // A TizenException thrown inside passes through unchanged; any other exception is
            // replaced by TizenException(FailedFactoryCreation), without the original attached.
            try
            {
                // The single data object is shared by every handler below, so they all read the
                // same database opened from inputPath.
                AbstractDataObject dataObject = new HotelATSCDataObject(inputPath);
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
                InputPath = inputPath;
            }
            catch (TizenException) 
            { throw; }
            catch (Exception) 
            { throw new TizenException(FailureReason.FailedFactoryCreation.ToString()); }
        }

        /// <summary>
        /// Builds the whole ATSC tree in one pass and returns it only if every handler read and
        /// every assignment succeeded.
        /// </summary>
        public ChannelMap FillCollection()
        {
            List<TizenATSCAnalog> atvChids = null;
            List<TizenATSCDigital> dtvChids = null;
            List<TizenATSCAnalog> catvChids = null;
            List<TizenATSCDigital> cdtvChids = null;
            List<TizenATSCIPTV> iptvChids = null;
            List<TizenATSCExternal> analogExternalChids = null;
            List<TizenATSCExternal> cableExternalChids = null;
            ChannelMap channelMap = new ChannelMap();
            try
            {
                // List<T> is not covariant, so ConvertAll builds a new typed list; an element of
                // another type throws InvalidCastException and a null from GetChannelData throws
                // NullReferenceException, both reported as InvalidChannelMap.
                atvChids = Atv.GetChannelData().ConvertAll(b => (TizenATSCAnalog)b);
                dtvChids = Dtv.GetChannelData().ConvertAll(b => (TizenATSCDigital)b);
                catvChids = Catv.GetChannelData().ConvertAll(b => (TizenATSCAnalog)b);
                cdtvChids = Cdtv.GetChannelData().ConvertAll(b => (TizenATSCDigital)b);
                iptvChids = Iptv.GetChannelData().ConvertAll(b => (TizenATSCIPTV)b);
                analogExternalChids = AnalogExternal.GetChannelData().ConvertAll(b => (TizenATSCExternal)b);
                cableExternalChids = CableExternal.GetChannelData().ConvertAll(b => (TizenATSCExternal)b);
                // Any error while wiring the tree becomes FaultyChannelMapMarking; the outer
                // TizenException catch then rethrows it as is rather than turning it into
                // InvalidChannelMap.
                try
                {
                    // Only the atsc branch is filled; dvb is set to null.
                    channelMap.dvb = null;
                    var atsc = new ChannelMap.ATSC();
                    channelMap.atsc = atsc;
                    var atscAir = new ChannelMap.ATSC.Air();
                    var atscAirAnalog = new ChannelMap.ATSC.Air.Analog();
                    var atscAirDigital = new ChannelMap.ATSC.Air.Digital();
                    var atscAirExternal = new ChannelMap.ATSC.Air.External();
                    atsc.AtscAir = atscAir;
                    atscAir.AtscAirAnalog = atscAirAnalog;
                    atscAir.AtscAirDigital = atscAirDigital;
                    atscAir.AtscAirExternal = atscAirExternal;
                    // Lists are attached by reference; an empty source gives an empty list here,
                    // not null.
                    atscAirAnalog.AnalogChannel = atvChids;
                    atscAirDigital.DigitalChannel = dtvChids;
                    atscAirExternal.ExternalChannel = analogExternalChids;

                    // Cable mirrors the air layout, fed from the Catv, Cdtv and cable external
                    // handlers.
                    var atscCable = new ChannelMap.ATSC.Cable();
                    var atscCableAnalog = new ChannelMap.ATSC.Cable.CableAnalog();
                    var atscCableDigital = new ChannelMap.ATSC.Cable.CableDigital();
                    var atscCableExternal = new ChannelMap.ATSC.Cable.CableExternal();
                    atsc.atscCable = atscCable;
                    atscCable.AtscCableAnalog = atscCableAnalog;
                    atscCable.AtscCableDigital = atscCableDigital;
                    atscCable.AtscCableExternal = atscCableExternal;
                    atscCableAnalog.AnalogChannel = catvChids;
                    atscCableDigital.DigitalChannel = cdtvChids;
                    atscCableExternal.ExternalChannel = cableExternalChids;

                    // IPTV has a digital sublist only.
                    var atscIPTV = new ChannelMap.ATSC.IPTV();
                    var atscIPTVDigital = new ChannelMap.ATSC.IPTV.IPTVDigital();
                    atsc.atscIPTV = atscIPTV;
                    atscIPTV.AtscIPTVDigital = atscIPTVDigital;
                    atscIPTVDigital.DigitalChannel = iptvChids;
                }
                catch { throw new TizenException(FailureReason.FaultyChannelMapMarking.ToString()); }
            }
            catch (TizenException) 
            {throw;}
            catch (Exception) 
            {throw new TizenException(FailureReason.InvalidChannelMap.ToString()); }
            // Reached only without an exception, so the air, cable and IPTV nodes of the returned
            // map are all set.
            return channelMap;
        }
    }
}
