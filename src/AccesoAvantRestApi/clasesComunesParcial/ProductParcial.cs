using AccesoAvantRestApi.clasesComunesPol;
using System;
namespace AccesoAvantRestApi.clasesComunesParcial
{
    /// <summary>
    /// Partial product. The id is an int here, while quote ids are strings.
    /// </summary>
    public class ProductParcial
    {
        public int id { get; set; } //Identificador del producto
        public string name { get; set; } //Nombre del producto
        /// <summary>
        /// A plain bool, so when the field is absent the product reads as mandatory (false).
        /// </summary>
        public Boolean addon { get; set; } //Producto facultativo como este o es obligatorio: true = facultativo
        public IdNameComun vendor { get; set; } // Proveedor que provee este producto
        public Modality modality { get; set; } //Modalidad del producto
        public string imageUrl { get; set; } //URL con la imagen del producto
        public Config config { get; set; } //Configuración del producto
    }
}
