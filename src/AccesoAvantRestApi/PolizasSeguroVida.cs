/*
 * Nested classes with only public get/set properties describe a life-insurance policy record.
 * DatosSeguroVida is the root: it holds users, the holder, a Risk, policy applications with their
 * status and issued documents, app links and per-product errors. Many members reuse types from
 * PolizasAuto, so this shape changes whenever those types change. Other members use local classes,
 * several of which are numbered copies (Type1, Town1, Message1) with the same members as a sibling
 * but separate types. No class has behaviour. Values only pass in and out through properties, and
 * a missing nested object stays null.
 */
using AccesoAvantRestApi;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Web;

namespace AccesoAvantRestApi {
    public class PolizasSeguroVida
    {

        /// <summary>
        /// Root record. Collections are a mix of List&lt;T&gt; (policyApplications, appUrls) and
        /// arrays (errors). Either one stays null if not set, so callers must check for null before
        /// looping over them.
        /// </summary>
        public class DatosSeguroVida
        {
            public int id { get; set; }
            public DateTime creationDateTime { get; set; }
            public string effectiveDate { get; set; }
            public Insuranceline insuranceLine { get; set; }
            public List<PolicyApplication> policyApplications { get; set; }
            public ProducerUser producerUser { get; set; }
            public CommissionUser commissionUser { get; set; }
            public Holder holder { get; set; }
            public Risk risk { get; set; }
            public List<AppUrl> appUrls { get; set; }
            /// <summary>
            /// One Error per product that failed. Each carries the product, its messages and its
            /// links.
            /// </summary>
            public Error[] errors { get; set; }
        }

        public class Insuranceline
        {
            public string id { get; set; }
            public string path { get; set; }
            public string name { get; set; }
        }

        /// <summary>
        /// Holder mixes PolizasAuto types, for identification, marital status, contact language and
        /// driving licenses, with local types for nationality, gender, addresses and phones.
        /// </summary>
        public class Holder
        {
            public PolizasAuto.IdentificationDocument identificationDocument { get; set; }
            /// <summary>
            /// An identification type and a raw identification string appear next to
            /// identificationDocument. All three are independent properties, and nothing here keeps
            /// them in agreement.
            /// </summary>
            public PolizasAuto.IdentificationType identificationType { get; set; }
            public string identification { get; set; }
            public Nationality nationality { get; set; }
            public string name { get; set; }
            public string surname { get; set; }
            public string surname2 { get; set; }
            public string birthDate { get; set; }
            public Gender gender { get; set; }
            public PolizasAuto.MaritalStatus maritalStatus { get; set; }
            public List<Address> addresses { get; set; }
            public List<object> emails { get; set; }
            public List<Phone> phones { get; set; }
            public PolizasAuto.ContactLanguage contactLanguage { get; set; }
            public List<PolizasAuto.DrivingLicense> drivingLicenses { get; set; }
            /// <summary>
            /// A plain bool, so a missing value reads as false.
            /// </summary>
            public bool smoker { get; set; }
        }

        public class AppUrl
        {
            public string rel { get; set; }
            public string url { get; set; }
        }

        /// <summary>
        /// Unlike the health version, it also holds an expirationDate, stored as text.
        /// </summary>
        public class Identificationdocument
        {
            /// <summary>
            /// Within PolizasSeguroVida, a bare Type means this nested class, not System.Type.
            /// </summary>
            public Type type { get; set; }
            public string id { get; set; }
            public string expirationDate { get; set; }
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

        /// <summary>
        /// Same members as PolizasSalud.AddonQuote, but a distinct type. Values from one must be
        /// copied member by member to move into the other.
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
            public double downPayment { get; set; }
            public double premium { get; set; }
            public int termMonths { get; set; }
            public bool estimate { get; set; }
            public List<object> actions { get; set; }
            public bool includeInOffers { get; set; }
            public bool requireInOffers { get; set; }
        }

        public class Gender
        {
            public string id { get; set; }
            public string name { get; set; }
        }

        /// <summary>
        /// Same shape as ProducerUser: both use PolizasAuto.Organization and add alias and
        /// second-surname fields that the health user types lack.
        /// </summary>
        public class CommissionUser
        {
            public int id { get; set; }
            public string email { get; set; }
            public PolizasAuto.Organization organization { get; set; }
            public string alias { get; set; }
            public string name { get; set; }
            public string surname { get; set; }
            public string surname2 { get; set; }
        }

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

        public class Town
        {
            public int id { get; set; }
            public string name { get; set; }
            public Province province { get; set; }
        }

        /// <summary>
        /// One application to issue a policy. It holds a PolizasAuto status, quote and payment, its
        /// issued documents and its own app links.
        /// </summary>
        public class PolicyApplication
        {
            public string id { get; set; }
            public DateTime creationDateTime { get; set; }
            public PolizasAuto.Status status { get; set; }
            /// <summary>
            /// The policy number is text, so leading zeros or letters are kept exactly as received.
            /// </summary>
            public string policyNumber { get; set; }
            public PolizasAuto.Quote quote { get; set; }
            public PolizasAuto.Payment payment { get; set; }
            public List<Message> messages { get; set; }
            public List<PolizasAuto.IssuedDocument> issuedDocuments { get; set; }
            public List<AppUrl> appUrls { get; set; }
        }

        public class Province
        {
            public string name { get; set; }
        }

        public class Roadtype
        {
            public string id { get; set; }
            public string name { get; set; }
        }

        public class Phone
        {
            public string number { get; set; }
            public bool primary { get; set; }
        }

        public class ProducerUser
        {
            public int id { get; set; }
            public string email { get; set; }
            public PolizasAuto.Organization organization { get; set; }
            public string alias { get; set; }
            public string name { get; set; }
            public string surname { get; set; }
            public string surname2 { get; set; }
        }

        /// <summary>
        /// Risk is built almost entirely from PolizasAuto types. Its int and bool members
        /// (kilometersPerYear, lightTrailer, previouslyInsured) read as 0 or false when absent.
        /// </summary>
        public class Risk
        {
            public string registrationPlate { get; set; }
            public string registrationDate { get; set; }
            public string purchaseDate { get; set; }
            public PolizasAuto.Vehicle vehicle { get; set; }
            public PolizasAuto.CirculationAddress circulationAddress { get; set; }
            public PolizasAuto.GarageType garageType { get; set; }
            public int kilometersPerYear { get; set; }
            public bool lightTrailer { get; set; }
            public PolizasAuto.PrimaryDriver primaryDriver { get; set; }
            public PolizasAuto.SecondaryDriver secondaryDriver { get; set; }
            public PolizasAuto.Owner owner { get; set; }
            public bool previouslyInsured { get; set; }
            public PolizasAuto.PreviousInsurance previousInsurance { get; set; }
        }

        /// <summary>
        /// Insured person with body and occupation data. weight and height are ints, so a missing
        /// value reads as 0 and fractional values cannot be stored.
        /// </summary>
        public class Insured
        {
            public Identificationdocument1 identificationDocument { get; set; }
            public Nationality1 nationality { get; set; }
            public string name { get; set; }
            public string surname { get; set; }
            public string surname2 { get; set; }
            public string birthDate { get; set; }
            public Gender1 gender { get; set; }
            public Address1[] addresses { get; set; }
            public object[] emails { get; set; }
            public Phone1[] phones { get; set; }
            public int weight { get; set; }
            public int height { get; set; }
            /// <summary>
            /// Occupation, given as a code and name inside a broader Maingroup that has its own
            /// code and name.
            /// </summary>
            public Economicoccupation economicOccupation { get; set; }
        }

        public class Identificationdocument1
        {
            public Type1 type { get; set; }
            public string id { get; set; }
            public string expirationDate { get; set; }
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

        public class Economicoccupation
        {
            public string code { get; set; }
            public string name { get; set; }
            public Maingroup mainGroup { get; set; }
        }

        public class Maingroup
        {
            public string code { get; set; }
            public string name { get; set; }
        }

        /// <summary>
        /// Shorter address with road type, name and number but no building, staircase, floor or
        /// door.
        /// </summary>
        public class Address1
        {
            public string postalCode { get; set; }
            public Town1 town { get; set; }
            public Roadtype1 roadType { get; set; }
            public string roadName { get; set; }
            public string roadNumber { get; set; }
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

        public class Roadtype1
        {
            public string id { get; set; }
            public string name { get; set; }
        }

        public class Phone1
        {
            public string number { get; set; }
            public bool primary { get; set; }
        }

        /// <summary>
        /// Product with the add-on flag named addon; the health Product names it isAddon.
        /// </summary>
        public class Product
        {
            public int id { get; set; }
            public string name { get; set; }
            public bool addon { get; set; }
            public Vendor vendor { get; set; }
            public Modality modality { get; set; }
            public string imageUrl { get; set; }
            public Config config { get; set; }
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
            /// default is a C# keyword, hence the underscore.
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

        public class Message
        {
            public string type { get; set; }
            public string text { get; set; }
            public string description { get; set; }
        }

        public class Mainquote1
        {
            /// <summary>
            /// ref is a C# keyword, hence the underscore.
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

        /// <summary>
        /// Failure record for one product. Messages and links are arrays of the numbered Message1
        /// and Link1 types.
        /// </summary>
        public class Error
        {
            public DateTime creationDateTime { get; set; }
            public Product1 product { get; set; }
            public Message1[] messages { get; set; }
            public Link1[] links { get; set; }
        }

        /// <summary>
        /// Slimmer product: same as Product but with no modality.
        /// </summary>
        public class Product1
        {
            public int id { get; set; }
            public string name { get; set; }
            public bool addon { get; set; }
            public Vendor1 vendor { get; set; }
            public string imageUrl { get; set; }
            public Config1 config { get; set; }
        }

        public class Vendor1
        {
            public string name { get; set; }
        }

        public class Config1
        {
            public int id { get; set; }
            public string name { get; set; }
            public bool favorite { get; set; }
        }

        /// <summary>
        /// Same members as Message, but a separate type, so the two cannot be assigned to each
        /// other.
        /// </summary>
        public class Message1
        {
            public string type { get; set; }
            public string text { get; set; }
            public string description { get; set; }
        }

        public class Link1
        {
            public string name { get; set; }
            public string url { get; set; }
        }
    }
}
