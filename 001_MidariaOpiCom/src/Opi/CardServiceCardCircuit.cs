/*
 * Holds one card circuit entry for XML exchange: the circuit name is the element's text, and
 * state, display name and module are attributes.
 */
using System.Xml.Serialization;

namespace Midaria.OpiCom.Opi
{
    [XmlType(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
    public class CardServiceCardCircuit
    {
        [XmlIgnore()]
        public bool CardCircuitStateSpecified
        {
            // The serializer writes CardCircuitState only when this returns true, so an Accepted
            // state is left out of the output; the empty setter discards the flag the serializer
            // assigns when reading.
            get { return this.CardCircuitState != CardServiceCardCircuitState.Accepted; }
            set { }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CardServiceCardCircuitState CardCircuitState;

        /// <remarks/>
        [System.Xml.Serialization.XmlTextAttribute()]
        public string CardCircuit;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DisplayName;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Module;
    }
}
