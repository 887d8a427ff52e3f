/*
 * Reads a DVB hotel channel database into a ChannelMap. CreateFactory opens a HotelDVBDataObject
 * on the input path, gets the air, cable, IPTV and external channel handlers from a ChannelFactory
 * built for DVB and the model's region, and gives each the same data object. For satellite models
 * it also gets a satellite handler, which receives that data object plus a second
 * SatelliteDVBDataObject opened on a database in the same folder. FillCollection must run
 * afterwards: it reads every handler, casts rows to the DVB entity types and fills the dvb branch
 * of a new ChannelMap. Failures surface as TizenException carrying a FailureReason name.
 */
using System;
using System.Collections.Generic;
using HotelBackend.Tizen.BLL.DataObject;
using HotelBackend.Tizen.Entity;

namespace HotelBackend.Tizen.BLL
{
    /// <summary>
    /// The fields carry state from CreateFactory to FillCollection; Sdtv stays null for
    /// non-satellite models, and FillCollection relies on that to skip the satellite read.
    /// </summary>
    public class LoadDVBChannelFiles : ILoadChannel
    {
        private IATV Atv = null;
        private IDTV Dtv = null;
        private ICATV Catv = null;
        private ICDTV Cdtv = null;
        private ISDTV Sdtv = null;
        private IIPTV Iptv = null;
        private IAExternal AnalogExternal = null;
        private ICExternal CableExternal = null;       
        private string InputPath = string.Empty;
        
        /// <summary>
        /// A TizenException passes through unchanged; anything else becomes
        /// FailedDVBFactoryCreation.
        /// </summary>
        public void CreateFactory(TizenModelInformation tizenModelInfo, string inputPath)
        {
            try
            {
                // Keeps everything before the last BackSlash and appends SatelliteDatabase, e.g.
                // "C:\data\hotel.db" gives "C:\data" plus that constant; this runs for every
                // model, so a path with no BackSlash makes Substring(0, -1) throw and creation
                // fail even without satellite.
                string tempPath = inputPath.Substring(0, inputPath.LastIndexOf(TizenConstant.BackSlash)) + TizenConstant.SatelliteDatabase;
                AbstractDataObject dataObject = new HotelDVBDataObject(inputPath);
                AbstractSatelliteDataObject satDataObject = null;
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
                // Only satellite models get Sdtv; it reads through the shared data object and the
                // separate satellite database.
                if (tizenModelInfo.IsSatellite)
                {
                    Sdtv = objFactory.GetSDTV();
                    Sdtv.SetDataObject(dataObject);
                    satDataObject = new SatelliteDVBDataObject(tempPath);
                    Sdtv.SetSatelliteDataObject(satDataObject);
                }
                InputPath = inputPath;
            }
            catch (TizenException) 
            { throw; }
            catch (Exception) 
            { throw new TizenException(FailureReason.FailedDVBFactoryCreation.ToString()); }
        }

        /// <summary>
        /// Returns the dvb tree; must follow a successful CreateFactory, otherwise the null
        /// handlers fail as InvalidDVBChannelMap.
        /// </summary>
        public ChannelMap FillCollection()
        {
            List<TizenDVBAnalog> atvChids = null;
            List<TizenDVBDigital> dtvChids = null;
            List<TizenDVBAnalog> catvChids = null;
            List<TizenDVBDigital> cdtvChids = null;
            List<TizenDVBSatellite> sdtvChids = null;
            List<TizenDVBIPTV> iptvChids = null;
            List<TizenDVBExternal> analogExternalChids = null;
            List<TizenDVBExternal> cableExternalChids = null;
            ChannelMap channelMap = new ChannelMap();
            try
            {
                // ConvertAll casts each row to the DVB type; a wrong type or a null list becomes
                // InvalidDVBChannelMap via the outer catch.
                atvChids = Atv.GetChannelData().ConvertAll(b => (TizenDVBAnalog)b);
                dtvChids = Dtv.GetChannelData().ConvertAll(b => (TizenDVBDigital)b);
                catvChids = Catv.GetChannelData().ConvertAll(b => (TizenDVBAnalog)b);
                cdtvChids = Cdtv.GetChannelData().ConvertAll(b => (TizenDVBDigital)b);
                iptvChids = Iptv.GetChannelData().ConvertAll(b => (TizenDVBIPTV)b);
                analogExternalChids = AnalogExternal.GetChannelData().ConvertAll(b => (TizenDVBExternal)b);
                cableExternalChids = CableExternal.GetChannelData().ConvertAll(b => (TizenDVBExternal)b);
                // Without a satellite handler sdtvChids remains null rather than an empty list.
                if (Sdtv != null)
                {
                    sdtvChids = Sdtv.GetChannelData().ConvertAll(b => (TizenDVBSatellite)b);
                }                

                // Errors here become FaultyDVBChannelMapMarking, which the outer TizenException
                // catch rethrows unchanged.
                try
                {
                    channelMap.dvb = null;
                    var dvb = new ChannelMap.DVB();
                    channelMap.dvb = dvb;
                    var dvbAir = new ChannelMap.DVB.DVBAir();
                    var dvbAirAnalog = new ChannelMap.DVB.DVBAir.DVBAnalog();
                    var dvbAirDigital = new ChannelMap.DVB.DVBAir.DVBDigital();
                    var dvbAirExternal = new ChannelMap.DVB.DVBAir.DVBExternal();
                    dvb.dvbAir = dvbAir;
                    dvbAir.DvbAirAnalog = dvbAirAnalog;
                    dvbAir.DvbAirDigital = dvbAirDigital;
                    dvbAir.DvbAirExternal = dvbAirExternal;
                    dvbAirAnalog.AnalogChannel = atvChids;
                    dvbAirDigital.DigitalChannel = dtvChids;
                    dvbAirExternal.ExternalChannel = analogExternalChids;

                    var dvbCable = new ChannelMap.DVB.DVBCable();
                    var dvbCableAnalog = new ChannelMap.DVB.DVBCable.DVBCableAnalog();
                    var dvbCableDigital = new ChannelMap.DVB.DVBCable.DVBCableDigital();
                    var dvbCableExternal = new ChannelMap.DVB.DVBCable.DVBCableExternal();
                    dvb.dvbCable = dvbCable;
                    dvbCable.DvbCableAnalog = dvbCableAnalog;
                    dvbCable.DvbCableDigital = dvbCableDigital;
                    dvbCable.DvbCableExternal = dvbCableExternal;
                    dvbCableAnalog.AnalogChannel = catvChids;
                    dvbCableDigital.DigitalChannel = cdtvChids;
                    dvbCableExternal.ExternalChannel = cableExternalChids;

                    // The satellite node is created for every model; for non-satellite models its
                    // DigitalChannel is null, which callers must allow for.
                    var dvbSatellite = new ChannelMap.DVB.DVBSatellite();
                    var dvbSatelliteDigital = new ChannelMap.DVB.DVBSatellite.DVBSatelliteDigital();
                    dvb.dvbSatellite = dvbSatellite;
                    dvbSatellite.DvbSatelliteDigital = dvbSatelliteDigital;
                    dvbSatelliteDigital.DigitalChannel = sdtvChids;

                    // IPTV has a digital sublist only.
                    var dvbIPTV = new ChannelMap.DVB.DVBIPTV();
                    var dvbIPTVDigital = new ChannelMap.DVB.DVBIPTV.DVBIPTVDigital();
                    dvb.dvbIPTV = dvbIPTV;
                    dvbIPTV.DvbIPTVDigital = dvbIPTVDigital;
                    dvbIPTVDigital.DigitalChannel = iptvChids;
                }
                catch { throw new TizenException(FailureReason.FaultyDVBChannelMapMarking.ToString()); }
            }
            catch (TizenException) 
            {throw;}
            catch (Exception)  
            {throw new TizenException(FailureReason.InvalidDVBChannelMap.ToString()); }
            // Reached only without an exception, so the air, cable, satellite and IPTV nodes are
            // all set.
            return channelMap;
        }
    }
}
