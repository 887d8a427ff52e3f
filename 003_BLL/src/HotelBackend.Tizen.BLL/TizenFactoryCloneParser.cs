/*
 * Reads a factory clone data file found anywhere under an input folder and turns it into two
 * results: TV model information and a list of hospitality settings. UpdateModelInformation reads
 * fixed-length ASCII fields in sequence (software name, region, series, panel size), maps the
 * region onto a broader group plus a local set, and hands the filled object to
 * TizenModelInfoParser.ReadModelInfo. UpdateHospitlaityData skips a 128-byte header, reads an
 * item-count field and 8-byte records, and checks a one-byte running checksum. After a matching
 * checksum it calls DecryptPasswordIfExist, which may overwrite or add the record with special id
 * 642 using a PIN value from a JSON file. Failures surface as TizenException carrying a
 * TizenMessage code as text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using HotelBackend.Tizen.Entity;

namespace HotelBackend.Tizen.BLL
{
    public class TizenFactoryCloneParser
    {
        /// <summary>
        /// Update Model information from Factoryclone.dat
        /// </summary>
        /// <param name="inputPath">Path where all output files are present</param>
        /// <returns>The parsed model information</returns>
        public TizenModelInformation UpdateModelInformation(string inputPath)
        {
            TizenModelInformation modelInfo = null;
            FileStream fs = null;
            // NUL character, used to trim the padding out of the fixed-width ASCII fields.
            char c = '\0';
            int startIndex = 0;
            int length = 16;
            // Series substrings that send an S_AFR region to ASIA instead of MEA in the switch
            // below.
            string phi1 = "HD";
            string phi2 = "HE";
            string region = string.Empty;
            string localset = string.Empty;
            TizenModelInfoParser modelInfoParser = new TizenModelInfoParser();
            string inputFileToCheck = string.Empty;
            // The search is recursive and matches by substring of the full path, so the first path
            // containing TizenConstant.FactoryCloneDat is used; this call sits outside the try, so
            // its errors propagate unwrapped.
            string[] files = Directory.GetFiles(inputPath, "*", SearchOption.AllDirectories);
            if (files.Any(d => d.Contains(TizenConstant.FactoryCloneDat)))
            {
                inputFileToCheck = files.Where(d => d.Contains(TizenConstant.FactoryCloneDat)).FirstOrDefault();
            }

            // When nothing matched, the path is still empty, File.Exists returns false, and the
            // not-found code is thrown.
            if (!File.Exists(inputFileToCheck))
            {
                throw new TizenException(((int)TizenMessage.TIZEN_PARSER_FACTORY_CLONE_BIN_NOT_FOUND).ToString());
            }


            try
            {
                modelInfo = new TizenModelInformation();
                fs = new FileStream(inputFileToCheck, FileMode.Open, FileAccess.Read);
                // Fields are read back to back with no seeking, so the read order here must match
                // the file layout: version, region, model, panel.
                byte[] bytes = new byte[TizenConstant.VERSION_LEN];
                fs.Read(bytes, startIndex, TizenConstant.VERSION_LEN);
                // Parse model software name
                string modelSoftWareModelInfo = System.Text.Encoding.ASCII.GetString(bytes).Substring(startIndex, length);
                // Keeps 11 of the first 16 characters, then strips trailing NULs and then trailing
                // dashes; for example "ABCDEFGHIJ-" becomes "ABCDEFGHIJ".
                modelSoftWareModelInfo = modelSoftWareModelInfo.Substring(0, 11).TrimEnd(c).TrimEnd('-');
                modelInfo.ModelSoftWareName = modelSoftWareModelInfo;

                // Parse region
                bytes = new byte[TizenConstant.REGION_LEN];
                fs.Read(bytes, startIndex, TizenConstant.REGION_LEN);
                string region1 = System.Text.Encoding.ASCII.GetString(bytes);
                // Trim removes NUL padding on both ends, leaving the raw region name that is
                // matched against TizenConstant.Region below.
                modelInfo.ModelRegion = region1.Trim(c);

                // Parse model series
                bytes = new byte[TizenConstant.MODEL_LEN];
                fs.Read(bytes, startIndex, TizenConstant.MODEL_LEN);
                string modelSeriesModelInfo = System.Text.Encoding.ASCII.GetString(bytes);
                // Cuts the series at the first NUL; a field with no NUL makes IndexOf return -1,
                // Substring throws, and the generic catch reports the file as invalid.
                modelSeriesModelInfo = modelSeriesModelInfo.Substring(startIndex, modelSeriesModelInfo.IndexOf(c));
                modelInfo.ModelSeries = modelSeriesModelInfo.Trim(c);
                // A region string that is not a defined enum name (the check is case-sensitive)
                // keeps KOR, so an unknown region takes the KOR branch rather than default, with
                // localset left as the raw string.
                TizenConstant.Region regiontemp = TizenConstant.Region.KOR;

                    if (Enum.IsDefined(typeof(TizenConstant.Region), modelInfo.ModelRegion))
                    {
                        regiontemp = (TizenConstant.Region)Enum.Parse(typeof(TizenConstant.Region), modelInfo.ModelRegion);

                    }
                // Both start as the raw region; most cases replace only region, so localset keeps
                // the raw name unless a case sets it explicitly.
                region = modelInfo.ModelRegion;
                localset = modelInfo.ModelRegion;

                // Maps the detailed region onto a broader group; for example ASIA_DTV gives region
                // ASIA with localset ASIA_DTV, while HKG gives region CHI with localset HKG.
                switch (regiontemp)
                {
                    case TizenConstant.Region.KOR:
                        region = TizenConstant.Region.KOR.ToString();
                        break;
                    case TizenConstant.Region.US:
                    case TizenConstant.Region.USA:
                        region = TizenConstant.Region.US.ToString();
                        break;

                    case TizenConstant.Region.EU:
                    case TizenConstant.Region.PANEURO:
                    case TizenConstant.Region.PANNORDIG:
                        region = TizenConstant.Region.EU.ToString();
                        break;

                    case TizenConstant.Region.ASIA:
                    case TizenConstant.Region.ASIA_ATV:
                    case TizenConstant.Region.ASIA_DTV:
                        region = TizenConstant.Region.ASIA.ToString();
                        break;

                    case TizenConstant.Region.ED_DTV:
                        localset = TizenConstant.Region.ED_DTV.ToString();
                        region = TizenConstant.Region.ASIA.ToString();
                        break;

                    case TizenConstant.Region.INDIA_DTV:
                        localset = TizenConstant.Region.INDIA_DTV.ToString();
                        region = TizenConstant.Region.ASIA.ToString();
                        break;

                    case TizenConstant.Region.TAIWAN:
                        region = TizenConstant.Region.TAIWAN.ToString();
                        break;

                    case TizenConstant.Region.BRA:
                        region = TizenConstant.Region.BRA.ToString();
                        break;

                    case TizenConstant.Region.SA:
                    case TizenConstant.Region.CHILE:
                    case TizenConstant.Region.COLOMBIA:
                        region = TizenConstant.Region.SA.ToString();
                        break;

                    case TizenConstant.Region.CHI:
                        region = TizenConstant.Region.CHI.ToString();
                        break;

                    case TizenConstant.Region.HKG:
                        localset = TizenConstant.Region.HKG.ToString();
                        region = TizenConstant.Region.CHI.ToString();
                        break;

                    case TizenConstant.Region.Default:
                        region = TizenConstant.Region.Default.ToString();
                        break;

                    // PHI and PHI_DTV both end with localset PHI_DTV and region PHI, so the two
                    // cannot be told apart afterwards.
                    case TizenConstant.Region.PHI_DTV:
                    case TizenConstant.Region.PHI:
                        localset = TizenConstant.Region.PHI_DTV.ToString();
                        region = TizenConstant.Region.PHI.ToString();
                        break;

                    // An S_AFR model whose series contains HD or HE is grouped under ASIA; any
                    // other S_AFR model falls to MEA, with localset still the raw S_AFR name.
                    case TizenConstant.Region.S_AFR:
                        if (modelSeriesModelInfo.Contains(phi1) || modelSeriesModelInfo.Contains(phi2))
                        {
                            region = TizenConstant.Region.ASIA.ToString();
                            localset = TizenConstant.Region.S_AFR.ToString();
                        }

                        else
                            region = TizenConstant.Region.MEA.ToString();
                        break;

                    // Defined regions without a case of their own are grouped under MEA.
                    default:
                        region = TizenConstant.Region.MEA.ToString();
                        break;
                }

                modelInfo.ModelRegion = region;
                modelInfo.ModelLocalSet = localset;
                bytes = new byte[TizenConstant.PANEL_LEN];
                fs.Read(bytes, startIndex, TizenConstant.PANEL_LEN);
                string modelPanelSize = System.Text.Encoding.ASCII.GetString(bytes);
                // Only the first two characters are kept before NULs are trimmed, so a one-digit
                // size padded with NUL yields a single character.
                modelPanelSize = modelPanelSize.Substring(startIndex, 2);
                modelInfo.ModelPanelSize = modelPanelSize.Trim(c);
                // Called only after all four fields are set, since it receives the filled object.
                modelInfoParser.ReadModelInfo(modelInfo);

            }
            catch (TizenException)
            {
                throw;
            }
            catch (Exception)
            {
                // Any other failure, such as a short or malformed file, becomes one invalid-file
                // code; TizenException is rethrown above so its own code is kept.
                throw new TizenException(((int)TizenMessage.TIZEN_PARSER_FACTORY_CLONE_INVALID).ToString());
            }
            finally
            {
                // Closes the file on success and failure alike; fs stays null when the FileStream
                // constructor itself failed.
                if (fs != null)
                {
                    fs.Close();
                    fs.Dispose();
                }
            }
            return modelInfo;
        }


        /// <summary>
        /// Parse hospitality data from factory clone.dat and return it
        /// </summary>
        /// <param name="inputPath">Path where all output files are present</param>
        public List<TizenHospitalityMenu> UpdateHospitlaityData(string inputPath)
        {
            List<TizenHospitalityMenu> hospitalityFactoryCollection = null;
            StreamReader reader = null;
            UInt16 itemCount;
            byte checksum = 0;
            char c = '\0';
            char cc = '-';
            int zero = 0;
            int bytesToRead = 128;
            int startindex = 2;
            int checkNegativeValue = -1;
            int one = 1;

            try
            {
                string inputFileToCheck = string.Empty;
                // Same recursive substring lookup as UpdateModelInformation, but here inside the
                // try, so a missing input folder is reported as the hospitality failure code.
                string[] files = Directory.GetFiles(inputPath, "*", SearchOption.AllDirectories);
                if (files.Any(d => d.Contains(TizenConstant.FactoryCloneDat)))
                {
                    inputFileToCheck = files.Where(d => d.Contains(TizenConstant.FactoryCloneDat)).FirstOrDefault();
                }

                if (!File.Exists(inputFileToCheck))
                {
                    throw new TizenException(((int)TizenMessage.TIZEN_PARSER_FACTORY_CLONE_BIN_NOT_FOUND).ToString());
                }

                hospitalityFactoryCollection = new List<TizenHospitalityMenu>();
                // All reads go through BaseStream, so the reader's own buffering never moves the
                // byte position.
                reader = new StreamReader(inputFileToCheck);

                string modelSeriesHosp = "T-TDT5DEUC";
                int len = 16;
                byte[] model = new byte[128];

                // Reads the 128-byte header, which also leaves the stream at the two-byte
                // item-count field.
                reader.BaseStream.Read(model, zero, bytesToRead);
                modelSeriesHosp = System.Text.Encoding.ASCII.GetString(model);
                modelSeriesHosp = modelSeriesHosp.Substring(zero, len);
                string msg = modelSeriesHosp;
                // Cuts the text before the second dash, e.g. "AB-CD-EF" becomes "AB-CD"; with
                // fewer than two dashes nothing is cut, since a missing first dash makes the
                // second search start at 0 and fail too.
                int index = msg.IndexOf(cc, zero);
                int index2 = msg.IndexOf(cc, index + 1);
                if (index2 != checkNegativeValue)
                {
                    msg = msg.Substring(0, index2);
                }

                modelSeriesHosp = msg;
                modelSeriesHosp = modelSeriesHosp.TrimEnd(c);
                byte[] dataPanelLength = new byte[2];
                reader.BaseStream.Read(dataPanelLength, 0, startindex);

                // Little-endian 16-bit value; bytes 0x18 0x00 give 24. The loop below steps by 8
                // while below it, so it counts bytes: 24 gives three records, and 20 also gives
                // three.
                itemCount = (UInt16)(((dataPanelLength[1] & 0xFF) << 8) | (dataPanelLength[0] & 0xFF));
                // checksum is a byte, so every addition wraps modulo 256; it starts with the two
                // count bytes.
                checksum += (byte)(dataPanelLength[0] + dataPanelLength[1]);
                UInt16 hospitalityItemSize = 8;
                Byte[] hospitalityOptionBuffer = new Byte[hospitalityItemSize];

                // The buffer is reused for each record, but every record gets a new
                // TizenHospitalityMenu holding decoded values, so earlier entries are not
                // affected.
                for (UInt16 index1 = 0; index1 < itemCount; index1 = (UInt16)(index1 + hospitalityItemSize))
                {
                    TizenHospitalityMenu hospitalityMenu = new TizenHospitalityMenu();
                    reader.BaseStream.Read(hospitalityOptionBuffer, 0, hospitalityItemSize);
                    // Bytes 0–3 form the little-endian special id and bytes 4–7 the selected
                    // value, stored as decimal text; bytes 01 00 00 00 give 1.
                    hospitalityMenu.SpecialId = ((hospitalityOptionBuffer[3] & 0xFF) << 24) | ((hospitalityOptionBuffer[2] & 0xFF) << 16) | ((hospitalityOptionBuffer[1] & 0xFF) << 8) | (hospitalityOptionBuffer[0] & 0xFF);
                    int selectedValue = ((hospitalityOptionBuffer[7] & 0xFF) << 24) | ((hospitalityOptionBuffer[6] & 0xFF) << 16) | ((hospitalityOptionBuffer[5] & 0xFF) << 8) | (hospitalityOptionBuffer[4] & 0xFF);
                    hospitalityMenu.SelectedValue = selectedValue.ToString();
                    hospitalityFactoryCollection.Add(hospitalityMenu);
                    // Each record's CalculateCRC result is folded into the running byte sum.
                    checksum += TizenGlobalMember.CalculateCRC(hospitalityOptionBuffer, (UInt16)(hospitalityItemSize + 1));
                }

                // The byte after the last record is the stored checksum; only index 0 of the
                // reused buffer is refreshed and compared.
                reader.BaseStream.Read(hospitalityOptionBuffer, zero, one);
                if (hospitalityOptionBuffer[0] != checksum)
                {
                    throw new TizenException(((int)TizenMessage.TIZEN_PARSER_DFC_CHECKSUM_NOT_MATCHED).ToString());
                }
                // Runs only after the checksum matched, so PIN data is merged into a verified
                // list.
                DecryptPasswordIfExist(hospitalityFactoryCollection,inputPath);

            }
            catch (TizenException)
            {
                throw;
            }
            catch (Exception)
            {
                // Errors other than TizenException, including lookup and read failures, become the
                // hospitality failure code.
                throw new TizenException(((int)TizenMessage.TIZEN_PARSER_FACTORY_CLONE_HOSPITALITY_FAIL).ToString());
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                    reader.Dispose();
                }
            }

            return hospitalityFactoryCollection;
        }
        /// <summary>
        /// Updates password data if Vconf.json exist
        /// </summary>
        /// <param name="hospitalityFactoryCollection"> Holds the factoryClone.dat data</param>
        /// <param name="inputPath"> Path where all the ota files are present</param>
        public void DecryptPasswordIfExist(List<TizenHospitalityMenu> hospitalityFactoryCollection, string inputPath)
        {
            // Records with this special id receive the converted PIN; a converted value equal to
            // defaultPassword leaves the list untouched.
            const int specialIdPassword = 642;
            string defaultPassword = "00000000";
            string vconfPath = string.Empty;
            // Every exception, such as bad JSON, a missing "string" entry or a non-numeric piece,
            // is swallowed here, leaving the list as it was at the point of failure.
            try
            {

                // Any path containing TizenConstant.VconfJsonFile under the folder qualifies; with
                // none, vconfPath stays empty and nothing changes.
                string[] files = Directory.GetFiles(inputPath, "*", SearchOption.AllDirectories);
                if (files.Any(d => d.Contains(TizenConstant.VconfJsonFile)))
                {
                    vconfPath = files.Where(d => d.Contains(TizenConstant.VconfJsonFile)).FirstOrDefault();
                }

                if (!string.IsNullOrEmpty(vconfPath))
                {

                    using (StreamReader reader = new StreamReader(vconfPath))
                    {
                        string json = reader.ReadToEnd();
                        // The JSON must be an object of objects; each top-level key whose name
                        // contains "changepin" needs an inner "string" entry.
                        var dicJson = JsonConvert.DeserializeObject<Dictionary<string, Dictionary<string, object>>>(json);
                        string passwordEncryptod=string.Empty;
                        foreach (var Keys in dicJson)
                        {
                            if (Keys.Key.Contains("changepin"))
                            {
                                passwordEncryptod = Keys.Value["string"].ToString();
                                string decryptedPassword = DecryptPassword(passwordEncryptod);
                                // Example: "0&0&0&0&" converts to "00000000" and is skipped, while
                                // "18&52&" converts to "1234" and is applied.
                                if (decryptedPassword != defaultPassword)
                                {
                                    // The first record with id 642 is overwritten, or a new one is
                                    // appended when none exists. Several matching keys are applied
                                    // in turn, so the last one processed wins.
                                    if (hospitalityFactoryCollection.Any(d => d.SpecialId == specialIdPassword))
                                    {
                                        var Items = hospitalityFactoryCollection.Where(d => d.SpecialId == specialIdPassword).FirstOrDefault();
                                        if (Items != null)
                                        {
                                            Items.SelectedValue = decryptedPassword;
                                        }
                                    }
                                    else
                                    {
                                        hospitalityFactoryCollection.Add(new TizenHospitalityMenu()
                                        {
                                            SpecialId = specialIdPassword,
                                            SelectedValue = decryptedPassword
                                        });

                                    }

                                }
                            }

                        }
                    }


                }
            }
            catch
            { 

            }


        }

        /// <summary>
        /// Converts and returns decimal to hexadecimal value
        /// </summary>
        /// <param name="password"> Input password</param>
        /// <returns>The hexadecimal password</returns>
        private string DecryptPassword(string password)
        {
            string decryptedPassword = string.Empty;
            // Splits on '&' and turns each piece but the last from decimal into at least two
            // uppercase hex digits: "18&52&" gives "12" and "34", so "1234"; values above 255 give
            // more digits, e.g. 300 gives "12C".
            string[] passwordArray = password.Split('&');
            // The last piece is always dropped, so input without a trailing '&' loses its final
            // number: "18&52" yields only "12".
            for (int index = 0; index < passwordArray.Length-1; index++)
            {
               // int.Parse throws on an empty or non-numeric piece; the caller's catch absorbs it.
               string hex= int.Parse(passwordArray[index].ToString()).ToString("X2");
                decryptedPassword +=hex;
            }
            return decryptedPassword;
        }
    }
}
