/*
 * Gathers the command-name strings as constants in one abstract class that is never instantiated
 * and only groups the values.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Security.Cryptography;

namespace Hotel_TV_Request_Handler
{
    /// <summary>
    /// Each value is lowercase snake_case text, e.g. ADD_TVS is "add_tvs" and CHANGE_IIS_DATA is
    /// "change_iis_data". Comparing them with == or string.Equals by default is case-sensitive, so
    /// text sent as "ADD_TVS" would not match.
    /// </summary>
    abstract class ICommand
    {
        public const string INIT_B2BINFO        = "init_b2binfo";
        public const string SET_AUTOPROJECT     = "set_autoproject";
        public const string SET_LICENSE_COUNT   = "set_license_count";
        public const string SET_ACT_TYPE        = "set_act_type";
        public const string ADD_SN              = "add_sn";
        public const string REMOVE_SN           = "remove_sn";
        public const string UPDATE_SN           = "update_sn";
        public const string ADD_TVS             = "add_tvs";
        public const string UPDATE_TVS          = "update_tvs";
        public const string REMOVE_TVS          = "remove_tvs";
        public const string ADD_ROOMS           = "add_rooms";
        public const string UPDATE_ROOMS        = "update_rooms";
        public const string REMOVE_ROOMS        = "remove_rooms";
        public const string ADD_LICENSE         = "add_license";
        public const string SUB_LICENSE         = "sub_license";
        public const string UPDATE_TIME         = "update_time";
        public const string CHANGE_IIS_DATA     = "change_iis_data";
    }

}
