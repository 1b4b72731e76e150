/*
 * Life policy record: DatosSeguroVida shares the header of the other lines, and RiskSeguroVida
 * holds the insured person together with the benefit amounts.
 */
using AccesoAvantRestApi.clasesComunesPol;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace AccesoAvantRestApi.clasesPolizas.PolizasSeguroVida
{
    public class DatosSeguroVida
    {

        public int id { get; set; }
        public DateTime creationDateTime { get; set; }
        public DateTime effectiveDate { get; set; }
        public InsuranceLine insuranceLine { get; set; }
        public List<PolicyApplication> policyApplications { get; set; }
        public ProducerUser producerUser { get; set; }
        public CommissionUser commissionUser { get; set; }
        public Holder holder { get; set; }
        public RiskSeguroVida risk { get; set; }
        public List<AppUrl> appUrls { get; set; }
    }

    /// <summary>
    /// Has the fullest set of person fields among the insured types, including driving licences and
    /// occupation; weight and height are ints here, whereas Holder keeps them as strings.
    /// </summary>
    public class InsuredSeguroVida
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
        public List<DrivingLicense> drivingLicenses { get; set; }
        public int weight { get; set; }
        public int height { get; set; }
        public EconomicOccupation economicOccupation { get; set; }
        public bool smoker { get; set; }
    }

    public class RiskSeguroVida
    {
        /// <summary>
        /// Holds one InsuredSeguroVida object, not a list as in the health and funeral risks, so
        /// the matching JSON value must be an object rather than an array.
        /// </summary>
        public InsuredSeguroVida insureds { get; set; }
        /// <summary>
        /// The benefit amounts are strings, so binding does no numeric parsing or range check,
        /// unlike the int limits of the home risk.
        /// </summary>
        public string deathBenefit { get; set; }
        public string trafficAccidentDeathBenefit { get; set; }
        public string permanentDisabilityBenefit { get; set; }
        public string accidentalPermanentDisabilityBenefit { get; set; }
        public string trafficAccidentDisabilityBenefit { get; set; }
    }
}
