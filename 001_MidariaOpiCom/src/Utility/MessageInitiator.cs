/*
 * Who sent a message: POS, terminal or host, with Unknown as the default.
 */
namespace Midaria.OpiCom.Utility
{
    public enum MessageInitiator
    {
        Unknown,
        POS,
        Terminal,
        Host,
    }
}
