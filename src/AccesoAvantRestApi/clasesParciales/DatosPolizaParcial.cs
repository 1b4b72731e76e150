/*
 * Policy record in partial form: it keeps the common header members (producer and commission
 * users, holder, insurance line, app links) but uses the Parcial variants for quotes, offers,
 * applications and risk. effectiveDate is a string here, not a DateTime as in the per-line policy
 * classes.
 */
using System;
using System.Collections.Generic;
using AccesoAvantRestApi.clasesComunesParcial;
using AccesoAvantRestApi.clasesComunesPol;
using Newtonsoft.Json;

namespace AccesoAvantRestApi.clasesParciales
{
    public class DatosPolizaParcial
    {
        public int id { get; set; }
        public DateTime creationDateTime { get; set; }
        public string effectiveDate { get; set; }
        public InsuranceLine insuranceLine { get; set; }
        public List<MainquoteParcial> mainQuotes { get; set; }
        public List<OfferParcial> offers { get; set; }
        public List<PolicyapplicationParcial> policyApplications { get; set; }
        public ProducerUser producerUser { get; set; }
        public CommissionUser commissionUser { get; set; }
        public Holder holder { get; set; }
        public RiskParcial risk { get; set; }
        public List<AppUrl> appUrls { get; set; }
    }
}
