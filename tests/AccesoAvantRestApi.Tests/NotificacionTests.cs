/*
 * Checks two helpers against the database. A problem notification must end up as a queued, unsent
 * mail, and crearListadoExcel must flag each listed policy according to a list of ids.
 */
using System.Collections.Generic;
using System.Linq;
using bdGestionSeltefen;
using Xunit;

namespace AccesoAvantRestApi.Tests
{
    public class NotificacionTests
    {
        [Fact]
        public void NotificarProblemaSeltefenSegunRamo_deja_un_correo_en_cola()
        {
            Utilidades.NotificarProblemaSeltefenSegunRamo("Asunto 8001", "Cuerpo 8001");

            correos correo = gestionseltefenEntities.NuevoContexto().correos.Single(x => x.Asunto == "Asunto 8001");
            // Expects the recipient, the mail account code "DEFECTO" and Enviado false, meaning
            // the mail is queued but not sent.
            Assert.Equal(("Cuerpo 8001", "incidencias@correo.example", "DEFECTO", false), (correo.Cuerpo, correo.Para, correo.cuentascorreo.Codigo, correo.Enviado));
        }

        [Fact]
        public void crearListadoExcel_marca_las_que_faltan_en_la_base_de_datos()
        {
            // The repeated entry checks that duplicates are kept and returned in input order.
            List<DatosListado> total = new List<DatosListado>
            {
                new DatosListado { NumeroPoliza = "A", idPoliza = "1" },
                new DatosListado { NumeroPoliza = "B", idPoliza = "2" },
                new DatosListado { NumeroPoliza = "A", idPoliza = "1" }
            };

            List<DatosPolizasExcell> listado = DatosPolizasExcell.crearListadoExcel(total, new List<string> { "2" });

            // Id "2", which is in the list, gives estaEnBD false and id "1" gives true, so the
            // second argument names the ids missing from the database.
            Assert.Equal(new[] { "A1True", "B2False", "A1True" }, listado.Select(x => x.NumeroPoliza + x.idPoliza + x.estaEnBD));
        }
    }
}
