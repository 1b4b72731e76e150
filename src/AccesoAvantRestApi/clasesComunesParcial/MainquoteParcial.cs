using AccesoAvantRestApi.clasesComunesPol;
using System.Collections.Generic;
using System;

namespace AccesoAvantRestApi.clasesComunesParcial
{
    /// <summary>
    /// Partial main quote. Value-type members (DateTime, float, int, bool) can't be null, so
    /// missing JSON fields read as their defaults.
    /// </summary>
    public class MainquoteParcial
    {
        public string id { get; set; } //Identificador interno de la presupuesto principal
        /// <summary>
        /// A DateTime, unlike effectiveDate, so Newtonsoft.Json parses it. A missing value becomes
        /// DateTime.MinValue.
        /// </summary>
        public DateTime creationDateTime { get; set; } //Fecha y hora de creación del presupuesto principal. Modificados R108
        /// <summary>
        /// A string, so nothing here checks that it is not before creationDateTime.
        /// </summary>
        public string effectiveDate { get; set; } //Fecha de efecto del seguro, debe ser igual o posterior a la fecha de creación del presupuesto. Modificado formato "YYYY-MM-ddThh:mm:ss.SSSZ"
        public ProductParcial product { get; set; } //Producto asegurador al que hace relación el presupuesto principal
        public PaymentMethod paymentMethod { get; set; }//Datos de pago del presupuesto principal
        public PaymentFrequency paymentFrequency { get; set; } //Frecuencia de pago anual, semestral, etc.
        public List<Link> links { get; set; } //Enlaces a cotizaciones del presupuesto principal
        /// <summary>
        /// Amounts are float, so values with many digits may lose cents in precision.
        /// </summary>
        public float downPayment { get; set; } //Total de pagos adicionales al de la primera anualidad
        public float premium { get; set; } //Total primera anualidad del importe del seguro
        /// <summary>
        /// Defaults to 0 when the service leaves it out.
        /// </summary>
        public int termMonths { get; set; } //Duración del seguro expresada en meses (se puede calcular)
        public bool estimate { get; set; } //Indica si el cálculo se ha realizado por estimación
        public string referenceFromVendor { get; set; } //Referencia generada por el proveedor
        public List<Message> messages { get; set; } //Errores generados durante el cálculo de los riesgos que participan en el presupuesto principal
        public string expirationDate { get; set; } //Fecha del al que se considera caducado al presupuesto principal
    }
}
