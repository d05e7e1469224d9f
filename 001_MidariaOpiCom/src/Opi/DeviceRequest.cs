/*
 * Device request message: besides the OpiHeader fields it holds output instructions, an event, an
 * input request, the request type, terminal and sequence attributes, and an optional original
 * transaction. CreateResponse builds the matching DeviceResponse, so the request should be filled
 * in before it is called.
 */
using System.Xml.Serialization;

namespace Midaria.OpiCom.Opi
{
    [XmlType(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
    [XmlRoot (Namespace="http://www.nrf-arts.org/IXRetail/namespace", IsNullable=false)]
	public class DeviceRequest : OpiHeader
	{
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Output")]
        public DeviceRequestOutputCollection Output;

        /// <remarks/>
        public Event Event;
        /// <remarks/>
        public DeviceRequestInput Input;

		[XmlAttribute]
		public DeviceRequestType RequestType;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TerminalID;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string SequenceID;

        public CardServiceRequestOriginalTransaction OriginalTransaction;

		/// <summary>
		/// Starts with an empty output collection so callers can add outputs without a null check.
		/// </summary>
		public DeviceRequest()
		{
			Output = new DeviceRequestOutputCollection();
		}

        public override string GetRequestType()
        {
            return RequestType.ToString();
        }

		/// <summary>
		/// Copies the header identifiers and request type so the response matches this request,
		/// then reports every output as Success whatever overallResult is; with three outputs the
		/// response gets three entries with the same targets in the same order.
		/// </summary>
		public DeviceResponse CreateResponse(RequestResultType overallResult)
		{
			DeviceResponse response = new DeviceResponse();
			response.RequestID = this.RequestID;
			response.RequestType = this.RequestType;
			response.ApplicationSender = this.ApplicationSender;
			response.WorkstationID = this.WorkstationID;
			response.POPID = this.POPID;
			response.ApplicationID = this.ApplicationID;
			response.OverallResult = overallResult;
			// Leaves printer status out of the response XML.
			response.PrinterStatusSpecified = false;
            if (Output != null)
            {
                response.Output = new DeviceResponseOutput[Output.Count];
                for (int n = 0; n < Output.Count; n++)
                {
                    response.Output[n] = new DeviceResponseOutput();
                    response.Output[n].OutDeviceTarget = Output[n].OutDeviceTarget;
                    response.Output[n].OutResult = RequestResultType.Success;
                }
            }
			return response;
		}
	}
}
