/*
 * Describes one terminal: its name, channel mode, network and serial connection settings, HTTP
 * endpoint and terminal id, feature flags and printer settings.
 */
using Midaria.OpiCom.Opi;
using Midaria.OpiCom.Opi.Channel;

namespace PayClient.Config
{
	public class Terminal
    {
		public string Name;

		public ChannelMode ChannelMode;

		public string IpAddress;

		public string Port;

		public string DevicePort;

		public bool MidariaPosAbortOverCardServiceSocket;

		public int Comport;

        public string HostHttpEndPoint;

        public string ModeHttpTerminalId;

        public bool Ep2;

        public bool Its;

        public Printers Printers;
	}
}
