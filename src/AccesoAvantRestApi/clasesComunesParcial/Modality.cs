using AccesoAvantRestApi.clasesComunesPol;
namespace AccesoAvantRestApi.clasesComunesParcial
{
    /// <summary>
    /// Product modality. Rating defaults to 0 when absent.
    /// </summary>
    public class Modality
    {
        public string name { get; set; } //Nombre de la modalidad
        public string description { get; set; }//Descripción de la modalidad
        public Category category { get; set; }//Categoría acordada entre usuario<=>asegurador: {ECO, STD, PRE}
        public int rating { get; set; }//Grado de prestación de la modalidad
    }
}
