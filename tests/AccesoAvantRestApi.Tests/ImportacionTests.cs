/*
 * Runs the policy import end to end, one xUnit test per case. Each test builds policy JSON and an
 * EIAC XML report with the Datos helpers. Importar hands both to the shared Servidor, reads the
 * policy back through the listing API and the report through the XML API, pairs them by policy id
 * and passes them to CrearPolizaCompleta. The test then inspects the saved polizassg it gets back
 * and what a fresh database context holds. The Servidor instance comes from the "Servidor"
 * collection fixture, so every test here shares it.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Serialization;
using bdGestionSeltefen;
using Newtonsoft.Json.Linq;
using Xunit;

namespace AccesoAvantRestApi.Tests
{
    using Polizas = AccesoAvantRestApi.clasesPolizas.Polizas;
    using PolizasXML = AccesoAvantRestApi.clasesPolizas.PolizasXML;

    /// <summary>
    /// Joining the "Servidor" collection lets xUnit inject one shared Servidor into the constructor
    /// and stops these tests from running in parallel with the others in that collection. That
    /// matters because each import writes to the same server.
    /// </summary>
    [Collection("Servidor")]
    public class ImportacionTests
    {
        private readonly Servidor servidor;

        public ImportacionTests(Servidor servidor)
        {
            this.servidor = servidor;
        }

        /// <summary>
        /// What the calling service does: lists the policy, reads the EIAC report, pairs them and imports.
        /// </summary>
        private async Task<polizassg> Importar(JObject poliza, string eiac)
        {
            // The policy and report go to the server first, so the two UtilidadesAPI calls below
            // have something to return.
            servidor.Escribir(poliza, eiac);
            // The creation date is passed as both start and end of the range, so each lookup
            // covers only that day.
            DateTime dia = (DateTime)poliza["creationDateTime"];
            // Single throws unless exactly one listed policy matches the id on that day, so a
            // missing or duplicated entry fails here instead of inside the import.
            Polizas.DatosPoliza listada = (await UtilidadesAPI.ObtienePolizaPorId((string)poliza["id"], dia, dia)).Single();
            string xml = await UtilidadesAPI.ObtenerXMLPolizas(dia, dia);
            // XmlSerializer throws InvalidOperationException if the XML does not fit ProcesosEIAC,
            // which makes a malformed report fail at this step.
            PolizasXML.ProcesosEIAC informe = (PolizasXML.ProcesosEIAC)new XmlSerializer(typeof(PolizasXML.ProcesosEIAC)).Deserialize(new StringReader(xml));
            // A fresh context is set on DatosPoliza before CrearPolizaCompleta runs.
            Polizas.DatosPoliza.EstableceBD(gestionseltefenEntities.NuevoContexto());
            // The report entry is chosen by comparing its IdPoliza text with the listed id as a
            // string. For example, id 5001 must match exactly one entry whose IdPoliza is "5001".
            return await new AccesoAvantRest().CrearPolizaCompleta(listada, informe.Objetos.Single(x => x.DatosPoliza.IdPoliza == listada.id.ToString()));
        }

        /// <summary>
        /// Builds a vehicle risk with a fixed plate, model, brand and description, then attaches
        /// owner, primary and secondary driver as given. A null ocasional gives a policy without a
        /// secondary driver.
        /// </summary>
        private static JObject Vehiculo(JObject propietario, JObject habitual, JObject ocasional)
        {
            JObject riesgo = JObject.FromObject(new { summary = "Vehículo", registrationPlate = "1111BBB", vehicle = new { description = "1.6", model = new { name = "León", brand = new { name = "Seat" } } } });
            riesgo["owner"] = propietario;
            riesgo["primaryDriver"] = habitual;
            riesgo["secondaryDriver"] = ocasional;
            return riesgo;
        }

        [Fact]
        public async Task CrearPolizaCompleta_auto_con_propietario_y_conductores_propios()
        {
            // Every person has a distinct NIF so that Roles below can find each link by CIF, and
            // only the primary driver is built without an address.
            JObject tomador = Datos.Persona("91000000A", "Raul", "Tomador", Datos.Direccion("Luna", "1", "28004", "Madrid"));
            JObject riesgo = Vehiculo(Datos.Persona("91000001B", "Pilar", "Propia", Datos.Direccion("Sol", "2", "28013", "Madrid")),
                Datos.Persona("91000002C", "Hugo", "Habitual"), Datos.Persona("91000003D", "Olivia", "Ocasional", Datos.Direccion("Colón", "3", "46004", "Valencia")));

            polizassg p = await Importar(Datos.Poliza(5001, "2025-06-02", "Car", "Autos", "MAPFRE", "au-5001", "msoler@avant2.example", tomador, riesgo, servidor.Url),
                Datos.Eiac(5001, "91000000A", "ES9121000418450200051332"));

            // For company "0030" the number is expected back trimmed and upper-cased, the same
            // rule the "0030" case in PolizaTests checks.
            Assert.Equal("AU-5001", p.NumeroPoliza);
            Assert.Equal(("0030", "1", "17"), (p.companias.Codigo, p.ramos.Codigo, p.agentes.Codigo));
            Assert.Equal("ES9121000418450200051332", p.IBAN);
            // Expected order is brand, model, description, then plate.
            Assert.Equal("Seat León 1.6 1111BBB", p.BienesAsegurados);
            Assert.Equal("MAPFRE Todo riesgo", p.Coberturas);
            // Roles joins the five flags of one person's link in a fixed order: holder, payer,
            // owner, primary driver, occasional driver. For example, "TrueTrueFalseFalseFalse"
            // means holder and payer only.
            string Roles(string nif)
            {
                entidadespolizas e = p.entidadespolizas.Single(x => x.entidades.CIF == nif);
                return $"{e.EsTomador}{e.EsPagador}{e.EsPropietario}{e.EsConductorHabitual}{e.EsConductorOcasional}";
            }
            // The holder is also expected to be the payer, while every other person holds exactly
            // one role.
            Assert.Equal("TrueTrueFalseFalseFalse", Roles("91000000A"));
            Assert.Equal("FalseFalseTrueFalseFalse", Roles("91000001B"));
            Assert.Equal("FalseFalseFalseTrueFalse", Roles("91000002C"));
            Assert.Equal("FalseFalseFalseFalseTrue", Roles("91000003D"));
            // The occasional driver's address is expected as upper-case road type, road name and
            // number.
            Assert.Equal("CALLE COLÓN, 3", p.entidadespolizas.Single(x => x.entidades.CIF == "91000003D").direcciones.Direccion);
            Assert.Equal("avant2.json", p.ficheros.NombreFichero);
            // Exactly one document is expected to carry a file. Its Hash must equal the SHA1 of
            // the stored bytes.
            documentospolizassg pdf = p.documentospolizassg.Single(x => x.ficheros != null);
            Assert.Equal("Condiciones 5001.pdf", pdf.ficheros.NombreFichero);
            Assert.Equal(tsl5.crypt.SHA1(pdf.ficheros.Fichero), pdf.Hash);
            // Documents without a file are expected in this order and serve only as descriptions.
            Assert.Equal(new[] { "DNI DEL TOMADOR", "MANDATO SEPA FIRMADO" }, p.documentospolizassg.Where(x => x.ficheros == null).Select(x => x.Descripcion));
            // Assert.Same compares references, so this expects a new context to return the same
            // instance the import saved, not a separately loaded copy.
            Assert.Same(p, gestionseltefenEntities.NuevoContexto().polizassg.Single(x => x.idPoliza == p.idPoliza));
        }

        [Fact]
        public async Task CrearPolizaCompleta_moto_del_tomador_agente_3_e_IBAN_no_valido()
        {
            JObject tomador = Datos.Persona("92000000A", "Sara", "Motera", Datos.Direccion("Sierpes", "20", "41004", "Sevilla"));

            // The holder fills the owner and primary driver slots and there is no occasional
            // driver. The report passes an extra "SE" argument and an IBAN that differs from the
            // valid one in the last digit only.
            polizassg p = await Importar(Datos.Poliza(5002, "2025-06-03", "Motorcycle", "Motos", "ALLIANZ", "5002", "nadie@avant2.example", tomador, Vehiculo(tomador, tomador, null), servidor.Url),
                Datos.Eiac(5002, "92000000A", "ES9121000418450200051333", "SE"));

            // Because one person has three roles, a single link row is expected to carry all of
            // them.
            entidadespolizas enlace = Assert.Single(p.entidadespolizas);
            Assert.True(enlace.EsTomador && enlace.EsPropietario && enlace.EsConductorHabitual && !enlace.EsConductorOcasional);
            // A bare "5002" is expected padded to "05002", and an agent email that matches no one
            // falls back to agent "3".
            Assert.Equal(("05002", "1-2", "3"), (p.NumeroPoliza, p.ramos.Codigo, p.agentes.Codigo));
            // An IBAN that fails validation is expected to be stored as null, with the import
            // still completing.
            Assert.Null(p.IBAN);
            gestionseltefenEntities bd = gestionseltefenEntities.NuevoContexto();
            Assert.Equal("TCO.S", bd.enumeraciones.Single(x => x.idEnumeracion == p.idTipoCobro).Codigo);
            // Two mails are expected. One announces the import under the fallback agent and quotes
            // the unmatched email. The other reports the bad IBAN using the raw number 5002, not
            // the padded one.
            Assert.Contains(bd.correos, x => x.Asunto == "Avant2: importación al agente 3 de la póliza nº 05002" && x.Cuerpo.Contains("nadie@avant2.example"));
            Assert.Contains(bd.correos, x => x.Cuerpo.Contains("IBAN que no es válido en la poliza nº 5002,"));
        }

        [Fact]
        public async Task CrearPolizaCompleta_sin_datos_principales_ni_cuenta_y_con_IBAN_tras_prefijo()
        {
            JObject tomador = Datos.Persona("95000000A", "Ines", "Tomadora");
            // Clearing the primary flags tests which phone slot and email each person ends up
            // with.
            tomador["phones"][0]["primary"] = false;
            JObject propietario = Datos.Persona("95000001B", "Pedro", "Propio");
            propietario["emails"][0]["primary"] = false;
            // Two phones both marked primary, to test which one is kept.
            propietario["phones"] = JArray.FromObject(new[] { new { number = "611", primary = true }, new { number = "622", primary = true } });
            JObject ocasional = Datos.Persona("95000003D", "Olga", "Ocasional");
            ocasional["phones"][0]["primary"] = ocasional["emails"][0]["primary"] = false;
            // Replacing the account block with a card payment leaves the report with no IBAN at
            // all.
            string sinCuenta = Datos.Eiac(5005, "95000000A", "X").Replace("<DatosCuentaCorriente><IBAN>X</IBAN></DatosCuentaCorriente>", "<ClaseFormaPago>TARJETA</ClaseFormaPago>");

            JObject eva = Datos.Persona("95000004E", "Eva", "Prefijo");
            JObject ocasional2 = Datos.Persona("95000005F", "Omar", "Ocasional");
            // The second occasional driver shares the owner's two primary phones, so the same rule
            // is checked on another policy.
            ocasional2["phones"] = propietario["phones"];

            polizassg p = await Importar(Datos.Poliza(5005, "2025-06-06", "Car", "Autos", "MAPFRE", "5005", "msoler@avant2.example", tomador, Vehiculo(propietario, tomador, ocasional)), sinCuenta);
            // Here the IBAN sits after a prefix, a slash and further digits.
            polizassg q = await Importar(Datos.Poliza(5006, "2025-06-07", "Car", "Autos", "MAPFRE", "5006", "msoler@avant2.example", eva, Vehiculo(eva, eva, ocasional2)),
                Datos.Eiac(5006, "95000004E", "predomiciliacion/1234567890ES9121000418450200051332"));

            Assert.Null(p.IBAN);
            // Contacto returns Telefono1/Telefono2/Email, so an empty segment shows a slot left
            // blank.
            string Contacto(polizassg poliza, string nif)
            {
                entidadespolizas e = poliza.entidadespolizas.Single(x => x.entidades.CIF == nif);
                return $"{e.Telefono1}/{e.Telefono2}/{e.Email}";
            }
            // A non-primary phone is expected in Telefono2 with Telefono1 empty, and the email is
            // kept even when it is not primary.
            Assert.Equal("/695000000/ines@correo.example", Contacto(p, "95000000A"));
            // With two primary phones, only the first, 611, is expected, in Telefono1. The second
            // is dropped and Telefono2 stays empty.
            Assert.Equal("611//pedro@correo.example", Contacto(p, "95000001B"));
            Assert.Equal("/695000003/olga@correo.example", Contacto(p, "95000003D"));
            Assert.Equal("611//omar@correo.example", Contacto(q, "95000005F"));
            // Only the trailing 24-character IBAN is expected to survive. The prefix, slash and
            // leading digits are stripped.
            Assert.Equal("ES9121000418450200051332", q.IBAN);
        }

        [Fact]
        public async Task CrearPolizaCompleta_reutiliza_la_persona_y_su_direccion()
        {
            JObject tomador = Datos.Persona("93000000A", "Marcos", "Vuelve", Datos.Direccion("Pez", "12", "28004", "Madrid"));
            // roadNumber "0" is expected to appear as "S/N" in BienesAsegurados.
            JObject hogar = JObject.FromObject(new { summary = "Piso de 90 m2", address = new { postalCode = "28004", town = new { name = "Madrid" }, roadType = new { name = "Calle" }, roadName = "Pez", roadNumber = "0" } });

            polizassg primera = await Importar(Datos.Poliza(5003, "2025-06-04", "Home", "Hogar", "ZURICH", "5003", "jprieto@avant2.example", tomador, hogar, servidor.Url),
                Datos.Eiac(5003, "93000000A", "ES9121000418450200051332"));
            // The same holder is imported a second time under another line, with a risk that has
            // only a summary.
            polizassg segunda = await Importar(Datos.Poliza(5004, "2025-06-05", "Health", "Salud", "FIATC", "5004", "jprieto@avant2.example", tomador, JObject.FromObject(new { summary = "Salud" }), servidor.Url),
                Datos.Eiac(5004, "93000000A", "ES9121000418450200051332"));

            // For this company the number "5003" is expected zero-padded to eleven digits.
            Assert.Equal("00000005003", primera.NumeroPoliza);
            Assert.Equal("CALLE PEZ, S/N, 28004 MADRID", primera.BienesAsegurados);
            // The home summary is expected in Garantias, while the address goes to
            // BienesAsegurados.
            Assert.Equal("Piso de 90 m2", primera.Garantias);
            // A risk with neither vehicle nor address is expected to get a placeholder built from
            // the policy id.
            Assert.Equal("Riesgo 5004. ", segunda.BienesAsegurados);
            // Assert.Single shows the second import created no new person for the same NIF. The
            // Same checks require the stored entity and its only address to be reused by
            // reference.
            entidades persona = Assert.Single(gestionseltefenEntities.NuevoContexto().entidades.Where(x => x.CIF == "93000000A"));
            Assert.Same(persona, segunda.entidadespolizas.Single().entidades);
            Assert.Same(persona.direcciones.Single(), segunda.entidadespolizas.Single().direcciones);
        }
    }
}
