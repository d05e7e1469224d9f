/*
 * Lets a connection keep its accepting socket open or close it.
 */
namespace Midaria.OpiCom.Opi.Communication
{
	public interface IOpiCommunication2WithListener
	{
		bool KeepAcceptingSocketOpen
		{
			get;
			set;
		}

	}
}
