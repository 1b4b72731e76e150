// Stand-in for the entity classes of bdGestionSeltefen (the Seltefen management database):
// only the columns, navigations and helpers that AccesoAvantRestApi uses.
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Objects.DataClasses;
using System.Linq;

namespace bdGestionSeltefen
{
    public class enumeraciones
    {
        [Key] public int idEnumeracion { get; set; }
        public string Codigo { get; set; }
        public string Nombre { get; set; }
        public string ValorAlfabetico1 { get; set; }
        public string ValorAlfabetico2 { get; set; }
        public string ValorAlfabetico3 { get; set; }
        public string ValorAlfabetico4 { get; set; }
    }

    public class companias
    {
        [Key] public int idCompania { get; set; }
        public string Codigo { get; set; }
        public string Nombre { get; set; }
    }

    public class ramos
    {
        [Key] public int idRamo { get; set; }
        public string Codigo { get; set; }
        public string Nombre { get; set; }
    }

    public class agentes
    {
        [Key] public int idAgente { get; set; }
        public string Codigo { get; set; }
        public string Nombre { get; set; }
        public string Email { get; set; }
        public string codigoUsuarioAvant2 { get; set; }
        public DateTime? FechaBaja { get; set; }
    }

    public class subagentes
    {
        [Key] public int idSubagente { get; set; }
        public string Nombre { get; set; }
        public string Email { get; set; }
        public string codigoUsuarioAvant2 { get; set; }
        public DateTime? FechaBaja { get; set; }
        public int? idAgente { get; set; }
        [ForeignKey("idAgente")] public agentes agentes { get; set; }
    }

    public class municipios
    {
        [Key] public string Codigo { get; set; }
        public string Nombre { get; set; }
    }

    public class entidades
    {
        [Key] public int idEntidad { get; set; }
        public string CIF { get; set; }
        public string Nombre { get; set; }
        public string Apellidos { get; set; }
        public string RazonSocial { get; set; }
        public string Telefono1 { get; set; }
        public string Telefono2 { get; set; }
        public string Email { get; set; }
        public int? idSexo { get; set; }
        public DateTime? FechaNacimiento { get; set; }
        public DateTime? FechaExpedicionCarnet { get; set; }
        public bool EsClienteSG { get; set; }
        public bool EsClienteSA { get; set; }
        public string EstadoCivil { get; set; }
        public int? idDireccion { get; set; }
        [ForeignKey("idDireccion")] public direcciones direcciones1 { get; set; }
        public EntityCollection<direcciones> direcciones { get; } = new EntityCollection<direcciones>();
        public EntityCollection<entidadespolizas> entidadespolizas { get; } = new EntityCollection<entidadespolizas>();
    }

    public class direcciones
    {
        [Key] public int idDireccion { get; set; }
        public string Direccion { get; set; }
        public string CodigoPostal { get; set; }
        public string CodigoMunicipio { get; set; }
        [ForeignKey("CodigoMunicipio")] public municipios municipios { get; set; }
        public int idTipo { get; set; }
        public int? idEntidad { get; set; }
        [ForeignKey("idEntidad")] public entidades entidades { get; set; }
    }

    public class polizassg
    {
        [Key] public int idPoliza { get; set; }
        public string NumeroPoliza { get; set; }
        public DateTime? FechaAceptacionPresupuesto { get; set; }
        public DateTime? FechaAlta { get; set; }
        public DateTime? FechaModificacion { get; set; }
        public DateTime? FechaEnvioCompania { get; set; }
        public DateTime? FechaEfecto { get; set; }
        public DateTime? FechaVencimiento { get; set; }
        public int? idDuracion { get; set; }
        public int? idTipoPago { get; set; }
        public int? idOrigenPresupuesto { get; set; }
        public int? idMultitarificador { get; set; }
        public string IBAN { get; set; }
        public string Coberturas { get; set; }
        public string BienesAsegurados { get; set; }
        public string Garantias { get; set; }
        public string Matricula { get; set; }
        public int? idCompania { get; set; }
        [ForeignKey("idCompania")] public companias companias { get; set; }
        public int? idRamo { get; set; }
        [ForeignKey("idRamo")] public ramos ramos { get; set; }
        public int? idAgente { get; set; }
        [ForeignKey("idAgente")] public agentes agentes { get; set; }
        public int? idSubagente { get; set; }
        [ForeignKey("idSubagente")] public subagentes subagentes { get; set; }
        public int? idTipoCobro { get; set; }
        [ForeignKey("idTipoCobro")] public enumeraciones enumeraciones1 { get; set; }
        public int? idFichero { get; set; }
        [ForeignKey("idFichero")] public ficheros ficheros { get; set; }
        /// <summary>
        /// In this stub, a collection gets a row only when Almacen saves and reads that row's
        /// navigation. With Entity Framework's generated entity classes, setting the navigation
        /// puts the row into the matching EntityCollection at once.
        /// </summary>
        public EntityCollection<entidadespolizas> entidadespolizas { get; } = new EntityCollection<entidadespolizas>();
        public EntityCollection<documentospolizassg> documentospolizassg { get; } = new EntityCollection<documentospolizassg>();
    }

    public class entidadespolizas
    {
        [Key] public int idEntidadPoliza { get; set; }
        public bool EsTomador { get; set; }
        public bool EsPagador { get; set; }
        public bool EsPropietario { get; set; }
        public bool EsConductorHabitual { get; set; }
        public bool EsConductorOcasional { get; set; }
        public string Telefono1 { get; set; }
        public string Telefono2 { get; set; }
        public string Email { get; set; }
        public int? idPoliza { get; set; }
        [ForeignKey("idPoliza")] public polizassg polizassg { get; set; }
        public int? idEntidad { get; set; }
        [ForeignKey("idEntidad")] public entidades entidades { get; set; }
        public int? idDireccion { get; set; }
        [ForeignKey("idDireccion")] public direcciones direcciones { get; set; }
    }

    public class ficheros
    {
        [Key] public int idFichero { get; set; }
        public DateTime Fecha { get; set; }
        public int idTipo { get; set; }
        public string NombreFichero { get; set; }
        public byte[] Fichero { get; set; }
        public string Descripcion { get; set; }
        public int? idAplicacion { get; set; }
    }

    public class documentosasolicitar
    {
        [Key] public int idDocumentoASolicitar { get; set; }
        public int idRamo { get; set; }
        public int idTipo { get; set; }
        public string Descripcion { get; set; }
    }

    public class documentospolizassg
    {
        [Key] public int idDocumentoPoliza { get; set; }
        public string Descripcion { get; set; }
        public string Hash { get; set; }
        public DateTime? Fecha { get; set; }
        public DateTime? FechaComprobacion { get; set; }
        public int? idPoliza { get; set; }
        [ForeignKey("idPoliza")] public polizassg polizassg { get; set; }
        public int? idFichero { get; set; }
        [ForeignKey("idFichero")] public ficheros ficheros { get; set; }
        public int? idDocumentoASolicitar { get; set; }
        [ForeignKey("idDocumentoASolicitar")] public documentosasolicitar documentosasolicitar { get; set; }

        /// <summary>
        /// Adds to the policy one row for each document to request of its branch that it does not
        /// hold yet; the caller saves them.
        /// </summary>
        public static void GeneraDocumentosASolicitar(gestionseltefenEntities bd, polizassg poliza, string sUsuario)
        {
            foreach (documentosasolicitar d in bd.documentosasolicitar.Where(x => x.idRamo == poliza.idRamo).ToList())
            {
                if (!poliza.documentospolizassg.Any(x => x.documentosasolicitar == d))
                {
                    poliza.documentospolizassg.Add(new documentospolizassg { polizassg = poliza, documentosasolicitar = d, Descripcion = d.Descripcion, Fecha = DateTime.Now });
                }
            }
        }
    }

    public class cuentascorreo
    {
        [Key] public int idCuentaCorreo { get; set; }
        public string Codigo { get; set; }
        public string Direccion { get; set; }
    }

    public class correos
    {
        [Key] public int idCorreo { get; set; }
        public string Asunto { get; set; }
        public string Cuerpo { get; set; }
        public string Para { get; set; }
        public string De { get; set; }
        public DateTime Fecha { get; set; }
        public bool Enviado { get; set; }
        public int? idCuentaCorreo { get; set; }
        [ForeignKey("idCuentaCorreo")] public cuentascorreo cuentascorreo { get; set; }

        /// <summary>
        /// Queues a mail: a row that the mail service sends later.
        /// </summary>
        public static correos GeneraRegistroCorreo(gestionseltefenEntities bd, string sAsunto, string sCuerpo, cuentascorreo cuenta, string sPara, string sDe, string sCC, object adjuntos, bool bHtml, string sCCO, string sResponderA)
        {
            correos correo = new correos { Asunto = sAsunto, Cuerpo = sCuerpo, cuentascorreo = cuenta, Para = sPara, De = sDe, Fecha = DateTime.Now };
            bd.Añadir(correo);
            bd.SaveChanges();
            return correo;
        }
    }

    public class logs
    {
        [Key] public int idLog { get; set; }
        public string Nombre { get; set; }
        public string Tipo { get; set; }
        public string Descripcion { get; set; }
        public string Notas { get; set; }
        public string Excepcion { get; set; }
        public DateTime Fecha { get; set; }

        public static void GeneraLog(gestionseltefenEntities bd, string sUsuario, int idUsuario, string sIP, string sAccion, string sDatos, bool bError, string sOrigen)
        {
            Escribir(bd ?? gestionseltefenEntities.NuevoContexto(), sOrigen, bError ? "Error" : "Información", sAccion, sDatos, null);
        }

        internal static void Escribir(gestionseltefenEntities bd, string sNombre, string sTipo, string sDescripcion, string sNotas, Exception ex)
        {
            bd.Añadir(new logs { Nombre = sNombre, Tipo = sTipo, Descripcion = sDescripcion, Notas = sNotas, Excepcion = ex?.ToString(), Fecha = DateTime.Now });
            bd.SaveChanges();
        }
    }
}
