/*
 * Plain data holder describing a generated report: its name, the URL it can be fetched from, and
 * its creation and expiration times, with no checks between them.
 */
using System;
using static AccesoAvantRestApi.clasesPolizas.PolizasXML;
using Newtonsoft.Json;
using AccesoAvantRestApi.clasesComunesPol;
using static AccesoAvantRestApi.clasesComunesPol.Holder;
using bdGestionSeltefen;

namespace AccesoAvantRestApi.clasesPolizas
{
    public class DatosReport
    {
        public string name { get; set; }
        public string url { get; set; }
        public DateTime creationDateTime { get; set; }
        public DateTime expirationDateTime { get; set; }
    }
}
