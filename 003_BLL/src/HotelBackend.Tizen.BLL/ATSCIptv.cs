/*
 * Handles ATSC IPTV channel maps: reading and saving go through the data object given to
 * SetDataObject, which must be set first, and any failure there is rethrown as TizenException.
 * Frequency always returns a new empty list. LoadPowerOnChannel and SavePowerOnChannel convert
 * between the packed power-on integer and a channel's single display number, using the IPTV
 * DigitalChannel list of the channel map.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using HotelBackend.Tizen.BLL.DataObject;
using HotelBackend.Tizen.Entity;

namespace HotelBackend.Tizen.BLL
{
   public class ATSCIptv : IIPTV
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
                return this.dataObject.GetIPTV();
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
                this.dataObject.SaveIPTV(channelMapCollection);
            }
            catch
            {
                throw new TizenException("ATSC IPTV save in database error.");
            }
        }
       public string LoadPowerOnChannel(ChannelMap channelMap, int value)
       {
           List<TizenATSCIPTV> list = null;
           string result = string.Empty;
           try
           {
               // Only the high 16 bits (the program number) are used to pick the channel; the low
               // 16 bits are ignored, so value 196641 finds the first channel with program number
               // 3.
               ushort programNumber = (ushort)((value & 4294901760L) >> 16);
               list = channelMap.atsc.atscIPTV.AtscIPTVDigital.DigitalChannel;
               result = string.Empty;
               if (list != null && list.Count<TizenATSCIPTV>() > 0 && list.Any((TizenATSCIPTV d) => d.ProgramNumber == programNumber))
               {
                   TizenATSCIPTV tizenATSCIPTV = list.Where((TizenATSCIPTV d) => d.ProgramNumber == programNumber).FirstOrDefault<TizenATSCIPTV>();
                   if (tizenATSCIPTV != null)
                   {
                       // The result is DisplayNumber1 alone, with no minor part; no match or any
                       // error gives an empty string.
                       result = ((int)tizenATSCIPTV.DisplayNumber1.Value).ToString();
                   }
               }
           }
           catch
           {
               result = string.Empty;
           }
           return result;
       }
       public string SavePowerOnChannel(ChannelMap channelMap, string value)
       {
           int powerOnChannel = 0;
           string minorNumber = "0";
           List<TizenATSCIPTV> list = null;
           try
           {
               list = channelMap.atsc.atscIPTV.AtscIPTVDigital.DigitalChannel;
               // value must be a plain whole number; text such as "7-2" makes Convert.ToInt64
               // throw, and the method then returns "0,0".
               if (list != null && list.Count<TizenATSCIPTV>() > 0 && list.Any((TizenATSCIPTV d) => d.DisplayNumber1 == Convert.ToInt64(value)))
               {
                   TizenATSCIPTV tizenATSCIPTV = list.Where((TizenATSCIPTV d) => d.DisplayNumber1 == Convert.ToInt64(value)).FirstOrDefault<TizenATSCIPTV>();
                   if (tizenATSCIPTV != null)
                   {
                       // A conversion failure on either number is caught below, so the result
                       // stays at the "0,0" default.
                       int programNumber = Convert.ToUInt16(tizenATSCIPTV.ProgramNumber);
                       int ptc = Convert.ToInt16(tizenATSCIPTV.PTC);
                       // Packed as program number in the high 16 bits plus PTC: program number 5
                       // with PTC 0 gives 327680.
                       powerOnChannel = (programNumber << 16) + ptc;
                       minorNumber = tizenATSCIPTV.MinorNumber.ToString();
                   }
                   else
                   {
                       powerOnChannel = 0;
                       minorNumber = "0";
                   }
               }
               else
               {
                   // No list, an empty list or no channel with that display number all give the
                   // result "0,0".
                   powerOnChannel = 0;
                   minorNumber = "0";
               }
           }
           catch
           {
           }
           string result = powerOnChannel.ToString() + "," + minorNumber;
           return result;
       }
     }
}
