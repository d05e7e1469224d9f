/*
 * Logical OPI channels; Connection is explicitly 6, while the others are 0 to 3.
 */
namespace Midaria.OpiCom.Opi.Channel
{
    public enum OpiChannelId
    {
        Unspecified,
        Service,
        DeviceIn,
        DeviceOut,
        Connection = 6
    }
}
