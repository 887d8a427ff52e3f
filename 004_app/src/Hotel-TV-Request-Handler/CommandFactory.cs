using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace Hotel_TV_Request_Handler
{
    abstract class CommandFactory
    {
        private CommandFactory() { }

        public static void Run(string json)
        {
            Log.__LogString(typeof(CommandFactory).Name, "Run command factory");

            try
            {
                Command command = JsonConvert.DeserializeObject<Command>(json);

                B2BInfo b2bInfo = B2BInfo.GetInstance;

                switch (command.command)
                {
                    case "init_b2binfo":
                        Log.__LogString(typeof(CommandFactory).Name, "INIT_B2BINFO command");
                        SimpleData<B2BData> data = JsonConvert.DeserializeObject<SimpleData<B2BData>>(json);
                        b2bInfo.Init(data.data);
                        break;
                    case "set_autoproject":
                        Log.__LogString(typeof(CommandFactory).Name, "SET_AUTOPROJECT command");
                        SimpleData<int> data1 = JsonConvert.DeserializeObject<SimpleData<int>>(json);
                        b2bInfo.AUTO_PROJECT = data1.data;
                        break;
                    case "set_license_count":
                        Log.__LogString(typeof(CommandFactory).Name, "SET_LICENSE_COUNT command");
                        SimpleData<int> data2 = JsonConvert.DeserializeObject<SimpleData<int>>(json);
                        b2bInfo.LICENSE_COUNT = data2.data;
                        break;
                    case "set_act_type":
                        Log.__LogString(typeof(CommandFactory).Name, "SET_ACT_TYPE command");
                        SimpleData<string> data3 = JsonConvert.DeserializeObject<SimpleData<string>>(json);
                        b2bInfo.LICENSE_ACTIVATION_TYPE = data3.data;
                        break;
                    case "add_sn":
                        Log.__LogString(typeof(CommandFactory).Name, "ADD_SN command");
                        SimpleData<List<string>> data4 = JsonConvert.DeserializeObject<SimpleData<List<string>>>(json);
                        b2bInfo.TVS_SN.Add(data4.data);
                        break;
                    case "remove_sn":
                        Log.__LogString(typeof(CommandFactory).Name, "REMOVE_SN command");
                        SimpleData<List<string>> data5 = JsonConvert.DeserializeObject<SimpleData<List<string>>>(json);
                        b2bInfo.TVS_SN.Remove(data5.data);
                        break;
                    case "update_sn":
                        Log.__LogString(typeof(CommandFactory).Name, "UPDATE_SN command");
                        SimpleData<List<string>> data6 = JsonConvert.DeserializeObject<SimpleData<List<string>>>(json);
                        b2bInfo.TVS_SN.Update(data6.data);
                        break;
                    case "add_tvs":
                        Log.__LogString(typeof(CommandFactory).Name, "ADD_TVS command");
                        SimpleData<TvList> data7 = JsonConvert.DeserializeObject<SimpleData<TvList>>(json);
                        b2bInfo.TVS.Update(data7.data);
                        break;
                    case "update_tvs":
                        Log.__LogString(typeof(CommandFactory).Name, "UPDATE_TVS command");
                        SimpleData<TvList> data8 = JsonConvert.DeserializeObject<SimpleData<TvList>>(json);
                        b2bInfo.TVS.Update(data8.data);
                        break;
                    case "remove_tvs":
                        Log.__LogString(typeof(CommandFactory).Name, "REMOVE_TVS command");
                        SimpleData<TvList> data9 = JsonConvert.DeserializeObject<SimpleData<TvList>>(json);
                        b2bInfo.TVS.Remove(data9.data);
                        break;
                    case "add_rooms":
                        Log.__LogString(typeof(CommandFactory).Name, "ADD_ROOMS command");
                        SimpleData<RoomList> data10 = JsonConvert.DeserializeObject<SimpleData<RoomList>>(json);
                        b2bInfo.ROOMS.Update(data10.data);
                        break;
                    case "update_rooms":
                        Log.__LogString(typeof(CommandFactory).Name, "UPDATE_ROOMS command");
                        SimpleData<RoomList> data11 = JsonConvert.DeserializeObject<SimpleData<RoomList>>(json);
                        b2bInfo.ROOMS.Update(data11.data);
                        break;
                    case "remove_rooms":
                        Log.__LogString(typeof(CommandFactory).Name, "REMOVE_ROOMS command");
                        SimpleData<RoomList> data12 = JsonConvert.DeserializeObject<SimpleData<RoomList>>(json);
                        b2bInfo.ROOMS.Remove(data12.data);
                        break;
                    case "add_license":
                        Log.__LogString(typeof(CommandFactory).Name, "ADD_LICENSE command");
                        SimpleData<int> data13 = JsonConvert.DeserializeObject<SimpleData<int>>(json);
                        b2bInfo.IncrementLicenseCounter(data13.data);
                        Log.__LogString(typeof(CommandFactory).Name, String.Format("IncrementLicenseCounter, LICENSE_COUNT: {0}", b2bInfo.LICENSE_COUNT));
                        break;
                    case "sub_license":
                        Log.__LogString(typeof(CommandFactory).Name, "SUB_LICENSE command");
                        SimpleData<int> data14 = JsonConvert.DeserializeObject<SimpleData<int>>(json);
                        b2bInfo.DecrementLicenseCounter(data14.data);
                        Log.__LogString(typeof(CommandFactory).Name, String.Format("DecrementLicenseCounter, LICENSE_COUNT: {0}", b2bInfo.LICENSE_COUNT));
                        break;
                    case "update_time":
                        Log.__LogString(typeof(CommandFactory).Name, "UPDATE_TIME command");
                        DST dst = new DST();
                        List<KeyValuePair<String, String>> keyValuePairs = new List<KeyValuePair<string, string>>();
                        keyValuePairs.Add(new KeyValuePair<String, String>("TIME_ZONE_INDEX", dst.TIME_ZONE_INDEX));
                        keyValuePairs.Add(new KeyValuePair<String, String>("DAY_LIGHT_SAVING", dst.DAY_LIGHT_SAVING));
                        keyValuePairs.Add(new KeyValuePair<String, String>("DAY_LIGHT_SAVING_MANUAL", dst.DAY_LIGHT_SAVING_MANUAL));
                        WebClient.APIRequest(WebClient.APACHE_HOST, "restNotifyTimeChanged", JsonConvert.SerializeObject(keyValuePairs));
                        break;
                    case "change_iis_data":
                        Log.__LogString(typeof(CommandFactory).Name, "CHANGE_IIS_DATA command");
                        SimpleData<B2BData> data15 = JsonConvert.DeserializeObject<SimpleData<B2BData>>(json);
                        b2bInfo.UpdateIISData(data15.data);
                        break;
                }
            }
            catch (System.Exception ex)
            {
                Log.__LogString(typeof(CommandFactory).Name, "CommandFactory Exception: \n" + ex.ToString());
            }
        }
    }
}
