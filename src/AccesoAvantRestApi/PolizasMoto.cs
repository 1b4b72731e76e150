/*
 * Plain data classes with public get/set properties describe a motorcycle policy record, all
 * nested inside PolizasMoto. The root, DatosMotos, links an insurance line, policy applications,
 * producer and commission users, the holder, the insured risk and an array of errors. Risk in turn
 * holds the vehicle, circulation address, drivers, owner and prior insurance. The classes have no
 * methods or validation, so any property not assigned keeps its default: null for strings, arrays,
 * lists and objects, 0 for numbers, false for bools, and DateTime.MinValue for dates. Several
 * classes reuse nested types of PolizasAuto, so changing those types also changes the shape of
 * these objects.
 */
using bdGestionSeltefen;
using System;
using System.Collections.Generic;

namespace AccesoAvantRestApi
{
    /// <summary>
    /// Because the types below are nested, code inside PolizasMoto resolves names such as Type and
    /// Action to these nested classes before System's types. Code outside refers to them as
    /// PolizasMoto.X.
    /// </summary>
    public class PolizasMoto
    {
        /// <summary>
        /// Root object. Every reference-typed member may be null, and code reading it must check
        /// each level, for example risk, then risk.vehicle, then risk.vehicle.model, before going
        /// deeper.
        /// </summary>
        public class DatosMotos
        {
            /// <summary>
            /// Integer here, while PolicyApplication.id is a string, so the two ids cannot be
            /// compared or swapped without converting.
            /// </summary>
            public int id { get; set; }
            public Insuranceline insuranceLine { get; set; }
            /// <summary>
            /// DateTime is a value type, so an unset value reads as DateTime.MinValue, not null. A
            /// check for "no date" must compare against that default.
            /// </summary>
            public DateTime creationDateTime { get; set; }
            public DateTime effectiveDate { get; set; }
            /// <summary>
            /// A List, while errors below is an array. Code that appends entries must treat the two
            /// collections differently.
            /// </summary>
            public List<PolicyApplication> policyApplications { get; set; }
            public Produceruser producerUser { get; set; }
            public Commissionuser commissionUser { get; set; }
            public Holder holder { get; set; }
            public Risk risk { get; set; }
            /// <summary>
            /// The only member that carries per-product failures. Each Error holds its own product,
            /// messages and links.
            /// </summary>
            public Error[] errors { get; set; }
        }

        /// <summary>
        /// Mixes types from PolizasAuto (status, quote, payment, issued documents, app URLs) with
        /// this class's own Message. Changes to those PolizasAuto classes change this object's
        /// shape too.
        /// </summary>
        public class PolicyApplication
        {
            public string id { get; set; }
            public DateTime creationDateTime { get; set; }
            public PolizasAuto.Status status { get; set; }
            public string policyNumber { get; set; }
            public PolizasAuto.Quote quote { get; set; }
            public PolizasAuto.Payment payment { get; set; }
            /// <summary>
            /// Explicitly qualified with PolizasMoto, so this uses the local Message with type,
            /// text and description, not any Message that PolizasAuto may declare.
            /// </summary>
            public List<PolizasMoto.Message> messages { get; set; }

            public List<PolizasAuto.IssuedDocument> issuedDocuments { get; set; }

            /// <summary>
            /// Each list may be null or empty. Code that iterates it needs to check for null first.
            /// </summary>
            public List<PolizasAuto.AppUrl> appUrls { get; set; }
        }
        public class Insuranceline
        {
            public string id { get; set; }
            public string path { get; set; }
            public string name { get; set; }
        }

        /// <summary>
        /// Same members as Commissionuser, but the organization is a distinct type. Instances of
        /// the two classes cannot be assigned to each other without copying fields one by one.
        /// </summary>
        public class Produceruser
        {
            public int id { get; set; }
            public string email { get; set; }
            public Organization organization { get; set; }
            public string name { get; set; }
            public string surname { get; set; }
            public string surname2 { get; set; }
        }

        public class Organization
        {
            public int id { get; set; }
            public string name { get; set; }
        }

        /// <summary>
        /// Its organization uses Organization1, which has the same id and name shape as
        /// Organization but is a separate type.
        /// </summary>
        public class Commissionuser
        {
            public int id { get; set; }
            public string email { get; set; }
            public Organization1 organization { get; set; }
            public string name { get; set; }
            public string surname { get; set; }
            public string surname2 { get; set; }
        }

        public class Organization1
        {
            public int id { get; set; }
            public string name { get; set; }
        }

        /// <summary>
        /// Holder person. Its birth date is a string, not a DateTime, so any date logic must parse
        /// it first, and the format is not fixed by this class.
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
            public Maritalstatus maritalStatus { get; set; }
            public Address[] addresses { get; set; }
            /// <summary>
            /// Declared as object[], so elements have no fixed type. Each element must be cast or
            /// inspected before use, unlike phones and addresses, which are typed.
            /// </summary>
            public object[] emails { get; set; }
            public Phone[] phones { get; set; }
            /// <summary>
            /// Each Drivinglicens carries its own type with a minAge, a date string and an issuing
            /// zone.
            /// </summary>
            public Drivinglicens[] drivingLicenses { get; set; }
        }

        public class Identificationdocument
        {
            /// <summary>
            /// This Type is the nested class declared below, not System.Type. Within PolizasMoto,
            /// the unqualified name always binds here.
            /// </summary>
            public Type type { get; set; }
            public string id { get; set; }
        }

        /// <summary>
        /// Document type with id, name and description, all strings. It is reused by
        /// Identificationdocument only. Primarydriver and Owner use the parallel Type3 and Type5.
        /// </summary>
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

        public class Maritalstatus
        {
            public string id { get; set; }
            public string name { get; set; }
        }

        /// <summary>
        /// The fullest address shape in this class, with building, staircase, floor, door and rest.
        /// Address1 and Address2 keep only postal code, town, road type, road name, road number and
        /// primary.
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
            /// <summary>
            /// A bool defaults to false, so an address that never set it looks non-primary.
            /// Choosing the primary address means finding the element with true, and there may be
            /// none or more than one.
            /// </summary>
            public bool primary { get; set; }
        }

        /// <summary>
        /// The town id is an int while most other ids here are strings. Province carries only a
        /// name, with no id.
        /// </summary>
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

        public class Drivinglicens
        {
            public Type1 type { get; set; }
            public string date { get; set; }
            public Issuingzone issuingZone { get; set; }
        }

        /// <summary>
        /// Adds minAge to id and name. Being an int, it reads 0 when unset, which cannot be told
        /// apart from a real zero.
        /// </summary>
        public class Type1
        {
            public string id { get; set; }
            public string name { get; set; }
            public int minAge { get; set; }
        }

        public class Issuingzone
        {
            public string id { get; set; }
            public string name { get; set; }
        }

        /// <summary>
        /// Insured risk. Registration and purchase dates are strings. kilometersPerYear is an int
        /// and defaults to 0.
        /// </summary>
        public class Risk
        {
            public string registrationPlate { get; set; }
            public string registrationDate { get; set; }
            public string purchaseDate { get; set; }
            public Vehicle vehicle { get; set; }
            public Circulationaddress circulationAddress { get; set; }
            public Garagetype garageType { get; set; }
            public int kilometersPerYear { get; set; }
            public Primarydriver primaryDriver { get; set; }
            public SecondaryDriver secondaryDriver { get; set; }
            public Owner owner { get; set; }
            public Drivingexperience drivingExperience { get; set; }
            /// <summary>
            /// previouslyInsured is a separate bool from previousInsurance. Nothing in this class
            /// ties the two together, so one can be true while the other is null.
            /// </summary>
            public bool previouslyInsured { get; set; }
            public Previousinsurance previousInsurance { get; set; }
        }

        /// <summary>
        /// seats is an int and releaseMarketDate is a string. The model nests a brand, and the
        /// engine nests its own type.
        /// </summary>
        public class Vehicle
        {
            public string code { get; set; }
            public string description { get; set; }
            public Model model { get; set; }

            public Engine engine { get; set; }
            public int seats { get; set; }
            public string releaseMarketDate { get; set; }
        }

        /// <summary>
        /// Unlike Primarydriver and Owner, this class takes identification document, identification
        /// type, marital status, emails, contact language and driving licenses from PolizasAuto. It
        /// keeps nationality, gender, addresses and phones from this class.
        /// </summary>
        public class SecondaryDriver
        {
            public PolizasAuto.IdentificationDocument identificationDocument { get; set; }
            public PolizasAuto.IdentificationType identificationType { get; set; }
            public string identification { get; set; }
            public Nationality nationality { get; set; }
            public string name { get; set; }
            public string surname { get; set; }
            public string surname2 { get; set; }
            public string birthDate { get; set; }
            public Gender gender { get; set; }
            public PolizasAuto.MaritalStatus maritalStatus { get; set; }
            /// <summary>
            /// Lists here, where Holder, Primarydriver and Owner use arrays for the same kinds of
            /// data.
            /// </summary>
            public List<Address> addresses { get; set; }
            public List<PolizasAuto.Emails> emails { get; set; }
            public List<Phone> phones { get; set; }
            public PolizasAuto.ContactLanguage contactLanguage { get; set; }
            public List<PolizasAuto.DrivingLicense> drivingLicenses { get; set; }

            /// <summary>
            /// Present only on this driver class, and false when unset.
            /// </summary>
            public bool smoker { get; set; }
        }
        public class Model
        {
            public int id { get; set; }
            public string name { get; set; }
            public Brand brand { get; set; }
        }

        public class Brand
        {
            public int id { get; set; }
            public string name { get; set; }
        }
        /// <summary>
        /// Displacement and both power figures are doubles. Both power figures are stored with no
        /// conversion between them, so keeping them consistent is up to whoever fills them.
        /// </summary>
        public class Engine
        {
            public Type2 type { get; set; }
            public double displacement { get; set; }
            public double powerCv { get; set; }
            public double powerKw { get; set; }
        }

        public class Type2
        {
            public string id { get; set; }
            public string name { get; set; }
        }

        /// <summary>
        /// Holds only a postal code and a town, not the street fields of Address.
        /// </summary>
        public class Circulationaddress
        {
            public string postalCode { get; set; }
            public Town1 town { get; set; }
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

        public class Garagetype
        {
            public string id { get; set; }
            public string name { get; set; }
        }

        /// <summary>
        /// Same member list as Holder, but with numbered nested types (Identificationdocument1,
        /// Address1 and so on). A Holder cannot be assigned here without copying each level.
        /// </summary>
        public class Primarydriver
        {
            public Identificationdocument1 identificationDocument { get; set; }
            public Nationality1 nationality { get; set; }
            public string name { get; set; }
            public string surname { get; set; }
            public string surname2 { get; set; }
            public string birthDate { get; set; }
            public Gender1 gender { get; set; }
            public Maritalstatus1 maritalStatus { get; set; }
            public Address1[] addresses { get; set; }
            /// <summary>
            /// As with Holder.emails, the elements are untyped objects.
            /// </summary>
            public object[] emails { get; set; }
            public Phone1[] phones { get; set; }
            public Drivinglicens1[] drivingLicenses { get; set; }
        }

        public class Identificationdocument1
        {
            public Type3 type { get; set; }
            public string id { get; set; }
        }

        public class Type3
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

        public class Maritalstatus1
        {
            public string id { get; set; }
            public string name { get; set; }
        }

        /// <summary>
        /// Shorter than Address: it has no building, staircase, floor, door or rest members.
        /// </summary>
        public class Address1
        {
            public string postalCode { get; set; }
            public Town2 town { get; set; }
            public Roadtype1 roadType { get; set; }
            public string roadName { get; set; }
            public string roadNumber { get; set; }
            public bool primary { get; set; }
        }

        public class Town2
        {
            public int id { get; set; }
            public string name { get; set; }
            public Province2 province { get; set; }
        }

        public class Province2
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

        public class Drivinglicens1
        {
            public Type4 type { get; set; }
            public string date { get; set; }
            public Issuingzone1 issuingZone { get; set; }
        }

        public class Type4
        {
            public string id { get; set; }
            public string name { get; set; }
            public int minAge { get; set; }
        }

        public class Issuingzone1
        {
            public string id { get; set; }
            public string name { get; set; }
        }

        /// <summary>
        /// Same shape as Primarydriver, using the types numbered 2, 5 and 6. The owner is a
        /// separate object, so its data is not linked to either driver.
        /// </summary>
        public class Owner
        {
            public Identificationdocument2 identificationDocument { get; set; }
            public Nationality2 nationality { get; set; }
            public string name { get; set; }
            public string surname { get; set; }
            public string surname2 { get; set; }
            public string birthDate { get; set; }
            public Gender2 gender { get; set; }
            public Maritalstatus2 maritalStatus { get; set; }
            public Address2[] addresses { get; set; }
            public object[] emails { get; set; }
            public Phone2[] phones { get; set; }
            public Drivinglicens2[] drivingLicenses { get; set; }
        }

        public class Identificationdocument2
        {
            public Type5 type { get; set; }
            public string id { get; set; }
        }

        public class Type5
        {
            public string id { get; set; }
            public string name { get; set; }
            public string description { get; set; }
        }

        public class Nationality2
        {
            public string code { get; set; }
            public string name { get; set; }
        }

        public class Gender2
        {
            public string id { get; set; }
            public string name { get; set; }
        }

        public class Maritalstatus2
        {
            public string id { get; set; }
            public string name { get; set; }
        }

        public class Address2
        {
            public string postalCode { get; set; }
            public Town3 town { get; set; }
            public Roadtype2 roadType { get; set; }
            public string roadName { get; set; }
            public string roadNumber { get; set; }
            public bool primary { get; set; }
        }

        public class Town3
        {
            public int id { get; set; }
            public string name { get; set; }
            public Province3 province { get; set; }
        }

        public class Province3
        {
            public string name { get; set; }
        }

        public class Roadtype2
        {
            public string id { get; set; }
            public string name { get; set; }
        }

        public class Phone2
        {
            public string number { get; set; }
            public bool primary { get; set; }
        }

        public class Drivinglicens2
        {
            public Type6 type { get; set; }
            public string date { get; set; }
            public Issuingzone2 issuingZone { get; set; }
        }

        public class Type6
        {
            public string id { get; set; }
            public string name { get; set; }
            public int minAge { get; set; }
        }

        public class Issuingzone2
        {
            public string id { get; set; }
            public string name { get; set; }
        }

        public class Drivingexperience
        {
            public string id { get; set; }
            public string name { get; set; }
        }

        /// <summary>
        /// Four int counters that default to 0. Nothing here checks that yearsInPreviousCompany
        /// does not exceed totalYearsInsured.
        /// </summary>
        public class Previousinsurance
        {
            public Previouscompany previousCompany { get; set; }
            public string registrationPlate { get; set; }
            public string policyNumber { get; set; }
            public int totalYearsInsured { get; set; }
            public int yearsInPreviousCompany { get; set; }
            public int yearsWithoutAccidents { get; set; }
            public int lastFiveYearsAccidents { get; set; }
        }

        public class Previouscompany
        {
            public string code { get; set; }
            public string name { get; set; }
        }

        /// <summary>
        /// Product with a modality that holds a category and an int rating. Product1 below has the
        /// same members except modality.
        /// </summary>
        public class Product
        {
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
        }

        /// <summary>
        /// Adds an int installments to id, name and description. When unset it reads 0.
        /// </summary>
        public class Paymentfrequency
        {
            public string id { get; set; }
            public string name { get; set; }
            public string description { get; set; }
            public int installments { get; set; }
        }

        public class Message
        {
            public string type { get; set; }
            public string text { get; set; }
            public string description { get; set; }
        }

        /// <summary>
        /// Within PolizasMoto this name hides System.Action, so a delegate use of Action inside the
        /// class would need the System prefix.
        /// </summary>
        public class Action
        {
            public string id { get; set; }
            public bool required { get; set; }
        }

        /// <summary>
        /// The _ref name is kept as it stands. A name-based serializer would look for a key spelled
        /// exactly _ref.
        /// </summary>
        public class Mainquote1
        {
            public string _ref { get; set; }
            public string id { get; set; }
        }
        /// <summary>
        /// One entry in DatosMotos.errors. includeInOffers and requireInOffers are separate bools
        /// that both default to false.
        /// </summary>
        public class Error
        {
            public DateTime creationDateTime { get; set; }
            public Product1 product { get; set; }
            public Message1[] messages { get; set; }
            public Link[] links { get; set; }
            public bool includeInOffers { get; set; }
            public bool requireInOffers { get; set; }

        }

        /// <summary>
        /// The same as Product but without modality. Its vendor and config use the separate Vendor1
        /// and Config1 types.
        /// </summary>
        public class Product1
        {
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

        public class Message1
        {
            public string type { get; set; }
            public string text { get; set; }
            public string description { get; set; }
        }

        /// <summary>
        /// The url is a plain string and is not checked as a URI here.
        /// </summary>
        public class Link
        {
            public string name { get; set; }
            public string url { get; set; }
        }
    }
}
