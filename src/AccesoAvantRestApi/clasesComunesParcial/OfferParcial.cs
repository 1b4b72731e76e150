using AccesoAvantRestApi.clasesComunesPol;
using System.Collections.Generic;

namespace AccesoAvantRestApi.clasesComunesParcial
{
    /// <summary>
    /// Partial offer. The id is an int, unlike the string quote ids, and the totals are float.
    /// </summary>
    public class OfferParcial
    {
        public int id { get; set; } //Identificador de la oferta
        public float totalDownPayment { get; set; }//Total de pagos adicionales al de la primera anualidad
        public float totalPremium { get; set; }//Total de la primera anualidad
        public List<AppUrl> appUrls { get; set; } //Enlaces que conducen a una petición para realizar la contratación
    }
}
