/*
 * Motorcycle policy record: DatosMotos shares the header of the other lines, and RiskMoto follows
 * the car risk, adding a drivingExperience lookup and dropping the lightTrailer flag.
 */
using AccesoAvantRestApi.clasesComunesPol;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace AccesoAvantRestApi.clasesPolizas.PolizasMoto
{
    public class DatosMotos
    {
        public int id { get; set; }
        public DateTime creationDateTime { get; set; }
        public DateTime effectiveDate { get; set; }
        public InsuranceLine insuranceLine { get; set; }
        public List<PolicyApplication> policyApplications { get; set; }
        public CommissionUser producerUser { get; set; }
        public CommissionUser commissionUser { get; set; }
        public Holder holder { get; set; }
        public RiskMoto risk { get; set; }
        public List<AppUrl> appUrls { get; set; }
    }

    public class RiskMoto
    {
        public string registrationPlate { get; set; }
        public string registrationDate { get; set; }
        public string purchaseDate { get; set; }
        public Vehicle vehicle { get; set; }
        public CirculationAddress circulationAddress { get; set; }
        /// <summary>
        /// The GarageType class here, where RiskAuto uses IdNameComun; both carry only id and name.
        /// </summary>
        public GarageType garageType { get; set; }
        public int kilometersPerYear { get; set; }
        public Driver primaryDriver { get; set; }
        /// <summary>
        /// secondaryDriver and owner are full Driver objects, and an absent one stays null.
        /// </summary>
        public Driver secondaryDriver { get; set; }
        public Driver owner { get; set; }
        /// <summary>
        /// An id/name lookup, not a number of years.
        /// </summary>
        public IdNameComun drivingExperience { get; set; }
        public bool previouslyInsured { get; set; }
        public PreviousInsurance previousInsurance { get; set; }
    }
}
