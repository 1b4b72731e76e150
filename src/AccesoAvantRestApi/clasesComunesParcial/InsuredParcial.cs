using AccesoAvantRestApi.clasesComunesPol;
using System.Collections.Generic;

namespace AccesoAvantRestApi.clasesComunesParcial
{
    /// <summary>
    /// Insured person in partial form, with the same fields as HolderParcial. A field added to one
    /// is not added to the other.
    /// </summary>
    public class InsuredParcial
    {
        public IdentificationDocument identificationDocument { get; set; } //Identificador en el país del proveedor del cliente {type, number, issueDate, issueCountry}
        public Nationality nationality { get; set; } //Nacionalidad del cliente {countryIso}
        public string name { get; set; } //Nombre
        public string surname { get; set; } //Primer apellido
        public string surname2 { get; set; }//Segundo apellido
        /// <summary>
        /// Kept as a string, so the date format is set by the service and is not checked here.
        /// </summary>
        public string birthDate { get; set; } //Fecha de nacimiento
        public Gender gender { get; set; } //Género {"MALE","FEMALE","NOT_APPLICABLE"}
        public MaritalStatus maritalStatus { get; set; } //Estado civil {"BACHELOR","MARRIED","WIDOWED","DIVORCED","NOT_APPLICABLE"}
        public List<Address> addresses { get; set; }
        public List<Emails> emails { get; set; } //Correo electrónico de contacto
        public List<Phone> phones { get; set; } //Teléfono de contacto
        public ContactLanguage contactLanguage { get; set; } //Idioma en que se quiere recibir comunicaciones {"es", "en0"} ponemos como default "spa". Sin embargo el valor se lo proporciona el objeto contexto
        public List<DrivingLicense> drivingLicenses { get; set; }
        /// <summary>
        /// Weight and height are strings, so units and formatting pass through unchanged.
        /// </summary>
        public string weight { get; set; } //Peso
        public string height { get; set; } //Altura
        public EconomicOccupation economicOccupation { get; set; }//Ocupación económica
        /// <summary>
        /// A plain bool defaults to false, so when the field is absent the person reads as a
        /// non-smoker.
        /// </summary>
        public bool smoker { get; set; }//Consumidor de tabaco.true -> habitualmente consume tabaco.false -> no consume tabaco.
    }
}
