// Stand-in for the Entity Framework 4 types that bdGestionSeltefen is built on
// (System.Data.Objects), working over the in-memory store of Almacen.cs.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using bdGestionSeltefen;

namespace System.Data.Objects
{
    public class ObjectContext
    {
        private readonly List<object> pendientes = new List<object>();

        internal void Añadir(object entidad)
        {
            pendientes.Add(entidad);
        }

        /// <summary>
        /// Stores the added rows and every new row they reference, gives them ids and fixes up
        /// navigations, id columns and collections.
        /// </summary>
        public virtual int SaveChanges()
        {
            int n = Almacen.Guardar(pendientes);
            pendientes.Clear();
            return n;
        }
    }

    public class ObjectSet<T> : IQueryable<T> where T : class
    {
        private readonly ObjectContext contexto;
        private readonly IQueryable<T> filas;

        internal ObjectSet(ObjectContext contexto)
        {
            this.contexto = contexto;
            filas = Almacen.Filas<T>().AsQueryable();
        }

        public void AddObject(T entidad)
        {
            contexto.Añadir(entidad);
        }

        public Type ElementType => filas.ElementType;
        public Expression Expression => filas.Expression;
        public IQueryProvider Provider => filas.Provider;
        public IEnumerator<T> GetEnumerator() => filas.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => filas.GetEnumerator();
    }
}

namespace System.Data.Objects.DataClasses
{
    /// <summary>
    /// A navigation collection: each row stands in it once.
    /// </summary>
    public class EntityCollection<T> : ICollection<T> where T : class
    {
        private readonly List<T> filas = new List<T>();

        public void Add(T item)
        {
            if (!filas.Contains(item)) filas.Add(item);
        }

        public int Count => filas.Count;
        public bool IsReadOnly => false;
        public void Clear() => filas.Clear();
        public bool Contains(T item) => filas.Contains(item);
        public void CopyTo(T[] array, int arrayIndex) => filas.CopyTo(array, arrayIndex);
        public bool Remove(T item) => filas.Remove(item);
        public IEnumerator<T> GetEnumerator() => filas.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => filas.GetEnumerator();
    }
}
