/*
 * Funeral policy record: DatosDecesos shares the header of the other lines, and its risk is a list
 * of insured people, each an InsuredDecesos.
 */
using AccesoAvantRestApi.clasesComunesPol;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace AccesoAvantRestApi.clasesPolizas.PolizasDecesos
{
    public class DatosDecesos
    {

        public int id { get; set; }
        public DateTime creationDateTime { get; set; }
        public DateTime effectiveDate { get; set; }
        public InsuranceLine insuranceLine { get; set; }
        public List<PolicyApplication> policyApplications { get; set; }
        public ProducerUser producerUser { get; set; }
        public CommissionUser commissionUser { get; set; }
        public Holder holder { get; set; }
        public RiskDecesos risk { get; set; }
        public List<AppUrl> appUrls { get; set; }
    }

    /// <summary>
    /// Has Holder's person fields without identification type and number, driving licences, weight,
    /// height and occupation, so each insured's identity rests on identificationDocument.
    /// </summary>
    public class InsuredDecesos
    {
        public IdentificationDocument identificationDocument { get; set; }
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
        public bool smoker { get; set; }
    }

    public class RiskDecesos
    {
        /// <summary>
        /// A list, so one risk can cover any number of insured people; a key absent from the input
        /// leaves it null rather than empty.
        /// </summary>
        public List<InsuredDecesos> insureds { get; set; }
    }
}
