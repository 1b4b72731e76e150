/*
 * Car policy record: DatosAuto carries the header shared with the other lines plus a RiskAuto that
 * describes the insured vehicle, where it circulates, its drivers and any prior insurance.
 */
using AccesoAvantRestApi.clasesComunesPol;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;


namespace AccesoAvantRestApi.clasesPolizas.DatosAuto
{
    public class DatosAuto
    {
        public int id { get; set; }
        public DateTime creationDateTime { get; set; }
        /// <summary>
        /// A DateTime, so a key absent from the input leaves DateTime.MinValue rather than null.
        /// </summary>
        public DateTime effectiveDate { get; set; }
        public InsuranceLine insuranceLine { get; set; }
        public List<PolicyApplication> policyApplications { get; set; }
        public ProducerUser producerUser { get; set; }
        public CommissionUser commissionUser { get; set; }
        public Holder holder { get; set; }
        public RiskAuto risk { get; set; }
        public List<AppUrl> appUrls { get; set; }
    }

    public class RiskAuto
    {
        public string registrationPlate { get; set; }
        public string registrationDate { get; set; }
        public string purchaseDate { get; set; }
        public Vehicle vehicle { get; set; }
        public CirculationAddress circulationAddress { get; set; }
        /// <summary>
        /// The generic id/name pair here, whereas RiskMoto uses the GarageType class with the same
        /// two members.
        /// </summary>
        public IdNameComun garageType { get; set; }
        public int kilometersPerYear { get; set; }
        public bool lightTrailer { get; set; }
        public Driver primaryDriver { get; set; }
        public Driver secondaryDriver { get; set; }
        public Driver owner { get; set; }
        public bool previouslyInsured { get; set; }
        /// <summary>
        /// previouslyInsured is a separate bool; nothing ties it to whether previousInsurance is
        /// set.
        /// </summary>
        public PreviousInsurance previousInsurance { get; set; }
    }
}
