/*
 * Public-field record that holds a service provider name string and four ushort fields, each
 * limited to 0 to 65535.
 */
namespace HotelBackendTool.Entity.Channel
{
    public struct TTServiceProviderInfo
    {
        public string t_sSrvProName;
        public ushort t_tvMode;
        public ushort t_uiCount;
        public ushort t_uiNameIndex;
        public ushort t_uiSrvProLen;
    }
}
