/*
 * Keeps the requested prompts as flags and remembers which were already shown. Each prompt is
 * displayed at most once per instance, however often ShowDialog runs.
 */
using System.Collections.Generic;

namespace PayClient
{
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
			List<string> questions = new List<string>();
			// With requests = Identification|CardholderSignature and CardholderSignature already
			// asked, only Identification remains.
			RequestTypes toBeRequested = requests & ~alreadyRequested;
			if ((toBeRequested & RequestTypes.Identification) != 0)
			{
				questions.Add("ASK IDENTIFICATION");
			}
			if ((toBeRequested & RequestTypes.MerchantSignature) != 0)
			{
				questions.Add("PLACE SIGNATURE");
			}
			if ((toBeRequested & RequestTypes.CardholderSignature) != 0)
			{
				questions.Add("ASK SIGNATURE");
			}
			if (questions.Count > 0)
			{
				formPos.DisplayFormRequestInputMenu(questions);
			}
			// Setting Requests never clears this record.
			alreadyRequested |= toBeRequested;
		}
	}
}
