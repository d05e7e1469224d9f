/*
 * Loads and saves objects as XML files through XmlSerializer. GetXmlConfig returns null when the
 * file is missing or anything fails, so callers must check for null and cast the result.
 * SetXmlConfig writes indented, BOM-free UTF-8 with no namespace declarations on the root element.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
namespace Midaria.OpiCom.Utility
{
	public static class XmlConfig
	{
		public static object GetXmlConfig(string path, Type type)
		{
			try
			{
				XmlSerializer xmlSerializer = new XmlSerializer(type);
				using (FileStream fileStream = File.OpenRead(path))
				{
					// Malformed content usually surfaces as InvalidOperationException, which falls
					// through to the general catch and is printed to the console before null is
					// returned.
					return xmlSerializer.Deserialize(fileStream);
				}
			}
			catch (FileNotFoundException)
			{
			}
			catch (SerializationException)
			{
			}
			catch (Exception exception)
			{
				Console.WriteLine(exception.Message);
			}
			return null;
		}
		public static void SetXmlConfig(string path, object obj)
		{
			SetXmlConfig(path, obj, null);
		}
		public static void SetXmlConfig(string path, object obj, Type asType)
		{
			// FileMode.Create truncates any existing file before serialization starts, so a
			// failure partway through leaves the file empty or partial.
			using (FileStream fileStream = File.Open(path, FileMode.Create, FileAccess.Write, FileShare.None))
			{
				// asType lets a caller serialize an object as a base type; when it is null, the
				// object's runtime type is used.
				Type type = asType ?? obj.GetType();
				XmlSerializer xmlSerializer = new XmlSerializer(type);
				XmlTextWriter textWriter = new XmlTextWriter(fileStream, new UTF8Encoding(false)); // UTF-8 without BOM
				textWriter.Formatting = System.Xml.Formatting.Indented;
				textWriter.Indentation = 4;
				XmlSerializerNamespaces namespaces = new XmlSerializerNamespaces();
				// Mapping the empty prefix to the empty namespace stops XmlSerializer from adding
				// the xsi and xsd declarations to the root element.
				namespaces.Add("", "");
				xmlSerializer.Serialize(textWriter, obj, namespaces);
				textWriter.Flush();
			}
		}
	}
}
