using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Xml.Serialization;
using AvantApi;
using bdGestionSeltefen;
using Newtonsoft.Json.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AccesoAvantRestApi.Tests
{
    using PolizasXML = AccesoAvantRestApi.clasesPolizas.PolizasXML;

    /// <summary>
    /// The Avant2 stand-in on a free localhost port, serving a folder that the tests write, with
    /// CONF.AVANT2 pointed at it and the token taken.
    /// </summary>
    public class Servidor : IDisposable
    {
        /// <summary>
        /// A new temporary folder named with the "avant2" prefix, which the server is given as its
        /// root.
        /// </summary>
        public readonly string Carpeta = Directory.CreateTempSubdirectory("avant2").FullName;
        public readonly string Url;
        private readonly ServidorAvant servidor;

        public Servidor()
        {
            // Binding to port 0 makes the operating system pick a free port; the listener is
            // stopped at once so the server can bind that port itself.
            TcpListener libre = new TcpListener(IPAddress.Loopback, 0);
            libre.Start();
            int puerto = ((IPEndPoint)libre.LocalEndpoint).Port;
            libre.Stop();
            Url = "http://localhost:" + puerto;
            // The folders Escribir writes into and the credentials file are all in place before
            // the server starts on this folder.
            Directory.CreateDirectory(Path.Combine(Carpeta, "polizas"));
            Directory.CreateDirectory(Path.Combine(Carpeta, "eiac"));
            File.WriteAllText(Path.Combine(Carpeta, "credenciales.json"), "{\"client_id\":\"seltefen\",\"client_secret\":\"secreto-del-ejemplo\"}");
            servidor = new ServidorAvant(puerto, Carpeta);
            servidor.Iniciar();
            // The row is edited in the shared store, so contexts made later, including the one
            // given to EstableceToken, use this server for its base and token URLs.
            enumeraciones conf = gestionseltefenEntities.NuevoContexto().enumeraciones.First(x => x.Codigo == "CONF.AVANT2");
            conf.ValorAlfabetico1 = Url;
            conf.ValorAlfabetico2 = Url + "/token";
            UtilidadesAPI.EstableceToken(gestionseltefenEntities.NuevoContexto());
        }

        /// <summary>
        /// Writes a policy, its EIAC entry and one PDF per issued document.
        /// </summary>
        public void Escribir(JObject poliza, string eiac = null)
        {
            // Files are named by policy id. Each issued document's URL path, without its leading
            // slash, becomes a path under the folder: url + "/documentos/3800/condiciones.pdf"
            // gives documentos/3800/condiciones.pdf, holding "%PDF-1.4 " and the document name.
            File.WriteAllText(Path.Combine(Carpeta, "polizas", poliza["id"] + ".json"), poliza.ToString());
            if (eiac != null) File.WriteAllText(Path.Combine(Carpeta, "eiac", poliza["id"] + ".xml"), eiac);
            foreach (JToken d in poliza["policyApplications"][0]["issuedDocuments"])
            {
                string fichero = Path.Combine(Carpeta, new Uri((string)d["url"]).AbsolutePath.TrimStart('/'));
                Directory.CreateDirectory(Path.GetDirectoryName(fichero));
                File.WriteAllText(fichero, "%PDF-1.4 " + d["name"]);
            }
        }

        /// <summary>
        /// Stops the server once the whole collection is done.
        /// </summary>
        public void Dispose()
        {
            servidor.Detener();
        }
    }

    /// <summary>
    /// Ties the name "Servidor" used by ApiTests to one Servidor instance shared by that
    /// collection.
    /// </summary>
    [CollectionDefinition("Servidor")]
    public class ColeccionServidor : ICollectionFixture<Servidor> { }

    public static class Datos
    {
        /// <summary>
        /// An Avant2 person whose phone is "6" followed by the first eight NIF characters, e.g.
        /// 90000000A gives 690000000; the address list is empty unless one is passed.
        /// </summary>
        public static JObject Persona(string nif, string nombre, string apellido, JObject direccion = null)
        {
            return JObject.FromObject(new
            {
                identificationDocument = new { id = nif },
                name = nombre, surname = apellido, surname2 = "Test",
                birthDate = "1980-01-02",
                gender = new { name = "Hombre" },
                addresses = direccion == null ? new JArray() : new JArray(direccion),
                emails = new[] { new { address = nombre.ToLower() + "@correo.example", primary = true } },
                phones = new[] { new { number = "6" + nif.Substring(0, 8), primary = true } }
            });
        }

        public static JObject Direccion(string via, string numero, string cp, string poblacion)
        {
            return JObject.FromObject(new { postalCode = cp, town = new { name = poblacion }, roadType = new { name = "Calle" }, roadName = via, roadNumber = numero });
        }

        /// <summary>
        /// One approved application with the given number and vendor. With a URL it lists one
        /// document under /documentos/{id}/condiciones.pdf; without one the list is empty, so
        /// Escribir writes no PDF.
        /// </summary>
        public static JObject Poliza(int id, string fecha, string linea, string nombreLinea, string compania, string numero, string usuario, JObject tomador, JObject riesgo, string url = null)
        {
            return JObject.FromObject(new
            {
                id,
                creationDateTime = fecha + "T10:00:00",
                insuranceLine = new { id = linea, name = nombreLinea },
                policyApplications = new[] { new
                {
                    id = "PA" + id, status = new { id = "Approved" }, policyNumber = numero,
                    quote = new { product = new { vendor = new { name = compania } } },
                    issuedDocuments = url == null ? new JArray() : new JArray(JObject.FromObject(new { name = "Condiciones " + id, url = url + "/documentos/" + id + "/condiciones.pdf" }))
                } },
                producerUser = new { email = usuario, name = "Usuario" },
                holder = tomador,
                risk = riesgo
            });
        }

        /// <summary>
        /// An EIAC policy in the EIAC namespace with fixed effect and expiry dates, one risk and
        /// coverage, the payment fraction, a bank block left out when iban is null, the holder NIF
        /// and an avantQuotaionId item carrying the id; tests edit it with string Replace, so these
        /// exact tags matter.
        /// </summary>
        public static string Eiac(int id, string nif, string iban, string fraccion = "AN", string cobertura = "Todo riesgo")
        {
            return "<Poliza xmlns=\"http://www.tirea.es/EIAC/ProcesosEIAC\"><DatosPoliza><IdPoliza>" + id + "</IdPoliza></DatosPoliza>" +
                "<Fechas><FechaEfectoInicial>2025-07-01</FechaEfectoInicial><FechaVencimiento>2026-07-01</FechaVencimiento></Fechas>" +
                "<DatosRiesgos><Riesgo><DescripcionRiesgo>Riesgo " + id + "</DescripcionRiesgo><DatosCoberturas><Cobertura><DescripcionCobertura>" + cobertura + "</DescripcionCobertura></Cobertura></DatosCoberturas></Riesgo></DatosRiesgos>" +
                "<FraccionPago>" + fraccion + "</FraccionPago>" +
                (iban == null ? "" : "<GestionCobro><DatosFormaPago><DatosCuentaCorriente><IBAN>" + iban + "</IBAN></DatosCuentaCorriente></DatosFormaPago></GestionCobro>") +
                "<Tomador><PersonaFisica><IdPersona>" + nif + "</IdPersona></PersonaFisica></Tomador>" +
                "<OtrosDatos><Dato><IdDato>avantQuotaionId</IdDato><ValorSubdato>" + id + "</ValorSubdato></Dato></OtrosDatos></Poliza>";
        }

        public static PolizasXML.Poliza LeerEiac(string xml)
        {
            // The root override names a single Poliza element in the EIAC namespace, since an
            // entry is read alone rather than inside a ProcesosEIAC document.
            XmlSerializer serializador = new XmlSerializer(typeof(PolizasXML.Poliza), new XmlRootAttribute("Poliza") { Namespace = "http://www.tirea.es/EIAC/ProcesosEIAC" });
            return (PolizasXML.Poliza)serializador.Deserialize(new StringReader(xml));
        }
    }
}
