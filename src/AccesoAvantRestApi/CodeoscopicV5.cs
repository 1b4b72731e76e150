/*
 * Carries one policy in three forms side by side; the constructor stores each argument unchanged,
 * nulls included.
 */
using AccesoAvantRestApi.clasesPolizas;

namespace AccesoAvantRestApi
{
    public class CodeoscopicV5
    {
        public Polizas.DatosPoliza poliza { get; set; }
        /// <summary>
        /// Typed dynamic, so member access on it is bound at run time and a wrong member name fails
        /// only when that line executes.
        /// </summary>
        public dynamic polizaExtendida { get; set; }
        public PolizasXML.Poliza polizaEIAC { get; set; }
        public CodeoscopicV5() { }

        public CodeoscopicV5(Polizas.DatosPoliza poliza, dynamic polizaExtendida, PolizasXML.Poliza polizaEIAC)
        {
            this.poliza = poliza;
            this.polizaExtendida = polizaExtendida;
            this.polizaEIAC = polizaEIAC;
        }
    }
}
