/*
 * Supplies the IOpiChannel2 to use for a given channel id.
 */
namespace Midaria.OpiCom.Opi.Channel
{
    public interface IOpiChannelFactory
    {
        IOpiChannel2 GetChannel(OpiChannelId channelId);
    }
}
