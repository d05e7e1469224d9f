/*
 * Accepts incoming OPI connections on a set endpoint and raises ChannelAccepted when a channel is
 * accepted.
 */
using System;
using System.Net;

namespace Midaria.OpiCom.Opi.Listener
{
	public interface IOpiListener2
	{
		IPEndPoint EndPoint
		{
			set;
		}
		event EventHandler<OpiListnerChannelArgs> ChannelAccepted;
		void Start();
		void Stop();
	} 
}
