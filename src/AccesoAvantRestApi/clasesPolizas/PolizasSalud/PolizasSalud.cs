/*
 * Health policy record: DatosSalud shares the header of the other lines, and RiskSalud lists the
 * insured people as InsuredSalud entries.
 */
using AccesoAvantRestApi.clasesComunesPol;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace AccesoAvantRestApi.clasesPolizas.PolizasSalud
{
    public class DatosSalud
    {

        public int id { get; set; }
        public DateTime creationDateTime { get; set; }
        public DateTime effectiveDate { get; set; }
        public InsuranceLine insuranceLine { get; set; }
        public List<PolicyApplication> policyApplications { get; set; }
        public ProducerUser producerUser { get; set; }
        public CommissionUser commissionUser { get; set; }
        public Holder holder { get; set; }
        public RiskSalud risk { get; set; }
        public List<AppUrl> appUrls { get; set; }
    }

    /// <summary>
    /// Has the fewest person fields of the insured types, with no marital status, contact language,
    /// or identification type and number; smoker is its only health attribute.
    /// </summary>
    public class InsuredSalud
    {
        public IdentificationDocument identificationDocument { get; set; }
        public Nationality nationality { get; set; }
        public string name { get; set; }
        public string surname { get; set; }
        public string surname2 { get; set; }
        public string birthDate { get; set; }
        public Gender gender { get; set; }
        public List<Address> addresses { get; set; }
        public List<Emails> emails { get; set; }
        public List<Phone> phones { get; set; }
        public bool smoker { get; set; }
    }

    public class RiskSalud
    {
        /// <summary>
        /// List of insured people; a key absent from the input leaves it null.
        /// </summary>
        public List<InsuredSalud> insureds { get; set; }

    }
}
