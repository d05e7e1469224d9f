/*
 * Builds the channel for a given channel id according to ActiveMode, which defaults to Classic.
 * Classic and HTTP modes create a new channel on each call. Flat and COM-port modes create one
 * channel on first use and return it again on later calls. Connection settings must be set before
 * GetChannel, because the classic and flat modes connect at once.
 */
using System;
using System.IO.Ports;
using System.Net.Sockets;

namespace Midaria.OpiCom.Opi.Channel
{
    public class OpiChannelFactory : IOpiChannelFactory
    {
        public Uri HttpEndPoint { get; set; }
        public string WorkstationId { get; set; }
        public string TerminalId { get; set; }
        /// <summary>
        /// Holds the flat-mode channel once created; a caller can also set it in advance so that
        /// flat mode reuses an existing channel.
        /// </summary>
        public IOpiChannel2 TerminalConnectedChannel { get; set; }

        public Uri ClassicTerminalEndPoint { get; set; }
        /// <summary>
        /// When set, it replaces the endpoint port for the DeviceOut channel only.
        /// </summary>
        public int? ClassicChannel3AlternativePort { get; set; }
        public bool ClassicExtendedHeader { get; set; }

        public string Comport { get; set; }

        public ChannelMode ActiveMode { get; set; }

        private SerialPort serialPort;
        private ClassicOpiChannel serialOpiChannel;

        public OpiChannelFactory()
        {
            ActiveMode = ChannelMode.Classic;
        }

        public IOpiChannel2 GetChannel(OpiChannelId channelId)
        {
            switch (ActiveMode)
            {
                case ChannelMode.Http: return CreateHttpChannel();
                case ChannelMode.Classic: return CreateClassicChannel(channelId);
                case ChannelMode.FlatMode: return CreateFlatModeChannel();
                case ChannelMode.ComPort: return CreateComPortChannel();
                // Any other mode value is rejected.
                default: throw new ArgumentOutOfRangeException();
            }
        }

        private IOpiChannel2 CreateClassicChannel(OpiChannelId channelId)
        {
            TcpClient client = new TcpClient();
            int port = ClassicTerminalEndPoint.Port;
            if (channelId == OpiChannelId.DeviceOut)
                port = ClassicChannel3AlternativePort ?? port;
            client.Connect(ClassicTerminalEndPoint.Host, port);

            // The channel closes itself once every reply has arrived, so each classic call uses a
            // fresh TCP connection.
            return new ClassicOpiChannel
                           {
                               ExtendedHeader = ClassicExtendedHeader,
                               DataStream = client.GetStream(),
                               CloseAfterResponse = true
                           };
        }

        private IOpiChannel2 CreateHttpChannel()
        {
            return new HttpOpiChannel
                        {
                            BaseUri = HttpEndPoint,
                            WorkstationId = WorkstationId,
                            TerminalId = TerminalId
                        };
        }

        private IOpiChannel2 CreateFlatModeChannel()
        {
            // Connects only once; every channel id then shares this connection, which stays open
            // between replies.
            if (TerminalConnectedChannel == null)
            {
                TcpClient client = new TcpClient();
                int port = ClassicTerminalEndPoint.Port;
                client.Connect(ClassicTerminalEndPoint.Host, port);

                TerminalConnectedChannel = new ClassicOpiChannel
                               {
                                   ExtendedHeader = ClassicExtendedHeader,
                                   DataStream = client.GetStream(),
                                   CloseAfterResponse = false
                               };
            }
            return TerminalConnectedChannel;
        }

        private IOpiChannel2 CreateComPortChannel()
        {
            // A changed port name closes the old port, so the next check opens the new one.
            if (serialPort != null && serialPort.PortName != Comport)
            {
                serialPort.Close();
            }
            if (serialPort == null || !serialPort.IsOpen)
            {
                // The rate is fixed at 115200 baud. The serial channel always uses the extended
                // header and leaves CloseAfterResponse at false.
                serialPort = new SerialPort(Comport, 115200);
                serialPort.Open();

                serialOpiChannel = new ClassicOpiChannel
                {
                    DataStream = serialPort.BaseStream,
                    ExtendedHeader = true,
                };
            }
            return serialOpiChannel;
        }
    }
}
