/*
 * Converts the Source field of external-input rows between the numeric codes stored in the
 * database and the source names shown to the user. GetChannelData loads rows from the data object
 * set by SetDataObject and turns each code into a name through GetSourceValue. SaveChannel runs
 * GetSourceString to turn names back into codes before handing the rows to the data object. The
 * two mappings are not exact inverses: unknown codes read as "TV", unknown names save as "0", and
 * several name spellings share one code. Frequency always returns an empty list.
 */
#region using directives
using System;
using System.Collections.Generic;
using System.Linq;
using HotelBackend.Tizen.Entity;
using HotelBackend.Tizen.BLL.DataObject;
#endregion

namespace HotelBackend.Tizen.BLL
{
    /// <summary>
    /// Class represents dvb cable external
    /// </summary>
    public class DVBCableExternal : ICExternal
    {
        /// <summary>
        /// Must be set through SetDataObject before GetChannelData or SaveChannel; otherwise both
        /// end in a TizenException.
        /// </summary>
        AbstractDataObject dataObject;
        
        public void SetDataObject(AbstractDataObject abstractDataObject)
        {
            dataObject = abstractDataObject;
        }

        /// <summary>
        /// Method to get tizen channel map data from database
        /// </summary>
        public List<TizenChannelMapEntity> GetChannelData()
        {
            try
            {
                List<TizenChannelMapEntity> objList = new List<TizenChannelMapEntity>();
                objList = dataObject.GetCableExternal();

                List<TizenChannelMapEntity> objList1 = new List<TizenChannelMapEntity>();

                objList1 = GetSourceValue(objList);

                return objList1;
            }
            catch
            {
                throw new TizenException("ATSC CableExternal get data from database error.");
            }
        }

        /// <summary>
        /// Method to get frequency set; external sources have none
        /// </summary>
        /// <param name="localSet">Local set value selected by User on UI</param>
        public List<Freq> Frequency(string localSet)
        {
            List<Freq> objFreqs = null;

            try
            {
                objFreqs = new List<Freq>();
            }
            catch
            {
                throw new TizenException("DVB CableExternal Frequency error.");
            }
            return objFreqs;
        }

        /// <summary>
        /// Method to save tizen channel map data into database
        /// </summary>
        /// <param name="channelMapCollection">List of Tizen Channel Map Entity to save in database</param>
        public void SaveChannel(List<TizenChannelMapEntity> channelMapCollection)
        {
            try
            {
                List<TizenChannelMapEntity> objList = new List<TizenChannelMapEntity>();

                // Names are turned into codes before saving, so the stored rows carry codes such
                // as "13" rather than "HDMI1".
                objList = GetSourceString(channelMapCollection);

                dataObject.SaveCableExternal(objList);
            }
            catch
            {
                throw new TizenException("ATSC CableExternal save in database error.");
            }
        }

        #region Private Methods

        private List<TizenChannelMapEntity> GetSourceValue(List<TizenChannelMapEntity> channelMapCollection)
        {
            List<TizenDVBExternal> objTizenList = new List<TizenDVBExternal>();

            // Every row must really be a TizenDVBExternal. A row of another type throws
            // InvalidCastException here, outside the local try, and GetChannelData turns that into
            // a TizenException.
            objTizenList = channelMapCollection.ConvertAll<TizenDVBExternal>(b => (TizenDVBExternal)b);

            List<TizenChannelMapEntity> objList = new List<TizenChannelMapEntity>();

            try
            {
                string strSourceValue;

                for (int i = 0; i < objTizenList.Count(); i++)
                {
                    strSourceValue = string.Empty;

                    // A null Source falls to the default case, as do codes not listed, so both
                    // read as "TV". For example, "13" becomes "HDMI1" and "5" becomes "TV".
                    switch (objTizenList[i].Source)
                    {
                        case "0":
                            strSourceValue = "TV";
                            break;

                        case "1":
                            strSourceValue = "AV";
                            break;

                        case "2":
                            strSourceValue = "AV2";
                            break;

                        case "7":
                            strSourceValue = "COMP";
                            break;

                        case "10":
                            strSourceValue = "PC";
                            break;

                        case "13":
                            strSourceValue = "HDMI1";
                            break;

                        case "14":
                            strSourceValue = "HDMI2";
                            break;

                        case "15":
                            strSourceValue = "HDMI3";
                            break;

                        default:
                            strSourceValue = "TV";
                            break;
                    }
                    objTizenList[i].Source = strSourceValue;
                }

                objList = objTizenList.ConvertAll<TizenChannelMapEntity>(d => d);
            }
            catch { }
            return objList;
        }

        private List<TizenChannelMapEntity> GetSourceString(List<TizenChannelMapEntity> channelMapCollection)
        {
            // Same cast rule as GetSourceValue: a row of another type throws here, and SaveChannel
            // reports it as a TizenException.
            List<TizenDVBExternal> objTizenList = channelMapCollection.ConvertAll<TizenDVBExternal>(b => (TizenDVBExternal)b);

            List<TizenChannelMapEntity> objList = new List<TizenChannelMapEntity>();
            try
            {
                string strSourceValue;

                for (int i = 0; i < objTizenList.Count(); i++)
                {
                    strSourceValue = string.Empty;

                    // Names are upper-cased first, so "hdmi2/dvi" matches "HDMI2/DVI" and saves as
                    // "14", which reads back as "HDMI2". A null Source is treated as empty and,
                    // like any unknown name, saves as "0", which reads back as "TV".
                    switch ((objTizenList[i].Source ?? string.Empty).ToUpper())
                    {
                        case "TV":
                            strSourceValue = "0";
                            break;

                        case "AV":
                        case "AV1":
                            strSourceValue = "1";
                            break;

                        case "AV2":
                            strSourceValue = "2";
                            break;

                        case "COMP":
                            strSourceValue = "7";
                            break;

                        case "PC":
                            strSourceValue = "10";
                            break;

                        case "HDMI":
                        case "HDMI1":
                        case "HDMI/DVI":
                        case "HDMI1/DVI":
                            strSourceValue = "13";
                            break;

                        case "HDMI2":
                        case "HDMI2/DVI":
                            strSourceValue = "14";
                            break;

                        case "HDMI3":
                        case "HDMI3/DVI":
                            strSourceValue = "15";
                            break;

                        default:
                            strSourceValue = "0";
                            break;
                    }
                    objTizenList[i].Source = strSourceValue;
                }
                objList = objTizenList.ConvertAll<TizenChannelMapEntity>(d => d);
            }
            catch { }
            return objList;
        }

        #endregion
    }
}
