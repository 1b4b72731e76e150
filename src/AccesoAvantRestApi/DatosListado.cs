/*
 * Copies each policy from a full list into a new entry whose estaEnBD is true unless its idPoliza
 * appears in a list of missing ids. Output keeps input order and duplicates.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace AccesoAvantRestApi
{
    public class DatosListado
    {
        public string NumeroPoliza { get; set; }
        public string idPoliza { get; set; }
    }

    public class DatosPolizasExcell
    {
        public string NumeroPoliza { get; set; }
        public string idPoliza { get; set; }
        public bool estaEnBD { get; set; }

        /// <summary>
        /// Both lists must be non-null; an empty listadoTotal returns an empty list.
        /// </summary>
        public static List<DatosPolizasExcell> crearListadoExcel (List<DatosListado> listadoTotal, List<string> listadoFalta)
        {
            List<DatosPolizasExcell> listado = new List<DatosPolizasExcell>();
            foreach (DatosListado item in listadoTotal)
            {
                // Contains compares ids exactly, case included. For example, ids A and B with
                // missing list B yield estaEnBD true then false.
                listado.Add(new DatosPolizasExcell { NumeroPoliza = item.NumeroPoliza, idPoliza = item.idPoliza, estaEnBD = !listadoFalta.Contains(item.idPoliza) });
            }

            return listado;
        }
    }
}
