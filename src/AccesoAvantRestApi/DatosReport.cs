/*
 * Holds a named report link with its creation and expiration timestamps, with no logic or
 * validation.
 */
using System;

namespace AccesoAvantRestApi
{
    public class DatosReport
    {
        public string name { get; set; }
        public string url {  get; set; }
        public DateTime creationDateTime { get; set; }
        public DateTime expirationDateTime { get; set; }
    }
}
