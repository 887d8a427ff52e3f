/*
 * Converts ATSC cable external-input channel records between the numeric source codes the data
 * object stores and input names such as "HDMI1". Reading calls the data object's GetCableExternal,
 * then GetSourceValue turns each code into a name. Saving runs the reverse: GetSourceString turns
 * names back into codes before SaveCableExternal is called. SetDataObject must be called first,
 * because both interface methods use the stored data object. A failure while reading or saving
 * reaches the caller as a TizenException with a fixed message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Script.Serialization;
using HotelBackend.Tizen.BLL.DataObject;
using HotelBackend.Tizen.Entity;
using Newtonsoft.Json;

namespace HotelBackend.Tizen.BLL
{
    public class ATSCCableExternal : ICExternal
    {
        #region Properties
        /// <summary>
        /// Storage backend supplied by SetDataObject; it stays null until then, so GetChannelData
        /// and SaveChannel fail and report a TizenException.
        /// </summary>
        AbstractDataObject dataObject;
        #endregion

        #region Exposed Methods
        public void SetDataObject(AbstractDataObject abstractDataObject)
        {
            dataObject = abstractDataObject;
        }
        #endregion

        #region Implementable Methods
        List<TizenChannelMapEntity> ICExternal.GetChannelData()
        {
            try
            {
                var resultValue = new List<TizenChannelMapEntity>();
                // The catch below also reports exceptions from GetSourceValue's cast, which runs
                // outside its try, so a null list or an element that is not a TizenATSCExternal
                // surfaces as this TizenException.
                resultValue = dataObject.GetCableExternal();

                var mappingValue = new List<TizenChannelMapEntity>();
                mappingValue = GetSourceValue(resultValue);
                return mappingValue;
            }
            catch
            {
                throw new TizenException("ATSC CableExternal get data from database error.");
            }
        }

        /// <summary>
        /// Returns a new empty list whatever localSet holds.
        /// </summary>
        List<Freq> ICExternal.Frequency(string localSet)
        {
            List<Freq> list = null;
            try
            {
                list = new List<Freq>();
            }
            catch
            {
                throw new TizenException("ATSC CableExternal Frequency error.");
            }
            return list;
        }

        void ICExternal.SaveChannel(List<TizenChannelMapEntity> channelMapCollection)
        {
            try
            {
                var resultValue = new List<TizenChannelMapEntity>();
                // Names must be turned back into codes before saving, because GetSourceValue
                // replaced the codes with names when the data was read.
                resultValue = GetSourceString(channelMapCollection);
                dataObject.SaveCableExternal(resultValue);
            }
            catch
            {
                throw new TizenException("ATSC CableExternal save in database error.");
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Maps each record's numeric Source code to an input name, for example "10" becomes "PC"
        /// and "13" becomes "HDMI1". The cast to TizenATSCExternal sits outside the try, so a null
        /// list or a wrong element type throws to the caller.
        /// </summary>
        List<TizenChannelMapEntity> GetSourceValue(List<TizenChannelMapEntity> channelMapCollection)
        {
            // List<TizenATSCExternal>
            var resultValue = channelMapCollection.ConvertAll(b => (TizenATSCExternal)b);
            // List<TizenChannelMapEntity>
            var mappingValue = new List<TizenChannelMapEntity>();
            try
            {
                for (int j = 0; j < resultValue.Count(); j++)
                {
                    string inputSource = string.Empty;
                    switch (resultValue[j].Source)
                    {
                        case "0": // TV
                            inputSource = "TV";
                            break;
                        case "1": // AV
                            inputSource = "AV1";
                            break;
                        case "2": // AV2
                            inputSource = "AV2";
                            break;
                        case "7": // COMP
                            inputSource = "COMP";
                            break;
                        case "10": // RGB
                            inputSource = "PC";
                            break;
                        case "13": // HDMI1
                            inputSource = "HDMI1";
                            break;
                        case "14": // HDMI2
                            inputSource = "HDMI2";
                            break;
                        case "15": // HDMI3
                            inputSource = "HDMI3";
                            break;
                        // Unlisted codes, and a null Source, become "TV", so a read followed by a
                        // save stores them as "0".
                        default:
                            inputSource = "TV";
                            break;
                    }
                    resultValue[j].Source = inputSource;
                }
                mappingValue = resultValue.ConvertAll(d => (TizenChannelMapEntity)d);
            }
            catch
            {
                // Not to do.
            }
            // If the loop or the final cast throws, the exception is swallowed and the list
            // created before the try is returned empty, so the caller sees no channels rather than
            // an error.
            return mappingValue;
        }

        /// <summary>
        /// Inverse of GetSourceValue: upper-cases each Source name and maps it to a numeric code,
        /// accepting aliases such as "AV", "HDMI" and the "/DVI" forms. For example "hdmi2/dvi"
        /// becomes "HDMI2/DVI" and then "14".
        /// </summary>
        List<TizenChannelMapEntity> GetSourceString(List<TizenChannelMapEntity> channelMapCollection)
        {
            // List<TizenATSCExternal>
            var resultValue = channelMapCollection.ConvertAll(b => (TizenATSCExternal)b);
            // List<TizenChannelMapEntity>
            var mappingValue = new List<TizenChannelMapEntity>();
            try
            {
                for (int j = 0; j < resultValue.Count(); j++)
                {
                    string inputSource = string.Empty;
                    // A null Source is treated as empty, so it reaches the default case and is
                    // stored as "0".
                    switch ((resultValue[j].Source ?? string.Empty).ToUpper())
                    {
                        case "TV":
                            inputSource = "0"; // TV
                            break;
                        case "AV":
                        case "AV1":
                            inputSource = "1"; // AV
                            break;
                        case "AV2":
                            inputSource = "2"; // AV2
                            break;
                        case "COMP":
                            inputSource = "7"; // COMP
                            break;
                        case "PC":
                            inputSource = "10"; // RGB
                            break;
                        case "HDMI":
                        case "HDMI1":
                        case "HDMI/DVI":
                        case "HDMI1/DVI":
                            inputSource = "13"; // HDMI1
                            break;
                        case "HDMI2":
                        case "HDMI2/DVI":
                            inputSource = "14"; // HDMI2
                            break;
                        case "HDMI3":
                        case "HDMI3/DVI":
                            inputSource = "15"; // HDMI3
                            break;
                        default:
                            inputSource = "0";
                            break;
                    }
                    resultValue[j].Source = inputSource;
                }
                mappingValue = resultValue.ConvertAll(d => (TizenChannelMapEntity)d);
            }
            catch
            {
                // Not to do.
            }
            // As in GetSourceValue, an exception after the cast leaves this list empty, so
            // SaveCableExternal is then given no channels.
            return mappingValue;
        }
        #endregion
    }
}
