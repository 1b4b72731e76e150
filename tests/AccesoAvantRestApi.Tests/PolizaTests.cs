/*
 * Tests the policy-number, company, line and agent lookups against a database context. The same
 * JSON listing is parsed through two DatosPoliza classes, and ApañarNúmeroPóliza is run through
 * both of its implementations with identical cases. A change to either implementation must keep
 * them in agreement. An unknown company is expected to throw, while an unknown line is expected to
 * map to a catch-all and queue a mail.
 */
using System;
using System.Linq;
using bdGestionSeltefen;
using Newtonsoft.Json;
using Xunit;

namespace AccesoAvantRestApi.Tests
{
    public class PolizaTests
    {
        /// <summary>
        /// xUnit creates a new class instance for each test, so each test gets its own context.
        /// </summary>
        private readonly gestionseltefenEntities bd = gestionseltefenEntities.NuevoContexto();

        /// <summary>
        /// A motorcycle listing with a three-digit policy number.
        /// </summary>
        private const string Listada = "{\"id\":6001,\"insuranceLine\":{\"id\":\"Motorcycle\",\"name\":\"Motos\"},\"policyApplications\":[{\"policyNumber\":\"777\",\"quote\":{\"product\":{\"vendor\":{\"name\":\"Allianz\"}}}}]}";

        [Fact]
        public void NumeroPolizaCorregido_de_ambas_clases_segun_compania_y_ramo()
        {
            // EstableceBD is called on each class separately before its NumeroPolizaCorregido is
            // read.
            Polizas.DatosPoliza.EstableceBD(bd);
            clasesPolizas.Polizas.DatosPoliza.EstableceBD(bd);

            Assert.Equal("0777", JsonConvert.DeserializeObject<Polizas.DatosPoliza>(Listada).NumeroPolizaCorregido);
            Assert.Equal("0777", JsonConvert.DeserializeObject<clasesPolizas.Polizas.DatosPoliza>(Listada).NumeroPolizaCorregido);
        }

        [Fact]
        public void ApañarNúmeroPóliza_reglas_por_aseguradora()
        {
            // Both implementations receive exactly the same cases.
            Func<companias, ramos, string, string>[] versiones = { AccesoAvantRest.ApañarNúmeroPóliza, Utilidades.ApañarNúmeroPóliza };
            companias Compania(string codigo) => new companias { Codigo = codigo };
            ramos Ramo(string codigo) => new ramos { Codigo = codigo };
            foreach (var apañar in versiones)
            {
                // Under "0013" the number is trimmed and fixed at eleven digits. Longer input
                // keeps its last eleven, so "123456789012" gives "23456789012", and shorter input
                // is zero-padded on the left.
                Assert.Equal("23456789012", apañar(Compania("0013"), Ramo("1"), "123456789012"));
                Assert.Equal("00000012345", apañar(Compania("0013"), Ramo("1"), "12345"));
                Assert.Equal("12345678901", apañar(Compania("0013"), Ramo("1"), " 12345678901 "));
                // Under "0008" hyphens are removed and letters are upper-cased.
                Assert.Equal("AB123", apañar(Compania("0008"), Ramo("1"), "ab-12-3"));
                // Under "0021" padding to four digits applies for lines "1" and "1-2" but not
                // "2-1". An already padded or space-prefixed value ends the same.
                Assert.Equal("0123", apañar(Compania("0021"), Ramo("1"), "123"));
                Assert.Equal("0123", apañar(Compania("0021"), Ramo("1-2"), "123"));
                Assert.Equal("0123", apañar(Compania("0021"), Ramo("1-2"), "0123"));
                Assert.Equal("0123", apañar(Compania("0021"), Ramo("1-2"), " 123"));
                Assert.Equal("123", apañar(Compania("0021"), Ramo("2-1"), "123"));
                // Under "0030" only trimming and upper-casing are expected, and the hyphen is
                // kept.
                Assert.Equal("A-1", apañar(Compania("0030"), Ramo("1"), " a-1 "));
            }
        }

        [Fact]
        public void rellenarRamoCompania_y_rellenarAgentesSubagentes_completan_la_poliza()
        {
            polizassg poliza = new polizassg();
            agentes agente = null;
            subagentes subagente = null;

            // poliza is passed by ref and is filled in place. A lower-case company name and a
            // mixed-case line id are expected to resolve.
            Utilidades.rellenarRamoCompania(bd, ref poliza, "TermLife", "12345", "zurich");
            // With an empty agent name the search goes by email. The subagent it finds also sets
            // agent "21" on the policy.
            Utilidades.rellenarAgentesSubagentes(bd, ref poliza, "", "12345", "lprieto@avant2.example", "6002", ref agente, ref subagente);

            Assert.Equal(("0013", "7-1", "00000012345"), (poliza.companias.Codigo, poliza.ramos.Codigo, poliza.NumeroPoliza));
            Assert.Equal(("21", "LUCIA PRIETO RAMOS"), (poliza.agentes.Codigo, poliza.subagentes.Nombre));
        }

        [Fact]
        public void ObtenerCompania_marca_fija_prefijo_nombre_y_desconocida()
        {
            // Names match regardless of case. For one name the code also depends on the trimmed
            // policy number: "04…" gives "0025" and "05…" gives "0008".
            Assert.Equal("0027", Utilidades.ObtenerCompania(bd, "axa", "1").Codigo);
            Assert.Equal("0025", Utilidades.ObtenerCompania(bd, "Generali On", "04123").Codigo);
            Assert.Equal("0025", Utilidades.ObtenerCompania(bd, "Generali On", " 04124").Codigo);
            Assert.Equal("0008", Utilidades.ObtenerCompania(bd, "GENERALI ON", "05123").Codigo);
            Assert.Equal("0060", Utilidades.ObtenerCompania(bd, "Mutua de Salud", "1").Codigo);
            Exception ex = Assert.Throws<Exception>(() => Utilidades.ObtenerCompania(bd, "Desconocida", "1"));
            Assert.Contains("Compañía no encontrada 'Desconocida'", ex.Message);
        }

        [Fact]
        public void ObtenerRamo_por_codigo_y_desconocido_a_9999_con_correo()
        {
            // Line ids match ignoring case and hyphens are kept. An unknown line maps to "9999"
            // and queues a mail ending with the reference passed as the fourth argument.
            Assert.Equal("1", Utilidades.ObtenerRamo(bd, "car", 0).Codigo);
            Assert.Equal("7-1", Utilidades.ObtenerRamo(bd, "TERM-LIFE", 0).Codigo);

            Assert.Equal("9999", Utilidades.ObtenerRamo(bd, "Drone", 0, "DR-6003").Codigo);
            Assert.Contains(bd.correos, x => x.Asunto == "Avant2: Ramo no encontrado." && x.Cuerpo.EndsWith("póliza: DR-6003"));
        }

        [Fact]
        public void ObtenerAgente_sigue_su_orden_de_busqueda()
        {
            string Buscar(string nombre, string email)
            {
                agentes agente = null;
                subagentes subagente = null;
                Utilidades.ObtenerAgente(bd, nombre, email, "6004", ref agente, ref subagente);
                // An empty part after the slash means no subagent was found.
                return agente.Codigo + "/" + subagente?.Nombre;
            }
            // From these cases the expected order is: email match ignoring case, against agents
            // and then subagents by both address kinds; then a name match; then fallback agent
            // "3".
            Assert.Equal("17/", Buscar("", "MSOLER@avant2.example"));
            Assert.Equal("21/LUCIA PRIETO RAMOS", Buscar("", "lprieto@avant2.example"));
            Assert.Equal("17/", Buscar("", "marta.soler@correo.example"));
            Assert.Equal("21/LUCIA PRIETO RAMOS", Buscar("", "lucia.prieto@correo.example"));
            Assert.Equal("21/", Buscar("jorge", null));
            Assert.Equal("21/LUCIA PRIETO RAMOS", Buscar("lucia", ""));
            Assert.Equal("3/", Buscar("Nadie", "nadie@avant2.example"));

            // Giving agent "21" a FechaBaja marks it as inactive, so an email that found it before
            // now falls back to "3". The finally block restores null, so later lookups on this
            // context see the agent as active again.
            agentes jorge = bd.agentes.Single(x => x.Codigo == "21");
            jorge.FechaBaja = DateTime.Today;
            try
            {
                Assert.Equal("3/", Buscar("", "lprieto@avant2.example"));
            }
            finally
            {
                jorge.FechaBaja = null;
            }
        }
    }
}
