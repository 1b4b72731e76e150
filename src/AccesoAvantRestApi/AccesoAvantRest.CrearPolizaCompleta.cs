/*
 * Turns a policy read from a remote quoting service into a stored polizassg record, along with its
 * linked people, payment account and documents. The method loads the full policy by id and
 * resolves company, branch and agent. It checks the incoming IBAN, then builds an entidadespolizas
 * row for the taker. For car and motorbike lines it adds rows for owner, usual driver and
 * occasional driver unless their document matches the taker's or, for drivers, the owner's. Each
 * relation row is saved as soon as it is built, then the policy is saved, given a JSON snapshot
 * and the insurer's PDFs, and saved again. All of it runs on one context created at the start, and
 * any exception leaves the method wrapped with the policy number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Data.Objects.DataClasses;
using Newtonsoft.Json;
using Newtonsoft.Json.Schema;
using Newtonsoft.Json.Serialization;
using AccesoAvantRestApi;
using AccesoAvantRestApi.clasesPolizas;
using static AccesoAvantRestApi.clasesPolizas.Polizas;
using AccesoAvantRestApi.clasesPolizas.PolizasMoto;
using static AccesoAvantRestApi.clasesPolizas.PolizasXML;
using AccesoAvantRestApi.clasesPolizas.DatosAuto;
using AccesoAvantRestApi.clasesPolizas.PolizasHogar;
using bdGestionSeltefen;
using tsl5.Bancos;
using tsl5.Extensiones;
using static tsl5.Enumeraciones;


namespace AccesoAvantRestApi
{
    public partial class AccesoAvantRest
    {
        /// <summary>
        /// poliza carries the listing data (ids, insurance line, applications, producer user, risk
        /// summary) and eiacPoliza the PolizasXML.Poliza document (dates, payment, taker, risks).
        /// The method returns the saved policy, or null when the extended lookup finds nothing; in
        /// that case no policy or relation rows are added.
        /// </summary>
        public async Task<polizassg> CrearPolizaCompleta(clasesPolizas.Polizas.DatosPoliza poliza, clasesPolizas.PolizasXML.Poliza eiacPoliza)
        {
            // Every exception from the body, including First calls that find no row, is caught by
            // the handler at the end and rethrown wrapped with the policy number. Nothing in this
            // method groups its several SaveChanges calls into one unit, so rows saved before a
            // later failure are not undone here.
            try
            {
                // One context serves every query and save below. The policy, the entities and the
                // relation rows are all tracked by it, so each SaveChanges writes whatever is
                // pending on the whole graph.
                gestionseltefenEntities bd = gestionseltefenEntities.NuevoContexto();

                bdGestionSeltefen.Utilidades.AñadeLogNombre("Avant2", tsl5.Enumeraciones.TipoLog.Inicio, "Inicio método `Servicio_Gestion_Seltefen.ProcesosAvant2.CrearPolizaCompleta()`.");

                // First, not FirstOrDefault, so a missing enumeration with code DUR.A throws here
                // before anything else is read. FechaAceptacionPresupuesto takes its own reading
                // of the clock, separate from the FechaAlta set later.
                polizassg nuevaPoliza = new polizassg()
                {
                    FechaAceptacionPresupuesto = DateTime.Now,
                    idDuracion = bd.enumeraciones.First(x => x.Codigo == "DUR.A").idEnumeracion
                };

                // idTipoDocumento (code DOCRAM.OTROS) is used only near the end, to find the
                // documentosasolicitar entry linked to each downloaded document.
                int idTipoDocumento = bd.enumeraciones.FirstOrDefault(x => x.Codigo == "DOCRAM.OTROS").idEnumeracion;

                // Fetches the full policy by its id and insurance line id. The result is dynamic,
                // so member access on it below is resolved at run time.
                dynamic polizaExtendida = await UtilidadesAPI.ObtenerPoliza(poliza.id, poliza.insuranceLine.id);

                // A null result skips every step below and makes the method return null.
                if (polizaExtendida != null)
                {
                    // The round trip through JSON turns the dynamic holder into a typed
                    // clasesComunesPol.Holder. The risk is kept as a JSON string so it can later
                    // be read as RiskAuto, RiskMoto or RiskHogar, depending on the insurance line.
                    string holderJson = JsonConvert.SerializeObject(polizaExtendida.holder);
                    string risk = JsonConvert.SerializeObject(polizaExtendida.risk);
                    clasesComunesPol.Holder holder = JsonConvert.DeserializeObject<clasesComunesPol.Holder>(holderJson);

                    // Only the first policy application is read. An empty list throws here and
                    // ends in the outer handler.
                    string numeroPolizaMultitarificador = poliza.policyApplications[0].policyNumber;

                    // The company and branch are resolved before the number, because the number is
                    // adjusted for that company and branch. It is stored in upper case.
                    Utilidades.rellenarRamoCompania(bd, ref nuevaPoliza, poliza.insuranceLine.id, numeroPolizaMultitarificador, poliza.policyApplications[0].quote.product.vendor.name);

                    #region ------- Obtenemos el agente --------
                    agentes agente = null;
                    subagentes subagente = null;
                    string nombreUsuarioEmisor = poliza.producerUser.name;
                    string correoUsuarioEmisor = poliza.producerUser.email;

                    // ObtenerAgente fills agente and subagente by reference from the producer
                    // user's name and email, with the policy id passed as text. agente.Codigo is
                    // read right after, so a null agent throws there and reaches the outer
                    // handler.
                    Utilidades.ObtenerAgente(bd, nombreUsuarioEmisor, correoUsuarioEmisor, poliza.id.ToString(), ref agente, ref subagente);

                    nuevaPoliza.agentes = agente;
                    nuevaPoliza.subagentes = subagente;

                    #region ----- Si el agente es el 3, se le ha incorporado a través del correo o del nombre. Esto no debería estar pasando, pero por si acaso, se le notifica a mis compañeros por Slack -----
                    // The agent's code is compared as text. The same test runs again at the end to
                    // create the informative email record, once the policy is saved.
                    if (agente.Codigo == "3")
                    {
                        // In the Slack message, {0} receives the email and the name joined by a
                        // space, and {1} the number from the first application.
                        tsl5.Utilidades.EnviarNotificacionSlack(string.Format("Avant2. AVISO: importación al agente 3.{0}No se pudo obtener información del usuario que realizó el alta del documento EIAC. Se ha incorporado al agente 3.{0}Nº de póliza: `{1}`", $"{correoUsuarioEmisor} {nombreUsuarioEmisor}", numeroPolizaMultitarificador), "", "#seltefen", "CrearPolizaCompleta");
                    }
                    #endregion ----- Si el agente es el 3, se le ha incorporado a través del correo o del nombre. Esto no debería estar pasando, pero por si acaso, se le notifica a mis compañeros por Slack -----

                    #endregion ------- Obtenemos el agente --------

                    #region ------ Validación del IBAN ------
                    // Recogemos el IBAN del campo "DatosFormaPago".
                    // Podría venir así: `predomiciliacion/1234567890ESWK12345678901234567890`
                    // Si no llega, documento lo que está ocurriendo en los logs de Avant2
                    bool IBANCorrecto = false;
                    // Looked up before the payment check because both notification paths below
                    // quote it. Matching lowercases both sides, and with no match the
                    // null-conditional access leaves the quotation value blank in the messages.
                    clasesPolizas.PolizasXML.OtrosDatos otroDatoQuotationID = eiacPoliza.OtrosDatos.Where(x => x.IdDato.ToLower() == "avantQuotaionId".ToLower()).FirstOrDefault();
                    // The IBAN is read only when both GestionCobro and DatosFormaPago are present.
                    // Otherwise the log and the team channel are told, IBAN is left unassigned,
                    // and the checks below treat it as not received.
                    if (eiacPoliza.GestionCobro != null && eiacPoliza.GestionCobro.DatosFormaPago != null)
                    {
                        // Without DatosCuentaCorriente the IBAN stays null and is reported as not
                        // valid below.
                        nuevaPoliza.IBAN = eiacPoliza.GestionCobro.DatosFormaPago.DatosCuentaCorriente?.IBAN;
                    }
                    else
                    {
                        #region ------ No está llegando el objeto "GestionCobro" --> lo notificamos a mis compañeros por Slack y lo escribimos en la tabla de logs --------
                        // Receives a short subject and a body with the policy number and the
                        // quotation value, if any.
                        Utilidades.NotificarProblemaSeltefenSegunRamo(
                            $"Avant2: No ha llegado el IBAN",
                            $"Avant2: No ha llegado el IBAN en la poliza nº {numeroPolizaMultitarificador} con número de presupuesto en Avant2 {otroDatoQuotationID?.ValorSubdato}");

                        string strAsunto = "No está llegando el objeto \"DatosFormaPago\"";
                        StringBuilder strbInformeDeError = new StringBuilder();
                        // The report starts with the policy number. The quotation id is appended
                        // only when it parses as an integer above zero.
                        strbInformeDeError.AppendFormat("No está llegando el objeto \"DatosFormaPago\" en la respuesta que nos ha enviado Avant2, cuando debería venir. Por lo tanto, no tenemos acceso al IBAN en `Servicio_Gestion_Seltefen.ProcesosAvant2.CrearPolizaCompleta()`.Nº de póliza original: `{0}`", numeroPolizaMultitarificador);

                        try
                        {
                            // int.Parse throws on text that is not a whole number, and the empty
                            // catch swallows that so the log is still written. For example,
                            // ValorSubdato "0" adds nothing, while "57" adds a new line with
                            // QuotationID: `57`.
                            if (otroDatoQuotationID != null && int.Parse(otroDatoQuotationID.ValorSubdato) > 0)
                            {
                                strbInformeDeError.AppendFormat("{0}QuotationID: `{1}`", Environment.NewLine, otroDatoQuotationID.ValorSubdato);
                            }
                        }
                        catch
                        {
                            // Omitimos esta parte, solo es para informar en los logs, no merece la pena tocar nada crítico
                        }

                        bdGestionSeltefen.Utilidades.AñadeLogNombre("Avant2", tsl5.Enumeraciones.TipoLog.Aviso, strAsunto, strbInformeDeError.ToString(), true);

                        strAsunto = null;
                        strbInformeDeError = null;
                        #endregion ------ No está llegando el objeto "GestionCobro" --> lo notificamos a mis compañeros por Slack y lo escribimos en la tabla de logs --------
                    }


                    // ibanRecibido keeps the raw value because the checks below may set
                    // nuevaPoliza.IBAN to null, and the warning must still show what arrived. The
                    // checks accept a value when it starts with ES or its last 24 characters do.
                    // For example, a 26-character value X/ES… passes through its ending, takes the
                    // longer-than-24 branch and keeps those last 24.
                    string ibanRecibido = nuevaPoliza.IBAN;

                    // Si hay IBAN
                    if (nuevaPoliza.IBAN.NothingAVacio().ToUpper().StartsWith("ES") || Right(nuevaPoliza.IBAN, 24).ToUpper().StartsWith("ES"))
                    {
                        #region ---------- Empezamos a comprobar que el IBAN sea correcto --------
                        // Primero, tenemos en cuenta si llega en un formato como: `predomiciliacion/1234567890ESWK12345678901234567890`. De darse este caso, nos quedamos con la parte del IBAN
                        if (nuevaPoliza.IBAN.Length > 24)
                        {
                            // Spanish IBANs are 24 characters long. Anything longer keeps its first
                            // 24 when it starts with "ES", as in "ES91…(24 chars)/extra", and its
                            // last 24 otherwise, as in the prefixed format above. The part is kept
                            // when its checksum is valid.
                            string ibanReducido = nuevaPoliza.IBAN.ToUpper().StartsWith("ES") ? nuevaPoliza.IBAN.Substring(0, 24) : Right(nuevaPoliza.IBAN, 24);

                            // Only a candidate accepted by Genericas.IBANCorrecto is kept and
                            // marks IBANCorrecto. A rejected one clears the field.
                            if (Genericas.IBANCorrecto(ibanReducido))
                            {
                                // The trimmed candidate replaces the raw value and keeps its
                                // casing as received; ToUpper is used only in the tests.
                                nuevaPoliza.IBAN = ibanReducido;
                                IBANCorrecto = true;
                            }
                            else
                            {
                                nuevaPoliza.IBAN = null;
                            }

                            ibanReducido = null;
                        }
                        else if (nuevaPoliza.IBAN.Length < 24)
                        {
                            // El IBAN no es de 24 posiciones --> no es correcto
                            nuevaPoliza.IBAN = null;
                        }
                        else
                        {
                            // Miramos que el IBAN sea correcto
                            if (Genericas.IBANCorrecto(nuevaPoliza.IBAN))
                            {
                                // An exact 24-character value is kept as it came, also without
                                // upper-casing.
                                IBANCorrecto = true;
                            }
                            else
                            {
                                // After this whole block IBAN is either null or a value that
                                // passed Genericas.IBANCorrecto. IBANCorrecto is set only where
                                // the value is kept.
                                nuevaPoliza.IBAN = null;
                            }
                        }

                        #endregion ---------- Empezamos a comprobar que el IBAN sea correcto --------
                    }
                    else
                    {
                        // Le qutamos el IBAN
                        nuevaPoliza.IBAN = null;
                    }

                    // Si el IBAN está mal informado en la póliza, lo informamos a mis compañeros de Slack e incluimos un log en la tabla Logs
                    if (!IBANCorrecto || nuevaPoliza.IBAN == null)
                    {
                        // Because IBANCorrecto is true only when IBAN was kept, this fires exactly
                        // when IBAN ended null. That includes the case where no payment data
                        // arrived, so that case gets both this message and the one above.
                        Utilidades.NotificarProblemaSeltefenSegunRamo(
                            $"Avant2: Ha llegado un IBAN que no es válido.",
                            $"Avant2: Ha llegado un IBAN que no es válido en la poliza nº {numeroPolizaMultitarificador}, con número de presupuesto en Avant2 {otroDatoQuotationID?.ValorSubdato}.");

                        string strAsunto = "Ha llegado un IBAN que no es válido";
                        StringBuilder strbInformeDeError = new StringBuilder();
                        // {2} is the IBAN as it arrived, before the checks above cleared it.
                        strbInformeDeError.AppendFormat("Ha llegado un IBAN que no es válido en la respuesta que nos ha enviado Avant2, en `Servicio_Gestion_Seltefen.ProcesosAvant2.CrearPolizaCompleta()`.{0}Nº de póliza original: `{1}`{0}IBAN que ha llegado: `{2}`", Environment.NewLine, numeroPolizaMultitarificador, ibanRecibido);

                        try
                        {
                            // Same guarded append of the quotation id as in the missing-payment
                            // report.
                            if (otroDatoQuotationID != null && int.Parse(otroDatoQuotationID.ValorSubdato) > 0)
                            {
                                strbInformeDeError.AppendFormat("{0}QuotationID: `{1}`", Environment.NewLine, otroDatoQuotationID.ValorSubdato);
                            }
                        }
                        catch
                        {
                            // Omitimos esta parte, solo es para informar en los logs, no merece la pena tocar nada crítico
                        }
                        
                        bdGestionSeltefen.Utilidades.AñadeLogNombre("Avant2", tsl5.Enumeraciones.TipoLog.Aviso, strAsunto, strbInformeDeError.ToString(), true);

                        strAsunto = null;
                        strbInformeDeError = null;
                    }

                    #endregion ------ Validación del IBAN ------



                    // FechaAlta and FechaModificacion each read the clock separately, so they may
                    // differ slightly. FechaEnvioCompania copies FechaAlta, so those two are
                    // always equal.
                    nuevaPoliza.FechaAlta = DateTime.Now;
                    nuevaPoliza.FechaModificacion = DateTime.Now;
                    nuevaPoliza.FechaEnvioCompania = nuevaPoliza.FechaAlta;

                    // Effect and expiry dates are copied from the document's Fechas. The
                    // collection type is looked up from the text form of FraccionPago.
                    nuevaPoliza.FechaEfecto = eiacPoliza.Fechas.FechaEfectoInicial;
                    nuevaPoliza.FechaVencimiento = eiacPoliza.Fechas.FechaVencimiento;
                    nuevaPoliza.idTipoCobro = Utilidades.ObtenerTipoCobroEiac(bd, eiacPoliza.FraccionPago.ToString());

                    nuevaPoliza.idOrigenPresupuesto = 5; // bdGestionSeltefen.OrigenesPresupuesto.Multitarificador

                    #region ------------ MEJORAR COBERTURAS -------------
                    // Por cada riesgo, las coberturas quedan como "Producto + Coberturas"
                    string coberturas;
                    string unDatoPorRiesgo;

                    // Each pass rebuilds the text from scratch and assigns it, so when the loop
                    // ends Coberturas holds only the value built from the last risk. For example,
                    // vendor V with coverage descriptions D1 then D2 leaves "V D2".
                    foreach (clasesPolizas.PolizasXML.DatosRiesgos datosRiesgo in eiacPoliza.DatosRiesgos)
                    {
                        #region ------- Producto del risk -------
                        unDatoPorRiesgo = "";
                        coberturas = "";

                        try
                        {
                            // Any failure along this chain leaves unDatoPorRiesgo empty. The value
                            // is the same for every risk, since it does not read the current one.
                            unDatoPorRiesgo = poliza.policyApplications[0].quote.product.vendor.name;
                        }
                        catch
                        {
                            // Omitimos esta parte, solo es para informar en los logs, no merece la pena tocar nada crítico
                        }

                        try
                        {
                            // The assignment to Coberturas here is replaced two lines later. A
                            // risk without DatosCoberturas or Cobertura throws inside the try and
                            // leaves coberturas empty.
                            coberturas = nuevaPoliza.Coberturas = datosRiesgo.Riesgo.DatosCoberturas.Cobertura.DescripcionCobertura;
                        }
                        catch
                        {
                        }

                        // Trim drops the joining space when one side is empty: vendor V with no
                        // coverage gives "V", and neither part gives an empty string.
                        nuevaPoliza.Coberturas = (unDatoPorRiesgo + " " + coberturas).Trim();
                        #endregion ------- Producto del risk -------
                    }

                    // λ v1.04.016
                    nuevaPoliza.Coberturas = StringExtensions.Acortar(nuevaPoliza.Coberturas, 300);

                    // The fallback also covers a document with an empty risk list, where the loop
                    // never ran.
                    if(string.IsNullOrWhiteSpace(nuevaPoliza.Coberturas))
                    {
                        nuevaPoliza.Coberturas = "No informado";
                    }
                    #endregion ------------ MEJORAR COBERTURAS -------------

                    // Default text for BienesAsegurados. The car and motorbike branches always
                    // replace it, the catch-all branch resets it, and the home branch replaces it
                    // only when the risk has an address.
                    nuevaPoliza.BienesAsegurados = poliza.risk.summary; // λ v1.05.019

                    nuevaPoliza.idMultitarificador = poliza.id;
                    // ObtenerTipoPago receives the policy as filled so far, including the checked
                    // IBAN, together with the document's OtrosDatos.
                    nuevaPoliza.idTipoPago = Utilidades.ObtenerTipoPago(bd, nuevaPoliza, eiacPoliza.OtrosDatos);

                    // Obtenemos el NIF del documento para poder buscarlo si lo tenemos en la base de datos
                    string NIF = "";
                    // The taker's document number comes from the natural-person block when there
                    // is one, otherwise from the legal-person block. This NIF is the key used
                    // below to find the entity and to compare the owner and drivers with the
                    // taker.
                    if (eiacPoliza.Tomador.PersonaFisica != null)
                    {
                        NIF = eiacPoliza.Tomador.PersonaFisica.IdPersona;
                    }
                    else
                    {
                        NIF = eiacPoliza.Tomador.PersonaJuridica.IdPersona;
                    }
                    bool rellenaEntidad = false;
                    // Entities are matched on CIF equal to NIF. With no match, a fresh entities
                    // object is created and handed to ProcesarEntidad, whose return value replaces
                    // the local.
                    entidades entidad = bd.entidades.FirstOrDefault(x => x.CIF == NIF);
                    if (entidad == null)
                    {
                        entidad = new entidades();
                        rellenaEntidad = true;
                    }
                    #region ------- Aquí se procesa el tomador -------
                    #region -------- Pasamos a incluir o modificar la entidad que se ha deducido a partir del NIF --------
                    #region ------ Nuevo método para procesar la entidad -------
                    // The taker's personal data comes from the JSON holder; eiacPoliza.Tomador
                    // only supplied the NIF. The address step that follows gets the document's
                    // IdPoliza, while owner and drivers later get poliza.id.
                    entidad = ProcesarEntidad(bd, ref entidad, holder); 
                    #endregion ------ Nuevo método para procesar la entidad -------
                    #endregion -------- Pasamos a incluir o modificar la entidad que se ha deducido a partir del NIF --------

                    // Modifico o añado la dirección si la tiene
                    #region ---- Nuevo método para procesar la dirección ------
                    direcciones dirEntidad = ProcesarDireccionPostal(bd, ref entidad, "tomador", holder, nuevaPoliza, eiacPoliza.DatosPoliza.IdPoliza.ToString(), nuevaPoliza.NumeroPoliza);

                    #region ------ Si la dirección recibida es correcta, la establecemos en el tomador ------
                    // En caso contrario, se establece a null
                    if (dirEntidad != null && DireccionPostalContieneInformacionSuficiente(dirEntidad))
                    {
                        // The address goes on the entity (direcciones1) and on the relation row
                        // only if ProcesarDireccionPostal returned one and
                        // DireccionPostalContieneInformacionSuficiente accepts it. Otherwise the
                        // entity's address link is cleared and the relation gets no address.
                        entidad.direcciones1 = dirEntidad;
                    }
                    else
                    {
                        entidad.direcciones1 = null;
                    }
                    #endregion ------ Si la dirección recibida es correcta, la establecemos en el tomador ------
                    #endregion ---- Nuevo método para procesar la dirección ------

                    // The taker's row is always both taker and payer. Owner and driver flags may
                    // be added to it below when those people share its NIF.
                    entidadespolizas entidadPoliza = new entidadespolizas()
                    {
                        polizassg = nuevaPoliza,
                        entidades = entidad,
                        EsTomador = true,
                        EsPagador = true
                    };
                    // These stay null unless the vehicle branch creates separate rows. The null
                    // checks before the final attach depend on that.
                    entidadespolizas entidadPolizaProp = null;
                    entidadespolizas entidadPolizaCond = null;
                    entidadespolizas entidadPolizaCondOc = null;

                    #region ------- Añadimos dirección --------
                    if (dirEntidad != null && DireccionPostalContieneInformacionSuficiente(dirEntidad))
                    {
                        entidadPoliza.direcciones = dirEntidad;
                    }
                    else
                    {
                        entidadPoliza.idDireccion = null;
                    }
                    #endregion ------- Añadimos dirección --------

                    // Without a primary phone this stays empty, unlike the owner branch, which
                    // falls back to a non-primary phone.
                    entidadPoliza.Telefono1 = holder.phones.Where(x => x.primary == true).FirstOrDefault()?.number;
                    // Telefono2 takes the first non-primary phone. The count and the lookup use
                    // the same filter, so FirstOrDefault here always finds one.
                    if (holder.phones.Where(x => x.primary == false).Count() != 0)
                    {
                        entidadPoliza.Telefono2 = holder.phones.Where(x => x.primary == false).FirstOrDefault().number.NothingAVacio().Trim();
                    }
                    else
                    {
                        entidadPoliza.Telefono2 = "";
                    }
                    // Email takes the first address in the list whatever its primary flag, unlike
                    // the owner and driver branches.
                    if (holder.emails.Count() != 0)
                    {
                        entidadPoliza.Email = holder.emails.FirstOrDefault().address.NothingAVacio().Trim();
                    }
                    else
                    {
                        entidadPoliza.Email = "";
                    }

                    #region ----- Si llegan a vacío, intentamos obtenerlos de la CIF de la entidad --------
                    // The stored entity's contact data fills gaps only when Telefono1 or Email is
                    // blank. Telefono2 is filled only inside this block, so a blank Telefono2 on
                    // its own is left as it is.
                    if (string.IsNullOrWhiteSpace(entidadPoliza.Telefono1) || string.IsNullOrWhiteSpace(entidadPoliza.Email))
                    {
                        entidades entidadAnterior = bd.entidades.Where(e => e.CIF == NIF).FirstOrDefault();

                        if (entidadAnterior != null)
                        {
                            // Each field is copied only when it is blank on the relation and
                            // non-blank on the entity, so a value that arrived is never replaced.
                            if (string.IsNullOrWhiteSpace(entidadPoliza.Telefono1) && !string.IsNullOrWhiteSpace(entidadAnterior.Telefono1))
                            {
                                entidadPoliza.Telefono1 = entidadAnterior.Telefono1;
                            }

                            if (string.IsNullOrWhiteSpace(entidadPoliza.Telefono2) && !string.IsNullOrWhiteSpace(entidadAnterior.Telefono2))
                            {
                                entidadPoliza.Telefono2 = entidadAnterior.Telefono2;
                            }

                            if (string.IsNullOrWhiteSpace(entidadPoliza.Email) && !string.IsNullOrWhiteSpace(entidadAnterior.Email))
                            {
                                entidadPoliza.Email = entidadAnterior.Email;
                            }
                        }
                    }
                    #endregion ----- Si llegan a vacío, intentamos obtenerlos de la CIF de la entidad --------

                    bd.AddToentidadespolizas(entidadPoliza);
                    // Adding the row also brings along the related nuevaPoliza and a new entidad
                    // that the context is not yet tracking, so this first save can already write
                    // the policy itself.
                    bd.SaveChanges();
                    #endregion ------- Aquí se procesa el tomador -------

                    #region ------ ESPECIAL AUTOS o MOTOS -------------
                    // Line names are compared lowercased against fixed texts. Anything other than
                    // autos, motos or hogar goes to the final branch.
                    if (poliza.insuranceLine.name.ToLower() == "autos" || poliza.insuranceLine.name.ToLower() == "motos")
                    {
                        // The three start as empty holders, and both sub-branches replace each one
                        // with the deserialized owner, primary driver and secondary driver.
                        clasesComunesPol.Holder prop = new clasesComunesPol.Holder();
                        clasesComunesPol.Holder cond = new clasesComunesPol.Holder();
                        clasesComunesPol.Holder condOc = new clasesComunesPol.Holder();

                        #region ------- Si es auto -------
                        if (poliza.insuranceLine.name.ToLower() == "autos")
                        {
                            // The risk JSON captured earlier is read as a car risk here and as a
                            // motorbike risk in the other branch. Each person is round-tripped
                            // into the common Holder type, so the code after the branch handles
                            // both lines the same way.
                            RiskAuto riskAuto = JsonConvert.DeserializeObject<RiskAuto>(risk);

                            var propJson = JsonConvert.SerializeObject(riskAuto.owner);
                            var condJson = JsonConvert.SerializeObject(riskAuto.primaryDriver);
                            // A missing secondary driver serializes as the JSON literal null,
                            // which deserializes back to null. The condOc null check further down
                            // relies on that.
                            var condOcJson = JsonConvert.SerializeObject(riskAuto.secondaryDriver);

                            prop = JsonConvert.DeserializeObject<clasesComunesPol.Holder>(propJson);
                            cond = JsonConvert.DeserializeObject<clasesComunesPol.Holder>(condJson);
                            condOc = JsonConvert.DeserializeObject<clasesComunesPol.Holder>(condOcJson);

                            nuevaPoliza.Matricula = riskAuto.registrationPlate;
                            // A null brand, model or description becomes an empty string, while
                            // the plate is used as is. For example, brand B, model M, no
                            // description and plate P give "B M  P" with two spaces.
                            var marca = riskAuto.vehicle.model.brand.name != null ? riskAuto.vehicle.model.brand.name : "";
                            var version = riskAuto.vehicle.description != null ? riskAuto.vehicle.description : "";
                            var modelo = riskAuto.vehicle.model.name != null ? riskAuto.vehicle.model.name : "";
                            nuevaPoliza.BienesAsegurados = $"{marca} {modelo} {version} {nuevaPoliza.Matricula}"; // λ v1.05.019

                            // λ v1.04.016
                            nuevaPoliza.BienesAsegurados = StringExtensions.Acortar(nuevaPoliza.BienesAsegurados, 300);
                        }
                        #endregion ------- Si es auto -------
                        else
                        {
                            // Same steps as the car branch, reading RiskMoto instead of RiskAuto.
                            RiskMoto riskMoto = JsonConvert.DeserializeObject<RiskMoto>(risk);

                            var propJson = JsonConvert.SerializeObject(riskMoto.owner);
                            var condJson = JsonConvert.SerializeObject(riskMoto.primaryDriver);
                            var condOcJson = JsonConvert.SerializeObject(riskMoto.secondaryDriver);

                            prop = JsonConvert.DeserializeObject<clasesComunesPol.Holder>(propJson);
                            cond = JsonConvert.DeserializeObject<clasesComunesPol.Holder>(condJson);
                            condOc = JsonConvert.DeserializeObject<clasesComunesPol.Holder>(condOcJson);

                            nuevaPoliza.Matricula = riskMoto.registrationPlate;
                            var marca = riskMoto.vehicle.model.brand.name != null ? riskMoto.vehicle.model.brand.name : "";
                            var version = riskMoto.vehicle.description != null ? riskMoto.vehicle.description : "";
                            var modelo = riskMoto.vehicle.model.name != null ? riskMoto.vehicle.model.name : "";
                            nuevaPoliza.BienesAsegurados = $"{marca} {modelo} {version} {nuevaPoliza.Matricula}"; // λ v1.05.019

                            // λ v1.04.016
                            nuevaPoliza.BienesAsegurados = StringExtensions.Acortar(nuevaPoliza.BienesAsegurados, 300);
                        }


                        #region ------- Primero miramos si las entidades son distintas de la entidad tomador --------
                        #region ---- Conductor propietario -----
                        //cuando no es el mismo que el tomador ----------------
                        if (prop.identificationDocument.id != NIF)
                        {
                            // Ahora se añade la entidad si el propietario no es el tomador
                            // Si es el mismo, evitamos duplicarlo en la misma poliza
                            bool rellenaEntidadProp = false;
                            // Reached only when the owner's document differs from the taker's NIF.
                            // The owner gets its own entity lookup, entity processing and address
                            // handling, as the taker did.
                            entidades entidadProp = bd.entidades.FirstOrDefault(x => x.CIF == prop.identificationDocument.id);
                            if (entidadProp == null)
                            {
                                entidadProp = new entidades();
                                rellenaEntidadProp = true;
                            }

                            #region -------- Pasamos a incluir o modificar la entidad que se ha deducido a partir del NIF --------
                            #region ------ Nuevo método para procesar la entidad -------
                            entidadProp = ProcesarEntidad(bd, ref entidadProp, prop); 
                            #endregion ------ Nuevo método para procesar la entidad -------
                            #endregion -------- Pasamos a incluir o modificar la entidad que se ha deducido a partir del NIF --------

                            // Modifico o añado la dirección si la tiene
                            #region ---- Nuevo método para procesar la dirección ------
                            direcciones dirEntidadProp = ProcesarDireccionPostal(bd, ref entidadProp, "propietario", prop, nuevaPoliza, poliza.id.ToString(), nuevaPoliza.NumeroPoliza);

                            #region ------ Si la dirección recibida es correcta, la establecemos en el tomador ------
                            // En caso contrario, se establece a null
                            if (dirEntidadProp != null && DireccionPostalContieneInformacionSuficiente(dirEntidadProp))
                            {
                                entidadProp.direcciones1 = dirEntidadProp;
                            }
                            else
                            {
                                entidadProp.direcciones1 = null;
                            }
                            #endregion ------ Si la dirección recibida es correcta, la establecemos en el tomador ------
                            #endregion ---- Nuevo método para procesar la dirección ------

                            // The owner's row carries neither taker nor payer flags. EsPropietario
                            // is set after the contact fields.
                            entidadPolizaProp = new entidadespolizas()
                            {
                                polizassg = nuevaPoliza,
                                entidades = entidadProp
                            };

                            #region ------- Añadimos dirección --------
                            if (dirEntidadProp != null && DireccionPostalContieneInformacionSuficiente(dirEntidadProp))
                            {
                                entidadPolizaProp.direcciones = dirEntidadProp;
                            }
                            else
                            {
                                entidadPolizaProp.idDireccion = null;
                            }
                            #endregion ------- Añadimos dirección --------

                            // Telefono1 prefers the first primary phone and falls back to the
                            // first non-primary one. With no phones at all it is empty.
                            if (prop.phones.Any(x => x.primary == true))
                            {
                                entidadPolizaProp.Telefono1 = prop.phones.Where(x => x.primary == true).FirstOrDefault().number;
                            }
                            else if (prop.phones.Any(x => x.primary == false))
                            {
                                entidadPolizaProp.Telefono1 = prop.phones.Where(x => x.primary == false).FirstOrDefault().number;
                            }
                            else
                            {
                                entidadPolizaProp.Telefono1 = "";
                            }

                            // The count check covers more than one phone of any kind. If every
                            // phone is primary, FirstOrDefault returns null and this stays empty.
                            entidadPolizaProp.Telefono2 = prop.phones.Count() > 1 ? prop.phones.Where(x => x.primary == false).FirstOrDefault()?.number : "";
                            // Likewise, the email stays empty when none is primary.
                            entidadPolizaProp.Email = prop.emails.Count() > 0 ? prop.emails.Where(x => x.primary == true).FirstOrDefault()?.address : "";
                            entidadPolizaProp.EsPropietario = true;

                            #region ----- Si llegan a vacío, intentamos obtenerlos de la CIF de la entidad --------
                            if (string.IsNullOrWhiteSpace(entidadPolizaProp.Telefono1) || string.IsNullOrWhiteSpace(entidadPolizaProp.Email))
                            {
                                // Same gap-filling as for the taker, keyed on the owner's document
                                // number.
                                entidades entidadAnterior = bd.entidades.Where(e => e.CIF == prop.identificationDocument.id).FirstOrDefault();

                                if (entidadAnterior != null)
                                {
                                    if (string.IsNullOrWhiteSpace(entidadPolizaProp.Telefono1) && !string.IsNullOrWhiteSpace(entidadAnterior.Telefono1))
                                    {
                                        entidadPolizaProp.Telefono1 = entidadAnterior.Telefono1;
                                    }

                                    if (string.IsNullOrWhiteSpace(entidadPolizaProp.Telefono2) && !string.IsNullOrWhiteSpace(entidadAnterior.Telefono2))
                                    {
                                        entidadPolizaProp.Telefono2 = entidadAnterior.Telefono2;
                                    }

                                    if (string.IsNullOrWhiteSpace(entidadPolizaProp.Email) && !string.IsNullOrWhiteSpace(entidadAnterior.Email))
                                    {
                                        entidadPolizaProp.Email = entidadAnterior.Email;
                                    }
                                }
                            }
                            #endregion ----- Si llegan a vacío, intentamos obtenerlos de la CIF de la entidad --------

                            bd.AddToentidadespolizas(entidadPolizaProp);
                            // Saved straight away, like the taker's row.
                            bd.SaveChanges();

                            // Luego la regresamos a Null
                            entidadProp = null;
                            dirEntidadProp = null;
                        }
                        else
                        {
                            // Owner and taker share a document, so the taker's row is flagged
                            // instead of adding a second row for the same person, and
                            // entidadPolizaProp stays null.
                            entidadPoliza.EsPropietario = true;
                        }
                        #endregion ---- Conductor propietario -----

                        #region ---- Conductor habitual -----
                        // ------ Si el conductor habitual es el mismo que el tomador o el propietario ------
                        if (cond.identificationDocument.id == NIF)
                        {
                            // The usual driver is compared with the taker first, then with the
                            // owner. The owner test can match only when the owner differs from the
                            // taker, because equal owner and taker documents would already have
                            // matched the first test. So entidadPolizaProp exists whenever the
                            // second branch runs.
                            entidadPoliza.EsConductorHabitual = true;
                        }
                        else if (cond.identificationDocument.id == prop.identificationDocument.id)
                        {
                            // Flags the owner's row saved above. Because that row is tracked, the
                            // flag is written by the next SaveChanges.
                            entidadPolizaProp.EsConductorHabitual = true;
                        }
                        else
                        {
                            bool rellenaEntidadCond = false;
                            // A usual driver who is neither taker nor owner gets the full lookup,
                            // processing and address steps, labelled with that role.
                            entidades entidadCond = bd.entidades.FirstOrDefault(x => x.CIF == cond.identificationDocument.id);

                            if (entidadCond == null)
                            {
                                entidadCond = new entidades();
                                rellenaEntidadCond = true;
                            }

                            #region -------- Pasamos a incluir o modificar la entidad que se ha deducido a partir del NIF --------
                            #region ------ Nuevo método para procesar la entidad -------
                            entidadCond = ProcesarEntidad(bd, ref entidadCond, cond); 
                            #endregion ------ Nuevo método para procesar la entidad -------
                            #endregion -------- Pasamos a incluir o modificar la entidad que se ha deducido a partir del NIF --------

                            // Modifico o añado la dirección si la tiene
                            #region ---- Nuevo método para procesar la dirección ------
                            direcciones dirEntidadCond = ProcesarDireccionPostal(bd, ref entidadCond, "conductor habitual", cond, nuevaPoliza, poliza.id.ToString(), nuevaPoliza.NumeroPoliza);

                            #region ------ Si la dirección recibida es correcta, la establecemos en el tomador ------
                            // En caso contrario, se establece a null
                            if (dirEntidadCond != null && DireccionPostalContieneInformacionSuficiente(dirEntidadCond))
                            {
                                entidadCond.direcciones1 = dirEntidadCond;
                            }
                            else
                            {
                                entidadCond.direcciones1 = null;
                            }
                            #endregion ------ Si la dirección recibida es correcta, la establecemos en el tomador ------
                            #endregion ---- Nuevo método para procesar la dirección ------

                            entidadPolizaCond = new entidadespolizas()
                            {
                                polizassg = nuevaPoliza,
                                entidades = entidadCond
                            };

                            // Ordenamos por "primary desc", para que quede el primero el primary = true
                            List<clasesComunesPol.Phone> condPhones = cond.phones.OrderByDescending(x => x.primary)
                                .ToList();

                            // condPhones holds primary phones first, so Telefono1 is the first
                            // primary and Telefono2 the next entry. For example, phones A (not
                            // primary) and B (primary) give Telefono1 B and Telefono2 A; a single
                            // phone leaves Telefono2 empty.
                            entidadPolizaCond.Telefono1 = condPhones.Count > 0 ? condPhones[0].number : "";
                            entidadPolizaCond.Telefono2 = condPhones.Count > 1 ? condPhones[1].number : "";
                            // The sort is stable, so Email is the first primary address when there
                            // is one, otherwise the first address in list order.
                            entidadPolizaCond.Email = cond.emails.Count() > 0 ? cond.emails.OrderByDescending(x => x.primary).FirstOrDefault().address : "";
                            entidadPolizaCond.EsConductorHabitual = true;

                            #region ----- Si llegan a vacío, intentamos obtenerlos de la CIF de la entidad --------
                            if (string.IsNullOrWhiteSpace(entidadPolizaCond.Telefono1) || string.IsNullOrWhiteSpace(entidadPolizaCond.Email))
                            {
                                // Same gap-filling, keyed on the usual driver's document number.
                                entidades entidadAnterior = bd.entidades.Where(e => e.CIF == cond.identificationDocument.id).FirstOrDefault();

                                if (entidadAnterior != null)
                                {
                                    if (string.IsNullOrWhiteSpace(entidadPolizaCond.Telefono1) && !string.IsNullOrWhiteSpace(entidadAnterior.Telefono1))
                                    {
                                        entidadPolizaCond.Telefono1 = entidadAnterior.Telefono1;
                                    }

                                    if (string.IsNullOrWhiteSpace(entidadPolizaCond.Telefono2) && !string.IsNullOrWhiteSpace(entidadAnterior.Telefono2))
                                    {
                                        entidadPolizaCond.Telefono2 = entidadAnterior.Telefono2;
                                    }

                                    if (string.IsNullOrWhiteSpace(entidadPolizaCond.Email) && !string.IsNullOrWhiteSpace(entidadAnterior.Email))
                                    {
                                        entidadPolizaCond.Email = entidadAnterior.Email;
                                    }
                                }
                            }
                            #endregion ----- Si llegan a vacío, intentamos obtenerlos de la CIF de la entidad --------

                            bd.AddToentidadespolizas(entidadPolizaCond);
                            bd.SaveChanges();

                            entidadCond = null;
                            dirEntidadCond = null;
                            condPhones = null;
                        }
                        #endregion ---- Conductor habitual -----

                        #endregion ------- Primero miramos si las entidades son distintas de la entidad tomador --------
                        #region ------ Conductor ocasional -------
                        // condOc is null when the risk has no secondary driver, through the JSON
                        // round trip above. The occasional driver is compared only with the
                        // taker's NIF and the owner's document.
                        if (condOc != null)
                        {
                            // ------ Si el conductor ocasional es el mismo que el tomador o el propietario ------
                            if (condOc.identificationDocument.id == NIF)
                            {
                                entidadPoliza.EsConductorOcasional = true;
                            }
                            else if (condOc.identificationDocument.id == prop.identificationDocument.id)
                            {
                                // As with the usual driver, this owner test can match only when
                                // the owner has a separate row, so entidadPolizaProp is set
                                // whenever it runs.
                                entidadPolizaProp.EsConductorOcasional = true;
                            }
                            else
                            {
                                bool rellenaEntidadCondOc = false;
                                // A separate occasional driver gets the same steps as the other
                                // roles, with its address on both the entity and the relation row.
                                entidades entidadCondOc = bd.entidades.FirstOrDefault(x => x.CIF == condOc.identificationDocument.id);

                                if (entidadCondOc == null)
                                {
                                    entidadCondOc = new entidades();
                                    rellenaEntidadCondOc = true;
                                }

                                #region -------- Pasamos a incluir o modificar la entidad que se ha deducido a partir del NIF --------
                                #region ------ Nuevo método para procesar la entidad -------
                                entidadCondOc = ProcesarEntidad(bd, ref entidadCondOc, condOc); 
                                #endregion ------ Nuevo método para procesar la entidad -------
                                #endregion -------- Pasamos a incluir o modificar la entidad que se ha deducido a partir del NIF --------

                                // Modifico o añado la dirección si la tiene
                                #region ---- Nuevo método para procesar la dirección ------
                                direcciones dirEntidadCondOc = ProcesarDireccionPostal(bd, ref entidadCondOc, "conductor ocasional", condOc, nuevaPoliza, poliza.id.ToString(), nuevaPoliza.NumeroPoliza);

                                #region ------ Si la dirección recibida es correcta, la establecemos en el tomador ------
                                // En caso contrario, se establece a null
                                if (dirEntidadCondOc != null && DireccionPostalContieneInformacionSuficiente(dirEntidadCondOc))
                                {
                                    entidadCondOc.direcciones1 = dirEntidadCondOc;
                                }
                                else
                                {
                                    entidadCondOc.direcciones1 = null;
                                }
                                #endregion ------ Si la dirección recibida es correcta, la establecemos en el tomador ------
                                #endregion ---- Nuevo método para procesar la dirección ------

                                entidadPolizaCondOc = new entidadespolizas()
                                {
                                    polizassg = nuevaPoliza,
                                    entidades = entidadCondOc
                                };

                                #region ------- Añadimos dirección --------
                                if (dirEntidadCondOc != null && DireccionPostalContieneInformacionSuficiente(dirEntidadCondOc))
                                {
                                    entidadPolizaCondOc.direcciones = dirEntidadCondOc;
                                }
                                else
                                {
                                    entidadPolizaCondOc.idDireccion = null;
                                }
                                #endregion ------- Añadimos dirección --------

                                // The count checks use the total number of phones. The primary and
                                // non-primary lookups can still return null, which leaves the field
                                // empty.
                                entidadPolizaCondOc.Telefono1 = condOc.phones.Count() > 0 ? condOc.phones.Where(x => x.primary == true).FirstOrDefault()?.number : "";
                                entidadPolizaCondOc.Telefono2 = condOc.phones.Count() > 1 ? condOc.phones.Where(x => x.primary == false).FirstOrDefault()?.number : "";
                                entidadPolizaCondOc.Email = condOc.emails.Count() > 0 ? condOc.emails.Where(x => x.primary == true).FirstOrDefault()?.address : "";
                                entidadPolizaCondOc.EsConductorOcasional = true;

                                #region ----- Si llegan a vacío, intentamos obtenerlos de la CIF de la entidad --------
                                if (string.IsNullOrWhiteSpace(entidadPolizaCondOc.Telefono1) || string.IsNullOrWhiteSpace(entidadPolizaCondOc.Email))
                                {
                                    // Same gap-filling, keyed on the occasional driver's document
                                    // number.
                                    entidades entidadAnterior = bd.entidades.Where(e => e.CIF == condOc.identificationDocument.id).FirstOrDefault();

                                    if (entidadAnterior != null)
                                    {
                                        if (string.IsNullOrWhiteSpace(entidadPolizaCondOc.Telefono1) && !string.IsNullOrWhiteSpace(entidadAnterior.Telefono1))
                                        {
                                            entidadPolizaCondOc.Telefono1 = entidadAnterior.Telefono1;
                                        }

                                        if (string.IsNullOrWhiteSpace(entidadPolizaCondOc.Telefono2) && !string.IsNullOrWhiteSpace(entidadAnterior.Telefono2))
                                        {
                                            entidadPolizaCondOc.Telefono2 = entidadAnterior.Telefono2;
                                        }

                                        if (string.IsNullOrWhiteSpace(entidadPolizaCondOc.Email) && !string.IsNullOrWhiteSpace(entidadAnterior.Email))
                                        {
                                            entidadPolizaCondOc.Email = entidadAnterior.Email;
                                        }
                                    }
                                }
                                #endregion ----- Si llegan a vacío, intentamos obtenerlos de la CIF de la entidad --------

                                bd.AddToentidadespolizas(entidadPolizaCondOc);
                                bd.SaveChanges();

                                entidadCondOc = null;
                                dirEntidadCondOc = null;
                            }
                        }
                        #endregion ------ Conductor ocasional -------

                        prop = null;
                        cond = null;
                        condOc = null;
                    }
                    #endregion ------ ESPECIAL AUTOS o MOTOS -------------

                    #region ------ ESPECIAL HOGAR -------------

                    else if (poliza.insuranceLine.name.ToLower() == "hogar")
                    {
                        #region ------------- Código nuevo, para v1.05.001 --------------
                        // The home branch works only with non-null DatosRiesgos. Otherwise
                        // BienesAsegurados keeps the risk summary set earlier and Garantias is
                        // untouched.
                        if (eiacPoliza.DatosRiesgos != null)
                        {
                            // The risk JSON is read once as a home risk. The loop below does not
                            // use its loop variable, so each pass repeats the same work on that
                            // one risk.
                            RiskHogar riskHogar = JsonConvert.DeserializeObject<RiskHogar>(risk);

                            foreach (clasesPolizas.PolizasXML.DatosRiesgos riskCalcular in eiacPoliza.DatosRiesgos)
                            {
                                if (riskHogar.address != null)
                                {
                                    var direccionRiesgo = JsonConvert.SerializeObject(riskHogar.address);

                                    clasesComunesPol.Address recogerDireccion = JsonConvert.DeserializeObject<clasesComunesPol.Address>(direccionRiesgo);

                                    // With an address, BienesAsegurados becomes the composed
                                    // address with town, passed through Acortar with 300 and
                                    // trimmed. The Address is handed to the composer by reference.
                                    nuevaPoliza.BienesAsegurados = StringExtensions.Acortar(AccesoAvantRestApi.AccesoAvantRest.ComponerDireccionConPoblacionDesdeXElementAddress(ref recogerDireccion), 300).Trim();
                                }

                                // λ v1.05.001
                                nuevaPoliza.Garantias += StringExtensions.Acortar(poliza.risk.summary, 300).Trim();
                            }

                            // Garantias gets the risk summary appended once per entry in
                            // DatosRiesgos, with no separator. For example, starting empty, two
                            // entries with summary S give SS before this last Acortar and Trim.
                            nuevaPoliza.BienesAsegurados = StringExtensions.Acortar(nuevaPoliza.BienesAsegurados, 300).Trim();
                            nuevaPoliza.Garantias = StringExtensions.Acortar(nuevaPoliza.Garantias, 300).Trim();
                        }
                        #endregion ------------- Código nuevo, para v1.05.001 --------------
                    }
                    #endregion ------ ESPECIAL HOGAR -------------

                    #region ------ Resto de situaciones: ESPECIAL COMUNIDADES, MULTIRRIESGO INDUSTRIAL (MI), CIUDADANÍA Y ADMINISTRATIVO Y RESPONSABILIDAD CIVIL (CAYA) -------------
                    else
                    {
                        // v1.04.016
                        nuevaPoliza.BienesAsegurados = "";

                        // The catch-all branch first resets BienesAsegurados, dropping the summary
                        // default, then appends each risk description followed by a period and a
                        // space. For example, descriptions A and B give "A. B. "; the trailing
                        // space stays, since no Trim follows.
                        if (eiacPoliza.DatosRiesgos != null)
                        {
                            foreach (clasesPolizas.PolizasXML.DatosRiesgos riskCalcular in eiacPoliza.DatosRiesgos)
                            {
                                nuevaPoliza.BienesAsegurados += riskCalcular.Riesgo.DescripcionRiesgo + ". ";
                            }

                            #region ------------- Código nuevo, para v1.05.001 --------------
                            nuevaPoliza.BienesAsegurados = StringExtensions.Acortar(nuevaPoliza.BienesAsegurados, 300);
                            #endregion ------------- Código nuevo, para v1.05.001 --------------
                        }
                    }
                    #endregion ------ Resto de situaciones: ESPECIAL COMUNIDADES, MULTIRRIESGO INDUSTRIAL (MI), CIUDADANÍA Y ADMINISTRATIVO Y RESPONSABILIDAD CIVIL (CAYA) -------------

                    // The relation rows are attached to the policy's collection, and rows that
                    // were not created stay null and are skipped. The taker's row is always
                    // present.
                    nuevaPoliza.entidadespolizas.Add(entidadPoliza);

                    if (entidadPolizaProp != null)
                    {
                        nuevaPoliza.entidadespolizas.Add(entidadPolizaProp);
                    }

                    if (entidadPolizaCond != null)
                    {
                        nuevaPoliza.entidadespolizas.Add(entidadPolizaCond);
                    }

                    if (entidadPolizaCondOc != null)
                    {
                        nuevaPoliza.entidadespolizas.Add(entidadPolizaCondOc);
                    }

                    // Esto se hará si no hemos procesado la póliza con anterioridad
                    if (bd.polizassg.Where(x => x.idPoliza == nuevaPoliza.idPoliza).Count() == 0)
                    {
                        // The policy is added explicitly only when no stored policy has this
                        // idPoliza. If an earlier save in this method already wrote it through its
                        // relation rows, the count is non-zero and it is not added again. The
                        // SaveChanges after it runs either way.
                        bd.polizassg.AddObject(nuevaPoliza);
                    }
                    bd.SaveChanges();

                    #region ---------- Recogemos los documentos de Avant2 ---------
                    // The snapshot combines the listing policy, the extended policy and the
                    // document object, and is serialized to JSON so it can be stored as a file.
                    var jsonCodeoscopic = JsonConvert.SerializeObject(new clasesPolizas.CodeoscopicV5(poliza, polizaExtendida, eiacPoliza));

                    // The JSON is stored as UTF-16 bytes (Encoding.Unicode), so anything reading
                    // the file back must decode it with the same encoding. Its type is the
                    // enumeration with code TIPFIC.PRESUPUESTO, and First throws if that is
                    // missing.
                    nuevaPoliza.ficheros = new ficheros()
                    {
                        Fecha = DateTime.Now,
                        idTipo = bd.enumeraciones.First(x => x.Codigo == "TIPFIC.PRESUPUESTO").idEnumeracion,
                        NombreFichero = "avant2.json",
                        Fichero = System.Text.Encoding.Unicode.GetBytes(jsonCodeoscopic),
                        Descripcion = "Documentos JSON de Avant2"
                    };

                    // An empty document type and false for mailing are passed unchanged to the
                    // document request.
                    string strTipoDocumento = "";
                    bool enviarPorCorreo = false;

                    List<Documento> documentos;

                    try
                    {
                        // A failure is logged and rethrown wrapped, and the outer handler wraps it
                        // once more with the policy number. Callers therefore see two levels of
                        // wrapping around the original exception.
                        documentos = await SolicitarDocumentosDeLaAseguradoraPorNumeroDePolizaAsync(polizaExtendida, strTipoDocumento, enviarPorCorreo);
                    }
                    catch (Exception ex)
                    {
                        bdGestionSeltefen.Utilidades.AñadeLogNombre("Avant2", TipoLog.Error, "Excepción al llamar al método `SolicitarDocumentosDeLaAseguradoraPorNumeroDePoliza()` en `Servicio_Gestion_Seltefen.ProcesosAvant2.CrearPolizaParcial()`.", "", false, "", true, ex);

                        throw new Exception(ex.Message, ex);
                    }

                    ficheros pdfTmp = new ficheros();
                    // The file type for every downloaded document is looked up once, before the
                    // loop. First throws if the enumeration with code TIPFIC.DOCPOL is missing.
                    int idTipoFicheroDocumentoPoliza = bd.enumeraciones.Where(x => x.Codigo == "TIPFIC.DOCPOL").First().idEnumeracion;

                    // Each document is handled in its own try, so one that fails is logged and
                    // skipped while the rest are still attached.
                    foreach (Documento doc in documentos)
                    {
                        try
                        {
                            // Each document is stored with .pdf appended to its name. idAplicacion
                            // is set from nuevaPoliza.idPoliza, read after the save above.
                            pdfTmp = new ficheros
                            {
                                Descripcion = "Documento Avant2",
                                Fecha = DateTime.Now,
                                idTipo = idTipoFicheroDocumentoPoliza,
                                Fichero = doc.contenido,
                                NombreFichero = doc.nombre + ".pdf",
                                idAplicacion = nuevaPoliza.idPoliza
                            };

                            // The relation keeps a SHA1 hash of the file bytes from
                            // tsl5.crypt.SHA1, with Descripcion fixed to OTROS and both dates set
                            // to the current time.
                            documentospolizassg docRelacion = new documentospolizassg
                            {
                                Descripcion = "OTROS",
                                Hash = tsl5.crypt.SHA1(pdfTmp.Fichero),
                                ficheros = pdfTmp,
                                FechaComprobacion = DateTime.Now,
                                Fecha = DateTime.Now
                            };

                            // The branch is looked up by the policy's idRamo. If none is found,
                            // FirstOrDefault returns null, the property access throws, and the
                            // per-document catch logs it.
                            int idramo = bd.ramos.FirstOrDefault(x => x.idRamo == nuevaPoliza.idRamo).idRamo;
                            // The requirement is the first documentosasolicitar entry for that
                            // branch with the type found at the start. With none, the relation is
                            // left without one.
                            docRelacion.documentosasolicitar = (
                                from d in bd.documentosasolicitar
                                where d.idRamo == idramo && d.idTipo == idTipoDocumento
                                select d
                            ).FirstOrDefault();

                            // Added to the tracked policy's collection, but not saved at this
                            // point.
                            nuevaPoliza.documentospolizassg.Add(docRelacion);
                        }
                        catch (Exception e2)
                        {
                            bdGestionSeltefen.Utilidades.AñadeLogNombre("Avant2", TipoLog.Error, "Excepción al intentar iterar la lista de documentos de la póliza en `Servicio_Gestion_Seltefen.ProcesosAvant2.CrearPolizaCompleta()`.", "Es posible que no exista ningún documento.", false, "", true, e2);
                        }
                    }

                    // GeneraDocumentosASolicitar runs after the downloaded documents are attached
                    // to the policy, with null as its last argument. The GuardarCambios after it
                    // stores the documents together with whatever that call added.
                    documentospolizassg.GeneraDocumentosASolicitar(bd, nuevaPoliza, null);

                    // Guardamos la póliza con los documentos obtenidos de Avant2
                    bd.GuardarCambios();

                    #region ------ Si el agente es el 3, generamos el registro del correo informativo -------
                    // The second use of the code-3 test. The email record is created only after
                    // the policy and its documents are saved, and it receives the policy by
                    // reference, the policy id as text and the producer's email.
                    if (agente.Codigo == "3")
                    {
                        Utilidades.GenerarRegistroCorreoAvant2Agente3(bd, ref nuevaPoliza, poliza.id.ToString(), correoUsuarioEmisor);
                    }
                    #endregion ------ Si el agente es el 3, generamos el registro del correo informativo -------
                    #endregion ---------- Recogemos los documentos de Avant2 ---------

                    // Returns the tracked policy object with its relation rows, files and
                    // documents attached.
                    return nuevaPoliza;
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                // This runs inside the catch. If the original failure was an empty list, the
                // number is left empty and the wrapped exception is kept.
                string refPoliza = poliza.policyApplications?.FirstOrDefault()?.policyNumber;
                throw new Exception($"Error en Póliza: {refPoliza} {ex.Message}", ex);
            }
        }
    }
}
