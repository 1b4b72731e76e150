using AccesoAvantRestApi.clasesComunesPol;
using System.Collections.Generic;
using System;

namespace AccesoAvantRestApi.clasesComunesParcial
{
    /// <summary>
    /// Partial policy application. It holds the quote only by id through quoteParcial, not the full
    /// quote.
    /// </summary>
    public class PolicyapplicationParcial
    {
        public string id { get; set; } //Identificador de la póliza
        /// <summary>
        /// Not nullable, so an absent value becomes DateTime.MinValue.
        /// </summary>
        public DateTime creationDateTime { get; set; } 
        public Status status { get; set; } //Estado de la solicitud
        public string policyNumber { get; set; } //Número de poliza del cliente                                 
        /// <summary>
        /// The type name is lowercase and must match the class as declared.
        /// </summary>
        public quoteParcial quote { get; set; } 
        public Payment payment { get; set; } //Pago para ser realizado por el cliente
        public List<Attachment> attachments { get; set; } //Documentos no contractuales
        public List<IssuedDocument> issuedDocuments { get; set; } //Documentos contractuales
        public List<AppUrl> appUrls { get; set; } //Enlaces que conducen a una petición para obtener la información del rsigo/presupuesto principal
    }
}
