/*
 * Loads and saves the cable external channel entries through the data object given to
 * SetDataObject, translating each entry's Source field on the way. GetChannelData passes the
 * stored entries through GetSourceValue, which turns numeric source codes into input names.
 * SaveChannel passes entries through GetSourceString, which turns names back into codes before
 * calling SaveCableExternal. Both helpers cast each entry to TizenDVBExternal, so the lists must
 * hold only that type. Frequency returns a new empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using HotelBackend.Tizen.Entity;

namespace HotelBackend.Tizen2018.BLL
{
    /// <summary>
    /// DVB Cable External class
    /// </summary>
    public class DVBCableExternal : ICExternal
    {
        /// <summary>
        /// Hotel Data Object
        /// </summary>
        private AbstractHotelDataObject dataObject;

        /// <summary>
        /// Set Hotel Data Object
        /// </summary>
        /// <param name="abstractDataObject"></param>
        public void SetDataObject(AbstractHotelDataObject abstractDataObject)
        {
            this.dataObject = abstractDataObject;
        }

        /// <summary>
        /// Get DVB Channel Data
        /// </summary>
        /// <returns>TV Channel Map Collection</returns>
        public List<TizenChannelMapEntity> GetChannelData()
        {
            try
            {
                List<TizenChannelMapEntity> Collection = new List<TizenChannelMapEntity>();
                // A null data object, a load failure or an entry that is not a TizenDVBExternal
                // all reach this catch and surface as a TizenException.
                Collection = this.dataObject.GetCableExternal();
                List<TizenChannelMapEntity> channelMapCollection = new List<TizenChannelMapEntity>();
                channelMapCollection = this.GetSourceValue(Collection);
                return channelMapCollection;
            }
            catch (Exception)
            {
                throw new TizenException("ATSC CableExternal get data from database error.");
            }
        }

        /// <summary>
        /// This function just return an empty list. Because the system return null values that'll effect to throw an exception.
        /// </summary>
        /// <param name="localSet">location</param>
        /// <returns>Freq collection</returns>
        public List<Freq> Frequency(string localSet)
        {
            List<Freq> Collection = null;

            try
            {
                // A new empty list is returned rather than null, so callers can enumerate the
                // result without checking for null.
                Collection = new List<Freq>();

            }
            catch (Exception)
            {
                throw new TizenException("DVB CableExternal Frequency error.");
            }

            return Collection;
        }

        /// <summary>
        /// Save DVB Channel Data
        /// </summary>
        /// <param name="channelMapCollection"></param>
        public void SaveChannel(List<TizenChannelMapEntity> channelMapCollection)
        {
            try
            {
                List<TizenChannelMapEntity> channelMapCollectionResult = new List<TizenChannelMapEntity>();
                // Names are turned back into codes before saving, and every switch branch yields
                // digits, so each saved entry carries a numeric Source string. Unknown names and a
                // null Source are stored as "0".
                channelMapCollectionResult = this.GetSourceString(channelMapCollection);
                this.dataObject.SaveCableExternal(channelMapCollectionResult);

            }
            catch (Exception)
            {
                throw new TizenException("ATSC CableExternal save in database error.");
            }
        }

        /// <summary>
        /// Get Source Value
        /// </summary>
        /// <param name="channelMapCollection">channelMapCollection</param>
        /// <returns>TV Channel Map Collection</returns>
        private List<TizenChannelMapEntity> GetSourceValue(List<TizenChannelMapEntity> channelMapCollection)
        {
            List<TizenDVBExternal> dvbExternal = new List<TizenDVBExternal>();
            // The cast sits before the try block. An entry of another type therefore throws
            // InvalidCastException out to GetChannelData, where it is wrapped as a TizenException.
            dvbExternal = channelMapCollection.ConvertAll<TizenDVBExternal>(b => (TizenDVBExternal)b);
            List<TizenChannelMapEntity> channelMapCollectionResult = new List<TizenChannelMapEntity>();

            try
            {
                if (dvbExternal != null)
                {
                    // Entries are handled in list order, and the result keeps the same order and
                    // count.
                    for (int i = 0; i < dvbExternal.Count(); i++)
                    {
                        string strSource = string.Empty;
                        // Each stored code maps to the name that GetSourceString maps back, so a
                        // known code survives a load-and-save round trip; for example "13" becomes
                        // "HDMI1" and then "13" again. Any other code, including null, loads as
                        // "TV" and would be saved back as "0".
                        switch (dvbExternal[i].Source)
                        {
                            case "0":
                                strSource = "TV";
                                break;
                            case "1":
                                strSource = "AV";
                                break;
                            case "2":
                                strSource = "AV2";
                                break;
                            case "7":
                                strSource = "COMP";
                                break;
                            case "10":
                                strSource = "PC";
                                break;
                            case "13":
                                strSource = "HDMI1";
                                break;
                            case "14":
                                strSource = "HDMI2";
                                break;
                            case "15":
                                strSource = "HDMI3";
                                break;
                            default:
                                strSource = "TV";
                                break;
                        }

                        // Source is overwritten on the cast entry itself before the list is
                        // converted back to the base type.
                        dvbExternal[i].Source = strSource;
                    }

                    channelMapCollectionResult = dvbExternal.ConvertAll<TizenChannelMapEntity>(d => d);
                }
            }
            catch (Exception)
            {
            }

            return channelMapCollectionResult;
        }

        /// <summary>
        /// Get Source String
        /// </summary>
        /// <param name="channelMapCollection">TV Channel Map Collection</param>
        /// <returns>channelMapCollectionResult</returns>
        private List<TizenChannelMapEntity> GetSourceString(List<TizenChannelMapEntity> channelMapCollection)
        {
            List<TizenDVBExternal> dvbExternal = channelMapCollection.ConvertAll<TizenDVBExternal>(b => (TizenDVBExternal)b);
            List<TizenChannelMapEntity> channelMapCollectionResult = new List<TizenChannelMapEntity>();

            try
            {
                if (dvbExternal != null)
                {
                    for (int i = 0; i < dvbExternal.Count(); i++)
                    {
                        string strSource = string.Empty;
                        // A null Source is treated as empty and falls to the default code "0".
                        // ToUpper makes the match ignore case, so "hdmi2" is read as "HDMI2".
                        switch ((dvbExternal[i].Source ?? string.Empty).ToUpper())
                        {
                            case "TV":
                                strSource = "0";
                                break;
                            case "AV":
                            // Several spellings share one code, so the mapping is many-to-one. AV
                            // and AV1 both give "1", and each /DVI form gives the same code as its
                            // plain HDMI name. When loaded again, GetSourceValue returns the short
                            // name; for example "HDMI1/DVI" saves as "13" and later loads as
                            // "HDMI1".
                            case "AV1":
                                strSource = "1";
                                break;
                            case "AV2":
                                strSource = "2";
                                break;
                            case "COMP":
                                strSource = "7";
                                break;
                            case "PC":
                                strSource = "10";
                                break;
                            case "HDMI":
                            case "HDMI1":
                            case "HDMI/DVI":
                            case "HDMI1/DVI":
                                strSource = "13";
                                break;
                            case "HDMI2":
                            case "HDMI2/DVI":
                                strSource = "14";
                                break;
                            case "HDMI3":
                            case "HDMI3/DVI":
                                strSource = "15";
                                break;
                            default:
                                strSource = "0";
                                break;
                        }

                        dvbExternal[i].Source = strSource;
                    }

                    channelMapCollectionResult = dvbExternal.ConvertAll<TizenChannelMapEntity>(d => d);
                }
            }
            catch (Exception)
            {
            }

            return channelMapCollectionResult;
        }
    }
}
