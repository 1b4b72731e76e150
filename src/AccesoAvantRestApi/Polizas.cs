/*
 * Models a policy record as nested data classes, all plain property bags except DatosPoliza.
 * DatosPoliza shares one static database context, set through EstableceBD, across every instance.
 * NumeroPolizaCorregido reads that context to find the company from the first application's vendor
 * name and policy number, then the line of business. It passes both, with the policy number, to
 * AccesoAvantRest.ApañarNúmeroPóliza and upper-cases the result, so EstableceBD has to run before
 * that property is read.
 */
using bdGestionSeltefen;
using System;
using System.Linq;

namespace AccesoAvantRestApi
{
    public class Polizas
    {
        public Polizas() { }

        public class DatosPoliza
        {
            public int id { get; set; }
            public DateTime creationDateTime { get; set; }
            public Insuranceline insuranceLine { get; set; }
            public Policyapplication[] policyApplications { get; set; }
            public Produceruser producerUser { get; set; }
            public Holder holder { get; set; }
            public Risk risk { get; set; }
            public Appurl[] appUrls { get; set; }

            /// <summary>
            /// Static, so one context serves every DatosPoliza in the process; setting it again
            /// replaces it for all instances, including ones already built.
            /// </summary>
            private static gestionseltefenEntities _bd;
            public static void EstableceBD(gestionseltefenEntities bd)
            {
                _bd = bd;
            }

            public string NumeroPolizaCorregido
            {
                get
                {
                    try
                    {
                        // The [0] index is evaluated before First(), so an empty
                        // policyApplications array throws IndexOutOfRangeException here; a null
                        // array, quote, product or vendor throws NullReferenceException instead.
                        companias Compania = Utilidades.ObtenerCompania(_bd, this.policyApplications[0].quote.product.vendor.name, this.policyApplications.First().policyNumber);
                        // Line of business is looked up by the insurance line id, so a null
                        // insuranceLine ends in an exception here.
                        ramos RamoPoliza = Utilidades.ObtenerRamo(_bd, this.insuranceLine.id, Compania.idCompania);

                        // ToUpper uses the current culture, and nothing is cached, so each read of
                        // the property repeats both database lookups.
                        return AccesoAvantRest.ApañarNúmeroPóliza(Compania, RamoPoliza, this.policyApplications[0].policyNumber).ToUpper();
                    }
                    catch (Exception ex)
                    {
                        // Every failure is rethrown as a plain Exception with the same message and
                        // the original as InnerException, so callers cannot catch by the specific
                        // type and must inspect InnerException.
                        throw new Exception(ex.Message, ex);
                    }
                }
            }
        }

        public class Insuranceline
        {
            public string id { get; set; }
            public string path { get; set; }
            public string name { get; set; }
        }

        public class Policyapplication
        {
            public string id { get; set; }
            public DateTime creationDateTime { get; set; }
            public Status status { get; set; }
            public string policyNumber { get; set; }
            public Quote quote { get; set; }
            public Appurl[] appUrls { get; set; }
        }

        public class Product
        {
            public string name { get; set; }
            public bool addon { get; set; }
            public Vendor vendor { get; set; }
        }

        public class Status
        {
            public string id { get; set; }
            public string name { get; set; }
            public string description { get; set; }
        }

        public class Vendor
        {
            public string id { get; set; }
            public string name { get; set; }
        }

        /// <summary>
        /// Unlike the reference-only Quote in PolizasHogar, this one embeds the product, whose
        /// vendor name feeds the company lookup.
        /// </summary>
        public class Quote
        {

            public Product product { get; set; }
            public string imageUrl { get; set; }
        }

        public class Produceruser
        {
            public int id { get; set; }
            public string email { get; set; }
            public Organization organization { get; set; }
            public string alias { get; set; }
            public string name { get; set; }
            public string surname { get; set; }
            public string surname2 { get; set; }
        }

        public class Organization
        {
            public int id { get; set; }
            public string name { get; set; }
        }

        public class Holder
        {
            public Identificationtype identificationType { get; set; }
            public string identification { get; set; }
            public string name { get; set; }
            public string surname { get; set; }
            public string surname2 { get; set; }
        }

        public class Identificationtype
        {
            public string id { get; set; }
            public string name { get; set; }
            public string description { get; set; }
        }

        public class Risk
        {
            public string summary { get; set; }
        }

        public class Appurl
        {
            public string rel { get; set; }
            public string url { get; set; }
        }
    }
}
