/*
 * Home policy record: DatosHogar shares the header of the other lines, and RiskHogar describes the
 * dwelling, its security features, its owner and the insured limits. Most building attributes are
 * generic id/name pairs, while sizes, counts and limits are ints.
 */
using AccesoAvantRestApi.clasesComunesPol;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace AccesoAvantRestApi.clasesPolizas.PolizasHogar
{
    public class DatosHogar
    {

        public int id { get; set; }
        public DateTime creationDateTime { get; set; }
        public DateTime effectiveDate { get; set; }
        public InsuranceLine insuranceLine { get; set; }
        public List<PolicyApplication> policyApplications { get; set; }
        public ProducerUser producerUser { get; set; }
        public CommissionUser commissionUser { get; set; }
        public Holder holder { get; set; }
        public RiskHogar risk { get; set; }
        public List<AppUrl> appUrls { get; set; }
    }

    /// <summary>
    /// Owner of the home, kept apart from the holder in the header; it lacks marital status and
    /// identification type and number.
    /// </summary>
    public class OwnerHogar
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
        public ContactLanguage contactLanguage { get; set; }
    }

    public class RiskHogar
    {
        /// <summary>
        /// A full Address, whereas the vehicle risks hold only postal code and town.
        /// </summary>
        public Address address { get; set; }
        public int yearBuilt { get; set; }
        public int floorArea { get; set; }
        public int rooms { get; set; }
        public IdNameComun buildingType { get; set; }
        public IdNameComun use { get; set; }
        public IdNameComun occupancy { get; set; }
        public IdNameComun location { get; set; }
        public IdNameComun materials { get; set; }
        public IdNameComun buildQuality { get; set; }
        public IdNameComun alarm { get; set; }
        /// <summary>
        /// The security features mix bools with the alarm and secondary door type, which are
        /// id/name pairs.
        /// </summary>
        public bool securityMainDoor { get; set; }
        public IdNameComun secondaryDoorsType { get; set; }
        public bool securityWindows { get; set; }
        public bool securityGuard { get; set; }
        public bool gatedCommunity { get; set; }
        public int numberOfDangerousDogs { get; set; }
        public OwnerHogar owner { get; set; }
        public IdNameComun settlementType { get; set; }
        /// <summary>
        /// Limits hold whole numbers only; an absent limit reads as 0 and cannot be told apart from
        /// an explicit zero.
        /// </summary>
        public int buildingsLimit { get; set; }
        public int contentsLimit { get; set; }
        public int jewelsInSafeBoxLimit { get; set; }
        public int jewelsOutSafeBoxLimit { get; set; }
        public int highValueItemsLimit { get; set; }
    }
}
