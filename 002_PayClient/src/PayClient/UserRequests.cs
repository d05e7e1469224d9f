using System.Collections.Generic;

namespace PayClient
{
	/// <summary>
	/// Tracks which staff prompts have already been shown, so each prompt appears at most once per
	/// instance.
	/// </summary>
	public class UserRequests
	{
		[System.Flags]
		public enum RequestTypes
		{
			MerchantSignature = 1,
			CardholderSignature = 2,
			Identification = 4
		}

		private RequestTypes requests;

		private RequestTypes alreadyRequested;

		public RequestTypes Requests
		{
			get
			{
				return requests;
			}
			set
			{
				requests = value;
			}
		}

		public RequestTypes AlreadyRequested => alreadyRequested;

		public void ShowDialog(FormPos formPos)
		{
			List<string> list = new List<string>();
			// Only requests not shown before are used. For example, with Requests 7 and
			// AlreadyRequested 1, only the cardholder signature and identification are shown.
			RequestTypes requestTypes = requests & ~alreadyRequested;
			if ((requestTypes & RequestTypes.Identification) != 0)
			{
				list.Add("ASK IDENTIFICATION");
			}
			if ((requestTypes & RequestTypes.MerchantSignature) != 0)
			{
				list.Add("PLACE SIGNATURE");
			}
			if ((requestTypes & RequestTypes.CardholderSignature) != 0)
			{
				list.Add("ASK SIGNATURE");
			}
			if (list.Count > 0)
			{
				formPos.DisplayFormRequestInputMenu(list);
			}
			// Shown requests are marked even when the list is empty, and the marks are never
			// cleared here.
			alreadyRequested |= requestTypes;
		}
	}
}
