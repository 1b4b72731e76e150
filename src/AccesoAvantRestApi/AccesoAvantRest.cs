/*
 * Merges holder data into the local entity and address records of the gestionseltefen data
 * context. ProcesarEntidad fills the blank fields of an entity from a Holder and inserts the
 * entity when it has no id yet. ProcesarDireccionPostal takes the holder's first address and looks
 * for an equivalent stored address of that entity; it either reuses that address or creates a new
 * mail-type address, and makes the result the entity's direcciones1. Matching runs through
 * BuscarSiExisteDireccionEnBD, which filters stored rows with the sufficiency check and compares
 * them with EsLaMismaDireccion, using the same text that ComponerDireccionSinPoblacion builds for
 * new rows. A failure inside a method's try block is rethrown as a new Exception whose message
 * names the step, with the original kept as inner exception.
 */
using System;
using System.Linq;
using System.Text;
using bdGestionSeltefen;
using tsl5;
using tsl5.Extensiones;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using AccesoAvantRestApi.clasesComunesPol;
using System.Data;


namespace AccesoAvantRestApi
{
    /// <summary>
    /// ALMACENAR_FICHERO_NOMBRE = "Avant2";
    /// </summary>
    public partial class AccesoAvantRest
    {
        /// <summary>
        /// Log name for ProcesarEntidad's start and end entries; ProcesarDireccionPostal writes
        /// under a local variable holding the same text.
        /// </summary>
        private const string ALMACENAR_FICHERO_NOMBRE = "Avant2";
        /// <summary>
        /// A field that is already filled keeps its value, mostly trimmed and upper- or
        /// lower-cased, while a blank field takes the holder's value as received. The entity is
        /// saved only when it is new (idEntidad 0). The same instance is returned and is also
        /// reachable through the ref argument.
        /// </summary>
        public static entidades ProcesarEntidad(gestionseltefenEntities bd, ref entidades entidad, Holder person)
        {
            bdGestionSeltefen.Utilidades.AñadeLogNombre(ALMACENAR_FICHERO_NOMBRE, Enumeraciones.TipoLog.Información, "Inicio método `Servicio_Gestion_Seltefen.ProcesosAvant2.ObtenerEntidad()`.", "");
            try
            {
                // Values copied from the holder are not upper-cased; only values the entity
                // already had are normalized.
                entidad.CIF = string.IsNullOrWhiteSpace(entidad.CIF) ? person.identificationDocument.id : entidad.CIF.ToUpper().Trim();
                entidad.Nombre = string.IsNullOrWhiteSpace(entidad.Nombre) ? person.name : entidad.Nombre.ToUpper().Trim();
                // Example: surname "Garcia" and surname2 null give "Garcia ", which Trim reduces
                // to "Garcia".
                entidad.Apellidos = string.IsNullOrWhiteSpace(entidad.Apellidos) ? (person.surname + " " + person.surname2).Trim() : entidad.Apellidos.ToUpper().Trim();
                if (string.IsNullOrWhiteSpace(entidad.RazonSocial))
                {
                    // RazonSocial is built only when blank: Apellidos "GARCIA LOPEZ" and Nombre
                    // "ANA" give "GARCIA LOPEZ, ANA", while empty Apellidos leaves just the name.
                    if (entidad.Apellidos == null || entidad.Apellidos.Trim().Length == 0)
                    {
                        entidad.RazonSocial = entidad.Nombre;
                    }
                    else
                    {
                        entidad.RazonSocial = (entidad.Apellidos.Trim() + ", " + entidad.Nombre.Trim());
                    }
                }
                if (string.IsNullOrWhiteSpace(entidad.Telefono1))
                {
                    // Telefono1 takes the first phone flagged primary and Telefono2 the first
                    // non-primary one; if the holder has no phone of that kind, the field stays
                    // blank.
                    if (person.phones.Where(x => x.primary).Count() != 0)
                    {
                        entidad.Telefono1 = person.phones.Where(x => x.primary).FirstOrDefault().number.NothingAVacio().Trim();
                    }
                }
                else
                {
                    entidad.Telefono1 = entidad.Telefono1.NothingAVacio().Trim();
                }
                if (string.IsNullOrWhiteSpace(entidad.Telefono2))
                {
                    if (person.phones.Where(x => !x.primary).Count() != 0)
                    {
                        entidad.Telefono2 = person.phones.Where(x => !x.primary).FirstOrDefault().number.NothingAVacio().Trim();
                    }
                }
                else
                {
                    entidad.Telefono2 = entidad.Telefono2.NothingAVacio().Trim();
                }

                // A blank email first takes the holder's first address; the block below then
                // settles its final form.
                if (string.IsNullOrWhiteSpace(entidad.Email) )
                {
                    if(person.emails?.Count() != 0)
                    {
                        entidad.Email = person.emails?.FirstOrDefault().address.NothingAVacio().Trim();
                    }
                }
                else
                {
                    entidad.Email = entidad.Email.NothingAVacio().Trim();
                }
                // Whenever the holder has at least one email, this second pass lower-cases and
                // trims a filled Email, and a still-blank Email takes emails[0].address unchanged.
                // With no holder emails, an existing Email keeps its case and is only trimmed.
                if(person.emails != null && person.emails?.Count > 0)
                {
                    entidad.Email = string.IsNullOrWhiteSpace(entidad.Email) ? person.emails[0].address : entidad.Email.NothingAVacio().ToLower().Trim();
                }

                // Sex is set only when missing. Gender names are compared lower-cased, so "Hombre"
                // and "HOMBRE" both map to SEXO.HOMBRE, and a null gender or any other name maps
                // to SEXO.SININFORMAR. First throws if the enumeration row is absent, and the
                // catch rewraps that.
                if (!entidad.idSexo.HasValue)
                {
                    if (person.gender == null)
                    {
                        entidad.idSexo = (from x in bd.enumeraciones
                                          where x.Codigo == "SEXO.SININFORMAR"
                                          select x).First().idEnumeracion;
                    }
                    else
                    {
                        switch (person.gender.name.ToLower())
                        {
                            case "hombre":
                                entidad.idSexo = (from x in bd.enumeraciones
                                                  where x.Codigo == "SEXO.HOMBRE"
                                                  select x).First().idEnumeracion;
                                break;
                            case "mujer":
                                entidad.idSexo = (from x in bd.enumeraciones
                                                  where x.Codigo == "SEXO.MUJER"
                                                  select x).First().idEnumeracion;
                                break;
                            default:
                                entidad.idSexo = (from x in bd.enumeraciones
                                                  where x.Codigo == "SEXO.SININFORMAR"
                                                  select x).First().idEnumeracion;
                                break;
                        }
                    }
                }
                if (!entidad.FechaNacimiento.HasValue)
                {
                    // DateTime.Parse uses the current culture; text it cannot read throws and ends
                    // the whole method through the catch.
                    if (person.birthDate != null)
                    {
                        entidad.FechaNacimiento = DateTime.Parse(person.birthDate);
                    }
                }
                else
                {
                    entidad.FechaNacimiento = entidad.FechaNacimiento;
                }
                // Only the first driving licence is read, and only when no issue date is stored
                // yet.
                if (person.drivingLicenses != null)
                {
                    if (person.drivingLicenses.Count != 0)
                    {
                        entidad.FechaExpedicionCarnet = !entidad.FechaExpedicionCarnet.HasValue ? DateTime.Parse(person.drivingLicenses[0].date) : entidad.FechaExpedicionCarnet;
                    }
                }
                entidad.EsClienteSG = true;//Siempre existe en cartera
                entidad.EsClienteSA = entidad.EsClienteSA && entidad.EsClienteSA;
                // EstadoCivil is always overwritten, with an empty string when the holder has no
                // marital status.
                entidad.EstadoCivil = person.maritalStatus != null ? person.maritalStatus.name : "";

                // An entity with idEntidad 0 is inserted and saved at once, which gives it its
                // key; this method does not call SaveChanges for an existing entity's changes.
                if (entidad.idEntidad == 0)
                {
                    bd.AddToentidades(entidad);
                    bd.SaveChanges();
                }

                bdGestionSeltefen.Utilidades.AñadeLogNombre(ALMACENAR_FICHERO_NOMBRE, Enumeraciones.TipoLog.Información, "Fin método `Servicio_Gestion_Seltefen.ProcesosAvant2.ObtenerEntidad()`.", "");
            }
            catch (Exception ex)
            {
                // The original exception stays as inner exception; the end log entry is not
                // written on failure.
                throw new Exception("Fallo en procesar entidad: " + ex.Message, ex);
            }
            return entidad;
        }
        /// <summary>
        /// Only the holder's first address is used. Returns the reused or new direcciones row, or
        /// null when the holder has no address or it lacks postal code, town or road name. In that
        /// case an alert is logged and no exception is thrown. sDescripcionPersona, sNumPoliza and
        /// sQuotationID feed the alert texts.
        /// </summary>
        public static direcciones ProcesarDireccionPostal(gestionseltefenEntities bd, ref entidades entidad, string sDescripcionPersona, Holder person, polizassg poliza, string sQuotationID, string sNumPoliza)
        {
            bdGestionSeltefen.Utilidades.AñadeLogNombre(ALMACENAR_FICHERO_NOMBRE, Enumeraciones.TipoLog.Información, "Inicio método `Servicio_Gestion_Seltefen.ProcesosAvant2.ProcesarDireccionPostal()`.", "");
            direcciones Direccion = null;
            string sDescripcionError;
            try
            {
                sDescripcionError = "";
                string sNombreLog = "Avant2";

                // The Error#1 and Error#2 prefixes are tested further down to choose the alert
                // wording.
                if (person.addresses == null || person.addresses.Length == 0)
                {
                    sDescripcionError = "Error#1 No hay postalAddress";
                }
                else
                {
                    if (!DireccionPostalContieneInformacionSuficiente(person.addresses[0]))
                    {
                        sDescripcionError = "Error#2 postalAddress no contiene información suficiente";
                    }
                    else
                    {
                        // Returns the matching id as text, or an empty string when no stored
                        // address of the entity matches; int.Parse turns it back into the key.
                        string sIdDireccion = BuscarSiExisteDireccionEnBD(bd, ref entidad, ref person.addresses[0]);
                        if (!string.IsNullOrWhiteSpace(sIdDireccion))
                        {
                            Direccion = (from x in entidad.direcciones
                                         where x.idDireccion == int.Parse(sIdDireccion)
                                         orderby x.idDireccion descending
                                         select x).FirstOrDefault();

                            // The row is rewritten and made direcciones1 only when its stored text
                            // equals road type, road name and number compared upper-cased with all
                            // spaces removed; for example, stored "CALLE MAYOR, 5" against type
                            // "Calle", name "Mayor" and number "5" gives "CALLEMAYOR,5" on both
                            // sides. Otherwise the matched row is returned unchanged.
                            if (Direccion.Direccion.ToUpper().Trim().Replace(" ", "") == (person.addresses[0].roadType.name + " " + person.addresses[0].roadName + ", " + person.addresses[0].roadNumber).ToUpper().Trim().Replace(" ", ""))
                            {
                                Direccion.Direccion = ComponerDireccionSinPoblacion(ref person.addresses[0]);
                                entidad.direcciones1 = Direccion;
                                bd.SaveChanges();
                            }
                        }
                        else
                        {
                            // A new row gets its text from ComponerDireccionSinPoblacion and the
                            // postal code as received. Its municipality code is looked up from the
                            // trimmed postal code and town name, and its type comes from the
                            // TIPDIR.CORREO enumeration.
                            Direccion = new bdGestionSeltefen.direcciones();
                            Direccion.Direccion = ComponerDireccionSinPoblacion(ref person.addresses[0]);
                            Direccion.entidades = entidad;
                            Direccion.CodigoPostal = person.addresses[0].postalCode;

                            Direccion.CodigoMunicipio = bd.ObTieneMunicipio(person.addresses[0].postalCode.Trim(), person.addresses[0].town.name.Trim());

                            Direccion.idTipo = (from x in bd.enumeraciones
                                                where x.Codigo == "TIPDIR.CORREO"
                                                select x).FirstOrDefault().idEnumeracion;

                            // The row is added to the context and linked to the entity as
                            // direcciones1, and a single SaveChanges then stores both.
                            bd.AddTodirecciones(Direccion);

                            entidad.direcciones1 = Direccion;
                            bd.SaveChanges();

                        }
                    }
                }
                // Both error codes and a null result lead here; any case without an error code
                // falls into the generic wording.
                if (!string.IsNullOrWhiteSpace(sDescripcionError) || Direccion == null)
                {
                    string sLogDescripcion = "";
                    string sLogIncidenciaTitulo = "";
                    string sLogIncidenciaCuerpo = "";
                    string sLogIncidenciaNotasExtra = "";

                    if (sDescripcionError.StartsWith("Error#1"))
                    {
                        sLogDescripcion = string.Format("{0}: No ha llegado la dirección postal del {1}", sNombreLog, sDescripcionPersona);
                        sLogIncidenciaTitulo = string.Format("{0}: No ha llegado la dirección postal del {1} en la poliza nº {2} con número de presupuesto en Avant2 {3}", sNombreLog, sDescripcionPersona, sNumPoliza, sQuotationID);
                        sLogIncidenciaCuerpo = string.Format("No ha llegado la dirección postal del {0}.", sDescripcionPersona);
                        sLogIncidenciaNotasExtra = string.Format("No ha llegado la dirección postal del {0}. Nº de póliza: `{1}`. QuotationID: `{2}`", sDescripcionPersona, sNumPoliza, sQuotationID);
                    }
                    else if (sDescripcionError.StartsWith("Error#2"))
                    {
                        sLogDescripcion = string.Format("{0}: No hay información suficiente en la dirección postal del {1}", sNombreLog, sDescripcionPersona);
                        sLogIncidenciaTitulo = string.Format("{0}: No hay información suficiente en la dirección postal del {1} en la poliza nº {2} con número de presupuesto en Avant2 {3}", sNombreLog, sDescripcionPersona, sNumPoliza, sQuotationID);
                        sLogIncidenciaCuerpo = string.Format("No hay información suficiente en la dirección postal del {0}.", sDescripcionPersona);
                        sLogIncidenciaNotasExtra = string.Format("No hay información suficiente en la dirección postal del {0}. Nº de póliza: `{1}`. QuotationID: `{2}`", sDescripcionPersona, sNumPoliza, sQuotationID);
                    }
                    else
                    {
                        sLogDescripcion = string.Format("{0}: Error con la dirección postal del {1}", sNombreLog, sDescripcionPersona);
                        sLogIncidenciaTitulo = string.Format("{0}: Error con la dirección postal del {1} en la poliza nº {2} con número de presupuesto en Avant2 {3}", sNombreLog, sDescripcionPersona, sNumPoliza, sQuotationID);
                        sLogIncidenciaCuerpo = string.Format("Error no especificado con la dirección postal del {0}.", sDescripcionPersona);
                        sLogIncidenciaNotasExtra = string.Format("Error no especificado con la dirección postal del {0}. Nº de póliza: `{1}`. QuotationID: `{2}`", sDescripcionPersona, sNumPoliza, sQuotationID);
                    }

                    // The alert carries the body and the extra notes that name the policy number
                    // and quotation id.
                    bdGestionSeltefen.Utilidades.AñadeLogNombre(
                            sNombreLog,
                            Enumeraciones.TipoLog.Alerta,
                            sLogIncidenciaCuerpo,
                            sLogIncidenciaNotasExtra,
                            false,
                            "",
                            true,
                            null);
                }

                bdGestionSeltefen.Utilidades.AñadeLogNombre(sNombreLog, Enumeraciones.TipoLog.Información, "Fin método `Servicio_Gestion_Seltefen.ProcesosAvant2.ProcesarDireccionPostal()`.", "");
            }
            catch (Exception ex)
            {
                throw new Exception("Fallo en procesar direccion postal: " + ex.Message, ex);
            }
            return Direccion;
        }
        /// <summary>
        /// Holder-side check: postal code, town name and road name must be non-blank. A null town
        /// throws and is rewrapped instead of returning false.
        /// </summary>
        private static bool DireccionPostalContieneInformacionSuficiente(Address pa)
        {
            bool bDireccionPostalContieneInformacionSuficiente = false;
            try
            {
                if (pa != null && !string.IsNullOrWhiteSpace(pa.postalCode) && !string.IsNullOrWhiteSpace(pa.town.name) && !string.IsNullOrWhiteSpace(pa.roadName))
                {
                    bDireccionPostalContieneInformacionSuficiente = true;
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Fallo direccion postal contiene informacion: " + ex.Message, ex);
            }
            return bDireccionPostalContieneInformacionSuficiente;
        }
        /// <summary>
        /// Counterpart for stored rows, used when scanning the entity's addresses; besides the
        /// postal code rules it requires a municipality code and a street text.
        /// </summary>
        private static bool DireccionPostalContieneInformacionSuficiente(bdGestionSeltefen.direcciones direccion)
        {
            bool bDireccionPostalContieneInformacionSuficiente = false;
            try
            {
                // A postal code that is not numeric makes the address count as not sufficient, so
                // BuscarSiExisteDireccionEnBD just skips it. The checks for "0" and "00000" run
                // first, but a value of "000" is still rejected only through the > 0 test.
                if (direccion != null && !string.IsNullOrWhiteSpace(direccion.CodigoPostal) && direccion.CodigoPostal != "0" && direccion.CodigoPostal != "00000" && int.TryParse(direccion.CodigoPostal, out int iCodigoPostal) && iCodigoPostal > 0 && !string.IsNullOrWhiteSpace(direccion.CodigoMunicipio) && !string.IsNullOrWhiteSpace(direccion.Direccion))
                {
                    bDireccionPostalContieneInformacionSuficiente = true;
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Fallo direccion postal contiene informacion: " + ex.Message, ex);
            }
            return bDireccionPostalContieneInformacionSuficiente;
        }
        /// <summary>
        /// Scans each stored address of the entity that passes the stored-row check. There is no
        /// break, so when several match, the last one enumerated wins: ids 10 then 14 give "14".
        /// Returns "" when none match.
        /// </summary>
        private static string BuscarSiExisteDireccionEnBD(gestionseltefenEntities bd, ref entidades entidad, ref Address pa)
        {
            string sBuscarSiExisteDireccionEnBD = "";
            try
            {
                foreach (direcciones d in entidad.direcciones)
                {
                    if (DireccionPostalContieneInformacionSuficiente(d))
                    {
                        if (EsLaMismaDireccion(bd, d, pa))
                        {
                            sBuscarSiExisteDireccionEnBD = d.idDireccion.ToString();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Fallo al buscar si existe direccion: " + ex.Message, ex);
            }
            return sBuscarSiExisteDireccionEnBD;
        }
        /// <summary>
        /// Starts as a match and is cleared by the first test that differs. Postal code is compared
        /// first, then the municipality lookup, then the street text rebuilt from pa. A stored
        /// address whose municipality is not found counts as a mismatch.
        /// </summary>
        private static bool EsLaMismaDireccion(gestionseltefenEntities bd, direcciones direccion, Address pa)
        {
            bool bIsTheSameDireccion = true;
            try
            {
                // Postal codes are trimmed on both sides and compared case-sensitively.
                if (direccion.CodigoPostal.Trim() != pa.postalCode.Trim())
                {
                    bIsTheSameDireccion = false;
                }
                else if (bd.ObTieneMunicipio(direccion.CodigoPostal.Trim(), direccion.municipios.Nombre.ToUpper().Trim()) == null)
                {
                    // Reached when ObTieneMunicipio returns null for the stored postal code and
                    // the upper-cased name of the stored municipality; pa.town plays no part in
                    // this step.
                    bIsTheSameDireccion = false;
                }
                else if (direccion.Direccion.ToUpper().Trim() != ComponerDireccionSinPoblacion(ref pa))
                {
                    // The composed text is already upper-cased and trimmed, so only the stored
                    // side is normalized. ComponerDireccionSinPoblacion may also change
                    // pa.roadNumber from "0" to "S/N".
                    bIsTheSameDireccion = false;
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Fallo al comprobar misma direccion: " + ex.Message, ex);
            }
            return bIsTheSameDireccion;
        }
        /// <summary>
        /// Podemos bien o confiar en el atributo formattedAddress, o crearla nosotros a mano que es la idea de este método.
        /// </summary>
        /// <param name="pa"></param>
        /// <returns></returns>
        public static string ComponerDireccionSinPoblacion(ref Address pa)
        {
            StringBuilder sb = new StringBuilder();
            try
            {
                // roadType must not be null; a missing road type throws here and is rewrapped.
                sb.AppendFormat("{0} {1}", pa.roadType.name.NothingAVacio().Replace(",", "").Trim(), pa.roadName.NothingAVacio().Replace(",", "").Trim());
                if (!string.IsNullOrWhiteSpace(pa.roadNumber))
                {
                    if (pa.roadNumber == "0")
                    {
                        // Written back through ref, so the caller's address holds "S/N"
                        // afterwards.
                        pa.roadNumber = "S/N";
                    }
                    sb.AppendFormat(", {0}", pa.roadNumber.NothingAVacio().Trim());
                }
                if (!string.IsNullOrWhiteSpace(pa.building))
                {
                    sb.AppendFormat(", bloque {0}", pa.building.NothingAVacio().Trim());
                }
                if (!string.IsNullOrWhiteSpace(pa.staircase))
                {
                    sb.AppendFormat(", escalera {0}", pa.staircase.NothingAVacio().Trim());
                }
                if (!string.IsNullOrWhiteSpace(pa.floor))
                {
                    sb.AppendFormat(", piso {0}", pa.floor.NothingAVacio().Trim());
                }
                if (!string.IsNullOrWhiteSpace(pa.door))
                {
                    sb.AppendFormat(", puerta {0}", pa.door.NothingAVacio().Trim());
                }
                if (!string.IsNullOrWhiteSpace(pa.rest))
                {
                    sb.AppendFormat(", {0}", pa.rest.NothingAVacio().Trim());
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Fallo al componer direccion sin poblacion: " + ex.Message, ex);
            }
            // The final Trim drops the space left by an empty road type: " Mayor" becomes "MAYOR".
            return sb.ToString().ToUpper().Trim();
        }
        /// <summary>
        /// Monta una dirección comprensible a partir de datos, por si como a veces pasa, formattedAddress no viene informado.
        /// </summary>
        /// <param name="address"></param>
        /// <returns></returns>
        public static string ComponerDireccionConPoblacionDesdeXElementAddress(ref Address address)
        {
            bool bIncluyoCodpos = false;
            StringBuilder sb = new StringBuilder();
            try
            {
                sb.AppendFormat("{0} {1}", address.roadType.name.NothingAVacio().Replace(",", "").Trim(), address.roadName.NothingAVacio().Replace(",", "").Trim());
                if (!string.IsNullOrWhiteSpace(address.roadNumber))
                {
                    if (address.roadNumber == "0")
                    {
                        // Also written back through ref to the caller's address.
                        address.roadNumber = "S/N";
                    }
                    sb.AppendFormat(", {0}", address.roadNumber.NothingAVacio().Trim());
                }
                if (!string.IsNullOrWhiteSpace(address.building))
                {
                    sb.AppendFormat(", bloque {0}", address.building.NothingAVacio().Trim());
                }
                if (!string.IsNullOrWhiteSpace(address.staircase))
                {
                    sb.AppendFormat(", escalera {0}", address.staircase.NothingAVacio().Trim());
                }
                if (!string.IsNullOrWhiteSpace(address.floor))
                {
                    sb.AppendFormat(", piso {0}", address.floor.NothingAVacio().Trim());
                }
                if (!string.IsNullOrWhiteSpace(address.door))
                {
                    sb.AppendFormat(", puerta {0}", address.door.NothingAVacio().Trim());
                }
                if (!string.IsNullOrWhiteSpace(address.rest))
                {
                    sb.AppendFormat(", {0}", address.rest.NothingAVacio().Trim());
                }
                if (!string.IsNullOrWhiteSpace(address.postalCode))
                {
                    sb.AppendFormat(", {0}", address.postalCode.NothingAVacio().Trim());
                    // The flag decides whether the town follows the postal code after a space or
                    // starts a new comma-separated part.
                    bIncluyoCodpos = true;
                }
                // address.town must not be null; a null town throws here and is rewrapped.
                if (!string.IsNullOrWhiteSpace(address.town.name))
                {
                    if (bIncluyoCodpos)
                    {
                        sb.AppendFormat(" {0}", address.town.name.NothingAVacio().Trim());
                    }
                    else
                    {
                        sb.AppendFormat(", {0}", address.town.name.NothingAVacio().Trim());
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Fallo al componer direccion con poblacion: " + ex.Message, ex);
            }
            return sb.ToString().ToUpper().Trim();
        }
    }
}
