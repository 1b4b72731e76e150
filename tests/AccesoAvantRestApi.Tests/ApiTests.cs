using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Serialization;
using AccesoAvantRestApi.clasesParciales;
using AccesoAvantRestApi.clasesPolizas.DatosAuto;
using bdGestionSeltefen;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

namespace AccesoAvantRestApi.Tests
{
    using Polizas = AccesoAvantRestApi.clasesPolizas.Polizas;
    using PolizasXML = AccesoAvantRestApi.clasesPolizas.PolizasXML;

    /// <summary>
    /// Joins the collection defined in Datos.cs, so one Servidor, with its folder and token, is
    /// built once and handed to this constructor.
    /// </summary>
    [Collection("Servidor")]
    public class ApiTests
    {
        private readonly Servidor servidor;

        public ApiTests(Servidor servidor)
        {
            this.servidor = servidor;
        }

        /// <summary>
        /// A Car-line policy whose holder and risk owner have different NIFs, so a test can tell
        /// which one a field came from; passing servidor.Url makes Datos.Poliza list one issued
        /// document, whose PDF Escribir then writes.
        /// </summary>
        private JObject Auto(int id, string fecha)
        {
            JObject riesgo = JObject.FromObject(new { summary = "Coche " + id, registrationPlate = "0000AAA", vehicle = new { model = new { name = "Ibiza", brand = new { name = "Seat" } } } });
            riesgo["owner"] = Datos.Persona("90000001A", "Olga", "Dueña");
            return Datos.Poliza(id, fecha, "Car", "Autos", "MAPFRE", "N" + id, "msoler@avant2.example", Datos.Persona("90000000A", "Tomas", "Tomador"), riesgo, servidor.Url);
        }

        [Fact]
        public async Task EstableceToken_lee_CONF_AVANT2_y_guarda_el_token()
        {
            // EstableceToken is called again on a fresh context, and the lookup by id over a
            // February range must still find the policy written here.
            servidor.Escribir(Auto(3500, "2025-02-10"));
            UtilidadesAPI.EstableceToken(gestionseltefenEntities.NuevoContexto());

            List<Polizas.DatosPoliza> polizas = await UtilidadesAPI.ObtienePolizaPorId("3500", new DateTime(2025, 2, 1), new DateTime(2025, 2, 28));

            Assert.Equal(3500, Assert.Single(polizas).id);
        }

        [Fact]
        public void EstableceToken_rechazado_da_fallo_en_obtener_token()
        {
            // The row is changed in place and the next context sees the change, because contexts
            // share rows; the test expects the changed ValorAlfabetico4 to make the token request
            // fail.
            enumeraciones conf = gestionseltefenEntities.NuevoContexto().enumeraciones.First(x => x.Codigo == "CONF.AVANT2");
            string secreto = conf.ValorAlfabetico4;
            conf.ValorAlfabetico4 = "otro-secreto";
            try
            {
                Exception ex = Assert.Throws<Exception>(() => UtilidadesAPI.EstableceToken(gestionseltefenEntities.NuevoContexto()));
                Assert.StartsWith("Fallo en obtener token", ex.Message);
            }
            finally
            {
                conf.ValorAlfabetico4 = secreto;
                UtilidadesAPI.EstableceToken(gestionseltefenEntities.NuevoContexto());
            }
        }

        [Fact]
        public async Task ObtenerListadoPolizasEmitidas_recorre_todas_las_paginas()
        {
            // Writes 101 approved January policies; the assertion below needs all of them, in id
            // order, however the results are split into pages.
            for (int id = 4001; id <= 4101; id++) servidor.Escribir(Auto(id, "2025-01-15"));
            // Two cases that must be left out: 4102 is in range but its application status is
            // Pending, and 4103 is dated in February.
            JObject pendiente = Auto(4102, "2025-01-16");
            pendiente["policyApplications"][0]["status"]["id"] = "Pending";
            servidor.Escribir(pendiente);
            servidor.Escribir(Auto(4103, "2025-02-01"));

            List<Polizas.DatosPoliza> polizas = await UtilidadesAPI.ObtenerListadoPolizasEmitidas(new DateTime(2025, 1, 1), new DateTime(2025, 1, 31));

            Assert.Equal(Enumerable.Range(4001, 101), polizas.Select(x => x.id));
            // Index 100 is id 4101, the last policy, so the vendor name is checked on the final
            // item.
            Assert.Equal("MAPFRE", polizas[100].policyApplications[0].quote.product.vendor.name);
        }

        [Fact]
        public async Task ObtenerPoliza_tipa_segun_la_linea_y_en_crudo()
        {
            servidor.Escribir(Auto(3600, "2025-03-01"));

            // The line picks the concrete class: "Car" must give DatosAuto with the owner taken
            // from the risk, an unknown line such as "Boat" gives null, and the raw version
            // returns JSON that is read here as a partial policy to reach the holder.
            DatosAuto auto = Assert.IsType<DatosAuto>(await UtilidadesAPI.ObtenerPoliza(3600, "Car"));
            string json = await UtilidadesAPI.ObtenerPolizaParcialPorID("3600");

            Assert.Equal("90000001A", auto.risk.owner.identificationDocument.id);
            Assert.Null(await UtilidadesAPI.ObtenerPoliza(3600, "Boat"));
            Assert.Equal("Tomas", JsonConvert.DeserializeObject<DatosPolizaParcial>(json).holder.name);
        }

        [Fact]
        public async Task ObtenerXMLPolizas_da_el_informe_EIAC_del_rango()
        {
            // The first entry gets a risk owner address and the split bank account fields next to
            // the IBAN; the serialisation below checks they are all read and written back.
            string ceros = "</DescripcionRiesgo><RiesgoAutos><Propietario><PersonaFisica><Domicilio><CodigoPostal>08001</CodigoPostal><Provincia>08</Provincia></Domicilio></PersonaFisica></Propietario></RiesgoAutos>";
            servidor.Escribir(Auto(3701, "2025-04-02"), Datos.Eiac(3701, "90000000A", "ES9121000418450200051332").Replace("</DescripcionRiesgo>", ceros)
                .Replace("<IBAN>", "<Entidad>0049</Entidad><Oficina>0182</Oficina><DC>05</DC><Cuenta>0200051332</Cuenta><IBAN>"));
            // The policy for 3702 is dated in May, outside the April range, so only 3701 may come
            // back.
            servidor.Escribir(Auto(3702, "2025-05-02"), Datos.Eiac(3702, "90000000A", "ES9121000418450200051332"));

            string xml = await UtilidadesAPI.ObtenerXMLPolizas(new DateTime(2025, 4, 1), new DateTime(2025, 4, 30));
            PolizasXML.ProcesosEIAC eiac = (PolizasXML.ProcesosEIAC)new XmlSerializer(typeof(PolizasXML.ProcesosEIAC)).Deserialize(new StringReader(xml));

            PolizasXML.Poliza poliza = Assert.Single(eiac.Objetos);
            Assert.Equal("3701", poliza.DatosPoliza.IdPoliza);
            Assert.Equal("ES9121000418450200051332", poliza.GestionCobro.DatosFormaPago.DatosCuentaCorriente.IBAN);
            // Serialising again shows the values read are also written out, with their leading
            // zeros such as "08" and "0049".
            StringWriter escrito = new StringWriter();
            new XmlSerializer(typeof(PolizasXML.ProcesosEIAC)).Serialize(escrito, eiac);
            foreach (string elemento in new[] { "<CodigoPostal>08001<", "<Provincia>08<", "<Entidad>0049<", "<Oficina>0182<", "<DC>05<", "<Cuenta>0200051332<" })
            {
                Assert.Contains(elemento, escrito.ToString());
            }
        }

        [Fact]
        public async Task Documentos_se_descargan_con_el_token_por_ambas_versiones()
        {
            // This URL matches the one Datos.Poliza gives the single document, and Escribir stored
            // "%PDF-1.4 " plus the document name there.
            servidor.Escribir(Auto(3800, "2025-03-05"));
            object poliza = await UtilidadesAPI.ObtenerPoliza(3800, "Car");
            string url = servidor.Url + "/documentos/3800/condiciones.pdf";

            // Both versions get the typed policy; one is checked for the bytes and the other for
            // the name, and each must return exactly one document.
            List<AccesoAvantRest.Documento> porAcceso = await AccesoAvantRest.SolicitarDocumentosDeLaAseguradoraPorNumeroDePolizaAsync(poliza, "", false);
            List<AccesoAvantRest.Documento> porUtilidades = await Utilidades.SolicitarDocumentosDeLaAseguradoraPorNumeroDePolizaAsync(poliza, "", false);

            Assert.Equal("%PDF-1.4 Condiciones 3800", System.Text.Encoding.UTF8.GetString(Assert.Single(porAcceso).contenido));
            Assert.Equal("Condiciones 3800", Assert.Single(porUtilidades).nombre);
            Assert.Equal(porAcceso[0].contenido, (await AccesoAvantRest.descargarDocumentos(url, "c.pdf")).contenido);
            Assert.Equal(".pdf", (await UtilidadesAPI.descargarDocumentos(url, "c.pdf")).tipo);
            // A missing file must make the download throw, with a message that starts as shown.
            Exception ex = await Assert.ThrowsAsync<Exception>(() => UtilidadesAPI.descargarDocumentos(servidor.Url + "/documentos/no-existe.pdf", "x.pdf"));
            Assert.StartsWith("Fallo al descargar documentos", ex.Message);
        }
    }
}
