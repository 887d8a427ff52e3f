/*
 * Stores hospitality vconf settings as a JSON file of the form {"name": {"key": value}}, with one
 * inner property per setting, and reads such a file back. WriteVconfJsonFile and write_VconfJson
 * build the file path from OutputPath and TizenConstant.VconfJsonFile. readVconfJsongFile takes
 * its folder as an argument and keeps its result in vConfJsonObj as well as returning it.
 * Non-Tizen failures in each method are rethrown as TizenException with a fixed error code.
 */
namespace HotelBackend.Tizen.BLL
{
    using System;
    using System.IO;
    using System.Collections.Generic;
    using System.Web.Script.Serialization; 
    using Newtonsoft.Json.Linq;
    using Newtonsoft.Json;
    using HotelBackend.Tizen.Entity;
    using System.Linq;

    /// <summary>
    /// This file writes and reads the vconf settings as a JSON file
    /// </summary>
    public class VconfJsonFile
    {
        /// <summary>
        /// vconf settings read from the JSON file
        /// </summary>
        public TizenHospitalityVconf vConfJsonObj;

        /// <summary>
        /// Gets or sets Xml Configuration Path 
        /// </summary>
        private string OutputPath { get; set; }

        /// <summary>
        /// Writing the vconf JSON file in the output path
        /// </summary>
        /// <param name="vConfJsonObj">The vconf settings to write</param>
        public void WriteVconfJsonFile(TizenHospitalityVconf vConfJsonObj)
        {
            try
            {

                // The whole JSON document is built in a StringWriter first and then written with
                // one WriteLine. The StreamWriter is opened with append false, so any existing
                // file is overwritten.
                string jsonFilePath = OutputPath + TizenConstant.VconfJsonFile;
                StringWriter jsonoutput = new StringWriter();
                using (StreamWriter textWriter = new StreamWriter(jsonFilePath, false))
                {

                    using (JsonTextWriter vconfListWriter = new JsonTextWriter(jsonoutput))
                    {
                        vconfListWriter.Formatting = Newtonsoft.Json.Formatting.Indented;
                        vconfListWriter.WriteStartObject();

                        // Each entry becomes one nested single-property object. For example, entry
                        // "a" holding valueItem ("b", 5) produces "a": { "b": 5 }.
                        foreach (KeyValuePair<string, TizenHospitalityconfValue> vconfObj in vConfJsonObj.confList)
                        {
                            vconfListWriter.WritePropertyName(vconfObj.Key.ToString());
                            vconfListWriter.WriteStartObject();

                            vconfListWriter.WritePropertyName(vconfObj.Value.valueItem.Key);

                            vconfListWriter.WriteValue(vconfObj.Value.valueItem.Value);

                            vconfListWriter.WriteEndObject();
                        }
                        vconfListWriter.WriteEndObject();
                        textWriter.WriteLine(jsonoutput.ToString());

                    }

                }

            }
            catch (TizenException)
            {
                throw;
            }
            catch (Exception)
            {
                // IO and serialization failures become the vconf file generation error.
                throw new TizenException(ErrorOutput.TizenVconfFileGenerationError);
            }
        }


        /// <summary>
        /// Read the vconf JSON file from the given path
        /// </summary>
        /// <param name="inputPath">source path</param>
        /// <returns>the vconf settings</returns>
        public TizenHospitalityVconf readVconfJsongFile(string inputPath)
        {
            // Each read replaces the stored settings, so earlier results are discarded.
            this.vConfJsonObj = new TizenHospitalityVconf();
            JavaScriptSerializer serial = new JavaScriptSerializer();

            StreamReader sr = null;
            try
            {
                string jsonFilePath = inputPath + TizenConstant.VconfJsonFile;

                if (!File.Exists(jsonFilePath))
                {
                    throw new TizenException(ErrorOutput.TizenVconfFileDoesNotExists);
                }

                sr = new StreamReader(jsonFilePath);
                string allText = sr.ReadToEnd();
                // The top level must be a JSON object, and each value is parsed again below as a
                // flat object of string values.
                Dictionary<string, object> responseArray = Newtonsoft.Json.JsonConvert.DeserializeObject<Dictionary<string, object>>(allText);
                foreach (KeyValuePair<string, object> kvp in responseArray)
                {
                    TizenHospitalityconfValue vconfValue = new TizenHospitalityconfValue();
                    string stuffAsString = kvp.Value.ToString();
                    this.vConfJsonObj.confList.Add(kvp.Key.ToString(), new TizenHospitalityconfValue());
                    var valueArray =
                        Newtonsoft.Json.JsonConvert.DeserializeObject<Dictionary<string, string>>(stuffAsString);
                    // The key comes from the first inner property and the value from the last one.
                    // For the single-property objects that WriteVconfJsonFile writes, both are the
                    // same property. The value arrives as a string, so a written 5 reads back as
                    // "5". An empty inner object makes First() throw.
                    vconfValue.valueItem = new KeyValuePair<string, object>(valueArray.First().Key, valueArray.Last().Value);
                    this.vConfJsonObj.confList[kvp.Key] = vconfValue;

                }
            }
            catch (TizenException)
            {
                throw;
            }
            catch (Exception)
            {
                // Malformed JSON and other non-Tizen failures are reported with this fixed error
                // code.
                throw new TizenException(ErrorOutput.TizenValidateTxtFileGenerationError);
            }
            finally
            {
                // The reader is released in finally, whether the read succeeded or failed.
                if (sr != null)
                    sr.Dispose();
            }
            return this.vConfJsonObj;

        }

        /// <summary>
        /// Requires OutputPath to exist. It then creates or truncates the vconf file and writes an
        /// empty string line to it, returning true unless an exception is thrown.
        /// </summary>
        public bool write_VconfJson()
        {
            string jsonFilePath = OutputPath + TizenConstant.VconfJsonFile;

            try
            {
                if (!Directory.Exists(OutputPath))
                    throw new TizenException(ErrorOutput.TizenValidateTxtDirDoesNotExists);

                String jsonString = string.Empty;

                using (StreamWriter streamWriter = File.CreateText(jsonFilePath))
                {
                    streamWriter.WriteLineAsync(jsonString);
                }

            }
            catch (TizenException)
            {
                throw;
            }
            catch (Exception)
            {
                throw new TizenException(ErrorOutput.TizenVconfFileWriteError);
            }

            return true;
        }
    }
}
