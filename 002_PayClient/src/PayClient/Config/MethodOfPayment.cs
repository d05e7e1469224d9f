/*
 * XML-serializable configuration records: a payment method, with Description as an attribute and
 * MopString as element text, and a pump's product numbers, under an id attribute and a Products
 * list.
 */
using System.Xml.Serialization;

namespace PayClient.Config
{
    public class MethodOfPayment
    {
        [XmlAttribute]
        public string Description;
        [XmlText]
        public string MopString;

        /// <summary>
        /// XmlSerializer needs this parameterless constructor to create instances while reading.
        /// </summary>
        public MethodOfPayment() { }
        public MethodOfPayment(string description, string mopString)
        {
            this.Description = description;
            this.MopString = mopString;
        }

    }

    public class PumpProductConfig
    {
        [XmlAttribute("id")]
        public int PumpNumber;

        [XmlArrayItem("Product", IsNullable = false)]
        [XmlArray("Products")]
        public int[] Product;

        public PumpProductConfig() { }

        public PumpProductConfig(int pumpNumber, int[] product)
        {
            this.PumpNumber = pumpNumber;
            this.Product = product;
        }
    }
}
