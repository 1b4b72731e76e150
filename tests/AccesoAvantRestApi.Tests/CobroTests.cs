/*
 * Unit tests for the collection rules: filling a policy's IBAN, dates, collection type and
 * coverage from an EIAC entry, the IBAN checks, the payment type chosen by insurer, line and
 * collection type, and the mapping from EIAC payment fractions to collection types. They need no
 * server and run on a context over the shared in-memory store. Expected ids are looked up by
 * enumeration code, so the assertions hold whatever ids the store holds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AccesoAvantRestApi.clasesComunesPol;
using bdGestionSeltefen;
using Xunit;

namespace AccesoAvantRestApi.Tests
{
    using Polizas = AccesoAvantRestApi.clasesPolizas.Polizas;
    using PolizasXML = AccesoAvantRestApi.clasesPolizas.PolizasXML;

    public class CobroTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own context.
        /// </summary>
        private readonly gestionseltefenEntities bd = gestionseltefenEntities.NuevoContexto();

        /// <summary>
        /// Single throws when the code is missing or repeated, which fails the test at once.
        /// </summary>
        private int Id(string codigo) => bd.enumeraciones.Single(x => x.Codigo == codigo).idEnumeracion;

        /// <summary>
        /// A minimal listed policy that sets only the vendor name and the risk summary, the two
        /// values the tests expect to find in Coberturas and BienesAsegurados.
        /// </summary>
        private static Polizas.DatosPoliza Listada(int id)
        {
            return new Polizas.DatosPoliza
            {
                id = id,
                policyApplications = new List<Polizas.PolicyapplicationPolizas> { new Polizas.PolicyapplicationPolizas { quote = new Quote { product = new Product { vendor = new Vendor { name = "REALE" } } } } },
                risk = new Polizas.RiskPolizas { summary = "Resumen " + id }
            };
        }

        /// <summary>
        /// Builds an EIAC entry paid quarterly (TR) with a 310-character coverage so the truncation
        /// shows, lets a test rewrite the XML first, and fills a new polizassg; the policy number
        /// is "N" plus the id, the number the IBAN warning mail quotes.
        /// </summary>
        private polizassg Cobro(int id, string iban, Func<string, string> cambiar = null)
        {
            polizassg poliza = new polizassg();
            string eiac = Datos.Eiac(id, "94000000A", iban, "TR", new string('x', 310));
            Utilidades.rellenarCobro(bd, ref poliza, Datos.LeerEiac(cambiar == null ? eiac : cambiar(eiac)), Listada(id), "N" + id);
            return poliza;
        }

        [Fact]
        public void rellenarCobro_rellena_IBAN_fechas_periodo_y_coberturas()
        {
            polizassg poliza = Cobro(7001, "ES9121000418450200051332");

            Assert.Equal("ES9121000418450200051332", poliza.IBAN);
            Assert.Equal((new DateTime(2025, 7, 1), new DateTime(2026, 7, 1)), (poliza.FechaEfecto.Value, poliza.FechaVencimiento.Value));
            Assert.Equal(Id("TCO.T"), poliza.idTipoCobro);
            Assert.Equal(5, poliza.idOrigenPresupuesto);
            // The vendor name, a space and the coverage would run past 300 characters, e.g. "REALE
            // " plus 310 x, so the result is cut to 300.
            Assert.Equal(300, poliza.Coberturas.Length);
            Assert.StartsWith("REALE xxx", poliza.Coberturas);
            Assert.Equal(("Resumen 7001", 7001), (poliza.BienesAsegurados, poliza.idMultitarificador.Value));
        }

        [Fact]
        public void rellenarCobro_comprueba_el_IBAN()
        {
            // An IBAN before "/predomiciliacion" is kept; one that differs in its last digit, a
            // shorter one and a non-Spanish one give null. For N7006 a mail is expected. An IBAN
            // after "predomiciliacion/" and ten digits is still found, while a renamed
            // avantQuotaionId item or a card payment leaves none.
            Assert.Equal("ES9121000418450200051332", Cobro(7002, "ES9121000418450200051332/predomiciliacion").IBAN);
            Assert.Null(Cobro(7003, "ES9121000418450200051333/predomiciliacion").IBAN);
            Assert.Null(Cobro(7004, "ES91210004184502000513").IBAN);
            Assert.Null(Cobro(7005, "ES9121000418450200051333").IBAN);
            Assert.Null(Cobro(7006, "DE89370400440532013000").IBAN);
            Assert.Contains(bd.correos, x => x.Cuerpo.Contains("IBAN que no es válido en la poliza nº N7006,"));
            Assert.Equal("ES9121000418450200051332", Cobro(7007, "predomiciliacion/1234567890ES9121000418450200051332").IBAN);
            Assert.Null(Cobro(7008, null, x => x.Replace("avantQuotaionId", "otroDato")).IBAN);
            Assert.Null(Cobro(7009, "ES9121000418450200051332", x => x.Replace("<DatosCuentaCorriente><IBAN>ES9121000418450200051332</IBAN></DatosCuentaCorriente>", "<ClaseFormaPago>TARJETA</ClaseFormaPago>")).IBAN);
        }

        [Fact]
        public void ObtenerTipoPago_reglas_por_aseguradora_y_ramo()
        {
            (int?, string) Tipo(string compania, string ramo, string iban, string cobro = "TCO.A")
            {
                polizassg poliza = new polizassg
                {
                    companias = bd.companias.Single(x => x.Codigo == compania), ramos = bd.ramos.Single(x => x.Codigo == ramo),
                    IBAN = iban, idTipoCobro = Id(cobro)
                };
                return (Utilidades.ObtenerTipoPago(bd, poliza), poliza.IBAN);
            }
            Assert.Equal((Id("TIPP.CIA"), "ES1"), Tipo("0021", "1", "ES1"));
            Assert.Equal((Id("TIPP.CO"), ""), Tipo("0021", "1-2", "ES2931870812811095010623"));
            Assert.Equal((Id("TIPP.BA"), "ES1"), Tipo("0021", "1-2", "ES1"));
            Assert.Equal((Id("TIPP.CIA"), ""), Tipo("0045", "2-1", "ES1"));
            Assert.Equal((Id("TIPP.BA"), "ES1"), Tipo("0045", "1", "ES1"));
            Assert.Equal((Id("TIPP.CIA"), ""), Tipo("0044", "1", "ES1", "TCO.S"));
            Assert.Equal((Id("TIPP.BA"), "ES1"), Tipo("0044", "1", "ES1", "TCO.A"));
            Assert.Equal((Id("TIPP.CIA"), ""), Tipo("0044", "7-1", "ES1"));
            Assert.Equal((Id("TIPP.BA"), "ES1"), Tipo("0030", "3", "ES1"));

            polizassg conDato = new polizassg { companias = bd.companias.Single(x => x.Codigo == "0030"), ramos = bd.ramos.Single(x => x.Codigo == "3") };
            Utilidades.ObtenerTipoPago(bd, conDato, new[] { new PolizasXML.OtrosDatos { IdDato = "AVANTPAYMENTTYPE", ValorSubdato = "TIPP.CO" } });
            Assert.Equal(Id("TIPP.CO"), conDato.idTipoPago);
        }

        [Fact]
        public void ObtenerTipoCobroEiac_codigos_y_anual_por_defecto()
        {
            // Two-letter EIAC codes and "Annual" map to collection types, and an unknown or empty
            // code falls back to annual, TCO.A.
            var periodos = new Dictionary<string, string> { ["AN"] = "TCO.A", ["Annual"] = "TCO.A", ["SE"] = "TCO.S", ["TR"] = "TCO.T", ["BI"] = "TCO.B", ["UN"] = "TCO.U", ["ME"] = "TCO.M", ["XX"] = "TCO.A", [""] = "TCO.A" };
            foreach (var periodo in periodos)
            {
                Assert.Equal(Id(periodo.Value), Utilidades.ObtenerTipoCobroEiac(bd, periodo.Key));
            }
        }
    }
}
