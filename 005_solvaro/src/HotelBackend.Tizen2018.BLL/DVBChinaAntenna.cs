/*
 * Reports the channel sources for the DVBChina antenna type: air analog and all three cable
 * categories are flagged 1, while AirDigital and AirExternal are 0.
 */
using HotelBackend.Tizen.Entity;

namespace HotelBackend.Tizen2018.BLL
{
	//DVBChina type
	public class DVBChinaAntenna : IChannelAntenna
	{
		public ChannelProperties GetChannelProperties ()
		{
			var properties = new ChannelProperties ();
			properties.AirAnalog = 1;
			properties.AirDigital = 0;
			properties.AirExternal = 0;
			properties.CableAnalog = 1;
			properties.CableDigital = 1;
			properties.CableExternal = 1;


			return properties;
		}
	}
}
