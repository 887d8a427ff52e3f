/*
 * Reports the channel sources for the DVB antenna type: every air and cable category is flagged 1
 * except AirExternal, which is 0.
 */
using HotelBackend.Tizen.Entity;

namespace HotelBackend.Tizen2018.BLL
{
	//DVB type
	public class DVBAntenna : IChannelAntenna
	{
		public ChannelProperties GetChannelProperties ()
		{
			var properties = new ChannelProperties ();
			properties.AirAnalog = 1;
			properties.AirDigital = 1;
			properties.AirExternal = 0;
			properties.CableAnalog = 1;
			properties.CableDigital = 1;
			properties.CableExternal = 1;
			return properties;
		}
	}
}
