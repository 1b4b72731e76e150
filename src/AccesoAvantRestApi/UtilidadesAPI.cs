/*
 * Wraps an insurance REST API behind static helpers that share one bearer token and one base
 * address. EstableceToken has to run first: it loads the base URL, token URL and client
 * credentials from a database configuration row, requests a client-credentials token and stores it
 * in a static field. Every later request sends that token as its Authorization header, along with
 * a fixed X-Client-App header. The other methods each build an HttpWebRequest from the base URL
 * and read the whole response body. They then return the body as text, wrap it in a Documento, or
 * deserialize it with Newtonsoft.Json into policy classes. The listing methods keep requesting
 * pages of 100 until a page comes back empty.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using AccesoAvantRestApi.clasesPolizas;
using AccesoAvantRestApi.clasesPolizas.DatosAuto;
using static AccesoAvantRestApi.clasesPolizas.Polizas;
using AccesoAvantRestApi.clasesPolizas.PolizasDecesos;
using AccesoAvantRestApi.clasesPolizas.PolizasHogar;
using AccesoAvantRestApi.clasesPolizas.PolizasMoto;
using AccesoAvantRestApi.clasesPolizas.PolizasSalud;
using AccesoAvantRestApi.clasesPolizas.PolizasSeguroVida;
using bdGestionSeltefen;
using static AccesoAvantRestApi.AccesoAvantRest;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace AccesoAvantRestApi
{
    public class UtilidadesAPI
    {
        /// <summary>
        /// Bearer token sent by every request in this class; it is empty until EstableceToken
        /// succeeds and is overwritten on each later call.
        /// </summary>
        internal static string tokenAPI = "";
        /// <summary>
        /// Base address that paths such as /insurances and /reports are appended to; it is set only
        /// by EstableceToken.
        /// </summary>
        private static string urlMain;
        /// <summary>
        /// Token endpoint and client credentials, loaded from the same configuration row as
        /// urlMain.
        /// </summary>
        private static string urlAutenti;
        private static string clientId;
        private static string clientSecret;

        /// <summary>
        /// Loads connection settings from the enumeraciones row with code CONF.AVANT2, then fetches
        /// a fresh token. First throws if that row is missing. Failures while reading the response
        /// are rethrown with a prefixed message and the original exception as inner exception.
        /// Failures while opening or writing the request stream happen before the try, so they
        /// propagate unwrapped.
        /// </summary>
        public static void EstableceToken(gestionseltefenEntities bd)
        {
            enumeraciones configuracion = bd.enumeraciones.First(x => x.Codigo == "CONF.AVANT2");
            urlMain = configuracion.ValorAlfabetico1;
            urlAutenti = configuracion.ValorAlfabetico2;
            clientId = configuracion.ValorAlfabetico3;
            clientSecret = configuracion.ValorAlfabetico4;

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(urlAutenti);
            request.Method = "POST";
            // The body follows the OAuth client-credentials form: the grant type plus the client
            // id and secret as form fields.
            string postData = "grant_type=client_credentials&client_id=" + clientId + "&client_secret=" + clientSecret;
            var encoding = new ASCIIEncoding();
            var data = encoding.GetBytes(postData);
            request.ContentType = "application/x-www-form-urlencoded";
            // The body is written to the request stream before GetResponse sends the request.
            Stream newStream = request.GetRequestStream();
            newStream.Write(data, 0, data.Length);

            try
            {
                using WebResponse response = request.GetResponse();
                Stream strReader = response.GetResponseStream();
                StreamReader objReader = new StreamReader(strReader);
                string responseBody = objReader.ReadToEnd();
                logs.GeneraLog(null, null, 0, null, "ObtieneToken", "", false, "AccesoAvantRest");

                // Takes the fourth piece of the body when it is split on double quotes. For a body
                // shaped like {"a":"xyz",...} the pieces are {, a, :, xyz, so index 3 holds the
                // value of the first JSON property.
                tokenAPI = responseBody.Split('"')[3];
            }
            catch (Exception exception)
            {
                throw new Exception("Fallo en obtener token: " + exception.Message, exception);
            }
        }

        /// <summary>
        /// Downloads a file with the stored token and returns it as a Documento. Its name is
        /// nombreArchivo, its tipo is that name's extension and its contenido holds the raw bytes.
        /// Failures are rethrown with a prefixed message.
        /// </summary>
        public static async Task<Documento> descargarDocumentos(string url, string nombreArchivo)
        {
            Documento datosFichero = new Documento();

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "GET";
            request.ContentType = "application/pdf";
            request.Headers.Add("Authorization", "Bearer " + tokenAPI);
            request.Headers.Add("X-Client-App", "seltefen");

            try
            {
                using WebResponse response = request.GetResponse();
                Stream strReader = response.GetResponseStream();

                using (MemoryStream ms = new MemoryStream())
                {
                    // Copies the entire response into memory, so the byte array holds the whole
                    // file however the network stream delivers it.
                    strReader.CopyTo(ms);
                    byte[] bytes = ms.ToArray();

                    datosFichero.nombre = nombreArchivo;
                    // Path.GetExtension keeps the dot, so "poliza.pdf" gives ".pdf"; a name
                    // without an extension gives an empty string.
                    datosFichero.tipo = Path.GetExtension(nombreArchivo);
                    datosFichero.contenido = bytes;
                }
            }
            catch (Exception exception)
            {
                throw new Exception("Fallo al descargar documentos: " + exception.Message, exception);
            }

            return datosFichero;
        }

        /// <summary>
        /// Fetches the report in two steps. First it asks the reports endpoint for a download URL
        /// covering the date range. Then it GETs that URL and returns the body as text.
        /// </summary>
        public static async Task<string> ObtenerXMLPolizas(DateTime FechaInicio, DateTime FechaFin)
        {
            string url = await ObtenerURLXMLPolizas(FechaInicio, FechaFin);

            // An empty URL means the report request failed or returned an empty body. Both cases
            // give an empty result here, and no second request is made.
            if (url != "")
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = "GET";
                request.ContentType = "application/json";
                request.Accept = "*/*";
                request.Headers.Add("Authorization", "Bearer " + tokenAPI);
                request.Headers.Add("X-Client-App", "seltefen");

                try
                {
                    using WebResponse response = request.GetResponse();
                    Stream strReader = response.GetResponseStream();
                    StreamReader objReader = new StreamReader(strReader);
                    string responseBody = objReader.ReadToEnd();

                    return responseBody;
                }
                catch (Exception ex)
                {
                    throw new Exception("Error al obtener XML:" + ex.Message, ex);
                }
            }

            return "";
        }

        /// <summary>
        /// Fetches one policy by numeric id and deserializes it into the class that matches
        /// tipoPoliza. Any failure while sending, reading or deserializing is swallowed and returns
        /// null. A successful request with an unlisted tipoPoliza also returns null.
        /// </summary>
        public static async Task<object> ObtenerPoliza(int idPoliza, string tipoPoliza)
        {
            string url = urlMain + "/insurances/" + idPoliza.ToString();

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "GET";
            request.ContentType = "application/json";
            request.Accept = "application/vnd.codeoscopic.v1+json";
            request.AutomaticDecompression = DecompressionMethods.GZip;
            request.Headers.Add("Authorization", "Bearer " + tokenAPI);
            request.Headers.Add("X-Client-App", "seltefen");

            try
            {
                using WebResponse response = request.GetResponse();
                Stream strReader = response.GetResponseStream();
                StreamReader objReader = new StreamReader(strReader);
                string responseBody = objReader.ReadToEnd();
                logs.GeneraLog(null, null, 0, null, "insurances2", idPoliza.ToString(), false,
                    "AccesoAvantRest");

                JsonSerializerSettings settings = new JsonSerializerSettings();
                // With Ignore, metadata properties such as $type or $id are read as ordinary data
                // and do not select types or references.
                settings.MetadataPropertyHandling = MetadataPropertyHandling.Ignore;

                object devolverPoliza = null;

                // Matching is exact and case-sensitive, so "home" matches no case and leaves
                // devolverPoliza null.
                switch (tipoPoliza)
                {
                    case "Home":

                        devolverPoliza = JsonConvert.DeserializeObject<DatosHogar>(responseBody,
                            settings);
                        break;

                    case "Car":
                        devolverPoliza = JsonConvert.DeserializeObject<DatosAuto>(responseBody,
                            settings);
                        break;

                    case "Motorcycle":

                        devolverPoliza = JsonConvert.DeserializeObject<DatosMotos>(responseBody,
                            settings);
                        break;

                    case "TermLife":

                        devolverPoliza = JsonConvert.DeserializeObject<DatosSeguroVida>(
                            responseBody,
                            settings);
                        break;

                    case "Health":

                        devolverPoliza =
                            JsonConvert.DeserializeObject<DatosSalud>(responseBody, settings);
                        break;

                    case "Burial":

                        devolverPoliza = JsonConvert.DeserializeObject<DatosDecesos>(responseBody,
                            settings);
                        break;
                }

                return devolverPoliza;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Collects approved, submitted policy applications in the date range by requesting
        /// pageNumber 1, 2, 3 and so on, with pageSize 100. Each page is appended until a page
        /// returns no items. For example, if the server returns pages of 100, 100 and 30 items and
        /// then an empty page, four requests yield 230 items. Only the date part of each argument
        /// is sent.
        /// </summary>
        public static async Task<List<DatosPoliza>> ObtenerListadoPolizasEmitidas(DateTime fechaInicio, DateTime fechaFinal)
        {
            try
            {
                // The yyyy-MM-dd format keeps the hyphens as literal characters, so the query
                // always gets dash-separated dates.
                string sFechaInicio = fechaInicio.ToString("yyyy-MM-dd");
                string sFechaFin = fechaFinal.ToString("yyyy-MM-dd");
                int numeroPagina = 1;
                List<DatosPoliza> listadoTotal = new List<DatosPoliza>();
                List<DatosPoliza> listadoPagina = new List<DatosPoliza>();
                do
                {
                    string url = urlMain +
                        "/insurances?fromDate=" + sFechaInicio + "&toDate=" + sFechaFin + "&policyApplicationSubmitted=true&policyApplicationStatusIds=Approved&pageSize=100&pageNumber=" + numeroPagina.ToString();

                    HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                    request.Method = "GET";
                    request.ContentType = "application/json";
                    request.Accept = "application/vnd.codeoscopic.v1+json";
                    request.AutomaticDecompression = DecompressionMethods.GZip;
                    request.Headers.Add("Authorization", "Bearer " + tokenAPI);
                    request.Headers.Add("X-Client-App", "seltefen");

                    using WebResponse response = request.GetResponse();
                    Stream strReader = response.GetResponseStream();
                    StreamReader objReader = new StreamReader(strReader);
                    string responseBody = objReader.ReadToEnd();

                    // Each page body is read as a JSON array of DatosPoliza.
                    listadoPagina = JsonConvert.DeserializeObject<List<DatosPoliza>>(responseBody);
                    if (listadoPagina.Count > 0)
                        listadoTotal.AddRange(listadoPagina);

                    // Writes one log entry per page, with the page number appended to the action
                    // name, for example insurances1 for the first page.
                    logs.GeneraLog(null, null, 0, null, "insurances" + numeroPagina.ToString(), null, false,
                        "AccesoAvantRest");
                    numeroPagina++;
                }
                while (listadoPagina.Count()!=0);

                return listadoTotal;
            }
            catch (Exception exception)
            {
                // Any failure on any page discards the pages already collected and rethrows with a
                // prefixed message.
                throw new Exception("Fallo en obtener polizas emitidas: " + exception.Message, exception);
            }
        }

        /// <summary>
        /// Returns the raw JSON of one policy by string id without deserializing it. Unlike
        /// ObtenerPoliza, it writes an error log entry containing the id before returning null on
        /// failure.
        /// </summary>
        public static async Task<string> ObtenerPolizaParcialPorID(string idPolizaParcial)
        {
            string url = urlMain + "/insurances/" + idPolizaParcial;
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "GET";
            request.ContentType = "application/json";
            request.Accept = "application/vnd.codeoscopic.v1+json";
            request.AutomaticDecompression = DecompressionMethods.GZip;
            request.Headers.Add("Authorization", "Bearer " + tokenAPI);
            request.Headers.Add("X-Client-App", "seltefen");

            try
            {
                using WebResponse response = request.GetResponse();
                Stream strReader = response.GetResponseStream();
                StreamReader objReader = new StreamReader(strReader);
                string responseBody = objReader.ReadToEnd();
                logs.GeneraLog(null, null, 0, null, "insurancesParcial", idPolizaParcial, false,
                    "AccesoAvantRest");

                return responseBody;
            }
            catch (Exception ex)
            {
                bdGestionSeltefen.Utilidades.AñadeLogNombre("Avant2", tsl5.Enumeraciones.TipoLog.Error,
                    "Excepción al llamar al método `ObtenerPolizaParcialPorID()` con idPolizaParcial -> " + idPolizaParcial + " en `Servicio_Gestion_Seltefen.ProcesosAvant2.CrearPolizaParcial()`.",
                    "", false, "", true, ex);
                return null;
            }
        }

        /// <summary>
        /// Asks the reports endpoint to generate a PolicyApplications report for the date range,
        /// including descendants, and returns the url field of the response. It returns empty if
        /// the body is empty or if any step after the request body is written fails. Errors while
        /// writing the body propagate to the caller.
        /// </summary>
        private static async Task<string> ObtenerURLXMLPolizas(DateTime FechaInicio, DateTime FechaFin)
        {
            // The dates are wrapped in double quotes so they become JSON string values when they
            // are spliced into the body below.
            string sFechaInicio = "\"" + FechaInicio.ToString("yyyy-MM-dd") + "\"";
            string sFechaFin = "\"" + FechaFin.ToString("yyyy-MM-dd") + "\"";

            string url = urlMain + "/reports";

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "POST";
            request.ContentType = "application/json";
            request.Accept = "application/vnd.codeoscopic.v1+json";
            request.AutomaticDecompression = DecompressionMethods.GZip;
            request.Headers.Add("Authorization", "Bearer " + tokenAPI);
            request.Headers.Add("X-Client-App", "seltefen");

            // Disposing the writer flushes and closes the request stream, which has to happen
            // before GetResponse is called.
            using (var streamWriter = new StreamWriter(request.GetRequestStream()))
            {
                string json = "{\"type\": \"PolicyApplications\", \"fromDate\": " + sFechaInicio + ", \"toDate\": " +
                    sFechaFin + ", \"includeDescendants\": true}";
                streamWriter.Write(json);
                streamWriter.Flush();
            }

            try
            {
                using WebResponse response = request.GetResponse();
                Stream strReader = response.GetResponseStream();
                StreamReader objReader = new StreamReader(strReader);
                string responseBody = objReader.ReadToEnd();

                string urlReport = "";

                // An empty body yields an empty URL without a deserialization attempt.
                if (responseBody != "")
                {
                    JsonSerializerSettings settings = new JsonSerializerSettings();
                    settings.MetadataPropertyHandling = MetadataPropertyHandling.Ignore;

                    DatosReport report = JsonConvert.DeserializeObject<DatosReport>(responseBody, settings);
                    urlReport = report.url;
                }

                return urlReport;
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// Runs the same paging loop as ObtenerListadoPolizasEmitidas with an extra id filter in
        /// the query, and writes no log entries. Errors are wrapped with the same message prefix as
        /// that method.
        /// </summary>
        public static async Task<List<DatosPoliza>> ObtienePolizaPorId(string id, DateTime fechaInicio, DateTime fechaFinal)
        {
            try
            {
                string sFechaInicio = fechaInicio.ToString("yyyy-MM-dd");
                string sFechaFin = fechaFinal.ToString("yyyy-MM-dd");
                int numeroPagina = 1;
                List<DatosPoliza> listadoTotal = new List<DatosPoliza>();
                List<DatosPoliza> listadoPagina = new List<DatosPoliza>();
                do
                {
                    // The id is appended to the query string exactly as given.
                    string url = urlMain +
                        "/insurances?id=" + id + "&fromDate=" + sFechaInicio + "&toDate=" + sFechaFin + "&policyApplicationSubmitted=true&policyApplicationStatusIds=Approved&pageSize=100&pageNumber=" + numeroPagina.ToString();

                    HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                    request.Method = "GET";
                    request.ContentType = "application/json";
                    request.Accept = "application/vnd.codeoscopic.v1+json";
                    request.AutomaticDecompression = DecompressionMethods.GZip;
                    request.Headers.Add("Authorization", "Bearer " + tokenAPI);
                    request.Headers.Add("X-Client-App", "seltefen");

                    using WebResponse response = request.GetResponse();
                    Stream strReader = response.GetResponseStream();
                    StreamReader objReader = new StreamReader(strReader);
                    string responseBody = objReader.ReadToEnd();

                    listadoPagina = JsonConvert.DeserializeObject<List<DatosPoliza>>(responseBody);
                    if (listadoPagina.Count > 0)
                        listadoTotal.AddRange(listadoPagina);

                    numeroPagina++;
                }
                while (listadoPagina.Count()!=0);

                return listadoTotal;
            }
            catch (Exception exception) { throw new Exception("Fallo en obtener polizas emitidas: " + exception.Message, exception); }
        }
    }
}
