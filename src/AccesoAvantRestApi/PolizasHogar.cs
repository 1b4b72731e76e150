/*
 * Mirrors a home-insurance record as a tree of plain data classes nested in PolizasHogar, none
 * with behaviour; in this file Newtonsoft.Json supplies only the $ref attribute. The root
 * DatosHogar links holder, risk, quotes, offers and policy applications. Full quote details sit in
 * MainQuote, embedded both in mainQuotes and inside each Offer. PolicyApplication.quote carries
 * only a $ref and an id pointing at a quote. Names such as Holder, Risk or Status repeat those in
 * Polizas, so outside code must qualify them as PolizasHogar.Holder and so on.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace AccesoAvantRestApi
{
    /// <summary>
    /// The outer class has no members beyond a parameterless constructor; it acts as a container,
    /// so each nested type is reached as PolizasHogar.X.
    /// </summary>
    public class PolizasHogar
    {
        public PolizasHogar() { }

        /// <summary>
        /// Root object; effectiveDate is a string while creationDateTime is a DateTime, so only the
        /// latter is converted on deserialization and callers must parse effectiveDate themselves.
        /// </summary>
        public class DatosHogar
        {
            public int id { get; set; }
            public DateTime creationDateTime { get; set; }
            public string effectiveDate { get; set; }
            public InsuranceLine insuranceLine { get; set; }
            public List<MainQuote> mainQuotes { get; set; }
            /// <summary>
            /// When deserialized with Newtonsoft.Json, elements of a List&lt;object&gt; arrive as
            /// JToken instances such as JObject, so reading them needs JToken access rather than a
            /// cast to a model class.
            /// </summary>
            public List<object> addonQuotes { get; set; }
            /// <summary>
            /// Each Offer embeds its own full MainQuote; nothing here links it to the entries of
            /// mainQuotes, and the only key they share is MainQuote.id.
            /// </summary>
            public List<Offer> offers { get; set; }
            /// <summary>
            /// Entries point to their quote through Quote.id and $ref rather than holding a
            /// MainQuote.
            /// </summary>
            public List<PolicyApplication> policyApplications { get; set; }
            public ProducerUser producerUser { get; set; }
            /// <summary>
            /// Same members as ProducerUser but a separate type, so values cannot be assigned
            /// across without copying each property.
            /// </summary>
            public CommissionUser commissionUser { get; set; }
            public Holder holder { get; set; }
            public Risk risk { get; set; }
            public List<AppUrl> appUrls { get; set; }
        }

        /// <summary>
        /// primary is a plain flag; nothing here enforces that exactly one address in a list has it
        /// set.
        /// </summary>
        public class Address
        {
            public string postalCode { get; set; }
            public Town town { get; set; }
            public RoadType roadType { get; set; }
            public string roadName { get; set; }
            public string roadNumber { get; set; }
            public string building { get; set; }
            public string staircase { get; set; }
            public string floor { get; set; }
            public string door { get; set; }
            public string rest { get; set; }
            public bool primary { get; set; }
        }

        /// <summary>
        /// Holds only the first five members of Address, without building, staircase, floor, door,
        /// rest or primary, and is a separate type rather than a base of Address.
        /// </summary>
        public class Address2
        {
            public string postalCode { get; set; }
            public Town town { get; set; }
            public RoadType roadType { get; set; }
            public string roadName { get; set; }
            public string roadNumber { get; set; }
        }

        public class Alarm
        {
            public string id { get; set; }
            public string name { get; set; }
        }

        public class AppUrl
        {
            public string rel { get; set; }
            public string url { get; set; }
        }

        /// <summary>
        /// The IBAN is kept as a string; no format check is made here.
        /// </summary>
        public class BankAccount
        {
            public string iban { get; set; }
        }

        public class BuildingType
        {
            public string id { get; set; }
            public string name { get; set; }
        }

        public class BuildQuality
        {
            public string id { get; set; }
            public string name { get; set; }
        }

        public class Category
        {
            public string name { get; set; }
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
        /// type uses the nested Type class below, not System.Type, because inside PolizasHogar the
        /// nested name is found before the using System directive; date is a string, not a
        /// DateTime.
        /// </summary>
        public class DrivingLicense
        {
            public Type type { get; set; }
            public string date { get; set; }
            public IssuingZone issuingZone { get; set; }
        }

        public class Gender
        {
            public string id { get; set; }
            public string name { get; set; }
        }

        /// <summary>
        /// Holder and Owner declare the same members but share no base type, so code handling both
        /// needs separate paths or copying.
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
            /// <summary>
            /// Kept as a string; no date parsing or age check happens in this class.
            /// </summary>
            public string birthDate { get; set; }
            public Gender gender { get; set; }
            public MaritalStatus maritalStatus { get; set; }
            public List<Address> addresses { get; set; }
            /// <summary>
            /// Untyped list, unlike phones; its elements deserialize the same way as those of
            /// addonQuotes.
            /// </summary>
            public List<object> emails { get; set; }
            public List<Phone> phones { get; set; }
            public ContactLanguage contactLanguage { get; set; }
            public List<DrivingLicense> drivingLicenses { get; set; }
        }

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

        /// <summary>
        /// Same four members as DatosReport but a distinct type, so converting between them means
        /// copying each property.
        /// </summary>
        public class IssuedDocument
        {
            public string name { get; set; }
            public string url { get; set; }
            public DateTime creationDateTime { get; set; }
            public DateTime expirationDateTime { get; set; }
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

        public class Location
        {
            public string id { get; set; }
            public string name { get; set; }
        }

        /// <summary>
        /// premium and downPayment are doubles taken as given; nothing here checks their sign or
        /// their relation, and termMonths is not tied to paymentFrequency.installments.
        /// </summary>
        public class MainQuote
        {
            public string id { get; set; }
            public DateTime creationDateTime { get; set; }
            public string effectiveDate { get; set; }
            public Product product { get; set; }
            public PaymentMethod paymentMethod { get; set; }
            public PaymentFrequency paymentFrequency { get; set; }
            public List<Link> links { get; set; }
            public double downPayment { get; set; }
            public double premium { get; set; }
            public int termMonths { get; set; }
            public bool estimate { get; set; }
            public string referenceFromVendor { get; set; }
            public List<object> actions { get; set; }
            public string expirationDate { get; set; }
        }

        public class MainQuote2
        {
            /// <summary>
            /// The @ prefix lets the keyword ref serve as a property name, while the attribute
            /// supplies the actual JSON key.
            /// </summary>
            [JsonProperty("$ref")]
            public string @ref { get; set; }
            public string id { get; set; }
        }

        public class MaritalStatus
        {
            public string id { get; set; }
            public string name { get; set; }
        }

        public class Materials
        {
            public string id { get; set; }
            public string name { get; set; }
        }

        /// <summary>
        /// rating is an int, so a JSON null for it makes Newtonsoft.Json deserialization fail,
        /// while a missing key leaves 0.
        /// </summary>
        public class Modality
        {
            public string name { get; set; }
            public Category category { get; set; }
            public int rating { get; set; }
        }

        public class Nationality
        {
            public string code { get; set; }
            public string name { get; set; }
        }

        public class Occupancy
        {
            public string id { get; set; }
            public string name { get; set; }
        }

        /// <summary>
        /// totalDownPayment and totalPremium come from the data; nothing here recomputes them from
        /// mainQuote and addonQuotes.
        /// </summary>
        public class Offer
        {
            public string id { get; set; }
            public MainQuote mainQuote { get; set; }
            public List<object> addonQuotes { get; set; }
            public double totalDownPayment { get; set; }
            public double totalPremium { get; set; }
            public List<AppUrl> appUrls { get; set; }
        }

        public class Organization
        {
            public int id { get; set; }
            public string name { get; set; }
        }

        /// <summary>
        /// Reached through Risk.owner; its member list mirrors Holder one for one.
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
            public List<object> emails { get; set; }
            public List<Phone> phones { get; set; }
            public ContactLanguage contactLanguage { get; set; }
            public List<DrivingLicense> drivingLicenses { get; set; }
        }

        public class Payment
        {
            public BankAccount bankAccount { get; set; }
        }

        /// <summary>
        /// installments defaults to 0 when the key is absent.
        /// </summary>
        public class PaymentFrequency
        {
            public string id { get; set; }
            public string name { get; set; }
            public string description { get; set; }
            public int installments { get; set; }
        }

        public class PaymentMethod
        {
            public string id { get; set; }
            public string name { get; set; }
            public string description { get; set; }
            public bool @default { get; set; }
        }

        public class Phone
        {
            public string number { get; set; }
            public bool primary { get; set; }
        }

        /// <summary>
        /// quote is a Quote reference holding only id and $ref, not an embedded MainQuote; payment
        /// and issuedDocuments stay null when they are absent from the data.
        /// </summary>
        public class PolicyApplication
        {
            public string id { get; set; }
            public DateTime creationDateTime { get; set; }
            public Status status { get; set; }
            public string policyNumber { get; set; }
            public Quote quote { get; set; }
            public Payment payment { get; set; }
            public List<IssuedDocument> issuedDocuments { get; set; }
            public List<AppUrl> appUrls { get; set; }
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
        /// Unlike Polizas.Product, this product carries its own int id, a modality with rating and
        /// a config.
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
        /// The limit fields are ints, so they cannot hold amounts with decimals; a JSON null in any
        /// int or bool field makes Newtonsoft.Json deserialization fail, while an absent key leaves
        /// 0 or false.
        /// </summary>
        public class Risk
        {
            public Address address { get; set; }
            public int yearBuilt { get; set; }
            public int floorArea { get; set; }
            public int rooms { get; set; }
            public BuildingType buildingType { get; set; }
            public Use use { get; set; }
            public Occupancy occupancy { get; set; }
            public Location location { get; set; }
            public Materials materials { get; set; }
            public BuildQuality buildQuality { get; set; }
            public Alarm alarm { get; set; }
            public bool securityMainDoor { get; set; }
            public SecondaryDoorsType secondaryDoorsType { get; set; }
            public bool securityWindows { get; set; }
            public bool securityGuard { get; set; }
            public bool gatedCommunity { get; set; }
            public int numberOfDangerousDogs { get; set; }
            public Owner owner { get; set; }
            public SettlementType settlementType { get; set; }
            public int buildingsLimit { get; set; }
            public int contentsLimit { get; set; }
            public int jewelsInSafeBoxLimit { get; set; }
            public int jewelsOutSafeBoxLimit { get; set; }
            public int highValueItemsLimit { get; set; }
        }

        public class RoadType
        {
            public string id { get; set; }
            public string name { get; set; }
        }

        public class SecondaryDoorsType
        {
            public string id { get; set; }
            public string name { get; set; }
        }

        public class SettlementType
        {
            public string id { get; set; }
            public string name { get; set; }
        }

        /// <summary>
        /// Same members as Polizas.Status, but a distinct type.
        /// </summary>
        public class Status
        {
            public string id { get; set; }
            public string name { get; set; }
            public string description { get; set; }
        }

        /// <summary>
        /// Town id is an int while most other catalogue ids here are strings, so they cannot be
        /// compared directly.
        /// </summary>
        public class Town
        {
            public int id { get; set; }
            public string name { get; set; }
            public Province province { get; set; }
        }

        /// <summary>
        /// Serves both IdentificationDocument.type and DrivingLicense.type, so one instance may
        /// carry only some members; missing ints stay 0 and missing strings stay null.
        /// </summary>
        public class Type
        {
            public string id { get; set; }
            public string name { get; set; }
            public string description { get; set; }
            public int minAge { get; set; }
            public int maxDisplacement { get; set; }
        }

        public class Use
        {
            public string id { get; set; }
            public string name { get; set; }
        }

        /// <summary>
        /// id is an int here but a string in Polizas.Vendor, so the two vendor types do not convert
        /// directly.
        /// </summary>
        public class Vendor
        {
            public int id { get; set; }
            public string name { get; set; }
        }
    }
}
