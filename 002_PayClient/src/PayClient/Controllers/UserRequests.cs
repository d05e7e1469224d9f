/*
 * Tracks which signature and identification prompts a transaction asks for, and shows each prompt
 * at most once for the life of the instance, because the asked bits only ever grow.
 */
using System;
using System.Collections.Generic;
using PayClient.Forms;

namespace PayClient.Controllers
{
    public class UserRequests
    {
        /// <summary>
        /// The bit values combine; for example, 0x03 asks for both signatures.
        /// </summary>
        [Flags]
        public enum RequestTypes
        {
            MerchantSignature = 0x01,
            CardholderSignature = 0x02,
            Identification = 0x04
        }

        RequestTypes requests;
        RequestTypes alreadyRequested;

        public RequestTypes Requests
        {
            get { return requests; }
            set { requests = value; }
        }

        public RequestTypes AlreadyRequested
        {
            get { return alreadyRequested; }
        }

        public void ShowDialog(FormPos formPos)
        {
            List<string> questions = new List<string>();
            // With requests 0x03 and alreadyRequested 0x01, this leaves 0x02, so only ASK
            // SIGNATURE is shown. The bits are then marked as asked even when the list is empty.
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
            alreadyRequested |= toBeRequested;
        }
    }
}
