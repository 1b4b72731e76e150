/*
 * Tests that turn Avant2 people and addresses into entidades and direcciones rows. Where both
 * exist, the AccesoAvantRest and Utilidades versions run side by side to pin down where they agree
 * and where they differ: the AccesoAvantRest version lower-cases an existing email and leaves
 * postcode and town out of the address text. Rows are saved in the shared in-memory store, so each
 * test uses its own NIFs and finds its warnings by quotation id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AccesoAvantRestApi.clasesComunesPol;
using bdGestionSeltefen;
using Xunit;

namespace AccesoAvantRestApi.Tests
{
    using PolizasXML = AccesoAvantRestApi.clasesPolizas.PolizasXML;

    public class EntidadesTests
    {
        /// <summary>
        /// A new context for each test instance, over the same shared store.
        /// </summary>
        private readonly gestionseltefenEntities bd = gestionseltefenEntities.NuevoContexto();

        /// <summary>
        /// A holder with a padded primary phone, a second phone, a mixed-case email, birth and
        /// licence dates, and the given addresses, none by default.
        /// </summary>
        private static Holder Persona(string nif, params Address[] direcciones)
        {
            return new Holder
            {
                identificationDocument = new IdentificationDocument { id = nif },
                identification = nif,
                name = "Ana", surname = "García", surname2 = "López",
                gender = new Gender { name = "Mujer" },
                phones = new List<Phone> { new Phone { number = " 600111222 ", primary = true }, new Phone { number = "910000000" } },
                emails = new List<Emails> { new Emails { address = "Ana@Correo.example" } },
                birthDate = "1980-05-02",
                drivingLicenses = new List<DrivingLicense> { new DrivingLicense { date = "1999-01-03" } },
                addresses = direcciones
            };
        }

        /// <summary>
        /// The defaults give Calle Mayor 5 in Madrid, postcode 28013.
        /// </summary>
        private static Address Direccion(string numero = "5", string cp = "28013")
        {
            return new Address { postalCode = cp, town = new Town { name = "Madrid" }, roadType = new IdNameComun { name = "Calle" }, roadName = "Mayor", roadNumber = numero };
        }

        [Fact]
        public void ProcesarEntidad_rellena_y_guarda_una_entidad_nueva()
        {
            entidades entidad = new entidades();

            // A new entity is filled and saved: the stored row is this same object with a nonzero
            // id, RazonSocial reads "surnames, name", the primary phone is trimmed and the sex
            // comes from Mujer.
            Utilidades.ProcesarEntidad(bd, ref entidad, Persona("11111111H"));

            entidades guardada = gestionseltefenEntities.NuevoContexto().entidades.Single(x => x.CIF == "11111111H");
            Assert.Same(entidad, guardada);
            Assert.NotEqual(0, guardada.idEntidad);
            Assert.Equal(("García López, Ana", "600111222", "910000000", "Ana@Correo.example"), (guardada.RazonSocial, guardada.Telefono1, guardada.Telefono2, guardada.Email));
            Assert.Equal(bd.enumeraciones.Single(x => x.Codigo == "SEXO.MUJER").idEnumeracion, guardada.idSexo);
            Assert.Equal((new DateTime(1980, 5, 2), new DateTime(1999, 1, 3)), (guardada.FechaNacimiento.Value, guardada.FechaExpedicionCarnet.Value));
            Assert.True(guardada.EsClienteSG);
        }

        [Fact]
        public void ProcesarEntidad_conserva_y_normaliza_lo_guardado_en_ambas_versiones()
        {
            // Both versions get an entity that already has id 99000 and data. They keep its
            // values, trimmed and upper-cased where text, instead of the holder's; only the empty
            // Telefono2 takes the holder's second phone, and EstadoCivil goes from null to "".
            foreach (bool acceso in new[] { true, false })
            {
                entidades entidad = new entidades
                {
                    idEntidad = 99000, CIF = " x123 ", Nombre = " luisa ", Apellidos = " pardo ", RazonSocial = "Pardo, Luisa",
                    Telefono1 = " 611 ", Email = " Luisa@Correo.example ", idSexo = 1, FechaNacimiento = new DateTime(1970, 1, 1)
                };
                if (acceso) AccesoAvantRest.ProcesarEntidad(bd, ref entidad, Persona("22222222J"));
                else Utilidades.ProcesarEntidad(bd, ref entidad, Persona("22222222J"));

                Assert.Equal(("X123", "LUISA", "PARDO", "Pardo, Luisa", "611", "910000000"), (entidad.CIF, entidad.Nombre, entidad.Apellidos, entidad.RazonSocial, entidad.Telefono1, entidad.Telefono2));
                // The one difference: the AccesoAvantRest version lower-cases the stored email,
                // while Utilidades keeps its case.
                Assert.Equal(acceso ? "luisa@correo.example" : "Luisa@Correo.example", entidad.Email);
                Assert.Equal((1, new DateTime(1970, 1, 1), ""), (entidad.idSexo.Value, entidad.FechaNacimiento.Value, entidad.EstadoCivil));
                // No row with the normalised CIF is in the store, so an entity that already has an
                // id is not added.
                Assert.DoesNotContain(bd.entidades, x => x.CIF == "X123");
            }
        }

        [Fact]
        public void ProcesarEntidadSinDatos_usa_la_identificacion_y_sexo_sin_informar()
        {
            entidades entidad = new entidades();
            Holder persona = Persona("33333333P");
            // With empty surnames RazonSocial is the bare name; the NIF comes from the
            // identification, no phones are copied, and the sex is SININFORMAR even though the
            // holder says Mujer.
            persona.surname = persona.surname2 = "";

            Utilidades.ProcesarEntidadSinDatos(bd, ref entidad, persona);

            Assert.Equal(("33333333P", "Ana", null), (entidad.CIF, entidad.RazonSocial, entidad.Telefono1));
            Assert.Equal(bd.enumeraciones.Single(x => x.Codigo == "SEXO.SININFORMAR").idEnumeracion, entidad.idSexo);
            Assert.Contains(bd.entidades, x => x.CIF == "33333333P");
        }

        [Fact]
        public void ProcesarDireccionPostal_crea_reutiliza_y_avisa_en_ambas_versiones()
        {
            foreach (bool acceso in new[] { true, false })
            {
                // Each version gets its own NIF, so its rows and warnings stay apart from the
                // other's.
                string nif = acceso ? "44444444A" : "44444444B";
                entidades entidad = new entidades();
                Utilidades.ProcesarEntidad(bd, ref entidad, Persona(nif));
                direcciones Procesar(Holder persona) => acceso
                    ? AccesoAvantRest.ProcesarDireccionPostal(bd, ref entidad, "tomador", persona, null, "Q" + nif, "N" + nif)
                    : Utilidades.ProcesarDireccionPostal(bd, ref entidad, "tomador", persona, null, "Q" + nif, "N" + nif);

                // The same address twice returns the same row and a new number makes a new one;
                // both end up in direcciones, and direcciones1 holds the latest.
                direcciones nueva = Procesar(Persona(nif, Direccion()));
                direcciones otraVez = Procesar(Persona(nif, Direccion()));
                direcciones otra = Procesar(Persona(nif, Direccion("7")));

                // 28079 is a municipality code whose first two digits match the postcode, the kind
                // of code ObTieneMunicipio returns for province 28 and MADRID.
                Assert.Equal(acceso ? "CALLE MAYOR, 5" : "CALLE MAYOR, 5, 28013 MADRID", nueva.Direccion);
                Assert.Equal(("28013", "28079", bd.enumeraciones.Single(x => x.Codigo == "TIPDIR.CORREO").idEnumeracion), (nueva.CodigoPostal, nueva.CodigoMunicipio, nueva.idTipo));
                Assert.Same(nueva, otraVez);
                Assert.NotSame(nueva, otra);
                Assert.Equal(new[] { nueva, otra }, entidad.direcciones);
                Assert.Same(otra, entidad.direcciones1);

                // A missing address, or one with an empty postcode, returns null and logs one
                // warning each, in that order, with the quotation id in the notes; neither adds an
                // address.
                Assert.Null(Procesar(Persona(nif)));
                Assert.Null(Procesar(Persona(nif, Direccion(cp: ""))));
                List<logs> avisos = bd.logs.Where(x => x.Notas != null && x.Notas.Contains("QuotationID: `Q" + nif + "`")).ToList();
                Assert.Equal(new[] { "No ha llegado la dirección postal del tomador.", "No hay información suficiente en la dirección postal del tomador." }, avisos.Select(x => x.Descripcion));
                Assert.Equal(2, entidad.direcciones.Count);
            }
        }

        [Fact]
        public void Componer_direcciones_con_y_sin_poblacion()
        {
            // Number "0" becomes S/N and is written back into the address through ref, so the test
            // resets it before each call. The other parts follow as BLOQUE, ESCALERA, PISO and
            // PUERTA, then the rest, all upper-case.
            Address completa = Direccion("0");
            completa.building = "B"; completa.staircase = "2"; completa.floor = "3"; completa.door = "C"; completa.rest = "Local";
            Address sinCodigo = Direccion("9", "");

            Assert.Equal("CALLE MAYOR, S/N, BLOQUE B, ESCALERA 2, PISO 3, PUERTA C, LOCAL", AccesoAvantRest.ComponerDireccionSinPoblacion(ref completa));
            Assert.Equal("S/N", completa.roadNumber);
            completa.roadNumber = "0";
            Assert.Equal("CALLE MAYOR, S/N, BLOQUE B, ESCALERA 2, PISO 3, PUERTA C, LOCAL", Utilidades.ComponerDireccionSinPoblacion(ref completa));
            completa.roadNumber = "0";
            Assert.Equal("CALLE MAYOR, S/N, BLOQUE B, ESCALERA 2, PISO 3, PUERTA C, LOCAL, 28013 MADRID", AccesoAvantRest.ComponerDireccionConPoblacionDesdeXElementAddress(ref completa));
            completa.roadNumber = "0";
            Assert.Equal("CALLE MAYOR, S/N, BLOQUE B, ESCALERA 2, PISO 3, PUERTA C, LOCAL, 28013 MADRID", Utilidades.ComponerDireccionConPoblacionDesdeXElementAddress(ref completa));
            // With the postcode empty, only the town is appended.
            Assert.Equal("CALLE MAYOR, 9, MADRID", AccesoAvantRest.ComponerDireccionConPoblacionDesdeXElementAddress(ref sinCodigo));
            Assert.Equal("CALLE MAYOR, 9, MADRID", Utilidades.ComponerDireccionConPoblacionDesdeXElementAddress(ref sinCodigo));
        }

        [Fact]
        public void rellenarDomicilioXML_pasa_el_domicilio_EIAC_a_una_direccion()
        {
            // ClaseVia becomes the road type, NombreVia the road name, OtrosDatosVia the number,
            // and Provincia the town's province name; the result is a holder with exactly one
            // address.
            PolizasXML.Domicilio domicilio = new PolizasXML.Domicilio { ClaseVia = "Calle", NombreVia = "Mayor", OtrosDatosVia = "5", CodigoPostal = "08001", Poblacion = "Barcelona", Provincia = "08" };

            Address direccion = Utilidades.rellenarDomicilioXML(domicilio).addresses.Single();

            Assert.Equal(("08001", "Barcelona", "08", "Mayor", "Calle", "5"), (direccion.postalCode, direccion.town.name, direccion.town.province.name, direccion.roadName, direccion.roadType.name, direccion.roadNumber));
        }
    }
}
