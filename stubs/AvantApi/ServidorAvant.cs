// Stand-in for the Avant2 REST API (the multi-rating platform that issues the policies), which
// cannot be reached here: a small HttpListener server on localhost that answers from a data folder.
//   credenciales.json   {"client_id": "...", "client_secret": "..."}
//   polizas/*.json      one policy each, as GET /insurances/{id} returns it
//   eiac/{id}.xml       the EIAC <Poliza> entry of each policy
//   any other file      served at the path of the issuedDocuments urls that name it
// Every answer is computed from the folder and the request.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace AvantApi
{
    public class ServidorAvant
    {
        private static readonly XNamespace eiac = "http://www.tirea.es/EIAC/ProcesosEIAC";
        private readonly HttpListener listener = new HttpListener();
        private readonly string carpeta;
        private readonly ConcurrentDictionary<string, bool> tokens = new ConcurrentDictionary<string, bool>();
        private readonly ConcurrentDictionary<string, (DateTime desde, DateTime hasta)> informes = new ConcurrentDictionary<string, (DateTime, DateTime)>();

        public ServidorAvant(int puerto, string carpeta)
        {
            this.carpeta = Path.GetFullPath(carpeta);
            listener.Prefixes.Add("http://localhost:" + puerto + "/");
        }

        public void Iniciar()
        {
            listener.Start();
            System.Threading.Tasks.Task.Run(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext contexto;
                    try { contexto = listener.GetContext(); } catch (Exception) { return; }
                    System.Threading.Tasks.Task.Run(() => Atender(contexto));
                }
            });
        }

        public void Detener()
        {
            listener.Close();
        }

        private void Atender(HttpListenerContext contexto)
        {
            HttpListenerRequest peticion = contexto.Request;
            HttpListenerResponse respuesta = contexto.Response;
            try
            {
                string ruta = peticion.Url.AbsolutePath.TrimEnd('/');
                if (peticion.HttpMethod == "POST" && ruta == "/token")
                {
                    Token(peticion, respuesta);
                    return;
                }
                string autorizacion = peticion.Headers["Authorization"] ?? "";
                if (!autorizacion.StartsWith("Bearer ") || !tokens.ContainsKey(autorizacion.Substring(7)))
                {
                    Responder(respuesta, 401, "application/json", "{\"message\":\"Unauthorized\"}");
                }
                else if (peticion.HttpMethod == "GET" && ruta == "/insurances")
                {
                    Listado(peticion, respuesta);
                }
                else if (peticion.HttpMethod == "GET" && ruta.StartsWith("/insurances/"))
                {
                    JObject poliza = Polizas().FirstOrDefault(p => (string)p["id"] == ruta.Substring("/insurances/".Length));
                    if (poliza == null) Responder(respuesta, 404, "application/json", "{\"message\":\"Not found\"}");
                    else Responder(respuesta, 200, "application/json", poliza.ToString(Formatting.None));
                }
                else if (peticion.HttpMethod == "POST" && ruta == "/reports")
                {
                    Informe(peticion, respuesta);
                }
                else if (peticion.HttpMethod == "GET" && ruta.StartsWith("/reports/") && informes.TryGetValue(ruta.Substring("/reports/".Length), out var rango))
                {
                    Responder(respuesta, 200, "application/xml", XmlInforme(rango.desde, rango.hasta));
                }
                else if (peticion.HttpMethod == "GET" && Documentos().Contains(ruta))
                {
                    byte[] fichero = File.ReadAllBytes(Path.Combine(carpeta, ruta.TrimStart('/')));
                    Responder(respuesta, 200, "application/pdf", fichero);
                }
                else
                {
                    Responder(respuesta, 404, "application/json", "{\"message\":\"Not found\"}");
                }
            }
            catch (Exception ex)
            {
                Responder(respuesta, 500, "text/plain", ex.Message);
            }
        }

        /// <summary>
        /// Client-credentials grant: the form's client_id and client_secret must match credenciales.json.
        /// </summary>
        private void Token(HttpListenerRequest peticion, HttpListenerResponse respuesta)
        {
            string cuerpo = new StreamReader(peticion.InputStream).ReadToEnd();
            Dictionary<string, string> formulario = cuerpo.Split('&').Select(p => p.Split('=', 2)).Where(p => p.Length == 2)
                .ToDictionary(p => WebUtility.UrlDecode(p[0]), p => WebUtility.UrlDecode(p[1]));
            JObject credenciales = JObject.Parse(File.ReadAllText(Path.Combine(carpeta, "credenciales.json")));
            if (formulario.GetValueOrDefault("grant_type") != "client_credentials" || formulario.GetValueOrDefault("client_id") != (string)credenciales["client_id"] || formulario.GetValueOrDefault("client_secret") != (string)credenciales["client_secret"])
            {
                Responder(respuesta, 401, "application/json", "{\"error\":\"invalid_client\"}");
                return;
            }
            string token = Guid.NewGuid().ToString("N");
            tokens[token] = true;
            Responder(respuesta, 200, "application/json", JsonConvert.SerializeObject(new { access_token = token, token_type = "Bearer", expires_in = 3600 }));
        }

        private void Listado(HttpListenerRequest peticion, HttpListenerResponse respuesta)
        {
            var q = peticion.QueryString;
            IEnumerable<JObject> polizas = EnRango(q["fromDate"], q["toDate"]);
            if (q["id"] != null) polizas = polizas.Where(p => (string)p["id"] == q["id"]);
            if (q["policyApplicationStatusIds"] != null)
            {
                string[] estados = q["policyApplicationStatusIds"].Split(',');
                polizas = polizas.Where(p => p["policyApplications"].Any(a => estados.Contains((string)a["status"]?["id"])));
            }
            int tamaño = int.Parse(q["pageSize"] ?? "100");
            int pagina = int.Parse(q["pageNumber"] ?? "1");
            JArray resultado = new JArray(polizas.Skip((pagina - 1) * tamaño).Take(tamaño));
            Responder(respuesta, 200, "application/json", resultado.ToString(Formatting.None));
        }

        private void Informe(HttpListenerRequest peticion, HttpListenerResponse respuesta)
        {
            JObject cuerpo = JObject.Parse(new StreamReader(peticion.InputStream).ReadToEnd());
            string id = Guid.NewGuid().ToString("N");
            informes[id] = (DateTime.Parse((string)cuerpo["fromDate"]), DateTime.Parse((string)cuerpo["toDate"]));
            DateTime ahora = DateTime.Now;
            Responder(respuesta, 200, "application/json", JsonConvert.SerializeObject(new
            {
                name = (string)cuerpo["type"] + " " + (string)cuerpo["fromDate"] + " " + (string)cuerpo["toDate"],
                url = peticion.Url.GetLeftPart(UriPartial.Authority) + "/reports/" + id,
                creationDateTime = ahora,
                expirationDateTime = ahora.AddDays(1)
            }));
        }

        /// <summary>
        /// A ProcesosEIAC document holding the EIAC entries of the policies created in the range.
        /// </summary>
        private string XmlInforme(DateTime desde, DateTime hasta)
        {
            XElement objetos = new XElement(eiac + "Objetos");
            foreach (JObject poliza in EnRango(desde.ToString("yyyy-MM-dd"), hasta.ToString("yyyy-MM-dd")))
            {
                string fichero = Path.Combine(carpeta, "eiac", (string)poliza["id"] + ".xml");
                if (File.Exists(fichero)) objetos.Add(XElement.Load(fichero));
            }
            XElement documento = new XElement(eiac + "ProcesosEIAC",
                new XElement(eiac + "Cabecera",
                    new XElement(eiac + "FechaCreacion", DateTime.Now.ToString("yyyy-MM-dd")),
                    new XElement(eiac + "Emisor", new XElement(eiac + "CodigoInterno", "AVANT2")),
                    new XElement(eiac + "Receptor", new XElement(eiac + "CodigoInterno", "SELTEFEN")),
                    new XElement(eiac + "DatosProcesos", new XElement(eiac + "DetalleProcesos", new XElement(eiac + "DetalleProceso",
                        new XElement(eiac + "ClasePoliza", "PolicyApplications"),
                        new XElement(eiac + "Transaccion", "EMISION"),
                        new XElement(eiac + "FechaDesde", desde.ToString("yyyy-MM-dd")),
                        new XElement(eiac + "FechaHasta", hasta.ToString("yyyy-MM-dd"))))),
                    new XElement(eiac + "Version", "1")),
                objetos);
            return new XDeclaration("1.0", "utf-8", null) + Environment.NewLine + documento;
        }

        private List<JObject> Polizas()
        {
            return Directory.GetFiles(Path.Combine(carpeta, "polizas"), "*.json").Select(f => JObject.Parse(File.ReadAllText(f)))
                .OrderBy(p => (int)p["id"]).ToList();
        }

        private IEnumerable<JObject> EnRango(string desde, string hasta)
        {
            return Polizas().Where(p => (desde == null || ((DateTime)p["creationDateTime"]).Date >= DateTime.Parse(desde))
                && (hasta == null || ((DateTime)p["creationDateTime"]).Date <= DateTime.Parse(hasta)));
        }

        /// <summary>
        /// The paths of the issuedDocuments urls of every policy.
        /// </summary>
        private HashSet<string> Documentos()
        {
            return Polizas().SelectMany(p => p["policyApplications"]).Where(a => a["issuedDocuments"] is JArray)
                .SelectMany(a => a["issuedDocuments"]).Select(d => new Uri((string)d["url"]).AbsolutePath).ToHashSet();
        }

        private static void Responder(HttpListenerResponse respuesta, int estado, string tipo, string texto)
        {
            Responder(respuesta, estado, tipo, Encoding.UTF8.GetBytes(texto));
        }

        private static void Responder(HttpListenerResponse respuesta, int estado, string tipo, byte[] contenido)
        {
            respuesta.StatusCode = estado;
            respuesta.ContentType = tipo;
            respuesta.ContentLength64 = contenido.Length;
            respuesta.OutputStream.Write(contenido, 0, contenido.Length);
            respuesta.Close();
        }
    }
}
