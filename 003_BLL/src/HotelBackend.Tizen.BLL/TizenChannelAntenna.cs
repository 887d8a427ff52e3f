/*
 * Three IChannelAntenna implementations each return a new ChannelProperties that flags which air
 * and cable sources are on (1) or off (0). ATSCAntenna and DVBAntenna give the same set, with
 * every source on except AirExternal. DVBChinaAntenna differs only in also turning off AirDigital.
 */
using HotelBackend.Tizen.BLL.DataObject;
using HotelBackend.Tizen.Entity;

namespace HotelBackend.Tizen.BLL
{
    public class ATSCAntenna : IChannelAntenna
    {
        public ChannelProperties GetChannelProperties()
        {
            ChannelProperties channelProperties = new ChannelProperties();
            channelProperties.AirAnalog = 1;
            channelProperties.AirDigital = 1;
            // AirExternal is the one flag that is 0 in all three antenna types.
            channelProperties.AirExternal = 0;
            channelProperties.CableAnalog = 1;
            channelProperties.CableDigital = 1;
            channelProperties.CableExternal = 1;
            return channelProperties;
        }
    }
    public class DVBAntenna : IChannelAntenna
    {
        public ChannelProperties GetChannelProperties()
        {
            ChannelProperties channelProperties = new ChannelProperties();
            channelProperties.AirAnalog = 1;
            channelProperties.AirDigital = 1;
            channelProperties.AirExternal = 0;
            channelProperties.CableAnalog = 1;
            channelProperties.CableDigital = 1;
            channelProperties.CableExternal = 1;
            return channelProperties;
        }
    }
    public class DVBChinaAntenna : IChannelAntenna
    {
        public ChannelProperties GetChannelProperties()
        {
            ChannelProperties channelProperties = new ChannelProperties();
            channelProperties.AirAnalog = 1;
            // This is the only value that differs from the ATSC and DVB sets, so a China DVB model
            // offers air analog but not air digital.
            channelProperties.AirDigital = 0;
            channelProperties.AirExternal = 0;
            channelProperties.CableAnalog = 1;
            channelProperties.CableDigital = 1;
            channelProperties.CableExternal = 1;
            return channelProperties;
        }
    }
}
