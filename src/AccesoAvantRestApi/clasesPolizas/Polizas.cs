/*
 * Nested classes model a policy record: its applications, holder, risk, producer and URLs.
 * NumeroPolizaCorregido computes a corrected policy number, which needs the database context that
 * the static EstableceBD must set first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using static AccesoAvantRestApi.clasesPolizas.PolizasXML;
using Newtonsoft.Json;
using AccesoAvantRestApi.clasesComunesPol;
using static AccesoAvantRestApi.clasesComunesPol.Holder;
using static AccesoAvantRestApi.clasesComunesPol.Quote;
using bdGestionSeltefen;

namespace AccesoAvantRestApi.clasesPolizas
{
    public class Polizas
	{
		public class DatosPoliza
		{
			/// <summary>
			/// Shared by all DatosPoliza instances. It stays null until EstableceBD runs, and each
			/// later call replaces it.
			/// </summary>
			private static gestionseltefenEntities _bd;
			public static void EstableceBD(gestionseltefenEntities bd)
			{_bd = bd;}

			public int id { get; set; }
			public DateTime creationDateTime { get; set; }
			public InsuranceLine insuranceLine { get; set; }
			public List<PolicyapplicationPolizas> policyApplications { get; set; }
			public ProducerUser producerUser { get; set; }
			public Holder holder { get; set; }
			public RiskPolizas risk { get; set; }
			public List<AppUrl> appUrls { get; set; }

			/// <summary>
			/// Finds the company from the first application's vendor name and policy number. It
			/// then finds the line of business from insuranceLine.id and that company's id, formats
			/// the first policy number with both, and upper-cases it. A null or empty
			/// policyApplications ends in the catch below.
			/// </summary>
			public string NumeroPolizaCorregido {
				get {
                    try {
                        companias compania = Utilidades.ObtenerCompania(_bd, policyApplications[0].quote.product.vendor.name, policyApplications.First().policyNumber);
                        ramos ramo = Utilidades.ObtenerRamo(_bd, insuranceLine.id, compania.idCompania);
                        return AccesoAvantRest.ApañarNúmeroPóliza(compania, ramo, policyApplications[0].policyNumber).ToUpper();
                    } catch (Exception ex) {
                        // Rewraps the error as a plain Exception with the same message, keeping
                        // the original as the inner exception.
                        throw new Exception(ex.Message,ex);
                    }
				}
			}

		}

		public class RiskPolizas
		{
			public string summary { get; set; }
		}

		public class PolicyapplicationPolizas
		{
			public string id { get; set; }
			public DateTime creationDateTime { get; set; }
			public string policyNumber { get; set; }
			public Quote quote { get; set; }
			public List<AppUrl> appUrls { get; set; }
            public Status status { get; set; }

        }
	}
}
