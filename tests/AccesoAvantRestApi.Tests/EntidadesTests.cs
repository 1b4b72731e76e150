using System.Collections.Generic;
using System.Linq;
using AccesoAvantRestApi;
using AccesoAvantRestApi.clasesComunesPol;
using bdGestionSeltefen;
using Xunit;

namespace AccesoAvantRestApi.Tests
{
    public class EntidadesTests
    {
        [Fact]
        public void ProcesarEntidad_rellena_y_guarda_una_entidad_nueva()
        {
            gestionseltefenEntities bd = gestionseltefenEntities.NuevoContexto();
            Holder persona = new Holder
            {
                identificationDocument = new IdentificationDocument { id = "11111111H" },
                name = "Ana", surname = "García", surname2 = "López",
                gender = new Gender { name = "Mujer" },
                phones = new List<Phone> { new Phone { number = " 600111222 ", primary = true }, new Phone { number = "910000000" } },
                emails = new List<Emails> { new Emails { address = "ana@correo.example" } },
                birthDate = "1980-05-02"
            };
            entidades entidad = new entidades();

            Utilidades.ProcesarEntidad(bd, ref entidad, persona);

            entidades guardada = gestionseltefenEntities.NuevoContexto().entidades.Single(x => x.CIF == "11111111H");
            Assert.Same(entidad, guardada);
            Assert.NotEqual(0, guardada.idEntidad);
            Assert.Equal("García López, Ana", guardada.RazonSocial);
            Assert.Equal("600111222", guardada.Telefono1);
            Assert.Equal("910000000", guardada.Telefono2);
            Assert.Equal(bd.enumeraciones.Single(x => x.Codigo == "SEXO.MUJER").idEnumeracion, guardada.idSexo);
            Assert.True(guardada.EsClienteSG);
        }
    }
}
