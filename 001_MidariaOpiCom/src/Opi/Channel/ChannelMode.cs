/*
 * Transport styles a channel can use: classic, flat, HTTP or COM port.
 */
namespace Midaria.OpiCom.Opi.Channel
{
	public enum ChannelMode
	{
		Classic,
		FlatMode,
		Http,
		ComPort
	}
}
