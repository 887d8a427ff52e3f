/*
 * Reads a FactoryClone.dat image found anywhere under an input folder and turns its binary
 * contents into model and hospitality-menu objects. UpdateModelInformation reads fixed-length
 * version, region, model and panel fields from the start of the file, folds the region into a
 * group plus a local-set code, then passes the filled object to TizenModelInfoParser.
 * UpdateHospitlaityData reads a 128-byte header, a 16-bit size, 8-byte id/value records and a
 * trailing checksum byte, then calls DecryptPasswordIfExist to overlay a PIN taken from a vconf
 * JSON file. Each public method searches the folder on its own. The two Update methods report a
 * missing file or a parse error as a TizenException whose message is a numeric TizenErrorCodes
 * value, while DecryptPasswordIfExist swallows its own errors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using HotelBackend.Tizen.Entity;
using Newtonsoft.Json;

namespace HotelBackend.Tizen2018.BLL
{

    /// <summary>
    /// Class used to get model information from file FactoryClone.dat
    /// </summary>
    public class TizenFactoryCloneParser
    {
        /// <summary>
        /// This Method is used to get Model information
        /// </summary>
        /// <param name="inputPath"></param>
        /// <returns>TizenModelInformation</returns>
        public TizenModelInformation UpdateModelInformation(string inputPath)
        {
            // The file check below throws before this is assigned when no file is found, so a
            // successful return always carries a filled instance.
            TizenModelInformation modelInfo = null;
            
            string path = inputPath + "\\FactoryClone.dat";
            FileStream fileStream = null;
            char nullChar = '\0';
            int zero = 0;
            int sixteen = 16;
            string regionEurope = "HD";
            string regionMea = "HE";
            string modelRegion = string.Empty;
            string modelGALRALIOModelCode = string.Empty;
            TizenModelInfoParser modelInfoParser = new TizenModelInfoParser();
            string fileDatName = string.Empty;
            

            // Searches every subfolder and keeps the first path, in Directory.GetFiles order,
            // whose full text contains the FactoryCloneDat constant, so a matching folder name
            // also counts. This search runs outside the try block, so an I/O error here reaches
            // the caller unwrapped.
            string[] allFiles = Directory.GetFiles(inputPath, "*", SearchOption.AllDirectories);
            if (allFiles.Any(d => d.Contains(TizenConstant.FactoryCloneDat)))
            {
                fileDatName = allFiles.Where(d => d.Contains(TizenConstant.FactoryCloneDat)).FirstOrDefault();
            }
            
            // When nothing matched, fileDatName is still the empty string, File.Exists returns
            // false, and the missing-file code is thrown before any stream is opened.
            if (!File.Exists(fileDatName))
            {
                throw new TizenException(((int)TizenErrorCodes.ErrorFactoryCloneDatFileMissing).ToString());
            }

            try
            {
                if (fileDatName != null)
                {
                    modelInfo = new TizenModelInformation();
                    fileStream = new FileStream(fileDatName, FileMode.Open, FileAccess.Read);
                    
                    if (fileStream != null)
                    {
                        //Read SwVersion
                        byte[] swVersionByteArray = new byte[TizenConstant.VERSION_LEN];
                        // Fields are read back to back in file order (version, region, model,
                        // panel), so changing a length constant or the read order shifts every
                        // later field.
                        fileStream.Read(swVersionByteArray, zero, TizenConstant.VERSION_LEN);
                        string swVersion = Encoding.ASCII.GetString(swVersionByteArray).Substring(zero, sixteen);
                        // Keeps at most the first 11 characters, strips null padding and only then
                        // trailing dashes; e.g. "AB12-" followed by nulls becomes "AB12".
                        // VERSION_LEN must be at least 16, or Substring throws and the generic
                        // parsing code is raised.
                        swVersion = swVersion.Substring(0, 11).TrimEnd(nullChar).TrimEnd('-');
                        modelInfo.ModelSoftWareName = swVersion;

                        //Read ModelRegion
                        byte[] regionByteArray = new byte[TizenConstant.REGION_LEN];
                        fileStream.Read(regionByteArray, zero, TizenConstant.REGION_LEN);
                        string modelRegionData = Encoding.ASCII.GetString(regionByteArray);
                        // Null padding is trimmed from both ends; this raw text is what the enum
                        // lookup below tests.
                        modelInfo.ModelRegion = modelRegionData.Trim(nullChar);

                        //Read ModelSeries
                        byte[] modelSerieByteArray = new byte[TizenConstant.MODEL_LEN];
                        fileStream.Read(modelSerieByteArray, zero, TizenConstant.MODEL_LEN);
                        string modelSeriesData = Encoding.ASCII.GetString(modelSerieByteArray);
                        // Cuts at the first null byte; a model field with no null makes IndexOf
                        // return -1, Substring throws, and the caller gets the generic
                        // object-parsing code.
                        modelSeriesData = modelSeriesData.Substring(zero, modelSeriesData.IndexOf(nullChar));
                        modelInfo.ModelSeries = modelSeriesData.Trim(nullChar);

                        //Perform region related changes
                        TizenConstant.Region regionType = TizenConstant.Region.KOR;

                        // Enum.IsDefined with a string matches member names exactly and
                        // case-sensitively; text that is not a member name leaves regionType at
                        // KOR, so ModelRegion becomes KOR while ModelLocalSet keeps the raw text.
                        if (Enum.IsDefined(typeof(TizenConstant.Region), modelInfo.ModelRegion))
                        {
                            regionType = (TizenConstant.Region)Enum.Parse(typeof(TizenConstant.Region), modelInfo.ModelRegion);
                        }

                        modelRegion = modelInfo.ModelRegion;
                        // ModelLocalSet starts as the raw region text and is replaced only in the
                        // ED_DTV, INDIA_DTV, HKG and PHI/PHI_DTV cases.
                        modelGALRALIOModelCode = modelInfo.ModelRegion;

                        // Folds region variants into a group name; e.g. raw PANEURO gives
                        // ModelRegion EU and ModelLocalSet PANEURO, while raw HKG gives CHI and
                        // HKG. Members with no case of their own, such as MEA, reach the default
                        // branch and become MEA.
                        switch (regionType)
                        {
                            case TizenConstant.Region.KOR:
                                modelRegion = TizenConstant.Region.KOR.ToString();
                                break;
                            case TizenConstant.Region.USA:
                            case TizenConstant.Region.US:
                                modelRegion = TizenConstant.Region.US.ToString();
                                break;
                            case TizenConstant.Region.EU:
                            case TizenConstant.Region.PANEURO:
                            case TizenConstant.Region.PANNORDIG:
                                modelRegion = TizenConstant.Region.EU.ToString();
                                break;
                            case TizenConstant.Region.ASIA:
                            case TizenConstant.Region.ASIA_ATV:
                            case TizenConstant.Region.ASIA_DTV:
                                modelRegion = TizenConstant.Region.ASIA.ToString();
                                break;
                            case TizenConstant.Region.ED_DTV:
                                modelGALRALIOModelCode = TizenConstant.Region.ED_DTV.ToString();
                                modelRegion = TizenConstant.Region.ASIA.ToString();
                                break;
                            case TizenConstant.Region.INDIA_DTV:
                                modelGALRALIOModelCode = TizenConstant.Region.INDIA_DTV.ToString();
                                modelRegion = TizenConstant.Region.ASIA.ToString();
                                break;
                            case TizenConstant.Region.TAIWAN:
                                modelRegion = TizenConstant.Region.TAIWAN.ToString();
                                break;
                            case TizenConstant.Region.BRA:
                                modelRegion = TizenConstant.Region.BRA.ToString();
                                break;
                            case TizenConstant.Region.SA:
                            case TizenConstant.Region.CHILE:
                            case TizenConstant.Region.COLOMBIA:
                                modelRegion = TizenConstant.Region.SA.ToString();
                                break;
                            case TizenConstant.Region.CHI:
                                modelRegion = TizenConstant.Region.CHI.ToString();
                                break;
                            case TizenConstant.Region.HKG:
                                modelGALRALIOModelCode = TizenConstant.Region.HKG.ToString();
                                modelRegion = TizenConstant.Region.CHI.ToString();
                                break;
                            case TizenConstant.Region.Default:
                                modelRegion = TizenConstant.Region.Default.ToString();
                                break;
                            case TizenConstant.Region.PHI_DTV:
                            case TizenConstant.Region.PHI:
                                // PHI and PHI_DTV both store PHI_DTV as the local set, so the two
                                // cannot be told apart afterwards.
                                modelGALRALIOModelCode = TizenConstant.Region.PHI_DTV.ToString();
                                modelRegion = TizenConstant.Region.PHI.ToString();
                                break;
                            // African variants join the ASIA group but keep their raw text as the
                            // local set.
                            case TizenConstant.Region.AFRICA_ATV:
                            case TizenConstant.Region.AFRICA_DTV:
                                modelRegion = TizenConstant.Region.ASIA.ToString();
                                break;
                            default:
                                modelRegion = TizenConstant.Region.MEA.ToString();
                                break;
                        }

                        modelInfo.ModelRegion = modelRegion;
                        modelInfo.ModelLocalSet = modelGALRALIOModelCode;

                        //Read PanelSize
                        byte[] panelArray = new byte[TizenConstant.PANEL_LEN];
                        fileStream.Read(panelArray, zero, TizenConstant.PANEL_LEN);
                        string panelData = Encoding.ASCII.GetString(panelArray);
                        // Only the first two characters of the panel field survive before null
                        // trimming; PANEL_LEN must be at least 2, and longer sizes are cut.
                        panelData = panelData.Substring(zero, 2);
                        modelInfo.ModelPanelSize = panelData.Trim(nullChar);

                        //Read modelInfo using modelInfoParser
                        modelInfoParser.ReadModelInfo(modelInfo);
                    }
                }
            }

            catch (TizenException)
            {
                // Rethrows TizenException unchanged so its specific code is not replaced by the
                // generic one below.
                throw;
            }

            catch (Exception)
            {
                // Any other failure, such as a short field, a bad Substring or an error from
                // ReadModelInfo, becomes the object-parsing code.
                throw new TizenException(((int)TizenErrorCodes.ErrorDuringHospitalityObjParsing).ToString());
            }

            finally
            {
                if (fileStream != null)
                {
                    // Runs on success and on failure, so the file handle is released either way.
                    fileStream.Close();
                    fileStream.Dispose();
                }
            }

            return modelInfo;
        }

        /// <summary>
        /// This method is used to update hospitality data from FactoryClone.dat
        /// </summary>
        /// <param name="inputPath"></param>
        /// <returns>List of TizenHospitalityMenu</returns>
        public List<TizenHospitalityMenu> UpdateHospitlaityData(string inputPath)
        {
            List<TizenHospitalityMenu> hospitalityFactoryCollection = null;
            StreamReader streamReader = null;
            
            try
            {
                //Parse the dat file to get hospitality data
                string path = string.Empty;

                // Same recursive first-match search as UpdateModelInformation, but inside the try,
                // so directory errors become the hospitality-parsing code, while the missing-file
                // TizenException passes through the rethrow.
                string[] allFiles = Directory.GetFiles(inputPath, "*", SearchOption.AllDirectories);
                if (allFiles != null && allFiles.Any(d => d.Contains(TizenConstant.FactoryCloneDat)))
                {
                    path = allFiles.Where(d => d.Contains(TizenConstant.FactoryCloneDat)).FirstOrDefault();
                }
                
                if (!File.Exists(path))
                {
                    throw new TizenException(((int)TizenErrorCodes.ErrorFactoryCloneDatFileMissing).ToString());
                }
                    
                if (path != string.Empty && path != null)
                {
                    hospitalityFactoryCollection = new List<TizenHospitalityMenu>();
                    // Bytes are read only through BaseStream, so no text decoding happens and
                    // stream positions are raw byte offsets.
                    streamReader = new StreamReader(path);
                        
                    if (streamReader != null)
                    {
                        int offset = 0;
                        string szMarker = "T-TDT5DEUC";                            
                        int length = 128;
                        int hdrLen = 16;
                        byte[] buffer = new byte[length];

                        //Parsing magic marker
                        streamReader.BaseStream.Read(buffer, offset, length);
                        szMarker = Encoding.ASCII.GetString(buffer);
                        // Only the first 16 of the 128 header bytes form the marker; the rest are
                        // skipped, leaving the stream at byte 128 for the size field.
                        szMarker = szMarker.Substring(offset, hdrLen);

                        //Get Actual Size of Magic Marker
                        char sepChar = '-';
                        string modelID = szMarker;
                        int idxFirst = modelID.IndexOf(sepChar, offset);
                        int idxSecond = modelID.IndexOf(sepChar, idxFirst + 1);

                        // Cuts the marker just before its second dash if there is one; e.g.
                        // "AB-CD-EF" becomes "AB-CD". With no first dash, idxFirst is -1 and the
                        // second search starts at 0.
                        if (idxSecond != -1)
                        {
                            modelID = modelID.Substring(offset, idxSecond);
                        }

                        szMarker = modelID;
                        szMarker = szMarker.TrimEnd('\0');
                        length = sizeof(ushort);
                        buffer = new byte[length];
                        // Reads the two-byte little-endian size that follows the 128-byte header.
                        streamReader.BaseStream.Read(buffer, 0, length);

                        //Parsing settings count
                        UInt16 settingsCount = (ushort)((buffer[1] & 0xff) << 8 | (buffer[0] & 0xff));                           
                        byte crc = 0;
                        // The checksum is a running byte sum that wraps modulo 256, seeded with
                        // the two size bytes; e.g. size bytes 0x18 0x00 seed it with 24.
                        crc += (byte)((buffer[0] + buffer[1]));
                        ushort spcLength = 8;
                        byte[] hospitalityBuffer = new byte[spcLength];

                        // settingsCount is a byte count, not a record count: the loop steps 8 per
                        // record, so 24 yields three records (index 0, 8, 16), and 20 also yields
                        // three because the last partial step still reads a full 8 bytes. A count
                        // of 0 reads no records and leaves crc at 0.
                        for (ushort index = 0; index < settingsCount; index += spcLength)
                        {
                            TizenHospitalityMenu tizenHospitalityFactory = new TizenHospitalityMenu();
                            streamReader.BaseStream.Read(hospitalityBuffer, 0, spcLength);
                            // Bytes 0-3 are the little-endian id and bytes 4-7 the little-endian
                            // value, kept as decimal text; e.g. id bytes 82 02 00 00 give 0x282,
                            // the PIN id used by DecryptPasswordIfExist.
                            tizenHospitalityFactory.SpecialId = ((hospitalityBuffer[3] & 0xff) << 24 | (hospitalityBuffer[2] & 0xff) << 16 | (hospitalityBuffer[1] & 0xff) << 8 | (hospitalityBuffer[0] & 0xff));
                            int selectedValue = ((hospitalityBuffer[7] & 0xff) << 24 | (hospitalityBuffer[6] & 0xff) << 16 | (hospitalityBuffer[5] & 0xff) << 8 | (hospitalityBuffer[4] & 0xff));
                            tizenHospitalityFactory.SelectedValue = selectedValue.ToString();
                            hospitalityFactoryCollection.Add(tizenHospitalityFactory);
                            // Each record's value from TizenGlobalMember.CalculateCRC is added
                            // with byte wraparound, with spcLength + 1 passed as the length.
                            crc += TizenGlobalMember.CalculateCRC(hospitalityBuffer, (ushort)(spcLength + 1));
                        }

                        //Parsing crc
                        streamReader.BaseStream.Read(hospitalityBuffer, offset, sizeof(byte));

                        // The single byte after the records must equal the accumulated sum;
                        // otherwise the whole list is rejected with the CRC mismatch code, which
                        // the rethrow passes on unchanged.
                        if (hospitalityBuffer[0] != crc)
                        {
                            throw new TizenException(((int)TizenErrorCodes.ErrorCrcMismatch).ToString());
                        }

                        //Get Password from vconf.json
                        DecryptPasswordIfExist(hospitalityFactoryCollection, inputPath);
                    }
                }
            }

            catch (TizenException)
            {
                throw;
            }

            catch (Exception)
            {
                // Any other failure, including a directory error or a short read that breaks
                // parsing, becomes the hospitality-data parsing code.
                throw new TizenException(((int)TizenErrorCodes.ErrorDuringHospitalityDataParsing).ToString());
            }

            finally
            {
                if (streamReader != null)
                {
                    streamReader.Close();
                    streamReader.Dispose();
                }
            }

            return hospitalityFactoryCollection;
        }

        /// <summary>
        /// This Method is used to get password from vconf.json 
        /// </summary>
        /// <param name="hospitalityFactoryCollection"></param>
        /// <param name="inputPath"></param>
        public void DecryptPasswordIfExist(List<TizenHospitalityMenu> hospitalityFactoryCollection, string inputPath)
        {
            // A decoded PIN equal to this value counts as unset and leaves the list untouched.
            string defaultPassword = "00000000";
            string hospitalityMenuNum = string.Empty;
            string vConfJsonPath = string.Empty;

            try
            {
                string[] allFiles = Directory.GetFiles(inputPath, "*", SearchOption.AllDirectories);
                // Without a vconf file nothing changes and the caller keeps the list exactly as
                // parsed.
                if (allFiles != null && allFiles.Any(d => d.Contains (TizenConstant.VconfJsonFile)))
                {
                    vConfJsonPath = allFiles.Where(d => d.Contains(TizenConstant.VconfJsonFile)).FirstOrDefault();
                }

                if (vConfJsonPath != string.Empty && vConfJsonPath != null)
                {
                    using (StreamReader file = new StreamReader(vConfJsonPath))
                    {
                        string content = file.ReadToEnd();
                        // The JSON must be an object whose values are objects; each top-level key
                        // containing "changepin" (case-sensitive) contributes its inner "string"
                        // entry.
                        Dictionary<string, Dictionary<string, object>> dict = JsonConvert.DeserializeObject<Dictionary<string, Dictionary<string, object>>>(content);                        
                        string panelPassword = string.Empty;

                        // If several keys match, each non-default PIN overwrites the one before,
                        // so the last matching key in dictionary order wins.
                        foreach (KeyValuePair<string, Dictionary<string, object>> fileEntry in dict)
                        {
                            if (fileEntry.Key.Contains("changepin"))
                            {
                                panelPassword = fileEntry.Value["string"].ToString();
                                string originalPassword = DecryptPassword(panelPassword);

                                if (originalPassword != defaultPassword)
                                {
                                    // Id 0x282 holds the PIN: an existing record with a non-null
                                    // value is overwritten, and a new record is appended only when
                                    // no record has that id.
                                    if (hospitalityFactoryCollection.Any(d => d.SpecialId == 0x282))
                                    {
                                        TizenHospitalityMenu hospitalityMenu = hospitalityFactoryCollection.Where(d => d.SpecialId == 0x282).FirstOrDefault();
                                        if (hospitalityMenu != null && hospitalityMenu.SelectedValue != null)
                                        {
                                            hospitalityMenu.SelectedValue = originalPassword;
                                        }
                                    }
                                    else
                                    {
                                        hospitalityFactoryCollection.Add(new TizenHospitalityMenu { SpecialId = 0x282, SelectedValue = originalPassword });
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
                // Every failure, such as a missing "string" key, a non-numeric PIN part or invalid
                // JSON, is swallowed; changes made before the failure stay, and the caller still
                // gets its list.
                ;
            }
        }

        /// <summary>
        /// This Method is used to Decrypt Password
        /// </summary>
        /// <param name="password"></param>
        /// <returns>string</returns>
        private string DecryptPassword(string password)
        {
            string torequestedPassword = string.Empty;

            // Parts are separated by "&" and the last part is always skipped, so the input is
            // expected to end with "&"; e.g. "18&52&" gives parts 18, 52 and an empty string and
            // yields "1234", while "18&52" yields only "12".
            string[] index = password.Split('&');

            for (int i = 0; i < index.Length - 1; i++)
            {
                // Each part is parsed as a decimal integer and written as uppercase hex with at
                // least two digits: 0 gives "00", 255 gives "FF", 300 gives "12C", so four zero
                // parts produce the default "00000000".
                string movetohex = Int32.Parse(index[i].ToString()).ToString("X2");
                torequestedPassword = torequestedPassword + movetohex;
            }

            return torequestedPassword;
        }
    }
}
