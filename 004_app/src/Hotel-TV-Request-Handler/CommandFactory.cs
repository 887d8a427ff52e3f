/*
 * Applies one JSON command message to shared state or to a remote endpoint. Run reads the
 * message's "command" field first, then deserializes the same JSON again into a SimpleData wrapper
 * whose "data" type depends on that command. The result is applied to the single B2BInfo object.
 * All failures are caught and logged inside Run, so callers get no error signal.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace Hotel_TV_Request_Handler
{
    /// <summary>
    /// Only holds the static dispatcher. Being abstract with a private constructor, it cannot be
    /// created or subclassed from outside.
    /// </summary>
    abstract class CommandFactory
    {
        /// <summary>
        /// Blocks instantiation and outside subclassing, so Run is the only way this type is used.
        /// </summary>
        private CommandFactory() { }

        /// <summary>
        /// Parses json in two passes and mutates B2BInfo according to the command name. A name that
        /// no case matches does nothing and adds no log entry beyond the one below.
        /// </summary>
        public static void Run(string json)
        {
            Log.__LogString(typeof(CommandFactory).Name, "Run command factory");

            try
            {
                // This pass reads only the command name and ignores the rest of the message. If
                // json is the literal null, command is null and the switch throws
                // NullReferenceException, which the catch below logs.
                Command command = JsonConvert.DeserializeObject<Command>(json);

                // Every case except update_time works on this one shared instance, so changes
                // persist between calls to Run.
                B2BInfo b2bInfo = B2BInfo.GetInstance;

                // Matching is exact and case-sensitive. For example,
                // {"command":"set_license_count","data":5} sets LICENSE_COUNT to 5, while
                // "SET_LICENSE_COUNT" matches no case.
                switch (command.command)
                {
                    case "init_b2binfo":
                        Log.__LogString(typeof(CommandFactory).Name, "INIT_B2BINFO command");
                        // The payload under "data" must have the B2BData shape. A missing "data"
                        // leaves data.data null, and Init receives that null.
                        SimpleData<B2BData> data = JsonConvert.DeserializeObject<SimpleData<B2BData>>(json);
                        b2bInfo.Init(data.data);
                        break;
                    case "set_autoproject":
                        Log.__LogString(typeof(CommandFactory).Name, "SET_AUTOPROJECT command");
                        // If "data" cannot be read as an integer, for example the string "abc",
                        // Json.NET throws and the property keeps its old value.
                        SimpleData<int> autoProject = JsonConvert.DeserializeObject<SimpleData<int>>(json);
                        b2bInfo.AUTO_PROJECT = autoProject.data;
                        break;
                    case "set_license_count":
                        Log.__LogString(typeof(CommandFactory).Name, "SET_LICENSE_COUNT command");
                        SimpleData<int> licenseCount = JsonConvert.DeserializeObject<SimpleData<int>>(json);
                        b2bInfo.LICENSE_COUNT = licenseCount.data;
                        break;
                    case "set_act_type":
                        Log.__LogString(typeof(CommandFactory).Name, "SET_ACT_TYPE command");
                        SimpleData<string> activationType = JsonConvert.DeserializeObject<SimpleData<string>>(json);
                        b2bInfo.LICENSE_ACTIVATION_TYPE = activationType.data;
                        break;
                    case "add_sn":
                        Log.__LogString(typeof(CommandFactory).Name, "ADD_SN command");
                        // The serial-number commands share one payload shape, a JSON array of
                        // strings; add, remove and update differ only in which TVS_SN method they
                        // call.
                        SimpleData<List<string>> serialsToAdd = JsonConvert.DeserializeObject<SimpleData<List<string>>>(json);
                        b2bInfo.TVS_SN.Add(serialsToAdd.data);
                        break;
                    case "remove_sn":
                        Log.__LogString(typeof(CommandFactory).Name, "REMOVE_SN command");
                        SimpleData<List<string>> serialsToRemove = JsonConvert.DeserializeObject<SimpleData<List<string>>>(json);
                        b2bInfo.TVS_SN.Remove(serialsToRemove.data);
                        break;
                    case "update_sn":
                        Log.__LogString(typeof(CommandFactory).Name, "UPDATE_SN command");
                        SimpleData<List<string>> serialsToUpdate = JsonConvert.DeserializeObject<SimpleData<List<string>>>(json);
                        b2bInfo.TVS_SN.Update(serialsToUpdate.data);
                        break;
                    case "add_tvs":
                        Log.__LogString(typeof(CommandFactory).Name, "ADD_TVS command");
                        // The add and update cases for TVS use the same TVS.Update call, so their
                        // payloads produce the same effect. The same holds for add_rooms and
                        // update_rooms below.
                        SimpleData<TvList> tvsToAdd = JsonConvert.DeserializeObject<SimpleData<TvList>>(json);
                        b2bInfo.TVS.Update(tvsToAdd.data);
                        break;
                    case "update_tvs":
                        Log.__LogString(typeof(CommandFactory).Name, "UPDATE_TVS command");
                        SimpleData<TvList> tvsToUpdate = JsonConvert.DeserializeObject<SimpleData<TvList>>(json);
                        b2bInfo.TVS.Update(tvsToUpdate.data);
                        break;
                    case "remove_tvs":
                        Log.__LogString(typeof(CommandFactory).Name, "REMOVE_TVS command");
                        SimpleData<TvList> tvsToRemove = JsonConvert.DeserializeObject<SimpleData<TvList>>(json);
                        b2bInfo.TVS.Remove(tvsToRemove.data);
                        break;
                    case "add_rooms":
                        Log.__LogString(typeof(CommandFactory).Name, "ADD_ROOMS command");
                        SimpleData<RoomList> roomsToAdd = JsonConvert.DeserializeObject<SimpleData<RoomList>>(json);
                        b2bInfo.ROOMS.Update(roomsToAdd.data);
                        break;
                    case "update_rooms":
                        Log.__LogString(typeof(CommandFactory).Name, "UPDATE_ROOMS command");
                        SimpleData<RoomList> roomsToUpdate = JsonConvert.DeserializeObject<SimpleData<RoomList>>(json);
                        b2bInfo.ROOMS.Update(roomsToUpdate.data);
                        break;
                    case "remove_rooms":
                        Log.__LogString(typeof(CommandFactory).Name, "REMOVE_ROOMS command");
                        SimpleData<RoomList> roomsToRemove = JsonConvert.DeserializeObject<SimpleData<RoomList>>(json);
                        b2bInfo.ROOMS.Remove(roomsToRemove.data);
                        break;
                    case "add_license":
                        Log.__LogString(typeof(CommandFactory).Name, "ADD_LICENSE command");
                        SimpleData<int> licensesToAdd = JsonConvert.DeserializeObject<SimpleData<int>>(json);
                        // The logged LICENSE_COUNT shows the value after the change, whatever the
                        // counter method did with the amount.
                        b2bInfo.IncrementLicenseCounter(licensesToAdd.data);
                        Log.__LogString(typeof(CommandFactory).Name, String.Format("IncrementLicenseCounter, LICENSE_COUNT: {0}", b2bInfo.LICENSE_COUNT));
                        break;
                    case "sub_license":
                        Log.__LogString(typeof(CommandFactory).Name, "SUB_LICENSE command");
                        SimpleData<int> licensesToSubtract = JsonConvert.DeserializeObject<SimpleData<int>>(json);
                        b2bInfo.DecrementLicenseCounter(licensesToSubtract.data);
                        Log.__LogString(typeof(CommandFactory).Name, String.Format("DecrementLicenseCounter, LICENSE_COUNT: {0}", b2bInfo.LICENSE_COUNT));
                        break;
                    case "update_time":
                        Log.__LogString(typeof(CommandFactory).Name, "UPDATE_TIME command");
                        // This case ignores the payload. The three values come from a fresh DST
                        // object.
                        DST dst = new DST();
                        List<KeyValuePair<String, String>> keyValuePairs = new List<KeyValuePair<string, string>>();
                        keyValuePairs.Add(new KeyValuePair<String, String>("TIME_ZONE_INDEX", dst.TIME_ZONE_INDEX));
                        keyValuePairs.Add(new KeyValuePair<String, String>("DAY_LIGHT_SAVING", dst.DAY_LIGHT_SAVING));
                        keyValuePairs.Add(new KeyValuePair<String, String>("DAY_LIGHT_SAVING_MANUAL", dst.DAY_LIGHT_SAVING_MANUAL));
                        // Json.NET writes each KeyValuePair as an object with Key and Value
                        // fields, so the body is an array of three such objects, for example
                        // [{"Key":"TIME_ZONE_INDEX","Value":...}, ...].
                        WebClient.APIRequest(WebClient.APACHE_HOST, "restNotifyTimeChanged", JsonConvert.SerializeObject(keyValuePairs));
                        break;
                    case "change_iis_data":
                        Log.__LogString(typeof(CommandFactory).Name, "CHANGE_IIS_DATA command");
                        // Uses the same B2BData payload shape as init_b2binfo but goes through
                        // UpdateIISData instead of Init.
                        SimpleData<B2BData> iisData = JsonConvert.DeserializeObject<SimpleData<B2BData>>(json);
                        b2bInfo.UpdateIISData(iisData.data);
                        break;
                }
            }
            catch (System.Exception ex)
            {
                // The exception is swallowed after logging; ex.ToString() includes the stack
                // trace. A throw partway through a case can leave B2BInfo partly changed.
                Log.__LogString(typeof(CommandFactory).Name, "CommandFactory Exception: \n" + ex.ToString());
            }
        }
    }
}
