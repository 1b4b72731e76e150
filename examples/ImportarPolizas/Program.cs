// Does the part of the Seltefen service that calls the library: imports the policies that
// Avant2 issued in a date range, then prints what was recorded.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Serialization;
using AccesoAvantRestApi;
using Polizas = AccesoAvantRestApi.clasesPolizas.Polizas;
using PolizasXML = AccesoAvantRestApi.clasesPolizas.PolizasXML;
using bdGestionSeltefen;

namespace ImportarPolizas
{
    /// <summary>
    /// Console entry point that runs one import for a date range and then prints what the import
    /// recorded.
    /// </summary>
    public class Program
    {
        public static async Task Main(string[] args)
        {
            // A range is read from the arguments only when both dates are given, as in "2026-03-01
            // 2026-03-31". With one argument or none, both default dates are used. DateTime.Parse
            // reads the text in the current culture.
            DateTime desde = args.Length > 1 ? DateTime.Parse(args[0]) : new DateTime(2026, 11, 1);
            DateTime hasta = args.Length > 1 ? DateTime.Parse(args[1]) : new DateTime(2026, 11, 30);
            gestionseltefenEntities bd = gestionseltefenEntities.NuevoContexto();

            // The same context bd is handed to both setup calls before anything is fetched. The
            // printing below also reads through it.
            Polizas.DatosPoliza.EstableceBD(bd);
            UtilidadesAPI.EstableceToken(bd);
            List<Polizas.DatosPoliza> polizas = await UtilidadesAPI.ObtenerListadoPolizasEmitidas(desde, hasta);
            // The report is requested for the same range as the list above, so each listed policy
            // can be paired with its entry by id in the loop.
            string xml = await UtilidadesAPI.ObtenerXMLPolizas(desde, hasta);
            // The whole report is deserialized at once into ProcesosEIAC. Objetos holds one Poliza
            // element per entry.
            PolizasXML.ProcesosEIAC eiac = (PolizasXML.ProcesosEIAC)new XmlSerializer(typeof(PolizasXML.ProcesosEIAC)).Deserialize(new StringReader(xml));
            // The two counts are printed side by side because nothing here requires them to be
            // equal.
            Console.WriteLine("{0} pólizas emitidas entre {1:yyyy-MM-dd} y {2:yyyy-MM-dd}, {3} en el informe EIAC", polizas.Count, desde, hasta, eiac.Objetos.Length);

            foreach (Polizas.DatosPoliza poliza in polizas)
            {
                // The pairing compares text: list id 123 matches the entry whose IdPoliza is
                // "123". First throws InvalidOperationException if a listed policy has no entry,
                // and that stops the whole run.
                PolizasXML.Poliza eiacPoliza = eiac.Objetos.First(x => x.DatosPoliza.IdPoliza == poliza.id.ToString());
                // A new AccesoAvantRest is created for each policy. The returned polizassg row is
                // what Imprimir reads, navigations included.
                polizassg p = await new AccesoAvantRest().CrearPolizaCompleta(poliza, eiacPoliza);
                Imprimir(bd, poliza, p);
            }

            // These totals are read only after every policy has been imported, so they include the
            // rows the imports added.
            int entidades = bd.entidades.Count();
            Console.WriteLine();
            Console.WriteLine("Entidades en la base de datos: {0}; correos en cola: {1}", entidades, bd.correos.Count());
            foreach (correos c in bd.correos) Console.WriteLine("  correo a {0}: {1}", c.Para, c.Asunto);
        }

        /// <summary>
        /// Prints one imported policy. companias, ramos, agentes and ficheros are dereferenced
        /// without a null check, so a policy missing any of them throws here. subagentes and an
        /// entity's direcciones are allowed to be null.
        /// </summary>
        private static void Imprimir(gestionseltefenEntities bd, Polizas.DatosPoliza poliza, polizassg p)
        {
            Console.WriteLine();
            Console.WriteLine("Póliza {0} (Avant2 {1}, {2}) -> idPoliza {3}", p.NumeroPoliza, poliza.id, poliza.insuranceLine.name, p.idPoliza);
            Console.WriteLine("  compañía: {0} {1}; ramo: {2} {3}", p.companias.Codigo, p.companias.Nombre, p.ramos.Codigo, p.ramos.Nombre);
            Console.WriteLine("  agente: {0} {1}{2}", p.agentes.Codigo, p.agentes.Nombre, p.subagentes == null ? "" : "; subagente: " + p.subagentes.Nombre);
            // An IBAN that is null or empty prints as "(ninguno)". Both type codes are looked up
            // with First, which throws when no enumeraciones row has that id, including when the
            // id is null.
            Console.WriteLine("  IBAN: {0}; tipo de pago: {1}; cobro: {2}", string.IsNullOrEmpty(p.IBAN) ? "(ninguno)" : p.IBAN,
                bd.enumeraciones.First(x => x.idEnumeracion == p.idTipoPago).Codigo, bd.enumeraciones.First(x => x.idEnumeracion == p.idTipoCobro).Codigo);
            Console.WriteLine("  bienes asegurados: {0}", p.BienesAsegurados);
            Console.WriteLine("  coberturas: {0}", p.Coberturas);
            // Guarantees are printed only when there are some.
            if (!string.IsNullOrEmpty(p.Garantias)) Console.WriteLine("  garantías: {0}", p.Garantias);
            foreach (entidadespolizas ep in p.entidadespolizas)
            {
                // The roles come from the flags in a fixed order. A party that is both tomador and
                // pagador prints "(tomador, pagador)". A party with no flag set prints "()".
                List<string> roles = new List<string>();
                if (ep.EsTomador) roles.Add("tomador");
                if (ep.EsPagador) roles.Add("pagador");
                if (ep.EsPropietario) roles.Add("propietario");
                if (ep.EsConductorHabitual) roles.Add("conductor habitual");
                if (ep.EsConductorOcasional) roles.Add("conductor ocasional");
                Console.WriteLine("  entidad {0} {1} [{2}] ({3})", ep.entidades.idEntidad, ep.entidades.RazonSocial, ep.entidades.CIF, string.Join(", ", roles));
                Console.WriteLine("    teléfonos: {0} / {1}; email: {2}", ep.Telefono1, ep.Telefono2, ep.Email);
                Console.WriteLine("    dirección: {0}", ep.direcciones == null ? "(sin dirección)" : ep.direcciones.Direccion + " " + ep.direcciones.CodigoPostal + " (" + ep.direcciones.CodigoMunicipio + ")");
                // This counts every address stored for the entity, not only the one linked to this
                // policy above.
                Console.WriteLine("    direcciones guardadas de la entidad: {0}", ep.entidades.direcciones.Count);
            }
            Console.WriteLine("  fichero: {0} ({1} bytes)", p.ficheros.NombreFichero, p.ficheros.Fichero.Length);
            foreach (documentospolizassg d in p.documentospolizassg)
            {
                // A document row without a file is one still to be requested, so it prints " (a
                // solicitar)" instead of a name and size.
                Console.WriteLine("  documento: {0}{1}", d.Descripcion, d.ficheros == null ? " (a solicitar)" : ": " + d.ficheros.NombreFichero + " (" + d.ficheros.Fichero.Length + " bytes)");
            }
        }
    }
}
