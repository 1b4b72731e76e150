/*
 * Groups one policy's typed JSON data, an untyped extended record and the complementary EIAC XML
 * policy into one object. It can be filled through its settable properties after the empty
 * constructor, or all at once through the three-argument constructor.
 */
using static AccesoAvantRestApi.clasesPolizas.PolizasXML;
using Newtonsoft.Json;
using AccesoAvantRestApi.clasesComunesPol;
using static AccesoAvantRestApi.clasesComunesPol.Holder;

namespace AccesoAvantRestApi.clasesPolizas
{
    public class CodeoscopicV5
    {
        public Polizas.DatosPoliza poliza { get; set; }
        /// <summary>
        /// Typed as object, so any shape is accepted and consumers must cast or serialize it
        /// themselves.
        /// </summary>
        public object polizaExtendida { get; set; }
        public Poliza polizaEIAC { get; set; }  // datos xml EIAC (complemetarios al json de Avant)

        public CodeoscopicV5() {}

        public CodeoscopicV5(Polizas.DatosPoliza poliza, object polizaExtendida, Poliza polizaEIAC)
        {
            this.poliza = poliza;
            this.polizaExtendida = polizaExtendida;
            this.polizaEIAC = polizaEIAC;
        }
    }
}
