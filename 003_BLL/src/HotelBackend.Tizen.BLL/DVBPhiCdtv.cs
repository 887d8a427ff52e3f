/*
 * Handles DVB cable digital (CDTV) channel maps. Channel lists are read and saved through the data
 * object given to SetDataObject, which must be set first; failures there are rethrown as
 * TizenException. Frequency builds the list of cable frequencies for one region from an XML file.
 * LoadPowerOnChannel and SavePowerOnChannel convert between the packed power-on integer (program
 * number in the high 16 bits, PTC in the low 16) and a channel's major number, using the cable
 * DigitalChannel list of the channel map.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using HotelBackend.Tizen.BLL.DataObject;
using HotelBackend.Tizen.Entity;

namespace HotelBackend.Tizen.BLL
{
   public  class DVBPhiCdtv:ICDTV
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
               return this.dataObject.GetCDTV();
           }
           catch
           {
               throw new TizenException("DVB Phi CDTV get data from database error.");
           }
       }
       public List<Freq> Frequency(string localSet)
       {
           List<Freq> list = new List<Freq>();
           try
           {
               XDocument xDocument = XDocument.Load(TizenGlobalMember.ApplicationAssemblyPath + "\\Frequencies\\Frequencies.xml");
               // Picks the Region elements whose Name attribute equals localSet and collects their
               // CDTV Freq elements; an unknown region gives an empty list.
               IEnumerable<XElement> iEnumerable = (from x in xDocument.Descendants("Region")
                                                   where (x.Attribute("Name") != null) && (x.Attribute("Name").Value == localSet)
                                                   select x).Descendants("CDTV").Descendants("Freq");
               if (iEnumerable != null)
               {
                   foreach (XElement current in iEnumerable)
                   {
                       // A missing PTC attribute becomes 0, and the element text is read as the
                       // frequency with invariant culture, so "474.0" parses the same on every
                       // locale; any text that will not parse turns the whole call into a
                       // TizenException.
                       list.Add(new Freq
                       {
                           PTC = ((current.Attribute("PTC") != null) ? Convert.ToInt32(current.Attribute("PTC").Value, CultureInfo.InvariantCulture) : 0),
                           FreqValue = Convert.ToDouble(current.Value, CultureInfo.InvariantCulture)

                       });
                   }
               }
           }
           catch
           {
               throw new TizenException("DVB Phi CDTV Frequency error.");
           }
           return list;
       }
       public void SaveChannel(List<TizenChannelMapEntity> channelMapCollection)
       {
           try
           {
               this.dataObject.SaveCDTV(channelMapCollection);
           }
           catch
           {
               throw new TizenException("DVB Phi CDTV save in database error.");
           }
       }
       public string LoadPowerOnChannel(ChannelMap channelMap, int value)
       {
           List<TizenDVBDigital> list = null;
           string result = string.Empty;
           try
           {
               // For example value 196641 gives PTC 33 and program number 3; both must match the
               // same channel.
               ushort ptcno = (ushort)((long)value & 65535L);
               ushort programmNumber = (ushort)((value & 4294901760L) >> 16);
               list = channelMap.dvb.dvbCable.DvbCableDigital.DigitalChannel;
               result = string.Empty;
               if (list != null && list.Count > 0 && list.Any((TizenDVBDigital d) => d.ProgramNumber == programmNumber && d.PTC == ptcno))
               {
                   TizenDVBDigital tizenDVBDigital = list.Where((TizenDVBDigital d) => d.ProgramNumber == programmNumber && d.PTC == ptcno).FirstOrDefault<TizenDVBDigital>();
                   if (tizenDVBDigital != null)
                   {
                       int majorNumber = (int)tizenDVBDigital.MajorNumber.Value;
                       int minorNumber = (int)tizenDVBDigital.MinorNumber.Value;
                       // Only the major number is returned; no match or any error gives an empty
                       // string.
                       result = majorNumber.ToString();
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
           List<TizenDVBDigital> list = null;
           string result = string.Empty;
           try
           {
               list = channelMap.dvb.dvbCable.DvbCableDigital.DigitalChannel;
               result = string.Empty;
               // value must be a whole number, which is compared against both MajorNumber and
               // DisplayNumber; the first channel matching either one is used.
               if (list != null && list.Count > 0 && (list.Any((TizenDVBDigital d) => d.MajorNumber == Convert.ToInt64(value) || d.DisplayNumber == Convert.ToInt64(value))))
               {
                   TizenDVBDigital tizenDVBDigital = list.Where((TizenDVBDigital d) => d.MajorNumber == Convert.ToInt64(value) || d.DisplayNumber == Convert.ToInt64(value)).FirstOrDefault<TizenDVBDigital>();
                   if (tizenDVBDigital != null)
                   {
                       long freq = (long)tizenDVBDigital.Frequency;
                       int programmNumber = (int)tizenDVBDigital.ProgramNumber.Value;
                       int ptcno = (int)tizenDVBDigital.PTC.Value;
                       // The result is "packed,minor", for example program number 3, PTC 33 and
                       // minor 1 give "196641,1".
                       result = ((programmNumber << 16) + ptcno).ToString() + "," + tizenDVBDigital.MinorNumber;
                   }
               }
           }
           catch
           {
               // Unlike the ATSC classes, a failed or unmatched lookup returns an empty string
               // rather than "0,0".
               result = string.Empty;
           }
           return result;
       }
    }
}
