/*
 * Helpers that turn a policy received from a remote quoting service (EIAC-style data plus a JSON
 * policy) into rows of the gestionseltefenEntities model: company, branch, number, agent,
 * collection data, holder entities and postal addresses. rellenarRamoCompania and rellenarCobro
 * fill the policy fields that ObtenerTipoPago later reads (company and branch codes, idTipoCobro
 * and the checked IBAN), so they must run before it. ProcesarEntidad or ProcesarEntidadSinDatos
 * complete a holder entity, and ProcesarDireccionPostal then attaches or creates its postal
 * address, using rellenarDomicilioXML when the address comes as EIAC domicile data. Problems found
 * on the way are reported through log entries, queued notice mails and chat notifications rather
 * than thrown. Most methods rethrow any failure as a new Exception whose message starts with a
 * fixed Spanish prefix and keeps the original as inner exception.
 */
using static AccesoAvantRestApi.AccesoAvantRest;
using bdGestionSeltefen;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using tsl5;
using tsl5.Bancos;
using tsl5.Extensiones;
using BaseDatos = bdGestionSeltefen;

namespace AccesoAvantRestApi {
  public class Utilidades {
    #region Métodos encapsulados desde ProcesosAvant2

    /// <summary>
    /// Resolves the company first because ObtenerRamo receives its idCompania, then normalises the
    /// policy number with both results. Any exception from ObtenerCompania propagates, and if it
    /// returns null (no company row with the mapped code) the access to compania.idCompania throws
    /// before anything is assigned to the policy.
    /// </summary>
    public static void rellenarRamoCompania(gestionseltefenEntities bd, ref BaseDatos.polizassg nuevaPoliza, string nombreInsurance, string numeroPoliza, string nombreProducto) {
      BaseDatos.companias compania = ObtenerCompania(bd, nombreProducto, numeroPoliza);
      BaseDatos.ramos ramo = ObtenerRamo(bd, nombreInsurance, compania.idCompania, numeroPoliza);
      nuevaPoliza.companias = compania;
      nuevaPoliza.ramos = ramo;
      nuevaPoliza.NumeroPoliza = ApañarNúmeroPóliza(compania, ramo, numeroPoliza).ToUpper();
    }

    public static void rellenarAgentesSubagentes(gestionseltefenEntities bd, ref BaseDatos.polizassg nuevaPoliza, string nombreAgente, string numeroPoliza, string emailAgente, string idPoliza, ref BaseDatos.agentes agente, ref BaseDatos.subagentes subagente) {
      // idPoliza is handed to ObtenerAgente as its quotation id, where it only appears in debug
      // output. Because agente and subagente are ref parameters, the caller sees the resolved pair
      // as well as the policy.
      ObtenerAgente(bd, nombreAgente, emailAgente, idPoliza, ref agente, ref subagente);
      nuevaPoliza.agentes = agente;
      nuevaPoliza.subagentes = subagente;

      // Agent "3" is the default that ObtenerAgente assigns when no agent or subagent matches.
      // Each such import posts a chat alert to #seltefen.
      if (agente.Codigo == "3") {
        // The message joins the agent's email and name with a space and shows the policy number in
        // backticks; the last two arguments are the target channel and a source tag for the chat
        // notification.
        tsl5.Utilidades.EnviarNotificacionSlack(string.Format("Avant2. AVISO: importación al agente 3.{0}No se pudo obtener información del usuario que realizó el alta del documento EIAC. Se ha incorporado al agente 3.{0}Nº de póliza: `{1}`", emailAgente + " " + nombreAgente, numeroPoliza),
          "", "#seltefen", "CrearPolizaCompleta");
      }
    }

    /// <summary>
    /// Fills IBAN, dates, collection type, coverage text and the summary fields of a new policy
    /// from the two representations of the same policy. Missing or invalid IBANs don't stop the
    /// import: the policy is kept with IBAN null and a notice mail plus an error log entry are
    /// produced. The ref parameter is written through its properties only; the reference itself is
    /// never replaced.
    /// </summary>
    public static void rellenarCobro(gestionseltefenEntities bd, ref BaseDatos.polizassg nuevaPoliza, AccesoAvantRestApi.clasesPolizas.PolizasXML.Poliza eiacPoliza, AccesoAvantRestApi.clasesPolizas.Polizas.DatosPoliza poliza, string numeroPoliza) {
      var ibanEncontrado = false;
      // Case-insensitive match on the entry id; the first match wins and the result is null when
      // no such entry exists, which the messages below tolerate through ?.
      var otroDatoQuotationID = eiacPoliza.OtrosDatos.Where(x => x.IdDato.ToLower() == "avantQuotaionId".ToLower()).FirstOrDefault();

      // The IBAN is only copied when both the collection and payment-form objects exist; a null
      // DatosCuentaCorriente gives a null IBAN here without this notice, but it is then caught by
      // the validity notice further down.
      if (eiacPoliza.GestionCobro != null && eiacPoliza.GestionCobro.DatosFormaPago != null) {
        nuevaPoliza.IBAN = eiacPoliza.GestionCobro.DatosFormaPago.DatosCuentaCorriente?.IBAN;
      }
      else {
        // Without an "avantQuotaionId" entry the quotation id is left empty.
        NotificarProblemaSeltefenSegunRamo($"Avant2: No ha llegado el IBAN",
          $"Avant2: No ha llegado el IBAN en la poliza nº {numeroPoliza} con número de presupuesto en Avant2 {otroDatoQuotationID?.ValorSubdato}");

        var sAsunto = "No está llegando el objeto \"DatosFormaPago\"";
        var sCuerpo = new StringBuilder();
        sCuerpo.AppendFormat($"No está llegando el objeto \"DatosFormaPago\" en la respuesta que nos ha enviado Avant2, cuando debería venir. Por lo tanto, no tenemos acceso al IBAN en `Servicio_Gestion_Seltefen.ProcesosAvant2.CrearPolizaCompleta()`." +
          $"Nº de póliza original: `{numeroPoliza}`");

        // The quotation id is appended only when it parses as a positive integer: "12345" is
        // added, while "0" is skipped and "abc" throws a FormatException that the empty catch
        // swallows.
        try {
          if (otroDatoQuotationID != null && int.Parse(otroDatoQuotationID.ValorSubdato) > 0) {
            sCuerpo.AppendFormat("{0}QuotationID: `{1}`", Environment.NewLine, otroDatoQuotationID.ValorSubdato);
          }
        }
        catch { }

        BaseDatos.Utilidades.AñadeLogNombre("Avant2", tsl5.Enumeraciones.TipoLog.Error, sAsunto, sCuerpo.ToString(), true, "", false);
      }

      // Raw value kept before the checks below may truncate or clear it, so the invalid-IBAN log
      // can show what actually arrived.
      var ibanRecibido = nuevaPoliza.IBAN;

      // 28/03/2023: comprobación de IBAN
      if (nuevaPoliza.IBAN.NothingAVacio().ToUpper().StartsWith("ES") || Right(nuevaPoliza.IBAN, 24).ToUpper().StartsWith("ES")) {
        // Longer values keep 24 characters: the first 24 when they start with "ES", as in
        // "ES91 2100..." with trailing text, and the last 24 otherwise, as in
        // "predomiciliacion/1234567890ES91...". That part is stored only if it validates.
        if (nuevaPoliza.IBAN.Length > 24) {
          var ibanEnUnaLinea = nuevaPoliza.IBAN.ToUpper().StartsWith("ES") ? nuevaPoliza.IBAN.Substring(0, 24) : Right(nuevaPoliza.IBAN, 24);

          // Validity is decided by Genericas.IBANCorrecto; only a value it accepts is stored and
          // marks the IBAN as found.
          if (Genericas.IBANCorrecto(ibanEnUnaLinea)) {
            nuevaPoliza.IBAN = ibanEnUnaLinea;
            ibanEncontrado = true;
          }
          else {
            nuevaPoliza.IBAN = null;
          }
        }
        else if (nuevaPoliza.IBAN.Length < 24) {
          // Spanish IBANs are 24 characters long, so anything shorter is discarded without being
          // validated.
          nuevaPoliza.IBAN = null;
        }
        else {
          if (Genericas.IBANCorrecto(nuevaPoliza.IBAN)) {
            ibanEncontrado = true;
          }
          else {
            nuevaPoliza.IBAN = null;
          }
        }
      }
      else {
        // Values with "ES" neither at the start nor at the start of their last 24 characters are
        // dropped here.
        nuevaPoliza.IBAN = null;
      }

      // The notice is sent whenever no valid IBAN remains, including when the payment data never
      // arrived. The logged "IBAN que ha llegado" is the value before the checks above.
      if (!ibanEncontrado || nuevaPoliza.IBAN == null) {
        NotificarProblemaSeltefenSegunRamo($"Avant2: Ha llegado un IBAN que no es válido.",
          $"Avant2: Ha llegado un IBAN que no es válido en la poliza nº {numeroPoliza}, con número de presupuesto en Avant2 {otroDatoQuotationID?.ValorSubdato}.");

        var sAsunto = $"Ha llegado un IBAN que no es válido";
        var sCuerpo = new StringBuilder();
        sCuerpo.AppendFormat($"Ha llegado un IBAN que no es válido en la respuesta que nos ha enviado Avant2, en `Servicio_Gestion_Seltefen.ProcesosAvant2.CrearPolizaCompleta()`.{Environment.NewLine}" +
          $"Nº de póliza original: `{numeroPoliza}`{Environment.NewLine}" +
          $"IBAN que ha llegado: `{ibanRecibido}`");

        try {
          if (otroDatoQuotationID != null && int.Parse(otroDatoQuotationID.ValorSubdato) > 0) {
            sCuerpo.AppendFormat("{0}QuotationID: `{1}`", Environment.NewLine, otroDatoQuotationID.ValorSubdato);
          }
        }
        catch { }

        BaseDatos.Utilidades.AñadeLogNombre("Avant2", tsl5.Enumeraciones.TipoLog.Error, sAsunto, sCuerpo.ToString(), true, "", false);
      }

      // FechaAlta and FechaModificacion come from two separate DateTime.Now reads, while
      // FechaEnvioCompania copies FechaAlta so those two are always equal.
      nuevaPoliza.FechaAlta = DateTime.Now;
      nuevaPoliza.FechaModificacion = DateTime.Now;
      nuevaPoliza.FechaEnvioCompania = nuevaPoliza.FechaAlta;
      nuevaPoliza.FechaEfecto = eiacPoliza.Fechas.FechaEfectoInicial;
      nuevaPoliza.FechaVencimiento = eiacPoliza.Fechas.FechaVencimiento;
      // The payment fraction goes through ObtenerTipoCobroEiac, where an unknown period falls back
      // to annual; ObtenerTipoPago later compares this id with the semiannual code.
      nuevaPoliza.idTipoCobro = ObtenerTipoCobroEiac(bd, eiacPoliza.FraccionPago.ToString());
      nuevaPoliza.idOrigenPresupuesto = 5;

      // Each risk overwrites Coberturas, so with several risks only the last one's text remains;
      // with no risks the field keeps whatever it held before.
      foreach (var riesgo in eiacPoliza.DatosRiesgos) {
        var sBrand = "";
        var sDescrip = "";

        try {
          // The brand comes from the first policy application's vendor, so it is the same for
          // every risk; any missing step in that path leaves it empty.
          sBrand = poliza.policyApplications[0].quote.product.vendor.name;
        }
        catch { }

        try {
          sDescrip = nuevaPoliza.Coberturas = riesgo.Riesgo.DatosCoberturas.Cobertura.DescripcionCobertura;
        }
        catch { }

        // Brand and description are joined with a space and trimmed: brand "V" with an empty
        // description gives "V", and both empty give "".
        nuevaPoliza.Coberturas = (sBrand + " " + sDescrip).Trim();
      }

      // The text is passed through Acortar(300) and then replaced by "No informado" when nothing
      // meaningful is left, so the stored value is never blank.
      nuevaPoliza.Coberturas = nuevaPoliza.Coberturas.Acortar(300);

      if (string.IsNullOrWhiteSpace(nuevaPoliza.Coberturas)) {
        nuevaPoliza.Coberturas = "No informado";
      }

      // These two fields come from the JSON policy rather than from the EIAC data used above.
      nuevaPoliza.BienesAsegurados = poliza.risk.summary;
      nuevaPoliza.idMultitarificador = poliza.id;
    }

    /// <summary>
    /// Normalises a policy number by company-specific rules and always returns it trimmed and
    /// upper-cased. Rules are applied in sequence on the trimmed input, and any failure, such as a
    /// null number, company or branch, is rethrown with the "Fallo al apañar" prefix.
    /// </summary>
    public static string ApañarNúmeroPóliza(BaseDatos.companias compania, BaseDatos.ramos ramo, String numPoliza) {
      try {
        numPoliza = numPoliza.Trim();

        // Company "0013" numbers are forced to exactly 11 characters: "12345" becomes
        // "00000012345" and the 13-character "0012345678901" becomes "12345678901".
        if (compania.Codigo == "0013" && numPoliza.Length != 11) {
          numPoliza = Right(numPoliza, 11).PadLeft(11, '0');
        }

        // For company "0008" hyphens are removed, so "AB-123-45" becomes "AB12345".
        if (compania.Codigo == "0008" && numPoliza.Contains("-")) {
          numPoliza = numPoliza.Replace("-", "");
        }

        // For company "0021" in branches "1" or "1-2" a leading zero is added once: "123" becomes
        // "0123", while "0123" is left as it is.
        if (compania.Codigo == "0021" && !numPoliza.StartsWith("0") && (ramo.Codigo == "1-2" || ramo.Codigo == "1")) {
          numPoliza = "0" + numPoliza;
        }
      }
      catch (Exception ex) {
        throw new Exception("Fallo al apañar el número de poliza: " + ex.Message, ex);
      }

      return numPoliza.Trim().ToUpper();
    }

    /// <summary>
    /// Returns the last Length characters of str: Right("ABCDEF", 2) gives "EF", a Length at or
    /// beyond the string's length returns it whole, and a null string or zero Length gives "".
    /// </summary>
    private static string Right(string str, int Length) {
      if (Length == 0 || str == null) {
        return "";
      }
      else {
        int Len = str.Length;
        if (Length >= Len) {
          return str;
        }
        else {
          return str.Substring(Len - Length, Length);
        }
      }
    }

    /// <summary>
    /// Downloads every issued document of every policy application in the dynamic policy and
    /// returns them as Documento objects in that order; applications without issuedDocuments are
    /// skipped.
    /// </summary>
    public static async Task<List<AccesoAvantRest.Documento>> SolicitarDocumentosDeLaAseguradoraPorNumeroDePolizaAsync(dynamic polizaExtendida, string info, bool exito) {
      BaseDatos.Utilidades.AñadeLogNombre("Avant2", tsl5.Enumeraciones.TipoLog.Depuracion, "Inicio método `Servicio_Gestion_Seltefen.ProcesosAvant2.SolicitarDocumentosDeLaAseguradoraPorNumeroDePoliza()`.", "", false, "", false);
      List<AccesoAvantRest.Documento> resultado = new List<AccesoAvantRest.Documento>();

      try {
        exito = false;

        foreach (dynamic policyApp in polizaExtendida.policyApplications) {
          if (policyApp.issuedDocuments != null) {
            // Serialising the dynamic member and deserialising it again converts it into a typed
            // list of IssuedDocument with url and name.
            string jsonDocumentos = JsonConvert.SerializeObject(policyApp.issuedDocuments);
            List<clasesComunesPol.IssuedDocument> documentosPoliza = JsonConvert.DeserializeObject<List<clasesComunesPol.IssuedDocument>>(jsonDocumentos);

            foreach (var documento in documentosPoliza) {
              // Documents are downloaded one after another, each awaited before the next request
              // starts.
              AccesoAvantRest.Documento docu = await UtilidadesAPI.descargarDocumentos(documento.url, documento.name);
              resultado.Add(new AccesoAvantRest.Documento() {
                nombre = docu.nombre,
                tipo = docu.tipo,
                contenido = docu.contenido
              });
            }
          }
        }
      }
      catch (Exception ex) {
        // A failure in any download discards the documents already collected, because only the
        // wrapped exception leaves the method.
        throw new Exception("Fallo al solicitar documentos por numero de poliza: " + ex.Message, ex);
      }

      return resultado;
    }

    /// <summary>
    /// Resolves the agent, and possibly the subagent, behind a policy. With an email it tries, in
    /// order: an agent whose platform user code contains the email, an active subagent with such a
    /// code under an active agent, an active agent whose Email contains it, and an active subagent
    /// whose Email contains it under an active agent. Without an email it matches by name instead.
    /// A subagent hit always sets agente to its parent agent, and when nothing matches the agent
    /// with code "3" is used.
    /// </summary>
    public static void ObtenerAgente(gestionseltefenEntities bd, string nombreAgente, string emailAgente, string quotationID, ref BaseDatos.agentes agente, ref BaseDatos.subagentes subagente) {
      try {
        if (!string.IsNullOrWhiteSpace(emailAgente)) {
          // This first lookup does not filter on FechaBaja, so a deregistered agent can still
          // match by its user code. All comparisons are case-insensitive substring matches.
          agente = bd.agentes.FirstOrDefault(x => x.codigoUsuarioAvant2.ToLower().Contains(emailAgente.ToLower()));

          // In the email branch subagente is only assigned when no agent is found first, so a
          // value the caller passed in survives whenever an agent matches directly.
          if (agente == null) {
            subagente = bd.subagentes.FirstOrDefault(x => x.codigoUsuarioAvant2.ToLower().Contains(emailAgente.ToLower()) && x.agentes.FechaBaja == null);

            if (subagente != null) {
              agente = subagente.agentes;
            }
          }

          if (agente == null) {
            agente = bd.agentes.FirstOrDefault(x => x.FechaBaja == null && x.Email.ToLower().Contains(emailAgente.ToLower()));
          }

          if (agente == null && subagente == null) {
            // Runs only when both are still null; a subagent found by user code has already set
            // agente, so this email lookup is skipped in that case.
            subagente = bd.subagentes.FirstOrDefault(x => x.FechaBaja == null && x.Email.ToLower().Contains(emailAgente.ToLower()) && x.agentes.FechaBaja == null);

            if (subagente != null) {
              agente = subagente.agentes;
            }
          }
        }
        else {
          // Before matching by name, a chat notification reports the quotation id, the name and
          // the (empty) email.
          tsl5.Utilidades.EnviarNotificacionSlack($"Avant2. Intentando encontrar agente a partir de nombre ya que no tenemos el email.{Environment.NewLine}QuotationID: {quotationID}{Environment.NewLine}" +
            $"Nombre del agente: {nombreAgente}{Environment.NewLine}" + $"Email del agente: {emailAgente}", "", "#seltefen", "ObtenerAgente");

          // Name matching is also substring-based, so a stored name "ABCDE" matches the search
          // text "BCD"; the first row returned wins.
          agente = bd.agentes.FirstOrDefault(x => x.FechaBaja == null && x.Nombre.ToLower().Contains(nombreAgente.ToLower()));
          subagente = null;

          if (agente == null) {
            subagente = bd.subagentes.FirstOrDefault(x => x.FechaBaja == null && x.Nombre.ToLower().Contains(nombreAgente.ToLower()) && x.agentes.FechaBaja == null);

            if (subagente != null) {
              agente = subagente.agentes;
            }
          }
        }

        if (agente == null && subagente == null) {
          // Fallback when nothing matched; if no agent with code "3" exists, agente stays null.
          agente = bd.agentes.FirstOrDefault(x => x.Codigo == "3");
        }

        if (agente != null) {
          Debug.WriteLine("QuotationID: {0}, agente.Nombre: {1}, agente.codigoUsuarioAvant2: {2}", quotationID, agente.Nombre, agente.codigoUsuarioAvant2);
        }
        if (subagente != null) {
          Debug.WriteLine("QuotationID: {0}, subagente.Nombre: {1}, subagente.codigoUsuarioAvant2: {2}", quotationID, subagente.Nombre, subagente.codigoUsuarioAvant2);
        }

        BaseDatos.Utilidades.AñadeLogNombre("Avant2", tsl5.Enumeraciones.TipoLog.Depuracion, "Fin método `Servicio_Gestion_Seltefen.ProcesosAvant2.ObtenerAgente()`.", "", false, "", false);
      }
      catch (Exception ex) {
        throw new Exception("Fallo en obtener agente: " + ex.Message, ex);
      }
    }

    /// <summary>
    /// Returns the payment type id to use for a policy by company and branch codes, defaulting to
    /// "TIPP.BA". As a side effect it may set poliza.idTipoPago from the incoming data and clear
    /// poliza.IBAN for policies that the company itself collects. It reads companias, ramos, IBAN
    /// and idTipoCobro, so rellenarRamoCompania and rellenarCobro must have run before it.
    /// </summary>
    public static int? ObtenerTipoPago(gestionseltefenEntities bd, BaseDatos.polizassg poliza, AccesoAvantRestApi.clasesPolizas.PolizasXML.OtrosDatos[] tipoPoliza = null) {
      int? resultado = null;

      if (tipoPoliza != null) {
        string sTipoPago = "";

        try {
          // Sets idTipoPago from the "avantPaymentType" entry whose value must equal an
          // enumeration code. A missing entry or an unknown code throws inside the try and is
          // swallowed, leaving idTipoPago untouched. This value is independent of the id the
          // method returns.
          var otroDatoTipoPago = tipoPoliza.Where(x => x.IdDato.ToLower() == "avantPaymentType".ToLower()).FirstOrDefault();
          sTipoPago = otroDatoTipoPago.ValorSubdato;
          poliza.idTipoPago = bd.enumeraciones.FirstOrDefault(x => x.Codigo == sTipoPago).idEnumeracion;
        }
        catch (Exception) {
        }
      }

      try {
        // companias and ramos must be loaded; a null navigation throws here and is rethrown with
        // the "Fallo en obtener tipo pago" prefix.
        switch (poliza.companias.Codigo) {
          case "0021":
            if (poliza.ramos.Codigo != "1-2") {
              resultado = bd.enumeraciones.First(x => x.Codigo == "TIPP.CIA").idEnumeracion;
            }
            else {
              if (poliza.ramos.Codigo == "1-2" || poliza.ramos.Codigo == "1") {
                // Only one of these two fixed account numbers gives "TIPP.CO" and clears the IBAN;
                // any other "1-2" policy of this company falls through to the default.
                if (poliza.IBAN == "ES2931870812811095010623" || poliza.IBAN == "ES9631870822561094664628") {
                  resultado = bd.enumeraciones.First(x => x.Codigo == "TIPP.CO").idEnumeracion;
                  poliza.IBAN = "";
                }
              }
            }

            break;
          case "0045":
            // For company "0045" only branch "2-1" changes the result, and the IBAN is cleared
            // alongside it.
            if (poliza.ramos.Codigo == "2-1") {
              resultado = bd.enumeraciones.First(x => x.Codigo == "TIPP.CIA").idEnumeracion;
              poliza.IBAN = "";
            }

            break;
          case "0044":
            // The collection type is read from idTipoCobro, which callers set before this, where
            // "TCO.S" is semiannual.
            if (poliza.ramos.Codigo == "1" && poliza.idTipoCobro == bd.enumeraciones.First(x => x.Codigo == "TCO.S").idEnumeracion) {
              resultado = bd.enumeraciones.First(x => x.Codigo == "TIPP.CIA").idEnumeracion;
              poliza.IBAN = "";
            }

            break;
        }

        // Checked after the switch, so for company "0044" branch "7-1" also gives "TIPP.CIA" and
        // clears the IBAN, whatever its collection period.
        if (poliza.companias.Codigo == "0044" && (poliza.ramos.Codigo == "7-1")) {
          resultado = bd.enumeraciones.First(x => x.Codigo == "TIPP.CIA").idEnumeracion;
          poliza.IBAN = "";
        }

        // Any combination not handled above, including a company missing from the switch, gets
        // "TIPP.BA" and keeps its IBAN.
        if (!resultado.HasValue) {
          resultado = bd.enumeraciones.First(x => x.Codigo == "TIPP.BA").idEnumeracion;
        }
      }
      catch (Exception ex) {
        throw new Exception("Fallo en obtener tipo pago: " + ex.Message, ex);
      }

      return resultado;
    }

    /// <summary>
    /// Maps a payment-period code to the id of its "TCO.*" enumeration: "SE" gives "TCO.S", and
    /// "AN", "Annual", null and any unknown code give "TCO.A". The result always has a value when
    /// the method returns.
    /// </summary>
    public static int? ObtenerTipoCobroEiac(gestionseltefenEntities bd, string periodo) {
      int resultado = 0;

      try {
        string codigo = null;

        switch (periodo) {
          case "AN":
          case "Annual":
            codigo = "TCO.A";
            break;
          case "SE":
            codigo = "TCO.S";
            break;
          case "TR":
            codigo = "TCO.T";
            break;
          case "BI":
            codigo = "TCO.B";
            break;
          case "UN":
            codigo = "TCO.U";
            break;
          case "ME":
            codigo = "TCO.M";
            break;
          default:
            codigo = "TCO.A";
            break;
        }

        // If the mapped code is missing from enumeraciones, FirstOrDefault returns null and the
        // property access throws, which is rethrown with the "Fallo en obtener tipo cobro" prefix.
        resultado = bd.enumeraciones.FirstOrDefault(x => x.Codigo == codigo).idEnumeracion;
      }
      catch (Exception ex) {
        throw new Exception("Fallo en obtener tipo cobro: " + ex.Message, ex);
      }

      return resultado;
    }

    /// <summary>
    /// Queues a notice mail to a fixed recipient, using the "DEFECTO" mail account. It opens its
    /// own new context instead of using the caller's, so it can be called from code that has no
    /// context at hand. Any failure, including a missing "DEFECTO" account, is rethrown with the
    /// "Fallo en notificar" prefix.
    /// </summary>
    public static void NotificarProblemaSeltefenSegunRamo(string sAsunto, string sCuerpo) {
      try {
        var bd = gestionseltefenEntities.NuevoContexto(false, true, true, true, false);
        var sUsuarioDestino = "incidencias@correo.example";
        var cuentaDefecto = bd.cuentascorreo.First(x => x.Codigo == "DEFECTO");
        correos.GeneraRegistroCorreo(bd, sAsunto, sCuerpo, cuentaDefecto, sUsuarioDestino, "remitente@correo.example", "", null, false, "", "");
      }
      catch (Exception ex) {
        throw new Exception("Fallo en notificar problema seltefen: " + ex.Message, ex);
      }
    }

    /// <summary>
    /// Queues the notice that a policy went to agent "3" because its issuing user matched no agent
    /// or subagent, with the "DEFECTO" mail account as sender.
    /// </summary>
    public static void GenerarRegistroCorreoAvant2Agente3(gestionseltefenEntities bd, ref BaseDatos.polizassg nuevaPoliza, string idPoliza, string correoUsuarioEmisor) {
      try {
        // First throws when no "DEFECTO" account exists; that error is rethrown with the method's
        // own prefix.
        var cuentaDefecto = bd.cuentascorreo.First(x => x.Codigo == "DEFECTO");
        // Reads NumeroPoliza from the policy, so it must be called after rellenarRamoCompania has
        // set the normalised number.
        var sAsunto = $"Avant2: importación al agente 3 de la póliza nº {nuevaPoliza.NumeroPoliza}";
        var sCuerpo = $"No se pudo obtener información del usuario que realizó el alta del documento EIAC. Se ha incorporado al agente 3.{Environment.NewLine}" +
          $"Nº de póliza: `{nuevaPoliza.NumeroPoliza}`{Environment.NewLine}Id en Avant2: `{idPoliza}`{Environment.NewLine}Usuario emisor: `{correoUsuarioEmisor}`";
        correos.GeneraRegistroCorreo(bd, sAsunto, sCuerpo, cuentaDefecto, "incidencias@correo.example", "remitente@correo.example", "", null, false, "", "");
      }
      catch (Exception ex) {
        throw new Exception("Fallo en generar registro correo agente 3: " + ex.Message, ex);
      }
    }

    /// <summary>
    /// Maps an upper-cased product name to a company code through a fixed table. A name not in the
    /// table is looked up in companias by name containment, and a name with no match throws
    /// "Compañía no encontrada". The company row is then fetched by code, giving null when no row
    /// has that code.
    /// </summary>
    public static BaseDatos.companias ObtenerCompania(gestionseltefenEntities bd, string producto, string numeroPoliza) {
      string codigo = null;

      try {
        switch (producto.ToUpper()) {
          case "ARAG":
            codigo = "0011";
            break;
          case "AXA":
            codigo = "0027";
            break;
          case "CASER":
            codigo = "0017";
            break;
          case "FIATC":
            codigo = "0045";
            break;
          // For this product the policy number, trimmed and upper-cased, decides the company:
          // "04123" gives "0025", while any other prefix gives "0008".
          case "GENERALI ON":
            if (numeroPoliza.Trim().ToUpper().StartsWith("04")) {
              codigo = "0025";
            }
            else {
              codigo = "0008";
            }

            break;
          case "GENERALI":
            if (numeroPoliza.ToUpper().StartsWith("04") && producto.ToUpper() == "COMERCIOS") {
              codigo = "0025";
            }
            else {
              codigo = "0008";
            }

            break;
          case "LIBERTY":
            if (numeroPoliza.ToUpper().StartsWith("UVG") && producto.ToUpper() == "AUTOS") {
              codigo = "0008";
            }
            else {
              codigo = "0025";
            }
            break;
          case "MAPFRE":
            codigo = "0030";
            break;
          case "PLUS ULTRA":
            codigo = "0002";
            break;
          case "REALE":
            codigo = "0051";
            break;
          case "HELVETIA":
            codigo = "0026";
            break;
          case "METROPOLIS":
            codigo = "0046";
            break;
          case "RACE":
            codigo = "0048";
            break;
          case "PELAYO":
            codigo = "0043";
            break;
          case "ALLIANZ":
            codigo = "0021";
            break;
          case "ZURICH":
            codigo = "0013";
            break;
          default:
            // Case-insensitive containment: the product "X" matches the first company whose name
            // contains "X", so a short or generic name can match an unintended company.
            var companiaEncontrada = bd.companias.FirstOrDefault(x => x.Nombre.ToUpper().Contains(producto.ToUpper()));

            if (companiaEncontrada == null) {
              throw new Exception($"Compañía no encontrada '{producto}'");
            }

            codigo = companiaEncontrada.Codigo;

            break;
        }
      }
      catch (Exception ex) {
        throw new Exception("Fallo en obtener compania: " + ex.Message, ex);
      }

      // Outside the try, so a code with no company row returns null instead of an exception, and
      // the caller has to handle it.
      return bd.companias.FirstOrDefault(x => x.Codigo == codigo);
    }

    /// <summary>
    /// Maps an upper-cased risk type name to a branch code and returns that branch row. An unknown
    /// name maps to "9999" and queues a notice mail that includes the policy number.
    /// </summary>
    public static BaseDatos.ramos ObtenerRamo(gestionseltefenEntities bd, string producto, int idCompania, string numeroPoliza = "") {
      var codigo = "";

      try {
        switch (producto.ToUpper()) {
          case "CAR":
            codigo = "1";
            break;
          case "MOTORCYCLE":
            codigo = "1-2";
            break;
          case "CAMIONES":
            codigo = "1-4";
            break;
          case "HEALTH":
            codigo = "2-1";
            break;
          // Replacement vehicle and roadside assistance share the branch "2-4", and "TERMLIFE" and
          // "TERM-LIFE" both map to "7-1".
          case "REPLACEMENTVEHICLE":
            codigo = "2-4";
            break;
          case "ROADSIDEASSISTANCE":
            codigo = "2-4";
            break;
          case "HOME":
            codigo = "3";
            break;
          case "COMMERCIALPROPERTY":
            codigo = "3-2";
            break;
          case "COMMUNITY":
            codigo = "3-4";
            break;
          case "TERMLIFE":
          case "TERM-LIFE":
            codigo = "7-1";
            break;
          case "BURIAL":
            codigo = "7-3";
            break;
          case "BOAT":
            codigo = "8-3";
            break;
          case "PERSONALLEGALPROTECTION":
            codigo = "10-1";
            break;
          default:
            codigo = "9999";

            NotificarProblemaSeltefenSegunRamo($"Avant2: Ramo no encontrado.", $"Avant2: Ha llegado un ramo del que no tenemos información en póliza: " + numeroPoliza);
            break;
        }
      }
      catch (Exception ex) {
        throw new Exception("Fallo en obtener ramo: " + ex.Message, ex);
      }

      // Outside the try: if no branch has the code, including "9999", First throws
      // InvalidOperationException without the "Fallo en obtener ramo" prefix.
      return bd.ramos.Where(x => x.Codigo == codigo).First();
    }

    /// <summary>
    /// Builds one upper-cased address line with road, number, block, staircase, floor, door, extra
    /// text, postal code and town. Example: type "Calle", name "Mayor", number "0", floor "2",
    /// postal code "28001", town "Madrid" give "CALLE MAYOR, S/N, PISO 2, 28001 MADRID". A null
    /// roadType throws and is rethrown with the method's prefix.
    /// </summary>
    public static string ComponerDireccionConPoblacionDesdeXElementAddress(ref AccesoAvantRestApi.clasesComunesPol.Address address) {
      bool bTieneTextoPostal = false;
      StringBuilder sDireccion = new StringBuilder();

      try {
        // Commas are stripped from road type and name so that commas in the result only separate
        // parts; with both empty the line starts with a space that the final Trim removes.
        sDireccion.AppendFormat("{0} {1}", address.roadType.name.NothingAVacio().Replace(",", "").Trim(), address.roadName.NothingAVacio().Replace(",", "").Trim());

        if (!String.IsNullOrWhiteSpace(address.roadNumber)) {
          // The "0" to "S/N" rewrite changes the caller's address object, so later readers of
          // roadNumber see "S/N".
          if (address.roadNumber == "0") {
            address.roadNumber = "S/N";
          }
          sDireccion.AppendFormat(", {0}", address.roadNumber.NothingAVacio().Trim());
        }

        if (!String.IsNullOrWhiteSpace(address.building)) {
          sDireccion.AppendFormat(", bloque {0}", address.building.NothingAVacio().Trim());
        }

        if (!String.IsNullOrWhiteSpace(address.staircase)) {
          sDireccion.AppendFormat(", escalera {0}", address.staircase.NothingAVacio().Trim());
        }

        if (!String.IsNullOrWhiteSpace(address.floor)) {
          sDireccion.AppendFormat(", piso {0}", address.floor.NothingAVacio().Trim());
        }

        if (!String.IsNullOrWhiteSpace(address.door)) {
          sDireccion.AppendFormat(", puerta {0}", address.door.NothingAVacio().Trim());
        }

        if (!String.IsNullOrWhiteSpace(address.rest)) {
          sDireccion.AppendFormat(", {0}", address.rest.NothingAVacio().Trim());
        }

        if (address.postalCode != null && !String.IsNullOrWhiteSpace(address.postalCode)) {
          sDireccion.AppendFormat(", {0}", address.postalCode.NothingAVacio().Trim());
          bTieneTextoPostal = true;
        }

        // Poblacion
        if (address.town != null && !String.IsNullOrWhiteSpace(address.town.name)) {
          // The town follows the postal code after a space ("28001 MADRID") but gets a comma when
          // there is no postal code (", MADRID").
          if (bTieneTextoPostal) {
            sDireccion.AppendFormat(" {0}", address.town.name.NothingAVacio().Trim());
          }
          else {
            sDireccion.AppendFormat(", {0}", address.town.name.NothingAVacio().Trim());
          }
        }
      }
      catch (Exception ex) {
        throw new Exception("Fallo al componer direccion con poblacion: " + ex.Message, ex);
      }

      return sDireccion.ToString().ToUpper().Trim();
    }

    /// <summary>
    /// Same composition as ComponerDireccionConPoblacionDesdeXElementAddress up to the extra text,
    /// without postal code and town; it also rewrites a "0" road number to "S/N" on the caller's
    /// object.
    /// </summary>
    public static string ComponerDireccionSinPoblacion(ref AccesoAvantRestApi.clasesComunesPol.Address pa) {
      StringBuilder sDireccion = new StringBuilder();

      try {
        sDireccion.AppendFormat("{0} {1}", pa.roadType.name.NothingAVacio().Replace(",", "").Trim(), pa.roadName.NothingAVacio().Replace(",", "").Trim());

        if (!String.IsNullOrWhiteSpace(pa.roadNumber)) {
          if (pa.roadNumber == "0") {
            pa.roadNumber = "S/N";
          }
          sDireccion.AppendFormat(", {0}", pa.roadNumber.NothingAVacio().Trim());
        }

        if (!String.IsNullOrWhiteSpace(pa.building)) {
          sDireccion.AppendFormat(", bloque {0}", pa.building.NothingAVacio().Trim());
        }

        if (!String.IsNullOrWhiteSpace(pa.staircase)) {
          sDireccion.AppendFormat(", escalera {0}", pa.staircase.NothingAVacio().Trim());
        }

        if (!String.IsNullOrWhiteSpace(pa.floor)) {
          sDireccion.AppendFormat(", piso {0}", pa.floor.NothingAVacio().Trim());
        }

        if (!String.IsNullOrWhiteSpace(pa.door)) {
          sDireccion.AppendFormat(", puerta {0}", pa.door.NothingAVacio().Trim());
        }

        if (!String.IsNullOrWhiteSpace(pa.rest)) {
          sDireccion.AppendFormat(", {0}", pa.rest.NothingAVacio().Trim());
        }
      }
      catch (Exception ex) {
        throw new Exception("Fallo al componer direccion sin poblacion: " + ex.Message, ex);
      }

      return sDireccion.ToString().ToUpper().Trim();
    }

    /// <summary>
    /// Links a postal address to an entity from the first address of the holder. It reuses an
    /// existing entity address that EsLaMismaDireccion considers equal, otherwise creates a new
    /// "TIPDIR.CORREO" address, makes it the entity's direcciones1 and saves. When there is no
    /// address or it lacks postal code, town or road name, it returns null and writes a warning log
    /// with the reason instead of throwing.
    /// </summary>
    public static BaseDatos.direcciones ProcesarDireccionPostal(gestionseltefenEntities bd, ref BaseDatos.entidades entidad, string sDescripcionPersona, AccesoAvantRestApi.clasesComunesPol.Holder person, BaseDatos.polizassg poliza, string sQuotationID, string sNumPoliza) {
      BaseDatos.Utilidades.AñadeLogNombre("Avant2", tsl5.Enumeraciones.TipoLog.Depuracion, "Inicio método `Servicio_Gestion_Seltefen.ProcesosAvant2.ProcesarDireccionPostal()`.", "", false, "", false);

      BaseDatos.direcciones direccion = null;

      try {
        // Comprobamos si tenemos el código postal y si no es 0
        var sError = "";
        var sAviso = "Avant2";

        // No viene ningún postal address
        if (person.addresses == null || person.addresses.Length == 0) {
          sError = "Error#1 No hay postalAddress";
        }
        else {
          // No hay información suficiente en el postal address, es decir: (CP y Poblacion)
          if (!DireccionPostalContieneInformacionSuficiente(person.addresses[0])) {
            sError = "Error#2 postalAddress no contiene información suficiente";
          }
          else {
            // Obtenemos la dirección más actual que tenga la entidad, y que tenga el mismo código postal y municipio
            string sIdDireccion = BuscarSiExisteDireccionEnBD(bd, ref entidad, ref person.addresses[0]);

            if (!string.IsNullOrWhiteSpace(sIdDireccion)) {
              direccion = entidad.direcciones.Where(x => x.idDireccion == int.Parse(sIdDireccion)).OrderByDescending(x => x.idDireccion).FirstOrDefault();

              // Spaces and case are ignored: a stored "Calle Mayor, 5" equals "CALLE MAYOR, 5"
              // built from the incoming parts, and only then is the stored text replaced by the
              // full composed form and saved. Otherwise the matched address is returned unchanged
              // and unsaved.
              if (direccion.Direccion.ToUpper().Trim().Replace(" ", "") == (person.addresses[0].roadType.name + " " + person.addresses[0].roadName + ", " + person.addresses[0].roadNumber).ToUpper().Trim().Replace(" ", "")) {
                direccion.Direccion = ComponerDireccionConPoblacionDesdeXElementAddress(ref person.addresses[0]);
                entidad.direcciones1 = direccion;
                bd.SaveChanges();
              }
            }
            else {
              // No hay ninguna dirección igual que la que nos ha llegado. Por lo tanto creo una nueva dirección
              direccion = new BaseDatos.direcciones();

              direccion.Direccion = ComponerDireccionConPoblacionDesdeXElementAddress(ref person.addresses[0]);
              direccion.entidades = entidad;

              // Obtenemos el CP y el municipio
              direccion.CodigoPostal = person.addresses[0].postalCode;
              // The municipality code comes from ObTieneMunicipio with the trimmed postal code and
              // town name; the postal code itself is stored untrimmed.
              direccion.CodigoMunicipio = bd.ObTieneMunicipio(person.addresses[0].postalCode.Trim(), person.addresses[0].town.name.Trim());

              // Rellenamos campos obligatorios
              direccion.idTipo = bd.enumeraciones.FirstOrDefault(x => x.Codigo == "TIPDIR.CORREO").idEnumeracion;

              // Guardamos el contiene de la dirección
              bd.AddTodirecciones(direccion);
              entidad.direcciones1 = direccion;
              // The new address is saved together with its link as the entity's direcciones1, so a
              // new entity must already be attached to bd.
              bd.SaveChanges();
            }
          }
        }

        // Also reached without an error text when direccion is null, which leads to the
        // "unspecified error" message below.
        if (!string.IsNullOrWhiteSpace(sError) || direccion == null) {
          string sAsunto = "";
          string sMensajeLog = "";
          string sCuerpo = "";
          string sCuerpoCorreo = "";

          if (sError.StartsWith("Error#1")) {
            sAsunto = $"{sAviso}: No ha llegado la dirección postal del {sDescripcionPersona}";

            sMensajeLog = $"{sAviso}: No ha llegado la dirección postal del {sDescripcionPersona} en la poliza nº {sNumPoliza} con número de presupuesto en Avant2 {sQuotationID}";

            sCuerpo = $"No ha llegado la dirección postal del {sDescripcionPersona}.";

            sCuerpoCorreo = $"No ha llegado la dirección postal del {sDescripcionPersona}. Nº de póliza: `{sNumPoliza}`. QuotationID: `{sQuotationID}`";
          }
          // No contiene información suficiente
          else if (sError.StartsWith("Error#2")) {
            sAsunto = $"{sAviso}: No hay información suficiente en la dirección postal del {sDescripcionPersona}";

            sMensajeLog = $"{sAviso}: No hay información suficiente en la dirección postal del {sDescripcionPersona} en la poliza nº {sNumPoliza} con número de presupuesto en Avant2 {sQuotationID}";

            sCuerpo = $"No hay información suficiente en la dirección postal del {sDescripcionPersona}.";

            sCuerpoCorreo = $"No hay información suficiente en la dirección postal del {sDescripcionPersona}. Nº de póliza: `{sNumPoliza}`. QuotationID: `{sQuotationID}`";
          }
          // Error sin especificar
          else {
            sAsunto = $"{sAviso}: Error con la dirección postal del {sDescripcionPersona}";

            sMensajeLog = $"{sAviso}: Error con la dirección postal del {sDescripcionPersona} en la poliza nº {sNumPoliza} con número de presupuesto en Avant2 {sQuotationID}";

            sCuerpo = $"Error no especificado con la dirección postal del {sDescripcionPersona}.";

            sCuerpoCorreo = $"Error no especificado con la dirección postal del {sDescripcionPersona}. Nº de póliza: `{sNumPoliza}`. QuotationID: `{sQuotationID}`";
          }

          // Warning entry whose short body names the person description and whose second body adds
          // the policy number and quotation id.
          BaseDatos.Utilidades.AñadeLogNombre(sAviso, tsl5.Enumeraciones.TipoLog.Aviso, sCuerpo, sCuerpoCorreo, false, "", true);
        }

        BaseDatos.Utilidades.AñadeLogNombre("Avant2", tsl5.Enumeraciones.TipoLog.Depuracion, "Fin método `Servicio_Gestion_Seltefen.ProcesosAvant2.ProcesarDireccionPostal()`.", "", false, "", false);
      }
      catch (Exception ex) {
        throw new Exception("Fallo en procesar direccion postal: " + ex.Message, ex);
      }

      return direccion;
    }

    /// <summary>
    /// Scans every stored address of the entity that has enough data and keeps the id of the last
    /// one that matches, so with duplicates the later one in the collection wins.
    /// </summary>
    private static string BuscarSiExisteDireccionEnBD(gestionseltefenEntities bd, ref BaseDatos.entidades entidad, ref clasesComunesPol.Address pa) {
      string sIdDireccion = "";

      try {
        foreach (var direccion in entidad.direcciones) {
          if (DireccionPostalContieneInformacionSuficiente(direccion)) {
            if (EsLaMismaDireccion(bd, direccion, pa)) {
              sIdDireccion = direccion.idDireccion.ToString();
            }
          }
        }
      }
      catch (Exception ex) {
        throw new Exception("Fallo al buscar si existe direccion: " + ex.Message, ex);
      }

      return sIdDireccion;
    }

    /// <summary>
    /// Stored-address check: postal code, municipality code and address text must all be present.
    /// Overload resolution picks this version for direcciones and the private one for incoming
    /// Address objects.
    /// </summary>
    public static bool DireccionPostalContieneInformacionSuficiente(BaseDatos.direcciones direccion) {
      bool correcta = false;

      try {
        // The postal code must parse as an integer greater than zero. Text that isn't numeric
        // makes the address count as not sufficient.
        if (direccion != null && !string.IsNullOrWhiteSpace(direccion.CodigoPostal) && direccion.CodigoPostal != "0" && direccion.CodigoPostal != "00000" && int.TryParse(direccion.CodigoPostal, out int iCodigoPostal) && iCodigoPostal > 0 && !string.IsNullOrWhiteSpace(direccion.CodigoMunicipio) && !string.IsNullOrWhiteSpace(direccion.Direccion)) {
          correcta = true;
        }
      }
      catch (Exception ex) {
        throw new Exception("Fallo direccion postal contiene informacion: " + ex.Message, ex);
      }

      return correcta;
    }

    /// <summary>
    /// An address matches only if the trimmed postal codes are equal, the stored postal code and
    /// municipality name still resolve through ObTieneMunicipio, and the stored text, upper-cased
    /// and trimmed, equals the full composed incoming address. The checks run in this order and the
    /// first failure decides.
    /// </summary>
    private static bool EsLaMismaDireccion(gestionseltefenEntities bd, BaseDatos.direcciones direccion, clasesComunesPol.Address pa) {
      bool correcta = true;

      try {
        // A null incoming postal code or a stored address without municipality throws here, and
        // the wrapped exception aborts the whole search in BuscarSiExisteDireccionEnBD.
        if (direccion.CodigoPostal.Trim() != pa.postalCode.Trim()) {
          correcta = false;
        }
        else if (bd.ObTieneMunicipio(direccion.CodigoPostal.Trim(), direccion.municipios.Nombre.ToUpper().Trim()) == null) {
          correcta = false;
        }
        else if (direccion.Direccion.ToUpper().Trim() != ComponerDireccionConPoblacionDesdeXElementAddress(ref pa)) {
          correcta = false;
        }
      }
      catch (Exception ex) {
        throw new Exception("Fallo al comprobar misma direccion: " + ex.Message, ex);
      }

      return correcta;
    }

    private static bool DireccionPostalContieneInformacionSuficiente(AccesoAvantRestApi.clasesComunesPol.Address pa) {
      bool correcto = false;

      try {
        // A null town throws on town.name and is rethrown with the method's prefix rather than
        // returning false.
        if (pa != null && !String.IsNullOrWhiteSpace(pa.postalCode) && !String.IsNullOrWhiteSpace(pa.town.name) && !String.IsNullOrWhiteSpace(pa.roadName)) {
          correcto = true;
        }
      }
      catch (Exception ex) {
        throw new Exception("Fallo direccion postal contiene informacion: " + ex.Message, ex);
      }

      return correcto;
    }

    /// <summary>
    /// Wraps EIAC domicile data in a Holder with a single address so it can go through
    /// ProcesarDireccionPostal. OtrosDatosVia is used as the road number, and block, staircase,
    /// floor, door and extra text stay null, so the address composers skip them.
    /// </summary>
    public static AccesoAvantRestApi.clasesComunesPol.Holder rellenarDomicilioXML(AccesoAvantRestApi.clasesPolizas.PolizasXML.Domicilio domicilioXML) {
      AccesoAvantRestApi.clasesComunesPol.Holder dir = new AccesoAvantRestApi.clasesComunesPol.Holder();
      dir.addresses = new AccesoAvantRestApi.clasesComunesPol.Address[1];
      dir.addresses[0] = new AccesoAvantRestApi.clasesComunesPol.Address();
      dir.addresses[0].postalCode = domicilioXML.CodigoPostal;
      dir.addresses[0].town = new clasesComunesPol.Town() { name = domicilioXML.Poblacion, province = new AccesoAvantRestApi.clasesComunesPol.Province() { name = domicilioXML.Provincia } };
      dir.addresses[0].roadName = domicilioXML.NombreVia;
      dir.addresses[0].roadType = new clasesComunesPol.IdNameComun() { name = domicilioXML.ClaseVia };
      dir.addresses[0].roadNumber = domicilioXML.OtrosDatosVia;
      return dir;
    }

    /// <summary>
    /// Completes an entity from a holder that only brings identification, names and marital status,
    /// as with ProcesarEntidad but without phones, email, sex, birth date or licence. It adds and
    /// saves the entity only when idEntidad is 0; changes to an existing entity are only persisted
    /// by a later SaveChanges on bd.
    /// </summary>
    public static BaseDatos.entidades ProcesarEntidadSinDatos(gestionseltefenEntities bd, ref BaseDatos.entidades entidad, AccesoAvantRestApi.clasesComunesPol.Holder person) {
      BaseDatos.Utilidades.AñadeLogNombre("Avant2", tsl5.Enumeraciones.TipoLog.Depuracion, "Inicio método `Servicio_Gestion_Seltefen.ProcesosAvant2.ObtenerEntidad()`.", "", false, "", false);

      try {
        // Empty fields are filled with the holder's values as they come, while fields that already
        // have a value are only upper-cased and trimmed.
        entidad.CIF = string.IsNullOrWhiteSpace(entidad.CIF) ? person.identification : entidad.CIF.ToUpper().Trim();
        entidad.Nombre = string.IsNullOrWhiteSpace(entidad.Nombre) ? person.name : entidad.Nombre.ToUpper().Trim();
        // The surnames are joined and trimmed: "B" and "C" give "B C", and two null surnames give
        // "", which makes the company name below fall back to Nombre.
        entidad.Apellidos = string.IsNullOrWhiteSpace(entidad.Apellidos) ? (person.surname + " " + person.surname2).Trim() : entidad.Apellidos.ToUpper().Trim();

        // Only an empty RazonSocial is built: surnames "B C" and name "A" give "B C, A".
        if (string.IsNullOrWhiteSpace(entidad.RazonSocial)) {
          if (entidad.Apellidos == null || entidad.Apellidos.Trim().Length == 0) {
            entidad.RazonSocial = entidad.Nombre;
          }
          else {
            entidad.RazonSocial = entidad.Apellidos.Trim() + ", " + entidad.Nombre.Trim();
          }
        }

        if (!entidad.idSexo.HasValue) {
          entidad.idSexo = bd.enumeraciones.First(x => x.Codigo == "SEXO.SININFORMAR").idEnumeracion;
        }

        entidad.EsClienteSG = true;
        // The marital status is always overwritten, becoming "" when the holder brings none.
        entidad.EsClienteSA = entidad.EsClienteSA && entidad.EsClienteSA;
        entidad.EstadoCivil = (person.maritalStatus != null ? person.maritalStatus.name : "");

        if (entidad.idEntidad == 0) {
          bd.AddToentidades(entidad);
          bd.SaveChanges();
        }

        BaseDatos.Utilidades.AñadeLogNombre("Avant2", tsl5.Enumeraciones.TipoLog.Depuracion, "Fin método `Servicio_Gestion_Seltefen.ProcesosAvant2.ObtenerEntidad()`.", "", false, "", false);
      }
      catch (Exception ex) {
        throw new Exception("Fallo en procesar entidad: " + ex.Message, ex);
      }

      return entidad;
    }

    /// <summary>
    /// Completes an entity from a full holder: identification document, names, company name,
    /// phones, email, sex, birth date and licence date, filling only empty fields and normalising
    /// the others. It adds and saves the entity when idEntidad is 0. A null phone list or an
    /// unparseable date throws and is rethrown with the "Fallo en procesar entidad" prefix.
    /// </summary>
    public static BaseDatos.entidades ProcesarEntidad(gestionseltefenEntities bd, ref BaseDatos.entidades entidad, AccesoAvantRestApi.clasesComunesPol.Holder person) {
      BaseDatos.Utilidades.AñadeLogNombre("Avant2", tsl5.Enumeraciones.TipoLog.Depuracion, "Inicio método `Servicio_Gestion_Seltefen.ProcesosAvant2.ObtenerEntidad()`.", "", false, "", false);

      try {
        entidad.CIF = string.IsNullOrWhiteSpace(entidad.CIF) ? person.identificationDocument.id : entidad.CIF.ToUpper().Trim();
        entidad.Nombre = string.IsNullOrWhiteSpace(entidad.Nombre) ? person.name : entidad.Nombre.ToUpper().Trim();
        // Unlike ProcesarEntidadSinDatos the joined surnames are not trimmed, so surname "B" with
        // a null second surname stores "B ", while the company name below trims it to "B, A".
        entidad.Apellidos = string.IsNullOrWhiteSpace(entidad.Apellidos) ? person.surname + " " + person.surname2 : entidad.Apellidos.ToUpper().Trim();

        if (string.IsNullOrWhiteSpace(entidad.RazonSocial)) {
          if (entidad.Apellidos == null || entidad.Apellidos.Trim().Length == 0) {
            entidad.RazonSocial = entidad.Nombre;
          }
          else {
            entidad.RazonSocial = entidad.Apellidos.Trim() + ", " + entidad.Nombre.Trim();
          }
        }

        // 25/11/2019
        if (string.IsNullOrWhiteSpace(entidad.Telefono1)) {
          // Telefono1 takes the first number flagged primary and Telefono2 the first one that
          // isn't.
          if (person.phones.Where(x => x.primary).Count() != 0) {
            entidad.Telefono1 = (person.phones.Where(x => x.primary).FirstOrDefault().number).NothingAVacio().Trim();
          }
        }
        else {
          entidad.Telefono1 = entidad.Telefono1.NothingAVacio().Trim();
        }

        if (string.IsNullOrWhiteSpace(entidad.Telefono2)) {
          if (person.phones.Where(x => !x.primary).Count() != 0) {
            entidad.Telefono2 = (person.phones.Where(x => !x.primary).FirstOrDefault().number).NothingAVacio().Trim();
          }
        }
        else {
          entidad.Telefono2 = entidad.Telefono2.NothingAVacio().Trim();
        }

        if (string.IsNullOrWhiteSpace(entidad.Email)) {
          if (person.emails != null && person.emails.Count() != 0) {
            entidad.Email = (person.emails.FirstOrDefault().address).NothingAVacio().Trim();
          }
        }
        else {
          entidad.Email = entidad.Email.NothingAVacio().Trim();
        }

        // Runs only while Email is still empty after the previous block, and then takes the first
        // address as it stands.
        if ((person.emails != null && person.emails.Count != 0) && (entidad.Email == null || entidad.Email.NothingAVacio().Trim().Length == 0)) {
          entidad.Email = string.IsNullOrWhiteSpace(entidad.Email) ? person.emails[0].address : entidad.Email.NothingAVacio().ToLower().Trim();
        }

        if (!entidad.idSexo.HasValue) {
          if (person.gender == null) {
            entidad.idSexo = bd.enumeraciones.First(x => x.Codigo == "SEXO.SININFORMAR").idEnumeracion;
          }
          else {
            // Gender names are compared lower-cased, so "HOMBRE" and "Hombre" both map to
            // "SEXO.HOMBRE"; anything other than the two handled names is stored as not informed.
            switch (person.gender.name.ToLower()) {
              case "hombre":
                entidad.idSexo = bd.enumeraciones.First(x => x.Codigo == "SEXO.HOMBRE").idEnumeracion;
                break;
              case "mujer":
                entidad.idSexo = bd.enumeraciones.First(x => x.Codigo == "SEXO.MUJER").idEnumeracion;
                break;
              default:
                entidad.idSexo = bd.enumeraciones.First(x => x.Codigo == "SEXO.SININFORMAR").idEnumeracion;
                break;
            }
          }
        }

        if (!entidad.FechaNacimiento.HasValue) {
          if (person.birthDate != null) {
            // DateTime.Parse uses the current culture, so the accepted date formats depend on the
            // machine running the import.
            entidad.FechaNacimiento = DateTime.Parse(person.birthDate);
          }
        }
        else {
          entidad.FechaNacimiento = entidad.FechaNacimiento;
        }

        // Only the first driving licence is read, and only when the entity has no issue date yet.
        if (person.drivingLicenses != null && person.drivingLicenses.Count != 0) {
          entidad.FechaExpedicionCarnet = (!entidad.FechaExpedicionCarnet.HasValue) ?
              DateTime.Parse(person.drivingLicenses[0].date) : entidad.FechaExpedicionCarnet;
        }

        entidad.EsClienteSG = true;
        entidad.EsClienteSA = entidad.EsClienteSA && entidad.EsClienteSA;
        entidad.EstadoCivil = (person.maritalStatus != null ? person.maritalStatus.name : "");

        // Se añade la entidad si es nueva
        if (entidad.idEntidad == 0) {
          bd.AddToentidades(entidad);
          bd.SaveChanges();
        }

        BaseDatos.Utilidades.AñadeLogNombre("Avant2", tsl5.Enumeraciones.TipoLog.Depuracion, "Fin método `Servicio_Gestion_Seltefen.ProcesosAvant2.ObtenerEntidad()`.", "", false, "", false);
      }
      catch (Exception ex) {
        throw new Exception("Fallo en procesar entidad: " + ex.Message, ex);
      }

      return entidad;
    }
    #endregion Métodos encapsulados desde ProcesosAvant2
  }
}
