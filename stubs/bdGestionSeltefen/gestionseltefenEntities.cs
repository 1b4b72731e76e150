// Stand-in for bdGestionSeltefen, the data layer of the Seltefen management database (an Entity
// Framework 4 ObjectContext model over SQL Server). Only the members that AccesoAvantRestApi
// calls; the rows live in the in-memory store of Almacen.cs.
using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Linq;

namespace bdGestionSeltefen
{
    public class gestionseltefenEntities : ObjectContext
    {
        public static gestionseltefenEntities NuevoContexto()
        {
            return new gestionseltefenEntities();
        }

        /// <summary>
        /// The options of the real context (lazy loading, proxies, change tracking...) mean nothing
        /// to the in-memory store.
        /// </summary>
        public static gestionseltefenEntities NuevoContexto(bool bOpcion1, bool bOpcion2, bool bOpcion3, bool bOpcion4, bool bOpcion5)
        {
            return new gestionseltefenEntities();
        }

        public ObjectSet<enumeraciones> enumeraciones => new ObjectSet<enumeraciones>(this);
        public ObjectSet<entidades> entidades => new ObjectSet<entidades>(this);
        public ObjectSet<polizassg> polizassg => new ObjectSet<polizassg>(this);
        public ObjectSet<companias> companias => new ObjectSet<companias>(this);
        public ObjectSet<ramos> ramos => new ObjectSet<ramos>(this);
        public ObjectSet<agentes> agentes => new ObjectSet<agentes>(this);
        public ObjectSet<subagentes> subagentes => new ObjectSet<subagentes>(this);
        public ObjectSet<documentosasolicitar> documentosasolicitar => new ObjectSet<documentosasolicitar>(this);
        public ObjectSet<cuentascorreo> cuentascorreo => new ObjectSet<cuentascorreo>(this);
        public ObjectSet<correos> correos => new ObjectSet<correos>(this);
        public ObjectSet<logs> logs => new ObjectSet<logs>(this);

        public void AddToentidades(entidades entidad) => Añadir(entidad);
        public void AddTodirecciones(direcciones direccion) => Añadir(direccion);
        public void AddToentidadespolizas(entidadespolizas entidadPoliza) => Añadir(entidadPoliza);

        public int GuardarCambios()
        {
            return SaveChanges();
        }

        /// <summary>
        /// The municipality code whose province (its first two digits, as those of the postal
        /// code) and name match; null where none does.
        /// </summary>
        public string ObTieneMunicipio(string sCodigoPostal, string sNombre)
        {
            if (sCodigoPostal == null || sCodigoPostal.Length < 2 || sNombre == null) return null;
            return new ObjectSet<municipios>(this).FirstOrDefault(x => x.Codigo.StartsWith(sCodigoPostal.Substring(0, 2)) && x.Nombre.ToUpper() == sNombre.ToUpper())?.Codigo;
        }
    }

    public class Utilidades
    {
        public static void AñadeLogNombre(string sNombre, tsl5.Enumeraciones.TipoLog tipo, string sDescripcion, string sNotas = "", bool bNotificar = false, string sDestino = "", bool bAviso = false, Exception ex = null)
        {
            logs.Escribir(gestionseltefenEntities.NuevoContexto(), sNombre, tipo.ToString(), sDescripcion, sNotas, ex);
        }
    }
}
