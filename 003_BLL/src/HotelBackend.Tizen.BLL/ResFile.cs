/*
 * Three property-only data holders: hash and size strings, a single hash string, and a
 * string-to-object Files dictionary.
 */
namespace HotelBackend.Tizen.BLL
{
    using System.Collections.Generic;

    public class ResFile
    {
        public string hash { get; set; }

        public string size { get; set; }
    }

    public class ResFile1
    {
        public string hash1 { get; set; }
    }

    public class ResRoot
    {
        public Dictionary<string, object> Files { get; set; }
    }
}
