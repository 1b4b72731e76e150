/*
 * Describes a person record as nested data classes with no behaviour, centred on Holder, using
 * arrays rather than lists for collections. Unlike PolizasHogar, emails are typed through Emails
 * with address and primary, Holder adds smoker, and identification documents and driving licences
 * use two different type classes, Type and Type1.
 */
using System;

namespace AccesoAvantRestApi
{
    /// <summary>
    /// Outer class with no members of its own; nested types are reached as personSummary.Holder and
    /// so on, distinct from the same-named types in Polizas and PolizasHogar.
    /// </summary>
    public class personSummary
    {
        public class Holder
        {
            public Identificationdocument identificationDocument { get; set; }
            public Identificationtype identificationType { get; set; }
            public string identification { get; set; }
            public Nationality nationality { get; set; }
            public string name { get; set; }
            public string surname { get; set; }
            public string surname2 { get; set; }
            public string birthDate { get; set; }
            public Gender gender { get; set; }
            public Maritalstatus maritalStatus { get; set; }
            /// <summary>
            /// Arrays stay null when never set, while an empty array gives length 0, so check both
            /// before indexing.
            /// </summary>
            public Address[] addresses { get; set; }
            public Emails[] emails { get; set; }
            public Phone[] phones { get; set; }
            public Contactlanguage contactLanguage { get; set; }
            public Drivinglicens[] drivingLicenses { get; set; }
            /// <summary>
            /// A bool, so an unset value reads as false and cannot be told apart from an explicit
            /// false.
            /// </summary>
            public bool smoker { get; set; }
        }

        /// <summary>
        /// Same members as DatosReport and PolizasHogar.IssuedDocument, yet a separate type.
        /// </summary>
        public class IssuedDocument
        {
            public string name { get; set; }
            public string url { get; set; }
            public DateTime creationDateTime { get; set; }
            public DateTime expirationDateTime { get; set; }
        }

        public class Emails
        {
            public string address { get; set; }
            public bool primary { get; set; }
        }

        public class Identificationdocument
        {
            /// <summary>
            /// Inside personSummary, Type names the nested class below, not System.Type, because
            /// nested names are found before the using System directive.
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

        public class Identificationtype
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

        public class Contactlanguage
        {
            public string id { get; set; }
            public string name { get; set; }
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

        /// <summary>
        /// id is an int while Province carries only a name, so a province has no id in this model.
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

        /// <summary>
        /// Uses Type1, which adds minAge and maxDisplacement and drops description compared with
        /// Type; date is a string with no parsing here.
        /// </summary>
        public class Drivinglicens
        {
            public Type1 type { get; set; }
            public string date { get; set; }
            public Issuingzone issuingZone { get; set; }
        }

        public class Type1
        {
            public string id { get; set; }
            public string name { get; set; }
            public int minAge { get; set; }
            public int maxDisplacement { get; set; }
        }

        public class Issuingzone
        {
            public string id { get; set; }
            public string name { get; set; }
        }
    }
}
