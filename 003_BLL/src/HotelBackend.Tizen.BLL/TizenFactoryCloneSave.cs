using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using HotelBackend.Tizen.Entity;

namespace HotelBackend.Tizen.BLL
{
    /// <summary>
    /// Writes FactoryClone.dat in the layout TizenFactoryCloneParser reads:
    /// version (25), region (20), series (15), panel (68), item block length (uint16), items (int32 id, int32 value), checksum.
    /// </summary>
    public class TizenFactoryCloneSave
    {
        /// <summary>
        /// Save the hospitality items and the model header into FactoryClone.dat under the clone output path
        /// </summary>
        /// <param name="hospitality">hospitality items to write</param>
        /// <param name="modelInfo">model information for the header</param>
        /// <param name="outPath">clone output path</param>
        public void SaveTizenFactoryService(Hospitality hospitality, TizenModelInformation modelInfo, string outPath)
        {
            try
            {
                string[] files = Directory.GetFiles(outPath, "*", SearchOption.AllDirectories);
                string factoryCloneFile = files.Where(d => d.Contains(TizenConstant.FactoryCloneDat)).FirstOrDefault();
                if (factoryCloneFile == null)
                {
                    string factoryServicePath = outPath + TizenConstant.BackSlash + modelInfo.ModelSoftWareName + TizenConstant.Clone + TizenConstant.TizenFactoryService;
                    Directory.CreateDirectory(factoryServicePath);
                    factoryCloneFile = factoryServicePath + TizenConstant.FactoryClone;
                }

                List<byte> data = new List<byte>();
                data.AddRange(FixedLength(modelInfo.ModelSoftWareName, TizenConstant.VERSION_LEN));
                data.AddRange(FixedLength(string.IsNullOrEmpty(modelInfo.ModelLocalSet) ? modelInfo.ModelRegion : modelInfo.ModelLocalSet, TizenConstant.REGION_LEN));
                data.AddRange(FixedLength(modelInfo.ModelSeries, TizenConstant.MODEL_LEN - 1));
                data.Add(0);
                data.AddRange(FixedLength(modelInfo.ModelPanelSize, TizenConstant.PANEL_LEN));

                List<byte> items = new List<byte>();
                int value;
                foreach (TizenHospitalityMenu item in hospitality.ItemList)
                {
                    if (int.TryParse(item.SelectedValue, out value))
                    {
                        items.AddRange(BitConverter.GetBytes(item.SpecialId));
                        items.AddRange(BitConverter.GetBytes(value));
                    }
                }

                byte[] itemLength = BitConverter.GetBytes((UInt16)items.Count);
                byte checksum = (byte)(itemLength[0] + itemLength[1]);
                for (int index = 0; index < items.Count; index += 8)
                {
                    checksum += TizenGlobalMember.CalculateCRC(items.GetRange(index, 8).ToArray(), 9);
                }

                data.AddRange(itemLength);
                data.AddRange(items);
                data.Add(checksum);
                File.WriteAllBytes(factoryCloneFile, data.ToArray());
            }
            catch (Exception)
            {
                throw new TizenException(((int)ErrorCodes.ER_FACTORY_CLONE_SAVE).ToString());
            }
        }

        /// <summary>
        /// ASCII text cut or padded with NUL to the given length
        /// </summary>
        private static byte[] FixedLength(string text, int length)
        {
            byte[] field = new byte[length];
            byte[] bytes = Encoding.ASCII.GetBytes(text ?? string.Empty);
            Array.Copy(bytes, field, Math.Min(bytes.Length, length));
            return field;
        }
    }
}
