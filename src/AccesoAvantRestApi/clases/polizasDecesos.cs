/*
 * Nested data classes that mirror the shape of JSON from a REST service, so a serializer such as
 * Newtonsoft.Json can fill them by matching property names. DatosDecesos is the root of one graph:
 * it holds the insurance line, the producer user and their organization, the holder, a risk
 * summary, and lists of policy applications and app URLs. A second graph starts at Offer, whose
 * quotes lead on to products, vendors, modalities and payment options. No member holds logic, so
 * each value is what the deserializer produced from the JSON.
 */
using System;
using System.Collections.Generic;
using AccesoAvantRestApi.clasesComunesPol;
using static AccesoAvantRestApi.clases.PolizasDecesos;
using Newtonsoft.Json;

namespace AccesoAvantRestApi.clases
{
    /// <summary>
    /// Acts only as a container for the nested types; it has no fields or methods of its own.
    /// </summary>
    public class PolizasDecesos
    {
        /// <summary>
        /// Value-type properties such as id and creationDateTime keep their defaults (0 and
        /// DateTime.MinValue) when the JSON lacks the key, so a zero id cannot be told apart from
        /// an absent one.
        /// </summary>
        public class DatosDecesos
        {
            public int id { get; set; }
            public DateTime creationDateTime { get; set; }
            public Insuranceline insuranceLine { get; set; }
            /// <summary>
            /// Unlike creationDateTime, which is parsed into a DateTime, effectiveDate stays as the
            /// raw text sent, so callers must parse it before comparing dates.
            /// </summary>
            public string effectiveDate { get; set; }
            /// <summary>
            /// No initializer is given, so the list stays null rather than empty when the key is
            /// missing; check for null before iterating.
            /// </summary>
            public List<PolicyApplication> policyApplications { get; set; }
            public Produceruser producerUser { get; set; }
            public Holder holder { get; set; }
            public Risk risk { get; set; }
            /// <summary>
            /// AppUrl differs in case from the nested Appurl and Appurl1, and C# names are
            /// case-sensitive, so this list holds neither nested type.
            /// </summary>
            public List<AppUrl> appUrls { get; set; }
        }

        public class Insuranceline
        {
            public string id { get; set; }
            public string path { get; set; }
            public string name { get; set; }
        }

        public class Produceruser
        {
            public int id { get; set; }
            public string email { get; set; }
            public Organization organization { get; set; }
            public string name { get; set; }
            public string surname { get; set; }
        }

        public class Organization
        {
            public int id { get; set; }
            public string name { get; set; }
        }

        /// <summary>
        /// Organization1 has the same properties as Organization but is a separate type, so an
        /// instance of one cannot be assigned where the other is expected.
        /// </summary>
        public class Commissionuser
        {
            public int id { get; set; }
            public string email { get; set; }
            public Organization1 organization { get; set; }
            public string name { get; set; }
        }

        public class Organization1
        {
            public int id { get; set; }
            public string name { get; set; }
        }

        public class Holder
        {
            /// <summary>
            /// The kind of document is a descriptor object with id, name and description, while the
            /// document number itself is the plain identification string below.
            /// </summary>
            public Identificationdocument identificationType { get; set; }
            public string identification { get; set; }
            public string name { get; set; }
            public string surname { get; set; }
            public string surname2 { get; set; }
        }

        public class Identificationdocument
        {
            public string id { get; set; }
            public string name { get; set; }
            public string description { get; set; }
        }

        public class Nationality
        {
            public string code { get; set; }
            public string name { get; set; }
        }

        public class Gender
        {
            public string id { get; set; }
            public string name { get; set; }
        }

        public class Roadtype
        {
            public string id { get; set; }
            public string name { get; set; }
        }

        public class Town
        {
            public int id { get; set; }
            public string name { get; set; }
            public Province province { get; set; }
        }

        public class Province
        {
            public string name { get; set; }
        }

        public class Phone
        {
            public string number { get; set; }
            /// <summary>
            /// The primary flag lets a list of phones mark a main entry; nothing here stops several
            /// entries from being marked primary.
            /// </summary>
            public bool primary { get; set; }
        }

        public class Risk
        {
            public string summary { get; set; }
        }

        public class Identificationdocument1
        {
            /// <summary>
            /// Here the document type is nested inside the document, whereas Holder keeps the type
            /// and the number as two sibling properties.
            /// </summary>
            public Type1 type { get; set; }
            public string id { get; set; }
        }

        public class Type1
        {
            public string id { get; set; }
            public string name { get; set; }
            public string description { get; set; }
        }

        public class Nationality1
        {
            public string code { get; set; }
            public string name { get; set; }
        }

        public class Gender1
        {
            public string id { get; set; }
            public string name { get; set; }
        }

        public class Address1
        {
            public string postalCode { get; set; }
            public Town1 town { get; set; }
            public bool primary { get; set; }
        }

        public class Town1
        {
            public int id { get; set; }
            public string name { get; set; }
            public Province1 province { get; set; }
        }

        public class Province1
        {
            public string name { get; set; }
        }

        public class Mainquote
        {
            public string id { get; set; }
            public DateTime creationDateTime { get; set; }
            public string effectiveDate { get; set; }
            public Product product { get; set; }
            public Paymentmethod paymentMethod { get; set; }
            public Paymentfrequency paymentFrequency { get; set; }
            public Message[] messages { get; set; }
            public Link[] links { get; set; }
            /// <summary>
            /// Amounts are single-precision floats, which keep about seven significant digits, so
            /// large or precise figures may come back rounded.
            /// </summary>
            public float downPayment { get; set; }
            public float premium { get; set; }
            public int termMonths { get; set; }
            public bool estimate { get; set; }
            public string referenceFromVendor { get; set; }
            /// <summary>
            /// Inside PolizasDecesos the name Action resolves to the nested class below rather than
            /// System.Action, so this array holds id and required pairs, not delegates.
            /// </summary>
            public Action[] actions { get; set; }
            public bool policyApplicationSupported { get; set; }
        }

        public class Product
        {
            public int id { get; set; }
            public string name { get; set; }
            public Vendor vendor { get; set; }
            public Modality modality { get; set; }
            public string imageUrl { get; set; }
            public Config config { get; set; }
            public bool isAddon { get; set; }
        }

        public class Vendor
        {
            public string name { get; set; }
        }

        public class Modality
        {
            public string name { get; set; }
            public Category category { get; set; }
            public int rating { get; set; }
        }

        public class Category
        {
            public string name { get; set; }
        }

        public class Config
        {
            public int id { get; set; }
            public string name { get; set; }
            public bool favorite { get; set; }
        }

        public class Paymentmethod
        {
            public string id { get; set; }
            public string name { get; set; }
            public string description { get; set; }
            public bool _default { get; set; }
        }

        public class Paymentfrequency
        {
            public string id { get; set; }
            public string name { get; set; }
            public string description { get; set; }
            /// <summary>
            /// Number of installments for this frequency, taken as sent; nothing here checks it
            /// against termMonths.
            /// </summary>
            public int installments { get; set; }
        }

        public class Message
        {
            public string type { get; set; }
            public string text { get; set; }
            public string description { get; set; }
        }

        public class Link
        {
            public string name { get; set; }
            public string url { get; set; }
        }

        public class Action
        {
            public string id { get; set; }
            public bool required { get; set; }
        }

        public class Offer
        {
            public string id { get; set; }
            /// <summary>
            /// Mainquote1 carries only _ref and id, not the price, product and payment fields of
            /// Mainquote.
            /// </summary>
            public Mainquote1 mainQuote { get; set; }
            /// <summary>
            /// Declared as object[], so each element is left as whatever the serializer builds from
            /// untyped JSON, such as a JObject under Newtonsoft.
            /// </summary>
            public object[] addonQuotes { get; set; }
            /// <summary>
            /// The totals are read from the JSON as sent; no code here sums them from the main and
            /// addon quotes.
            /// </summary>
            public float totalDownPayment { get; set; }
            public float totalPremium { get; set; }
            public Appurl[] appUrls { get; set; }
        }
        public class Mainquote1
        {
            public string _ref { get; set; }
            public string id { get; set; }
        }
        public class Appurl
        {
            public string rel { get; set; }
            public string url { get; set; }
        }
        public class Appurl1
        {
            public string rel { get; set; }
            public string url { get; set; }
        }

        public class PolicyApplication
        {
            public string id { get; set; }
            public DateTime creationDateTime { get; set; }
            public Status status { get; set; }
            public string policyNumber { get; set; }
            public Quote quote { get; set; }
            /// <summary>
            /// A List here where Mainquote uses an array; both bind to the same JSON array shape.
            /// </summary>
            public List<Message> messages { get; set; }
            public List<AppUrl> appUrls { get; set; }
        }
        public class IssuedDocument
        {
            public string name { get; set; }
            public string url { get; set; }
            public DateTime creationDateTime { get; set; }
            /// <summary>
            /// Holds a document's link and its validity window as two parsed DateTimes.
            /// </summary>
            public DateTime expirationDateTime { get; set; }
        }
    }
}
