/*
 * Nested classes with only public get/set properties describe a health policy document and the
 * quotes priced for it. DatosSalud is the root: it holds the insurance line, the producer and
 * commission users, the holder, a Risk listing the insureds, and app links. MainQuote and
 * AddonQuote describe priced products, and Offer groups a main quote, given by id, with add-ons
 * and totals. No type has behaviour, so data moves only by setting and reading properties.
 * Numbered classes such as Organization1 or Town1 repeat a sibling's members but are separate
 * types, so changing one leaves the other as it was.
 */
using AccesoAvantRestApi;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Web;

namespace AccesoAvantRestApi
{
    public class PolizasSalud
    {
        /// <summary>
        /// Root record of a health policy. Its appUrls use Appurl1, while Offer uses Appurl. The
        /// two have the same members but cannot be assigned to each other.
        /// </summary>
        public class DatosSalud
        {
            public int id { get; set; }
            public DateTime creationDateTime { get; set; }
            /// <summary>
            /// Kept as text, so the date is stored in whatever format it arrives and nothing here
            /// checks it. creationDateTime above is a real DateTime, so its text must parse as a
            /// date when it is read from JSON.
            /// </summary>
            public string effectiveDate { get; set; }
            public InsuranceLine insuranceLine { get; set; }
            public Produceruser producerUser { get; set; }
            public Commissionuser commissionUser { get; set; }
            public Holder holder { get; set; }
            public Risk risk { get; set; }
            public Appurl1[] appUrls { get; set; }
        }

        public class InsuranceLine
        {
            public string id { get; set; }
            public string path { get; set; }
            public string name { get; set; }
        }

        /// <summary>
        /// Optional extra product priced next to a main quote. The two flags at the end say whether
        /// offers include it or require it. Payment method and frequency are PolizasAuto types, so
        /// changes there also change this shape.
        /// </summary>
        public class AddonQuote
        {
            public string id { get; set; }
            public DateTime creationDateTime { get; set; }
            public string effectiveDate { get; set; }
            public Product product { get; set; }
            public PolizasAuto.PaymentMethod paymentMethod { get; set; }
            public PolizasAuto.PaymentFrequency paymentFrequency { get; set; }
            public string coverageDescription { get; set; }
            /// <summary>
            /// Non-nullable doubles, so a missing amount reads as 0.0 and cannot be told apart from
            /// a real zero.
            /// </summary>
            public double downPayment { get; set; }
            public double premium { get; set; }
            public int termMonths { get; set; }
            public bool estimate { get; set; }
            /// <summary>
            /// Elements are untyped objects. When read with Newtonsoft.Json they become JToken
            /// instances, so callers must inspect or convert them before use.
            /// </summary>
            public List<object> actions { get; set; }
            public bool includeInOffers { get; set; }
            public bool requireInOffers { get; set; }
        }

        /// <summary>
        /// Same members as Commissionuser, except that it points to Organization instead of
        /// Organization1.
        /// </summary>
        public class Produceruser
        {
            public int id { get; set; }
            public string email { get; set; }
            public Organization organization { get; set; }
            public string name { get; set; }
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

        /// <summary>
        /// Policyholder. phones are typed Phone, but emails are object[], so email entries stay
        /// untyped.
        /// </summary>
        public class Holder
        {
            public Identificationdocument identificationDocument { get; set; }
            public Nationality nationality { get; set; }
            public string name { get; set; }
            public string surname { get; set; }
            public string surname2 { get; set; }
            public string birthDate { get; set; }
            public Gender gender { get; set; }
            public Address[] addresses { get; set; }
            public object[] emails { get; set; }
            public Phone[] phones { get; set; }
            /// <summary>
            /// A plain bool, so an absent value reads as false, the same as an explicit non-smoker.
            /// </summary>
            public bool smoker { get; set; }
        }

        public class Identificationdocument
        {
            /// <summary>
            /// Inside PolizasSalud the bare name Type means the nested class below, not
            /// System.Type, so any code here that needs reflection must write System.Type.
            /// </summary>
            public Type type { get; set; }
            public string id { get; set; }
        }

        public class Type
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

        /// <summary>
        /// Each address carries its own primary flag. Nothing here makes sure that exactly one
        /// entry in the array is primary.
        /// </summary>
        public class Address
        {
            public string postalCode { get; set; }
            public Town town { get; set; }
            public Roadtype roadType { get; set; }
            public string roadName { get; set; }
            public string roadNumber { get; set; }
            public string building { get; set; }
            public string staircase { get; set; }
            public string floor { get; set; }
            public string door { get; set; }
            public string rest { get; set; }
            public bool primary { get; set; }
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
            public bool primary { get; set; }
        }

        /// <summary>
        /// Risk is only the array of insured people. Each entry has its own document, birth date
        /// and addresses.
        /// </summary>
        public class Risk
        {
            public Insured[] insureds { get; set; }
        }

        /// <summary>
        /// Unlike Holder, an insured has no name fields, and its phones are object[] rather than
        /// Phone[].
        /// </summary>
        public class Insured
        {
            public Identificationdocument1 identificationDocument { get; set; }
            public Nationality1 nationality { get; set; }
            public string birthDate { get; set; }
            public Gender1 gender { get; set; }
            public Maritalstatus maritalStatus { get; set; }
            public Address1[] addresses { get; set; }
            public object[] emails { get; set; }
            public object[] phones { get; set; }
            public bool smoker { get; set; }
        }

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

        public class Maritalstatus
        {
            public string id { get; set; }
            public string name { get; set; }
        }

        /// <summary>
        /// Smaller address shape: only postal code, town and the primary flag, with no street
        /// fields.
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
        /// Priced main product. compatibleAddonQuotes lists the add-ons that can join it.
        /// </summary>
        public class MainQuote
        {
            public string id { get; set; }
            public DateTime creationDateTime { get; set; }
            public string effectiveDate { get; set; }
            public Product product { get; set; }
            public PolizasAuto.PaymentMethod paymentMethod { get; set; }
            public PolizasAuto.PaymentFrequency paymentFrequency { get; set; }
            public List<Message> messages { get; set; }
            public List<Link> links { get; set; }
            public double downPayment { get; set; }
            public double premium { get; set; }
            public int termMonths { get; set; }
            public bool estimate { get; set; }
            public List<object> actions { get; set; }
            public List<PolizasAuto.CompatibleAddonQuote> compatibleAddonQuotes { get; set; }
            public string referenceFromVendor { get; set; }
            /// <summary>
            /// Nullable, so a missing deductible stays null, while a deductible of zero is stored
            /// as 0. Code that reads it must check HasValue before using .Value.
            /// </summary>
            public  Nullable<int> deductible { get; set; }
            /// <summary>
            /// Text, like effectiveDate, with no date parsing.
            /// </summary>
            public string expirationDate { get; set; }
        }

        public class Product
        {
            public int id { get; set; }
            public string name { get; set; }
            public Vendor vendor { get; set; }
            public Modality modality { get; set; }
            public string imageUrl { get; set; }
            public Config config { get; set; }
            /// <summary>
            /// Marks a product as an add-on. The life-insurance Product calls this member addon, so
            /// the two shapes differ here.
            /// </summary>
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
            /// The leading underscore is needed because default is a C# keyword and cannot be a
            /// plain member name.
            /// </summary>
            public bool _default { get; set; }
        }

        public class Paymentfrequency
        {
            public string id { get; set; }
            public string name { get; set; }
            public string description { get; set; }
            public int installments { get; set; }
        }

        /// <summary>
        /// Inside PolizasSalud the bare name Action means this class, not System.Action.
        /// </summary>
        public class Action
        {
            public string id { get; set; }
            public bool required { get; set; }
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

        /// <summary>
        /// A bundle that refers to its main quote through Mainquote1, by reference and id, instead
        /// of holding a full MainQuote. Its addonQuotes are untyped objects.
        /// </summary>
        public class Offer
        {
            public string id { get; set; }
            public Mainquote1 mainQuote { get; set; }
            public object[] addonQuotes { get; set; }
            /// <summary>
            /// The totals are float, which keeps about seven significant digits. A total such as
            /// 12345.678 can lose its last decimals, unlike the double premium fields on quotes.
            /// </summary>
            public float totalDownPayment { get; set; }
            public float totalPremium { get; set; }

            public Appurl[] appUrls { get; set; }
        }

        public class Mainquote1
        {
            /// <summary>
            /// Underscore because ref is a C# keyword.
            /// </summary>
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
    }
    
}
