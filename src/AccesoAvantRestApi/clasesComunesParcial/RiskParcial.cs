using AccesoAvantRestApi.clasesComunesPol;

namespace AccesoAvantRestApi.clasesComunesParcial
{
    /// <summary>
    /// Partial life risk. The benefit amounts are whole ints with no decimals, and any amount the
    /// service leaves out reads as 0, the same as no cover.
    /// </summary>
    public class RiskParcial
    {
        public InsuredParcial insured { get; set; }
        public int deathBenefit { get; set; }//Importe por fallecimiento
        public int accidentalDeathBenefit { get; set; }//Importe por fallecimiento accidental
        public int trafficAccidentDeathBenefit { get; set; }//Importe por fallecimiento por accidente de tráfico
        public int permanentDisabilityBenefit { get; set; }//Importe por incapacidad permanente
        public int accidentalPermanentDisabilityBenefit { get; set; }//Importe por incapacidad permanente accidental
        public int trafficAccidentDisabilityBenefit { get; set; }//Importe por incapacidad permanente por accidente de tráfico
    }
}
