/*
 * Holds the data classes that Newtonsoft.Json fills from the JSON of a motor policy record, with
 * DatosAuto at the top of the object graph. From there the data branches into the insurance line,
 * the policy applications (status, quote reference, payment, messages, issued documents, links),
 * the producer and commission users, the holder, and the risk. The risk covers the vehicle,
 * circulation address, drivers, owner and previous insurance. Every member is a public
 * auto-property with get and set, and no class has methods, so they share no state and need no
 * call order. Property names are lowercase so they match the JSON keys as written.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net.Http.Headers;
using System.Net.Http;
using bdGestionSeltefen;

using System.Dynamic;
using tsl5;

namespace AccesoAvantRestApi
{
    /// <summary>
    /// Acts only as a container, so outside code names these types as PolizasAuto.DatosAuto and so
    /// on. Inside it, the nested Type class shadows System.Type, so a bare Type here means the
    /// nested class.
    /// </summary>
    public class PolizasAuto
    {

        /// <summary>
        /// None of the properties has an initializer. A key missing from the JSON leaves references
        /// null, numbers 0, bools false and DateTime at DateTime.MinValue.
        /// </summary>
        public class DatosAuto
        {
            public int id { get; set; }
            /// <summary>
            /// Newtonsoft parses this from a JSON date string, while effectiveDate below is kept as
            /// raw text and never parsed here.
            /// </summary>
            public DateTime creationDateTime { get; set; }
            public string effectiveDate { get; set; }
            public InsuranceLine insuranceLine { get; set; }
            /// <summary>
            /// Stays null when the key is absent, so callers that loop over it must check for null
            /// first.
            /// </summary>
            public List<PolicyApplication> policyApplications { get; set; }
            public ProducerUser producerUser { get; set; }
            public CommissionUser commissionUser { get; set; }
            public Holder holder { get; set; }
            public Risk risk { get; set; }
            public List<AppUrl> appUrls { get; set; }
        }

        /// <summary>
        /// Shared by Holder, Owner, PrimaryDriver and SecondaryDriver through their addresses
        /// lists.
        /// </summary>
        public class Address
        {
            public string postalCode { get; set; }
            public Town town { get; set; }
            public RoadType roadType { get; set; }
            public string roadName { get; set; }
            /// <summary>
            /// Number, floor and door are strings, so whatever text the service sends passes
            /// through without numeric conversion.
            /// </summary>
            public string roadNumber { get; set; }
            public string building { get; set; }
            public string staircase { get; set; }
            public string floor { get; set; }
            public string door { get; set; }
            public string rest { get; set; }
            /// <summary>
            /// Marks one entry of an addresses list; it reads false both when the JSON says false
            /// and when the key is missing.
            /// </summary>
            public bool primary { get; set; }
        }

        /// <summary>
        /// A rel/url pair, listed both on DatosAuto and on each PolicyApplication; choosing a link
        /// by rel is left to the caller.
        /// </summary>
        public class AppUrl
        {
            public string rel { get; set; }
            public string url { get; set; }
        }

        public class BankAccount
        {
            public string iban { get; set; }
        }

        public class Brand
        {
            public int id { get; set; }
            public string name { get; set; }
        }

        public class Category
        {
            public string name { get; set; }
        }

        /// <summary>
        /// Carries only the postal code and town of an Address, without street details.
        /// </summary>
        public class CirculationAddress
        {
            public string postalCode { get; set; }
            public Town town { get; set; }
        }

        public class CommissionUser
        {
            public int id { get; set; }
            public string email { get; set; }
            public Organization organization { get; set; }
            public string alias { get; set; }
            public string name { get; set; }
            public string surname { get; set; }
            public string surname2 { get; set; }
        }

        /// <summary>
        /// Has the same two members as Quote and MainQuote2, an id plus the value of the "$ref"
        /// key.
        /// </summary>
        public class CompatibleAddonQuote
        {
            [JsonProperty("$ref")]
            public string @ref { get; set; }
            public string id { get; set; }
        }

        public class Config
        {
            public int id { get; set; }
            public string name { get; set; }
            public bool favorite { get; set; }
        }

        public class ContactLanguage
        {
            public string id { get; set; }
            public string name { get; set; }
        }

        /// <summary>
        /// Its type property uses the nested Type class, so license JSON fills id, name,
        /// description, minAge and maxDisplacement where present.
        /// </summary>
        public class DrivingLicense
        {
            public Type type { get; set; }
            public string date { get; set; }
            public IssuingZone issuingZone { get; set; }
        }

        /// <summary>
        /// Doubles accept fractional displacement and power values; power is carried both in CV and
        /// in kW, and the two are not checked against each other here.
        /// </summary>
        public class Engine
        {
            public Type type { get; set; }
            public double displacement { get; set; }
            public double powerCv { get; set; }
            public double powerKw { get; set; }
        }

        public class GarageType
        {
            public string id { get; set; }
            public string name { get; set; }
        }

        public class Gender
        {
            public string id { get; set; }
            public string name { get; set; }
        }

        /// <summary>
        /// Same members as Owner, PrimaryDriver and SecondaryDriver, except that emails here is a
        /// list of object.
        /// </summary>
        public class Holder
        {
            public IdentificationDocument identificationDocument { get; set; }
            public IdentificationType identificationType { get; set; }
            public string identification { get; set; }
            public Nationality nationality { get; set; }
            public string name { get; set; }
            public string surname { get; set; }
            public string surname2 { get; set; }
            public string birthDate { get; set; }
            public Gender gender { get; set; }
            public MaritalStatus maritalStatus { get; set; }
            public List<Address> addresses { get; set; }
            /// <summary>
            /// Declared as object, so Newtonsoft stores each JSON element as an untyped token (a
            /// JObject for an object) rather than an Emails instance; code reading it must convert
            /// each element itself.
            /// </summary>
            public List<object> emails { get; set; }
            public List<Phone> phones { get; set; }
            public ContactLanguage contactLanguage { get; set; }
            public List<DrivingLicense> drivingLicenses { get; set; }
            public bool smoker { get; set; }
        }

        /// <summary>
        /// Pairs a document id with its Type (id, name, description, plus minAge and
        /// maxDisplacement, which stay 0 when absent).
        /// </summary>
        public class IdentificationDocument
        {
            public Type type { get; set; }
            public string id { get; set; }
        }

        public class IdentificationType
        {
            public string id { get; set; }
            public string name { get; set; }
            public string description { get; set; }
        }

        public class InsuranceLine
        {
            public string id { get; set; }
            public string path { get; set; }
            public string name { get; set; }
        }

        public class IssuingZone
        {
            public string id { get; set; }
            public string name { get; set; }
        }

        public class Link
        {
            public string name { get; set; }
            public string url { get; set; }
        }

        /// <summary>
        /// Same shape as Quote: an id plus the "$ref" value mapped by the attribute.
        /// </summary>
        public class MainQuote2
        {
            [JsonProperty("$ref")]
            public string @ref { get; set; }
            public string id { get; set; }
        }

        public class MaritalStatus
        {
            public string id { get; set; }
            public string name { get; set; }
        }

        /// <summary>
        /// Collected in PolicyApplication.messages; type, text and description all stay plain
        /// strings.
        /// </summary>
        public class Message
        {
            public string type { get; set; }
            public string text { get; set; }
            public string description { get; set; }
        }

        /// <summary>
        /// rating is an int, so a JSON null for it makes Newtonsoft throw, while a missing key
        /// leaves 0.
        /// </summary>
        public class Modality
        {
            public string name { get; set; }
            public Category category { get; set; }
            public int rating { get; set; }
            public string ratingDescription { get; set; }
        }

        public class Model
        {
            public int id { get; set; }
            public string name { get; set; }
            public Brand brand { get; set; }
        }

        public class Nationality
        {
            public string code { get; set; }
            public string name { get; set; }
        }

        public class Organization
        {
            public int id { get; set; }
            public string name { get; set; }
        }

        /// <summary>
        /// Owner, PrimaryDriver and SecondaryDriver are separate classes with identical members. A
        /// change to one does not reach the others, and JSON for one cannot be read as another's
        /// type.
        /// </summary>
        public class Owner
        {
            public IdentificationDocument identificationDocument { get; set; }
            public IdentificationType identificationType { get; set; }
            public string identification { get; set; }
            public Nationality nationality { get; set; }
            public string name { get; set; }
            public string surname { get; set; }
            public string surname2 { get; set; }
            public string birthDate { get; set; }
            public Gender gender { get; set; }
            public MaritalStatus maritalStatus { get; set; }
            public List<Address> addresses { get; set; }
            public List<Emails> emails { get; set; }
            public List<Phone> phones { get; set; }
            public ContactLanguage contactLanguage { get; set; }
            public List<DrivingLicense> drivingLicenses { get; set; }
            public bool smoker { get; set; }
        }
        
        /// <summary>
        /// One email entry with its primary flag, used by the typed emails lists of Owner and both
        /// drivers.
        /// </summary>
        public class Emails
        {
            public string address { get; set; }
            public bool primary { get; set; }

        }

        public class Payment
        {
            public BankAccount bankAccount { get; set; }
        }

        /// <summary>
        /// installments is an int holding the instalment count for this frequency; it reads 0 when
        /// absent.
        /// </summary>
        public class PaymentFrequency
        {
            public string id { get; set; }
            public string name { get; set; }
            public string description { get; set; }
            public int installments { get; set; }
        }

        /// <summary>
        /// The @ escapes the keyword default, so the property name and its JSON key are both
        /// default.
        /// </summary>
        public class PaymentMethod
        {
            public string id { get; set; }
            public string name { get; set; }
            public string description { get; set; }
            /// <summary>
            /// false both when the JSON says false and when the key is missing.
            /// </summary>
            public bool @default { get; set; }
        }

        public class Phone
        {
            public string number { get; set; }
            public bool primary { get; set; }
        }

        /// <summary>
        /// One application of a DatosAuto. quote holds only an id and a "$ref" value, not the full
        /// quote.
        /// </summary>
        public class PolicyApplication
        {
            public string id { get; set; }
            public DateTime creationDateTime { get; set; }
            public Status status { get; set; }
            public string policyNumber { get; set; }
            public Quote quote { get; set; }
            public Payment payment { get; set; }
            public List<Message> messages { get; set; }
            /// <summary>
            /// The issued documents listed for this application, each with a name, url and two
            /// DateTime stamps.
            /// </summary>
            public List<IssuedDocument> issuedDocuments { get; set; }
            public List<AppUrl> appUrls { get; set; }
        }

        /// <summary>
        /// creationDateTime and expirationDateTime are parsed as DateTime; a missing key leaves
        /// DateTime.MinValue.
        /// </summary>
        public class IssuedDocument
        {
            public string name { get; set; }
            public string url { get; set; }
            public DateTime creationDateTime { get; set; }
            public DateTime expirationDateTime { get; set; }
        }

        /// <summary>
        /// All four counters are non-nullable ints, so a JSON null in any of them makes
        /// deserialization fail, while a missing key gives 0.
        /// </summary>
        public class PreviousInsurance
        {
            public int totalYearsInsured { get; set; }
            public int yearsInPreviousCompany { get; set; }
            public int yearsWithoutAccidents { get; set; }
            public int lastFiveYearsAccidents { get; set; }
        }

        public class PrimaryDriver
        {
            public IdentificationDocument identificationDocument { get; set; }
            public IdentificationType identificationType { get; set; }
            public string identification { get; set; }
            public Nationality nationality { get; set; }
            public string name { get; set; }
            public string surname { get; set; }
            public string surname2 { get; set; }
            public string birthDate { get; set; }
            public Gender gender { get; set; }
            public MaritalStatus maritalStatus { get; set; }
            public List<Address> addresses { get; set; }
            public List<Emails> emails { get; set; }
            public List<Phone> phones { get; set; }
            public ContactLanguage contactLanguage { get; set; }
            public List<DrivingLicense> drivingLicenses { get; set; }
            public bool smoker { get; set; }
        }

        /// <summary>
        /// Risk.secondaryDriver stays null when the JSON has no second driver, so readers must
        /// check it before use.
        /// </summary>
        public class SecondaryDriver
        {
            public IdentificationDocument identificationDocument { get; set; }
            public IdentificationType identificationType { get; set; }
            public string identification { get; set; }
            public Nationality nationality { get; set; }
            public string name { get; set; }
            public string surname { get; set; }
            public string surname2 { get; set; }
            public string birthDate { get; set; }
            public Gender gender { get; set; }
            public MaritalStatus maritalStatus { get; set; }
            public List<Address> addresses { get; set; }
            public List<Emails> emails { get; set; }
            public List<Phone> phones { get; set; }
            public ContactLanguage contactLanguage { get; set; }
            public List<DrivingLicense> drivingLicenses { get; set; }
            public bool smoker { get; set; }
        }

        public class ProducerUser
        {
            public int id { get; set; }
            public string email { get; set; }
            public Organization organization { get; set; }
            public string alias { get; set; }
            public string name { get; set; }
            public string surname { get; set; }
            public string surname2 { get; set; }
        }

        /// <summary>
        /// config and modality are nested objects that stay null when their keys are missing.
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

        public class Province
        {
            public string name { get; set; }
        }

        public class Quote
        {
            [JsonProperty("$ref")]
            public string @ref { get; set; }
            public string id { get; set; }
        }

        /// <summary>
        /// Groups the insured vehicle with its circulation address, garage type, drivers and owner.
        /// registrationDate and purchaseDate stay raw strings.
        /// </summary>
        public class Risk
        {
            public string registrationPlate { get; set; }
            public string registrationDate { get; set; }
            public string purchaseDate { get; set; }
            public Vehicle vehicle { get; set; }
            public CirculationAddress circulationAddress { get; set; }
            public GarageType garageType { get; set; }
            /// <summary>
            /// An int; a fractional JSON value does not fit it.
            /// </summary>
            public int kilometersPerYear { get; set; }
            public bool lightTrailer { get; set; }
            public PrimaryDriver primaryDriver { get; set; }
            public SecondaryDriver secondaryDriver { get; set; }
            public Owner owner { get; set; }
            /// <summary>
            /// A bool beside the previousInsurance object, which may still be null when this is
            /// true, or filled when it is false; the code does not tie the two together.
            /// </summary>
            public bool previouslyInsured { get; set; }
            public PreviousInsurance previousInsurance { get; set; }
        }

        public class RoadType
        {
            public string id { get; set; }
            public string name { get; set; }
        }

        public class Status
        {
            public string id { get; set; }
            public string name { get; set; }
            public string description { get; set; }
        }

        /// <summary>
        /// The town id is an int and province nests only a name; CirculationAddress and Address
        /// both point here.
        /// </summary>
        public class Town
        {
            public int id { get; set; }
            public string name { get; set; }
            public Province province { get; set; }
        }

        /// <summary>
        /// Used as the type of IdentificationDocument, DrivingLicense and Engine, so one class
        /// carries every field any of them may send. Fields a given JSON object lacks keep their
        /// defaults.
        /// </summary>
        public class Type
        {
            public string id { get; set; }
            public string name { get; set; }
            public string description { get; set; }
            public int minAge { get; set; }
            public int maxDisplacement { get; set; }
        }

        /// <summary>
        /// doors and seats are ints defaulting to 0. releaseMarketDate is kept as a string, and
        /// model leads on to brand.
        /// </summary>
        public class Vehicle
        {
            public string code { get; set; }
            public string name { get; set; }
            public string description { get; set; }
            public Model model { get; set; }
            public Engine engine { get; set; }
            public int doors { get; set; }
            public int seats { get; set; }
            public string releaseMarketDate { get; set; }
        }

        /// <summary>
        /// Id and name of the vendor that a Product refers to.
        /// </summary>
        public class Vendor
        {
            public int id { get; set; }
            public string name { get; set; }
        }

    }

    
}
