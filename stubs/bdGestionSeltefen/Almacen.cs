// Stand-in for the Seltefen management database (SQL Server): the rows live in memory, shared
// by every context of the process, and are first loaded from bdGestionSeltefen.json beside the
// assembly. Saving gives new rows their ids and fixes up navigations, id columns and collections,
// as Entity Framework does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Objects.DataClasses;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json.Linq;

namespace bdGestionSeltefen
{
    internal static class Almacen
    {
        private static readonly object bloqueo = new object();
        private static Dictionary<Type, List<object>> tablas;
        private static readonly HashSet<object> guardadas = new HashSet<object>(ReferenceEqualityComparer.Instance);
        // Last navigation seen on each saved row, to tell a cleared navigation from one not loaded yet.
        private static readonly Dictionary<(object, string), object> navegacionesAnteriores = new Dictionary<(object, string), object>();

        internal static List<T> Filas<T>()
        {
            lock (bloqueo)
            {
                if (tablas == null) Cargar();
                return tablas[typeof(T)].Cast<T>().ToList();
            }
        }

        private static void Cargar()
        {
            tablas = typeof(Almacen).Assembly.GetTypes().Where(t => Clave(t) != null).ToDictionary(t => t, t => new List<object>());
            JObject semilla = JObject.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "bdGestionSeltefen.json")));
            List<object> filas = new List<object>();
            foreach (JProperty tabla in semilla.Properties())
            {
                Type tipo = tablas.Keys.First(t => t.Name == tabla.Name);
                filas.AddRange(tabla.Value.Select(fila => fila.ToObject(tipo)));
            }
            Guardar(filas);
        }

        internal static int Guardar(IEnumerable<object> añadidas)
        {
            lock (bloqueo)
            {
                if (tablas == null) Cargar();
                int nuevas = 0;
                // Each save walks every row that any context has ever saved, not only the rows
                // added through this context. A change made through one context is therefore
                // stored when any other context saves. Entity Framework's SaveChanges writes only
                // the changes tracked by the context it is called on.
                Queue<object> pendientes = new Queue<object>(añadidas.Concat(guardadas));
                HashSet<object> vistas = new HashSet<object>(ReferenceEqualityComparer.Instance);
                while (pendientes.Count > 0)
                {
                    object fila = pendientes.Dequeue();
                    if (fila == null || !vistas.Add(fila)) continue;
                    if (guardadas.Add(fila))
                    {
                        PropertyInfo clave = Clave(fila.GetType());
                        if (clave.PropertyType == typeof(int) && (int)clave.GetValue(fila) == 0)
                        {
                            clave.SetValue(fila, tablas[fila.GetType()].Select(f => (int)clave.GetValue(f)).DefaultIfEmpty(0).Max() + 1);
                        }
                        tablas[fila.GetType()].Add(fila);
                        nuevas++;
                    }
                    foreach (PropertyInfo p in Navegaciones(fila.GetType())) pendientes.Enqueue(p.GetValue(fila));
                    foreach (PropertyInfo p in Colecciones(fila.GetType()))
                    {
                        foreach (object hija in (IEnumerable)p.GetValue(fila)) pendientes.Enqueue(hija);
                    }
                }
                // A row added to a collection points back at the row that holds it.
                foreach (object fila in guardadas)
                {
                    foreach (PropertyInfo p in Colecciones(fila.GetType()))
                    {
                        foreach (object hija in (IEnumerable)p.GetValue(fila))
                        {
                            PropertyInfo inversa = Navegaciones(hija.GetType()).FirstOrDefault(n => n.PropertyType == fila.GetType());
                            if (inversa != null && inversa.GetValue(hija) == null) inversa.SetValue(hija, fila);
                        }
                    }
                }
                foreach (object fila in guardadas) Sincronizar(fila);
                return nuevas;
            }
        }

        /// <summary>
        /// Sets each id column from its navigation, loads the navigation from a bare id column,
        /// and puts the row once in the collection of the row it points at.
        /// </summary>
        private static void Sincronizar(object fila)
        {
            foreach (PropertyInfo p in Navegaciones(fila.GetType()))
            {
                PropertyInfo id = fila.GetType().GetProperty(p.GetCustomAttribute<ForeignKeyAttribute>().Name);
                object destino = p.GetValue(fila);
                if (destino != null)
                {
                    id.SetValue(fila, Clave(destino.GetType()).GetValue(destino));
                }
                else if (navegacionesAnteriores.TryGetValue((fila, p.Name), out object anterior) && anterior != null)
                {
                    id.SetValue(fila, null);
                }
                else if (id.GetValue(fila) != null)
                {
                    destino = tablas[p.PropertyType].FirstOrDefault(f => Equals(Clave(f.GetType()).GetValue(f), id.GetValue(fila)));
                    p.SetValue(fila, destino);
                }
                navegacionesAnteriores[(fila, p.Name)] = destino;
                if (destino == null) continue;
                foreach (PropertyInfo c in Colecciones(p.PropertyType).Where(c => c.PropertyType.GetGenericArguments()[0] == fila.GetType()))
                {
                    c.PropertyType.GetMethod("Add").Invoke(c.GetValue(destino), new[] { fila });
                }
            }
        }

        private static PropertyInfo Clave(Type tipo)
        {
            return tipo.GetProperties().FirstOrDefault(p => p.IsDefined(typeof(KeyAttribute)));
        }

        private static IEnumerable<PropertyInfo> Navegaciones(Type tipo)
        {
            return tipo.GetProperties().Where(p => p.IsDefined(typeof(ForeignKeyAttribute)));
        }

        private static IEnumerable<PropertyInfo> Colecciones(Type tipo)
        {
            return tipo.GetProperties().Where(p => p.PropertyType.IsGenericType && p.PropertyType.GetGenericTypeDefinition() == typeof(EntityCollection<>));
        }
    }
}
