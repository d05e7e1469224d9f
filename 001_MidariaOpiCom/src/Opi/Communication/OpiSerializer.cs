/*
 * Converts OPI message objects to indented UTF-8 XML and back. When writing, it picks one of six
 * cached XmlSerializer instances by the object's type; when reading, it picks by the local name of
 * the XML root element. The static Initialize must run first. Until then the cached serializers
 * are null, and both methods reject any non-null message as an unknown message type.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using Midaria.OpiCom.Opi;


namespace Midaria.OpiCom.Opi.Communication
{
	public class OpiSerializer
	{
		private static XmlSerializer cardServiceRequest;

		private static XmlSerializer cardServiceResponse;

		private static XmlSerializer serviceRequest;

		private static XmlSerializer serviceResponse;

		private static XmlSerializer deviceRequest;

		private static XmlSerializer deviceResponse;

		private static XmlSerializerNamespaces ns;

		public static void Initialize()
		{
			// Registering the message namespace under the empty prefix makes it the default
			// namespace on written elements, so no generated prefix appears.
			ns = new XmlSerializerNamespaces();
			ns.Add("", "http://www.nrf-arts.org/IXRetail/namespace");
			// FromTypes builds all six serializers in one call and returns them in the order of
			// this type array, which the index assignments below depend on.
			XmlSerializer[] serializers = XmlSerializer.FromTypes(new Type[6]
			{
				typeof(CardServiceRequest),
				typeof(CardServiceResponse),
				typeof(ServiceRequest),
				typeof(ServiceResponse),
				typeof(DeviceRequest),
				typeof(DeviceResponse)
			});
			cardServiceRequest = serializers[0];
			cardServiceResponse = serializers[1];
			serviceRequest = serializers[2];
			serviceResponse = serializers[3];
			deviceRequest = serializers[4];
			deviceResponse = serializers[5];
		}

		public object Deserialize(byte[] data)
		{
			XmlTextReader xmlTextReader = new XmlTextReader(new MemoryStream(data));
			// With no XmlResolver, external resources such as DTDs are not fetched while reading.
			xmlTextReader.XmlResolver = null;
			// MoveToContent skips the declaration, comments and whitespace, so LocalName is the
			// root element's name. Only five names are matched, so any other root, including
			// CardServiceRequest, throws.
			xmlTextReader.MoveToContent();
			XmlSerializer xmlSerializer = null;
			switch (xmlTextReader.LocalName)
			{
			case "CardServiceResponse":
				xmlSerializer = cardServiceResponse;
				break;
			case "ServiceRequest":
				xmlSerializer = serviceRequest;
				break;
			case "ServiceResponse":
				xmlSerializer = serviceResponse;
				break;
			case "DeviceRequest":
				xmlSerializer = deviceRequest;
				break;
			case "DeviceResponse":
				xmlSerializer = deviceResponse;
				break;
			}
			if (xmlSerializer == null)
			{
				throw new ApplicationException("Unknown message type " + xmlTextReader.LocalName);
			}
			return xmlSerializer.Deserialize(xmlTextReader);
		}

		public void Serialize(Stream stream, object o)
		{
			// No byte order mark is written. Flush at the end pushes buffered output into the
			// stream without closing it, so the caller keeps the stream.
			XmlTextWriter xmlTextWriter = new XmlTextWriter(stream, new UTF8Encoding(false));
			xmlTextWriter.Formatting = Formatting.Indented;
			xmlTextWriter.Indentation = 2;
			XmlSerializer xmlSerializer = null;
			if (o is CardServiceRequest)
			{
				xmlSerializer = cardServiceRequest;
			}
			else if (o is CardServiceResponse)
			{
				xmlSerializer = cardServiceResponse;
			}
			else if (o is ServiceRequest)
			{
				xmlSerializer = serviceRequest;
			}
			else if (o is ServiceResponse)
			{
				xmlSerializer = serviceResponse;
			}
			else if (o is DeviceRequest)
			{
				xmlSerializer = deviceRequest;
			}
			else if (o is DeviceResponse)
			{
				xmlSerializer = deviceResponse;
			}
			if (xmlSerializer == null)
			{
				// A null o matches no type and reaches o.GetType(), which throws
				// NullReferenceException instead.
				throw new ApplicationException("Unknown message type " + o.GetType().Name);
			}
			xmlSerializer.Serialize(xmlTextWriter, o, ns);
			xmlTextWriter.Flush();
		}
	}
}
