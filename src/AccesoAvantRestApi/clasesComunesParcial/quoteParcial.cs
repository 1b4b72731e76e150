namespace AccesoAvantRestApi.clasesComunesParcial
{
    /// <summary>
    /// Reference to a quote that holds only its id.
    /// </summary>
    public class quoteParcial
    {
        public string id { get; set; } //Identificador interno de la presupuesto principal
    }
}
