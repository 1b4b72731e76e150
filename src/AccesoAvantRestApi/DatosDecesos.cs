/*
 * Models the JSON data of a policy record as plain get/set classes nested in PolizasDecesos.
 * DatosDecesos is the root: it holds the insurance line, the producer and commission users, the
 * holder, a risk summary and the policy applications, and each application has its status, quote,
 * payment, messages and issued documents. No property carries a JsonProperty attribute, so
 * Newtonsoft.Json matches each JSON key to the property with the same name, ignoring case.
 * Addresses, emails, statuses, quotes, payments and app URLs come from PolizasAuto classes, so a
 * change there also changes this shape.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
 namespace AccesoAvantRestApi
{
    /// <summary>
    /// Only a container: the types are reached as PolizasDecesos.DatosDecesos,
    /// PolizasDecesos.Holder and so on.
    /// </summary>
    public class PolizasDecesos
    {
        /// <summary>
        /// Sets nothing, so an instance of the outer class carries no state.
        /// </summary>
        public PolizasDecesos()
        {

        }
        /// <summary>
        /// After deserialization, a key missing from the payload leaves its property at its
        /// default: null for objects and lists, 0 for id, and DateTime.MinValue for
        /// creationDateTime.
        /// </summary>
        public class DatosDecesos
        {
            public int id { get; set; }
            public DateTime creationDateTime { get; set; }
            public Insuranceline insuranceLine { get; set; }
            /// <summary>
            /// Kept as the raw string and never parsed, unlike creationDateTime, which the
            /// serializer converts to a DateTime.
            /// </summary>
            public string effectiveDate { get; set; }
            /// <summary>
            /// One record can hold several applications, and each has its own policy number and
            /// documents.
            /// </summary>
            public List<PolicyApplication> policyApplications { get; set; }
            public Produceruser producerUser { get; set; }
            public Commissionuser commissionUser { get; set; }
            public Holder holder { get; set; }
            public Risk risk { get; set; }
            /// <summary>
            /// Uses PolizasAuto.AppUrl, not the Appurl class declared further down; the two are
            /// separate types.
            /// </summary>
            public List<PolizasAuto.AppUrl> appUrls { get; set; }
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
            /// <summary>
            /// Organization and Organization1 have identical fields, but the producer uses one and
            /// the commission user the other, so editing one leaves the other untouched.
            /// </summary>
            public Organization organization { get; set; }
            public string name { get; set; }
            public string surname { get; set; }
        }

        public class Organization
        {
            public int id { get; set; }
            public string name { get; set; }
        }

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
            /// This object describes the kind of document. The identification string itself is kept
            /// in the separate identification property.
            /// </summary>
            public Identificationdocument identificationDocument { get; set; }
            public string identification { get; set; }
            public Nationality nationality { get; set; }
            public string name { get; set; }
            public string surname { get; set; }
            public string surname2 { get; set; }
            /// <summary>
            /// Like effectiveDate, this is a string taken as received, with no date parsing.
            /// </summary>
            public string birthDate { get; set; }
            public Gender gender { get; set; }
            /// <summary>
            /// Arrays of PolizasAuto types. They are null when the payload has no such key and
            /// empty when it sends [].
            /// </summary>
            public PolizasAuto.Address[] addresses { get; set; }
            public PolizasAuto.Emails[] emails { get; set; }
            /// <summary>
            /// Each phone has its own primary flag, and nothing here limits how many phones can be
            /// marked primary.
            /// </summary>
            public Phone[] phones { get; set; }
            public bool smoker { get; set; }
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
            /// <summary>
            /// A town's province name is read as town.province.name, and either level may be null.
            /// </summary>
            public Province province { get; set; }
        }

        public class Province
        {
            public string name { get; set; }
        }

        public class Phone
        {
            public string number { get; set; }
            public bool primary { get; set; }
        }

        public class Risk
        {
            public string summary { get; set; }
        }

        /// <summary>
        /// Holds the document type as a nested Type1 object. Identificationdocument instead keeps
        /// id, name and description on itself.
        /// </summary>
        public class Identificationdocument1
        {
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

        /// <summary>
        /// Follows the same pattern as Town and Province through its own Town1 and Province1
        /// copies. The primary flag marks the main address.
        /// </summary>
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

        /// <summary>
        /// A priced quote. It carries the product, payment method and frequency, amounts as float,
        /// a term in months, and actions the client may need to take.
        /// </summary>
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
            /// Uses float, which holds about seven significant digits. Amounts with more digits
            /// lose their last places when stored.
            /// </summary>
            public float downPayment { get; set; }
            public float premium { get; set; }
            public int termMonths { get; set; }
            public bool estimate { get; set; }
            public string referenceFromVendor { get; set; }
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
            /// <summary>
            /// With no attribute, this binds only to a JSON key spelled _default; the leading
            /// underscore is part of the name.
            /// </summary>
            public bool _default { get; set; }
        }

        public class Paymentfrequency
        {
            public string id { get; set; }
            public string name { get; set; }
            public string description { get; set; }
            /// <summary>
            /// Number of instalments for this payment frequency, taken as an int straight from the
            /// payload.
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

        /// <summary>
        /// Points to its main quote through Mainquote1, which holds only _ref and id, not a full
        /// Mainquote. The offer's total amounts sit on the offer itself.
        /// </summary>
        public class Offer
        {
            public string id { get; set; }
            public Mainquote1 mainQuote { get; set; }
            /// <summary>
            /// Declared as object[], so Newtonsoft fills each element with a JSON token (JObject,
            /// JValue and so on) rather than a typed class.
            /// </summary>
            public object[] addonQuotes { get; set; }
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

        /// <summary>
        /// Same fields as Appurl but a different type, so values of one can't be assigned to the
        /// other without copying.
        /// </summary>
        public class Appurl1
        {
            public string rel { get; set; }
            public string url { get; set; }
        }
        /// <summary>
        /// One application within DatosDecesos.policyApplications. Status, quote, payment and app
        /// URLs reuse the PolizasAuto types, while messages and documents use the classes in this
        /// file.
        /// </summary>
        public class PolicyApplication
        {
            public string id { get; set; }
            public DateTime creationDateTime { get; set; }
            public PolizasAuto.Status status { get; set; }
            /// <summary>
            /// Stays null until the payload supplies it; nothing here derives it from the other
            /// fields.
            /// </summary>
            public string policyNumber { get; set; }
            public PolizasAuto.Quote quote { get; set; }
            public PolizasAuto.Payment payment { get; set; }
            public List<Message> messages { get; set; }
            /// <summary>
            /// Each entry gives a document name and URL with its creation and expiration times.
            /// </summary>
            public List<IssuedDocument> issuedDocuments { get; set; }
            public List<PolizasAuto.AppUrl> appUrls { get; set; }
        }

        public class IssuedDocument
        {
            public string name { get; set; }
            public string url { get; set; }
            public DateTime creationDateTime { get; set; }
            /// <summary>
            /// The serializer parses this into a DateTime, and no comparison with creationDateTime
            /// is made here.
            /// </summary>
            public DateTime expirationDateTime { get; set; }
        }


    }
}
