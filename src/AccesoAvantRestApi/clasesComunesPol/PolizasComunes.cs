/*
 * Shared model classes for insurance policy data: people (Holder, Driver), addresses, vehicles,
 * payments, policy applications and the many id/name lookup values they refer to. Every class is a
 * plain set of public auto-properties with no logic, so an instance holds only what a caller or a
 * JSON binder puts into it. The lowercase property names serve as the JSON keys, and only
 * MainQuote renames one, mapping @ref to "$ref". The per-line policy classes in clasesPolizas and
 * the partial policy class build their trees out of these types, so changing a member here changes
 * the shape of every one of them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design.Serialization;
using System.Diagnostics.Eventing.Reader;
using System.Security.Policy;
using AccesoAvantRestApi.clasesComunesParcial;
using Newtonsoft.Json;

namespace AccesoAvantRestApi.clasesComunesPol
{
    /// <summary>
    /// Postal address where town nests a Province and roadType reuses the generic id/name pair.
    /// Every part, roadNumber and floor included, is a string, so values such as "3B" or "07" pass
    /// through unchanged.
    /// </summary>
    public class Address
    {
        public string postalCode { get; set; }
        public Town town { get; set; }
        public IdNameComun roadType { get; set; }
        public string roadName { get; set; }
        public string roadNumber { get; set; }
        public string building { get; set; }
        public string staircase { get; set; }
        public string floor { get; set; }
        public string door { get; set; }
        public string rest { get; set; }
        /// <summary>
        /// Marks the preferred entry when a person has several addresses; as a bool, an entry whose
        /// input omits it reads as false.
        /// </summary>
        public bool primary { get; set; }
    }

    public class AppUrl
    {
        public string rel { get; set; }
        public string url { get; set; }
    }

    /// <summary>
    /// Reduced address with only postal code and town, used by the car and motorcycle risks for
    /// where the vehicle circulates.
    /// </summary>
    public class CirculationAddress
    {
        public string postalCode { get; set; }
        public Town town { get; set; }
    }

    /// <summary>
    /// Has the same members as ProducerUser but is a separate type, so an instance of one cannot be
    /// assigned to a property of the other without copying fields.
    /// </summary>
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

    public class ContactLanguage
    {
        public string id { get; set; }
        public string name { get; set; }
    }

    public class DrivingLicense
    {
        public TypeDrivingLicense type { get; set; }
        /// <summary>
        /// Kept as a string, so no date format is checked or parsed here.
        /// </summary>
        public string date { get; set; }
        public IssuingZone issuingZone { get; set; }
    }

    /// <summary>
    /// Has the same five members as Type and TypeEngine; minAge and maxDisplacement are ints and
    /// read as 0 when absent from the input.
    /// </summary>
    public class TypeDrivingLicense
    {
        public string id { get; set; }
        public string name { get; set; }
        public string description { get; set; }
        public int minAge { get; set; }
        public int maxDisplacement { get; set; }
    }

    public class IssuingZone
    {
        public string id { get; set; }
        public string name { get; set; }
    }

    public class EconomicOccupation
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

    public class Emails
    {
        public string address { get; set; }
        public bool primary { get; set; }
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
    /// Policy holder, shared by every full policy class. addresses is an array while the other
    /// collections here are List&lt;T&gt;, and weight and height are strings where
    /// InsuredSeguroVida uses ints, so copying between them needs conversion.
    /// </summary>
    public class Holder
    {
        public IdentificationDocument identificationDocument { get; set; }
        public Nationality nationality { get; set; }
        public IdentificationType identificationType { get; set; }
        public string identification { get; set; }
        public string name { get; set; }
        public string surname { get; set; }
        public string surname2 { get; set; }
        /// <summary>
        /// A string, unlike the DateTime creation fields elsewhere, so it keeps whatever format the
        /// source sends.
        /// </summary>
        public string birthDate { get; set; }
        public Gender gender { get; set; }
        public MaritalStatus maritalStatus { get; set; }
        public Address[] addresses { get; set; }
        public List<Emails> emails { get; set; }
        public List<Phone> phones { get; set; }
        public ContactLanguage contactLanguage { get; set; }
        public List<DrivingLicense> drivingLicenses { get; set; }
        public string weight { get; set; }
        public string height { get; set; }
        public EconomicOccupation economicOccupation { get; set; }
        public bool smoker { get; set; }
    }

    public class IdentificationDocument
    {
        /// <summary>
        /// Inside this namespace, Type binds to the class below and not to System.Type, because
        /// members of the enclosing namespace take precedence over the using System directive.
        /// </summary>
        public Type type { get; set; }
        public string id { get; set; }
        public string expirationDate { get; set; }
    }

    /// <summary>
    /// A file that imports both System and this namespace and names Type unqualified gets an
    /// ambiguity error, so such code must write the full name.
    /// </summary>
    public class Type
    {
        public string id { get; set; }
        public string name { get; set; }
        public string description { get; set; }
        public int minAge { get; set; }
        public int maxDisplacement { get; set; }
    }

    public class IdentificationType
    {
        public string id { get; set; }
        public string name { get; set; }
        public string description { get; set; }
    }

    /// <summary>
    /// Generic id/name pair reused for lookup values such as roadType, document type, garage type
    /// and the home risk's building attributes; both members are strings.
    /// </summary>
    public class IdNameComun
    {
        public string id { get; set; }
        public string name { get; set; }
    }

    public class InsuranceLine
    {
        public string id { get; set; }
        public string path { get; set; }
        public string name { get; set; }
    }

    /// <summary>
    /// Both DateTime members are non-nullable, so a value missing from the input stays
    /// DateTime.MinValue.
    /// </summary>
    public class IssuedDocument
    {
        public string name { get; set; }
        public string url { get; set; }
        public DateTime creationDateTime { get; set; }
        public DateTime expirationDateTime { get; set; }
    }

    public class Link
    {
        public string name { get; set; }
        public string url { get; set; }
    }

    /// <summary>
    /// The @ prefix lets the keyword ref serve as a property name, and JsonProperty maps it to the
    /// "$ref" key, which is not a legal C# identifier.
    /// </summary>
    public class MainQuote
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

    public class Message
    {
        public string type { get; set; }
        public string text { get; set; }
        public string description { get; set; }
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
    /// Wraps only the bank account, whose IBAN is a plain string with no format check here.
    /// </summary>
    public class Payment
    {
        public BankAccount bankAccount { get; set; }
    }

    public class BankAccount
    {
        public string iban { get; set; }
    }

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
        /// <summary>
        /// The @ lets the keyword default be the property name; Json.NET sees the name without the
        /// @, so the JSON key is "default".
        /// </summary>
        public bool @default { get; set; }
    }

    public class Phone
    {
        public string number { get; set; }
        public bool primary { get; set; }
    }

    /// <summary>
    /// One application within a policy record; it points to its quote through MainQuote, which
    /// holds only a reference and an id, and gathers messages, issued documents and app links as
    /// lists.
    /// </summary>
    public class PolicyApplication
    {
        public string id { get; set; }
        public DateTime creationDateTime { get; set; }
        public Status status { get; set; }
        public string policyNumber { get; set; }
        public MainQuote quote { get; set; }
        public Payment payment { get; set; }
        public List<Message> messages { get; set; }
        public List<IssuedDocument> issuedDocuments { get; set; }
        public List<AppUrl> appUrls { get; set; }
    }

    /// <summary>
    /// The counts of insured years and accidents are ints, so a value missing from the input cannot
    /// be told apart from zero.
    /// </summary>
    public class PreviousInsurance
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
    /// Has Holder's person fields without weight, height and economic occupation, with addresses as
    /// List&lt;Address&gt; rather than an array; the vehicle risks use it for the primary driver,
    /// secondary driver and owner.
    /// </summary>
    public class Driver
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

    public class Province
    {
        public string name { get; set; }
    }

    public class Quote
    {
        public Product product { get; set; }
        public string imageUrl { get; set; }
    }

    public class Product
    {
        public string name { get; set; }
        public bool addon { get; set; }
        public Vendor vendor { get; set; }
    }

    public class Vendor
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
    /// id is an int, unlike most lookup ids here, which are strings.
    /// </summary>
    public class Town
    {
        public int id { get; set; }
        public string name { get; set; }
        public Province province { get; set; }
    }

    /// <summary>
    /// Vehicle catalogue entry: model nests a Brand, and engine nests its type plus displacement
    /// and power as doubles, while releaseMarketDate stays a string.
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
    /// powerCv and powerKw are separate doubles; nothing here derives one from the other or keeps
    /// them consistent.
    /// </summary>
    public class Engine
    {
        public TypeEngine type { get; set; }
        public double displacement { get; set; }
        public double powerCv { get; set; }
        public double powerKw { get; set; }
    }

    public class TypeEngine
    {
        public string id { get; set; }
        public string name { get; set; }
        public string description { get; set; }
        public int minAge { get; set; }
        public int maxDisplacement { get; set; }
    }
}
