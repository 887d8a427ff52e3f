using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using HotelBackend.Tizen.BLL;

namespace HotelBackend.Tests.Tizen
{
    /// <summary>
    /// Makes a TV clone folder by hand: FactoryClone.dat, &lt;SW&gt;/Clone/tvs-chms/tvs-chms.zip with a hotel database, and
    /// &lt;SW&gt;/Clone/vconf/Vconf.json.
    /// </summary>
    internal static class CloneFolder
    {
        public static string NewTempFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "Tizen-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>
        /// FactoryClone.dat: version (25), region (20), series (15), panel (68), uint16 item block length, items (int32 id,
        /// int32 value), checksum = low byte of the sum of the length bytes and the item bytes.
        /// </summary>
        public static byte[] FactoryCloneDat(string version, string region, string series, string panel, params int[] idValuePairs)
        {
            List<byte> items = new List<byte>();
            for (int i = 0; i < idValuePairs.Length; i++)
                items.AddRange(BitConverter.GetBytes(idValuePairs[i]));
            byte[] length = BitConverter.GetBytes((ushort)items.Count);
            List<byte> data = new List<byte>();
            data.AddRange(Field(version, 25));
            data.AddRange(Field(region, 20));
            data.AddRange(Field(series, 15));
            data.AddRange(Field(panel, 68));
            data.AddRange(length);
            data.AddRange(items);
            data.Add((byte)(length.Sum(b => b) + items.Sum(b => b)));
            return data.ToArray();
        }

        /// <summary>
        /// A clone of the software swName: a DTV channel (PTC 21, program 1001, number 7, "News Seven") and an IPTV channel
        /// (number 101, "Lobby IPTV") whose URL names a Verimatrix DRM server; Vconf.json holds both server settings.
        /// </summary>
        public static void Write(string dir, string swName, byte[] factoryCloneDat)
        {
            File.WriteAllBytes(Path.Combine(dir, "FactoryClone.dat"), factoryCloneDat);
            string tvsChms = Path.Combine(dir, swName, "Clone", "tvs-chms");
            string dbFolder = Path.Combine(dir, "db");
            Directory.CreateDirectory(tvsChms);
            Directory.CreateDirectory(dbFolder);
            string hotel = Path.Combine(dbFolder, "hotel");
            File.Copy(Path.Combine(TizenGlobalMember.ApplicationAssemblyPath, "TizenCloneTemplate2018", "Clone", "tvs-chms", "tvs-chms", "hotel"), hotel);
            using (SQLiteConnection connection = new SQLiteConnection("Data Source=" + hotel))
            {
                connection.Open();
                Execute(connection, "insert into CHNL(chId,chType,chNum,srvProfile,freq,band,mod,sr) values (1,2,21,0,474000,8,3,6900)");
                Execute(connection, "insert into SRV(srvId,chId,major,minor,progNum,srvName,hidden,ipg) values (1,1,7,0,1001,@name,0,1)", TvName("News Seven"));
                Execute(connection, "insert into CHNL(chId,chType,chNum,srvProfile,mod) values (2,10,0,0,0)");
                Execute(connection, "insert into SRV(srvId,chId,major,minor,progNum,srvName,hidden,ipg) values (2,2,101,0,5,@name,0,1)", TvName("Lobby IPTV"));
                Execute(connection, "insert into SRV_HOTEL_IPTV(srvId,htlIp,htlPort) values (2,'udp://239.1.1.1:5000',@name)",
                    "{\"drm\":\"VERIMATRIX\",\"ClientType\":\"iptv\",\"verimatrixInfo\":{\"CompanyName\":\"HotelCo\",\"IPTV\":\"drm.hotel.example\",\"Web\":\"\"}}");
            }
            SQLiteConnection.ClearAllPools();
            ZipFile.CreateFromDirectory(dbFolder, Path.Combine(tvsChms, "tvs-chms.zip"));
            Directory.Delete(dbFolder, true);
            string vconf = Path.Combine(dir, swName, "Clone", "vconf");
            Directory.CreateDirectory(vconf);
            File.WriteAllText(Path.Combine(vconf, "Vconf.json"),
                "{\"db/hotel/reach_ipsetting\":{\"string\":\"reach.hotel.example\"},\"db/hotel/hms_serverurl\":{\"string\":\"http://hms.hotel.example/hms\"}}");
        }

        private static byte[] Field(string text, int length)
        {
            byte[] field = new byte[length];
            Encoding.ASCII.GetBytes(text).CopyTo(field, 0);
            return field;
        }

        // The TV keeps service names as byte-swapped UTF-16.
        private static string TvName(string name)
        {
            return new string(name.Select(c => (char)(c << 8)).ToArray());
        }

        private static void Execute(SQLiteConnection connection, string sql, string name = null)
        {
            using (SQLiteCommand command = new SQLiteCommand(sql, connection))
            {
                command.Parameters.AddWithValue("@name", name);
                command.ExecuteNonQuery();
            }
        }
    }
}
