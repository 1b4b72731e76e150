/*
 * Defines the object tree that XmlSerializer maps to and from a policy-exchange XML document whose
 * root element is ProcesosEIAC. The document starts with a header: creation date, sender and
 * receiver codes, one process detail and a version number. A wrapped list of policies follows.
 * Each policy nests identifiers, status dates, risks carrying home and/or vehicle data, premiums,
 * payment management, the policyholder and free key/value entries. Every type is a plain property
 * bag with an implicit parameterless constructor, so the serializer builds the tree by creating
 * each object and setting the properties whose names match the elements it reads.
 */
namespace AccesoAvantRestApi.clasesPolizas {
    /// <summary>
    /// Declares no members of its own and only groups the nested types. Every nested type is marked
    /// as an anonymous XML type, so the name of this outer class never appears in the XML. Element
    /// names come from the property names, or from the attributes placed on them.
    /// </summary>
    public class PolizasXML {

        /// <summary>
        /// Root of the document. XmlRoot names the element ProcesosEIAC in the shared namespace,
        /// and IsNullable=false stops the serializer from writing an xsi:nil root. An XmlSerializer
        /// built for this type reaches every other class here through the property types, so none
        /// of them has to be registered separately.
        /// </summary>
        [System.SerializableAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.tirea.es/EIAC/ProcesosEIAC")]
        [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.tirea.es/EIAC/ProcesosEIAC", IsNullable = false)]
        public class ProcesosEIAC {
            
            private ProcesosEIACCabecera cabeceraField;
            
            private Poliza[] objetosField;
            
            /// <summary>
            /// A null header leaves the Cabecera element out on write. A document without Cabecera
            /// reads back with this property null, so code that walks the header must check for
            /// null before going down to Emisor, Receptor or DatosProcesos.
            /// </summary>
            public ProcesosEIACCabecera Cabecera {
                get {
                    return this.cabeceraField;
                }
                set {
                    this.cabeceraField = value;
                }
            }
            
            /// <summary>
            /// XmlArrayItem turns this into a wrapper element, Objetos, with one Poliza child per
            /// entry. Because IsNullable=false, a null entry is skipped rather than written as
            /// xsi:nil: an array of three with one null writes two Poliza elements and reads back
            /// with length 2. A null array omits the wrapper. An empty wrapper reads back as a
            /// zero-length array, not null.
            /// </summary>
            [System.Xml.Serialization.XmlArrayItemAttribute("Poliza", IsNullable=false)]
            public Poliza[] Objetos {
                get {
                    return this.objetosField;
                }
                set {
                    this.objetosField = value;
                }
            }
        }
        
        /// <summary>
        /// SerializableAttribute concerns runtime serialization and is not what XmlSerializer
        /// relies on. XmlSerializer needs public types, public read-write properties and a
        /// parameterless constructor, which each class here gets implicitly. Adding a constructor
        /// with parameters to any of them removes that default constructor, and the type can no
        /// longer be read until a parameterless one is added back.
        /// </summary>
        [System.SerializableAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.tirea.es/EIAC/ProcesosEIAC")]
        public class ProcesosEIACCabecera {
            
            private System.DateTime fechaCreacionField;
            
            private Emisor emisorField;
            
            private Receptor receptorField;
            
            private DatosProcesos datosProcesosField;
            
            private double versionField;
            
            /// <summary>
            /// DataType=date writes only the calendar date, in year-month-day form, and drops any
            /// time of day set here. A value read back always has a zero time. If the element is
            /// missing on read, the property keeps DateTime.MinValue. An unset value is written as
            /// that minimum date rather than left out, because value types are always emitted.
            /// </summary>
            [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
            public System.DateTime FechaCreacion {
                get {
                    return this.fechaCreacionField;
                }
                set {
                    this.fechaCreacionField = value;
                }
            }
            
            public Emisor Emisor {
                get {
                    return this.emisorField;
                }
                set {
                    this.emisorField = value;
                }
            }
            
            public Receptor Receptor {
                get {
                    return this.receptorField;
                }
                set {
                    this.receptorField = value;
                }
            }
            
            public DatosProcesos DatosProcesos {
                get {
                    return this.datosProcesosField;
                }
                set {
                    this.datosProcesosField = value;
                }
            }
            
            /// <summary>
            /// A double, read through XmlConvert with invariant rules, so a dot is the only decimal
            /// separator whatever the machine locale. Text such as 1,1 makes Deserialize throw and
            /// rejects the whole document. Vehiculo.Version is a string and takes any text; this
            /// Version must be numeric.
            /// </summary>
            public double Version {
                get {
                    return this.versionField;
                }
                set {
                    this.versionField = value;
                }
            }
        }
        
        /// <summary>
        /// Sender code of the header, kept as free text; nothing here checks its form. Receptor has
        /// the same single member but is a separate class, so a change to one shape does not carry
        /// over to the other.
        /// </summary>
        [System.SerializableAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.tirea.es/EIAC/ProcesosEIAC")]
        public class Emisor {
            
            private string codigoInternoField;
            
            public string CodigoInterno {
                get {
                    return this.codigoInternoField;
                }
                set {
                    this.codigoInternoField = value;
                }
            }
        }
        
        [System.SerializableAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.tirea.es/EIAC/ProcesosEIAC")]
        public class Receptor {
            
            private string codigoInternoField;
            
            public string CodigoInterno {
                get {
                    return this.codigoInternoField;
                }
                set {
                    this.codigoInternoField = value;
                }
            }
        }
        
        /// <summary>
        /// Only a wrapper. DatosProcesos holds one DetalleProcesos, which holds one DetalleProceso,
        /// so a single record sits three elements deep. Neither level is an array, so the model
        /// describes exactly one process detail per document.
        /// </summary>
        [System.SerializableAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.tirea.es/EIAC/ProcesosEIAC")]
        public class DatosProcesos {
            
            private DetalleProcesos detalleProcesosField;
            
            public DetalleProcesos DetalleProcesos {
                get {
                    return this.detalleProcesosField;
                }
                set {
                    this.detalleProcesosField = value;
                }
            }
        }
        
        [System.SerializableAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.tirea.es/EIAC/ProcesosEIAC")]
        public class DetalleProcesos {
            
            private DetalleProceso detalleProcesoField;
            
            public DetalleProceso DetalleProceso {
                get {
                    return this.detalleProcesoField;
                }
                set {
                    this.detalleProcesoField = value;
                }
            }
        }
        
        /// <summary>
        /// Describes the requested process: free-text class, transaction and period codes plus an
        /// optional date window. ClasePoliza here is independent of Poliza.ClasePoliza, and nothing
        /// in these classes copies one value to the other.
        /// </summary>
        [System.SerializableAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.tirea.es/EIAC/ProcesosEIAC")]
        public class DetalleProceso {
            
            private string clasePolizaField;
            
            private string transaccionField;
            
            private string periodoField;
            
            private System.Nullable<System.DateTime> fechaDesdeField;
            
            private System.Nullable<System.DateTime> fechaHastaField;
            
            public string ClasePoliza {
                get {
                    return this.clasePolizaField;
                }
                set {
                    this.clasePolizaField = value;
                }
            }
            
            public string Transaccion {
                get {
                    return this.transaccionField;
                }
                set {
                    this.transaccionField = value;
                }
            }
            
            public string Periodo {
                get {
                    return this.periodoField;
                }
                set {
                    this.periodoField = value;
                }
            }
            
            /// <summary>
            /// Nullable, unlike the policy dates in Fechas, so a missing bound can be told apart
            /// from DateTime.MinValue. When a value is present, the same date-only format applies
            /// and any time of day is dropped. Nothing here checks that FechaDesde comes before
            /// FechaHasta, and either bound may be set without the other.
            /// </summary>
            [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
            public System.Nullable<System.DateTime> FechaDesde {
                get {
                    return this.fechaDesdeField;
                }
                set {
                    this.fechaDesdeField = value;
                }
            }
            
            [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
            public System.Nullable<System.DateTime> FechaHasta {
                get {
                    return this.fechaHastaField;
                }
                set {
                    this.fechaHastaField = value;
                }
            }
        }
        
        /// <summary>
        /// One entry of the Objetos list. Its members use three element shapes. DatosRiesgos
        /// repeats directly under Poliza with no wrapper. OtrosDatos sits in a wrapper whose
        /// children are named Dato. Every other member is a single element, written only when
        /// non-null if it is a reference type.
        /// </summary>
        [System.SerializableAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.tirea.es/EIAC/ProcesosEIAC")]
        public class Poliza {
            
            private DatosPoliza datosPolizaField;
            
            private string situacionPolizaField;
            
            private string clasePolizaField;
            
            private Fechas fechasField;
            
            private string duracionPolizaField;
            
            private DatosRiesgos[] datosRiesgosField;
            
            private DatosImportes datosImportesField;
            
            private string fraccionPagoField;
            
            private GestionCobro gestionCobroField;
            
            private Tomador tomadorField;
            
            private OtrosDatos[] otrosDatosField;
            
            public DatosPoliza DatosPoliza {
                get {
                    return this.datosPolizaField;
                }
                set {
                    this.datosPolizaField = value;
                }
            }
            
            /// <summary>
            /// Status, duration and payment-split codes are plain strings, like FraccionPago and
            /// DuracionPoliza below. Any text is accepted on read and written back unchanged, and
            /// no list of allowed codes is enforced here. An empty element reads as an empty
            /// string; an absent one reads as null.
            /// </summary>
            public string SituacionPoliza {
                get {
                    return this.situacionPolizaField;
                }
                set {
                    this.situacionPolizaField = value;
                }
            }
            
            public string ClasePoliza {
                get {
                    return this.clasePolizaField;
                }
                set {
                    this.clasePolizaField = value;
                }
            }
            
            public Fechas Fechas {
                get {
                    return this.fechasField;
                }
                set {
                    this.fechasField = value;
                }
            }
            
            public string DuracionPoliza {
                get {
                    return this.duracionPolizaField;
                }
                set {
                    this.duracionPolizaField = value;
                }
            }
            
            /// <summary>
            /// XmlElement on an array removes the wrapper. Each entry becomes its own DatosRiesgos
            /// element directly under Poliza, and on read every such sibling is collected into the
            /// array in document order. With two risks the XML holds two DatosRiesgos siblings.
            /// With none, nothing is written, and reading leaves the property null rather than an
            /// empty array.
            /// </summary>
            [System.Xml.Serialization.XmlElementAttribute("DatosRiesgos")]
            public DatosRiesgos[] DatosRiesgos {
                get {
                    return this.datosRiesgosField;
                }
                set {
                    this.datosRiesgosField = value;
                }
            }
            
            public DatosImportes DatosImportes {
                get {
                    return this.datosImportesField;
                }
                set {
                    this.datosImportesField = value;
                }
            }
            
            public string FraccionPago {
                get {
                    return this.fraccionPagoField;
                }
                set {
                    this.fraccionPagoField = value;
                }
            }
            
            public GestionCobro GestionCobro {
                get {
                    return this.gestionCobroField;
                }
                set {
                    this.gestionCobroField = value;
                }
            }
            
            public Tomador Tomador {
                get {
                    return this.tomadorField;
                }
                set {
                    this.tomadorField = value;
                }
            }
            
            /// <summary>
            /// Wrapped list: an OtrosDatos element whose children are named Dato, each mapped to
            /// the OtrosDatos class below. The item name and the class name differ. Renaming the
            /// anonymous class does not change the XML, but changing the item name here does, and
            /// documents using the old name would then read as an empty list.
            /// </summary>
            [System.Xml.Serialization.XmlArrayItemAttribute("Dato", IsNullable=false)]
            public OtrosDatos[] OtrosDatos {
                get {
                    return this.otrosDatosField;
                }
                set {
                    this.otrosDatosField = value;
                }
            }
        }
        
        /// <summary>
        /// Policy identifiers and classification. Mediator, entity and branch each get their own
        /// nested class even where it holds a single value, which keeps the extra element level the
        /// XML expects. A null nested object drops its whole subtree on write.
        /// </summary>
        [System.SerializableAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.tirea.es/EIAC/ProcesosEIAC")]
        public class DatosPoliza {
            
            private string idPolizaField;
            
            private string idAplicacionField;
            
            private DatosPolizaDatosMediador datosMediadorField;
            
            private DatosPolizaCodigoEntidad codigoEntidadField;
            
            private DatosPolizaDatosRamo datosRamoField;
            
            /// <summary>
            /// A missing IdPoliza element reads as null, while an empty one reads as an empty
            /// string. A null value is left out on write and an empty one is written as an empty
            /// element, so the two cases survive a round trip.
            /// </summary>
            public string IdPoliza {
                get {
                    return this.idPolizaField;
                }
                set {
                    this.idPolizaField = value;
                }
            }
            
            public string IdAplicacion {
                get {
                    return this.idAplicacionField;
                }
                set {
                    this.idAplicacionField = value;
                }
            }
            
            public DatosPolizaDatosMediador DatosMediador {
                get {
                    return this.datosMediadorField;
                }
                set {
                    this.datosMediadorField = value;
                }
            }
            
            public DatosPolizaCodigoEntidad CodigoEntidad {
                get {
                    return this.codigoEntidadField;
                }
                set {
                    this.codigoEntidadField = value;
                }
            }
            
            public DatosPolizaDatosRamo DatosRamo {
                get {
                    return this.datosRamoField;
                }
                set {
                    this.datosRamoField = value;
                }
            }
        }
        
        [System.SerializableAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.tirea.es/EIAC/ProcesosEIAC")]
        public class DatosPolizaDatosMediador {
            
            private DatosPolizaDatosMediadorIdMediador idMediadorField;
            
            public DatosPolizaDatosMediadorIdMediador IdMediador {
                get {
                    return this.idMediadorField;
                }
                set {
                    this.idMediadorField = value;
                }
            }
        }
        
        /// <summary>
        /// Wrapper that holds the mediator code, one element below DatosMediador.
        /// </summary>
        [System.SerializableAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.tirea.es/EIAC/ProcesosEIAC")]
        public class DatosPolizaDatosMediadorIdMediador {
            
            /// <summary>
            /// Typed as object, unlike the string CodigoInterno of the entity, sender and receiver.
            /// On write, XmlSerializer adds an xsi:type attribute naming the value's runtime type.
            /// On read, the value need not be a string, so callers must check its runtime type
            /// before use. String and the other primitive types are known to the serializer; other
            /// runtime types must be declared to it, or writing throws.
            /// </summary>
            private object codigoInternoField;
            
            public object CodigoInterno {
                get {
                    return this.codigoInternoField;
                }
                set {
                    this.codigoInternoField = value;
                }
            }
        }
        
        [System.SerializableAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.tirea.es/EIAC/ProcesosEIAC")]
        public class DatosPolizaCodigoEntidad {
            
            private string codigoInternoField;
            
            public string CodigoInterno {
                get {
                    return this.codigoInternoField;
                }
                set {
                    this.codigoInternoField = value;
                }
            }
        }
        
        [System.SerializableAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.tirea.es/EIAC/ProcesosEIAC")]
        public class DatosPolizaDatosRamo {
            
            /// <summary>
            /// A ushort holds 0 to 65535. A value such as 70000, a negative number or non-numeric
            /// text makes Deserialize throw InvalidOperationException, which rejects the whole
            /// document, not just this field. An absent element leaves 0, which looks the same as a
            /// real zero.
            /// </summary>
            private ushort ramoDGSField;
            
            private string ramoEntidadField;
            
            /// <summary>
            /// Object-typed, like the mediator code, so the same runtime-type checks apply on read
            /// and the same xsi:type attribute appears on write. DescripcionModalidad beside it is
            /// a plain string.
            /// </summary>
            private object modalidadRamoField;
            
            private string descripcionModalidadField;
            
            public ushort RamoDGS {
                get {
                    return this.ramoDGSField;
                }
                set {
                    this.ramoDGSField = value;
                }
            }
            
            public string RamoEntidad {
                get {
                    return this.ramoEntidadField;
                }
                set {
                    this.ramoEntidadField = value;
                }
            }
            
            public object ModalidadRamo {
                get {
                    return this.modalidadRamoField;
                }
                set {
                    this.modalidadRamoField = value;
                }
            }
            
            public string DescripcionModalidad {
                get {
                    return this.descripcionModalidadField;
                }
                set {
                    this.descripcionModalidadField = value;
                }
            }
        }
        
        /// <summary>
        /// Seven policy dates, all date-only and all non-nullable. A date missing from the input
        /// reads as DateTime.MinValue. Every one is written on output even if never set, so a
        /// policy built in code with only some dates filled still emits seven elements. Nothing
        /// here checks their relative order, for instance that FechaVencimiento falls after
        /// FechaEfectoActual.
        /// </summary>
        [System.SerializableAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.tirea.es/EIAC/ProcesosEIAC")]
        public class Fechas {
            
            private System.DateTime fechaSituacionField;
            
            private System.DateTime fechaEfectoInicialField;
            
            private System.DateTime fechaEfectoActualField;
            
            private System.DateTime fechaVencimientoField;
            
            private System.DateTime fechaFinSeguroField;
            
            private System.DateTime fechaSolicitudField;
            
            private System.DateTime fechaEmisionField;
            
            [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
            public System.DateTime FechaSituacion {
                get {
                    return this.fechaSituacionField;
                }
                set {
                    this.fechaSituacionField = value;
                }
            }
            
            [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
            public System.DateTime FechaEfectoInicial {
                get {
                    return this.fechaEfectoInicialField;
                }
                set {
                    this.fechaEfectoInicialField = value;
                }
            }
            
            [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
            public System.DateTime FechaEfectoActual {
                get {
                    return this.fechaEfectoActualField;
                }
                set {
                    this.fechaEfectoActualField = value;
                }
            }
            
            [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
            public System.DateTime FechaVencimiento {
                get {
                    return this.fechaVencimientoField;
                }
                set {
                    this.fechaVencimientoField = value;
                }
            }
            
            [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
            public System.DateTime FechaFinSeguro {
                get {
                    return this.fechaFinSeguroField;
                }
                set {
                    this.fechaFinSeguroField = value;
                }
            }
            
            [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
            public System.DateTime FechaSolicitud {
                get {
                    return this.fechaSolicitudField;
                }
                set {
                    this.fechaSolicitudField = value;
                }
            }
            
            [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
            public System.DateTime FechaEmision {
                get {
                    return this.fechaEmisionField;
                }
                set {
                    this.fechaEmisionField = value;
                }
            }
        }
        
        /// <summary>
        /// Wrapper around a single Riesgo element. Each repeated DatosRiesgos element under Poliza
        /// carries exactly one risk, so a policy's risks are counted by the length of
        /// Poliza.DatosRiesgos.
        /// </summary>
        [System.SerializableAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.tirea.es/EIAC/ProcesosEIAC")]
        public class DatosRiesgos {
            
            private DatosRiesgosRiesgo riesgoField;
            
            public DatosRiesgosRiesgo Riesgo {
                get {
                    return this.riesgoField;
                }
                set {
                    this.riesgoField = value;
                }
            }
        }
        
        /// <summary>
        /// One risk with its own order number, description, date range, home and vehicle details
        /// and cover. RiesgoHogar and RiesgoAutos can both be set. Each is written when non-null,
        /// and nothing here requires one of them or forbids both.
        /// </summary>
        [System.SerializableAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.tirea.es/EIAC/ProcesosEIAC")]
        public class DatosRiesgosRiesgo {
            
            private byte numeroOrdenField;
            
            private string descripcionRiesgoField;
            
            private System.DateTime fechaInicioField;
            
            private RiesgoHogar riesgoHogarField;
            
            private RiesgoAutos riesgoAutosField;
            
            private System.DateTime fechaFinField;
            
            private DatosCoberturas datosCoberturasField;
            
            /// <summary>
            /// A byte limits the order number to 0–255. Reading 256 or a negative value fails the
            /// whole deserialization. Nothing here checks that order numbers within a policy are
            /// unique or consecutive. Conductor.NumeroOrden uses the same type and range.
            /// </summary>
            public byte NumeroOrden {
                get {
                    return this.numeroOrdenField;
                }
                set {
                    this.numeroOrdenField = value;
                }
            }
            
            public string DescripcionRiesgo {
                get {
                    return this.descripcionRiesgoField;
                }
                set {
                    this.descripcionRiesgoField = value;
                }
            }
            
            /// <summary>
            /// FechaInicio and FechaFin are date-only and non-nullable, so an open-ended risk can
            /// only be shown with DateTime.MinValue, which is also what gets written. Nothing here
            /// checks that FechaFin is not before FechaInicio.
            /// </summary>
            [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
            public System.DateTime FechaInicio {
                get {
                    return this.fechaInicioField;
                }
                set {
                    this.fechaInicioField = value;
                }
            }
            
            public RiesgoHogar RiesgoHogar {
                get {
                    return this.riesgoHogarField;
                }
                set {
                    this.riesgoHogarField = value;
                }
            }
            
            public RiesgoAutos RiesgoAutos {
                get {
                    return this.riesgoAutosField;
                }
                set {
                    this.riesgoAutosField = value;
                }
            }
            
            [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
            public System.DateTime FechaFin {
                get {
                    return this.fechaFinField;
                }
                set {
                    this.fechaFinField = value;
                }
            }
            
            public DatosCoberturas DatosCoberturas {
                get {
                    return this.datosCoberturasField;
                }
                set {
                    this.datosCoberturasField = value;
                }
            }
        }
        
        /// <summary>
        /// Home-risk data: the property location in SituacionRiesgo plus building facts as numbers
        /// and free-text codes.
        /// </summary>
        [System.SerializableAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.tirea.es/EIAC/ProcesosEIAC")]
        public class RiesgoHogar {
            
            private SituacionRiesgo situacionRiesgoField;
            
            private int antiguedadField;
            
            private int superficieConstruidaField;
            
            private string zonaField;
            
            private string claseInmuebleField;
            
            private string usoInmuebleField;
            
            public SituacionRiesgo SituacionRiesgo {
                get {
                    return this.situacionRiesgoField;
                }
                set {
                    this.situacionRiesgoField = value;
                }
            }
            
            /// <summary>
            /// An int, so decimal text such as 85.5 fails to read and rejects the document. A
            /// missing element reads as 0, which cannot be told apart from a real zero.
            /// SuperficieConstruida below has the same behaviour.
            /// </summary>
            public int Antiguedad {
                get {
                    return this.antiguedadField;
                }
                set {
                    this.antiguedadField = value;
                }
            }
            
            public int SuperficieConstruida {
                get {
                    return this.superficieConstruidaField;
                }
                set {
                    this.superficieConstruidaField = value;
                }
            }
            
            public string Zona {
                get {
                    return this.zonaField;
                }
                set {
                    this.zonaField = value;
                }
            }
            
            public string ClaseInmueble {
                get {
                    return this.claseInmuebleField;
                }
                set {
                    this.claseInmuebleField = value;
                }
            }
            
            public string UsoInmueble {
                get {
                    return this.usoInmuebleField;
                }
                set {
                    this.usoInmuebleField = value;
                }
            }
        }
        
        /// <summary>
        /// Address of the insured property. Four other classes declare the same six string members:
        /// the owner address, the driver address and both policyholder addresses. They are separate
        /// types, so a change to one address shape must be repeated by hand in the others, and an
        /// instance of one cannot be assigned where another is expected.
        /// </summary>
        [System.SerializableAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.tirea.es/EIAC/ProcesosEIAC")]
        public class SituacionRiesgo {
            
            private string nombreViaField;
            
            /// <summary>
            /// A string, as in the other address classes, so leading zeros survive a round trip:
            /// "08001" is written back as "08001".
            /// </summary>
            private string codigoPostalField;
            
            private string poblacionField;
            
            /// <summary>
            /// A string in every address class, so "08" keeps its leading zero.
            /// </summary>
            private string provinciaField;
            
            private string claseViaField;
            
            private string otrosDatosViaField;
            
            public string NombreVia {
                get {
                    return this.nombreViaField;
                }
                set {
                    this.nombreViaField = value;
                }
            }
            
            public string CodigoPostal {
                get {
                    return this.codigoPostalField;
                }
                set {
                    this.codigoPostalField = value;
                }
            }
            
            public string Poblacion {
                get {
                    return this.poblacionField;
                }
                set {
                    this.poblacionField = value;
                }
            }
            
            public string Provincia {
                get {
                    return this.provinciaField;
                }
                set {
                    this.provinciaField = value;
                }
            }
            
            public string ClaseVia {
                get {
                    return this.claseViaField;
                }
                set {
                    this.claseViaField = value;
                }
            }
            
            public string OtrosDatosVia {
                get {
                    return this.otrosDatosViaField;
                }
                set {
                    this.otrosDatosViaField = value;
                }
            }
        }
        
        /// <summary>
        /// Vehicle risk: the vehicle, its owner and a wrapped list of drivers. Each part is written
        /// only when non-null.
        /// </summary>
        [System.SerializableAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.tirea.es/EIAC/ProcesosEIAC")]
        public class RiesgoAutos {
            
            private Vehiculo vehiculoField;
            
            private Propietario propietarioField;
            
            private Conductor[] conductoresField;
            
            public Vehiculo Vehiculo {
                get {
                    return this.vehiculoField;
                }
                set {
                    this.vehiculoField = value;
                }
            }
            
            public Propietario Propietario {
                get {
                    return this.propietarioField;
                }
                set {
                    this.propietarioField = value;
                }
            }
            
            /// <summary>
            /// Wrapped list: a Conductores element with one Conductor child per entry. Null entries
            /// are skipped on write because IsNullable=false. An empty wrapper reads as a
            /// zero-length array, an absent one as null, so callers must handle both before
            /// counting drivers.
            /// </summary>
            [System.Xml.Serialization.XmlArrayItemAttribute("Conductor", IsNullable=false)]
            public Conductor[] Conductores {
                get {
                    return this.conductoresField;
                }
                set {
                    this.conductoresField = value;
                }
            }
        }
        
        /// <summary>
        /// Vehicle data that mixes free-text codes with typed numbers. Each numeric, boolean and
        /// date member is a value type. Each is always written, and each defaults to zero, false or
        /// DateTime.MinValue when absent on read.
        /// </summary>
        [System.SerializableAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.tirea.es/EIAC/ProcesosEIAC")]
        public class Vehiculo {
            
            private string matriculaField;
            
            private string claseVehiculoField;
            
            private string marcaField;
            
            private string modeloField;
            
            private string versionField;
            
            private float baseSIETeField;
            
            private string usoVehiculoField;
            
            private System.DateTime fechaMatriculacionField;
            
            private string combustibleField;
            
            private string categoriaVehiculoField;
            
            private ushort cilindradaField;
            
            private int potenciaField;
            
            private bool remolqueField;
            
            public string Matricula {
                get {
                    return this.matriculaField;
                }
                set {
                    this.matriculaField = value;
                }
            }
            
            public string ClaseVehiculo {
                get {
                    return this.claseVehiculoField;
                }
                set {
                    this.claseVehiculoField = value;
                }
            }
            
            public string Marca {
                get {
                    return this.marcaField;
                }
                set {
                    this.marcaField = value;
                }
            }
            
            public string Modelo {
                get {
                    return this.modeloField;
                }
                set {
                    this.modeloField = value;
                }
            }
            
            /// <summary>
            /// A string, unlike the header's double Version. Any text is accepted here, and the two
            /// are unrelated.
            /// </summary>
            public string Version {
                get {
                    return this.versionField;
                }
                set {
                    this.versionField = value;
                }
            }
            
            /// <summary>
            /// A float keeps about seven significant digits, so 123456.789 read from the XML is
            /// held as 123456.7890625, not exactly. Reading follows invariant rules, so a comma
            /// separator fails the whole document.
            /// </summary>
            public float BaseSIETe {
                get {
                    return this.baseSIETeField;
                }
                set {
                    this.baseSIETeField = value;
                }
            }
            
            public string UsoVehiculo {
                get {
                    return this.usoVehiculoField;
                }
                set {
                    this.usoVehiculoField = value;
                }
            }
            
            [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
            public System.DateTime FechaMatriculacion {
                get {
                    return this.fechaMatriculacionField;
                }
                set {
                    this.fechaMatriculacionField = value;
                }
            }
            
            public string Combustible {
                get {
                    return this.combustibleField;
                }
                set {
                    this.combustibleField = value;
                }
            }
            
            public string CategoriaVehiculo {
                get {
                    return this.categoriaVehiculoField;
                }
                set {
                    this.categoriaVehiculoField = value;
                }
            }
            
            /// <summary>
            /// A ushort holds 0 to 65535; a larger or negative value fails the read. Potencia below
            /// is an int and accepts a wider range, but neither accepts decimal text.
            /// </summary>
            public ushort Cilindrada {
                get {
                    return this.cilindradaField;
                }
                set {
                    this.cilindradaField = value;
                }
            }
            
            public int Potencia {
                get {
                    return this.potenciaField;
                }
                set {
                    this.potenciaField = value;
                }
            }
            
            /// <summary>
            /// xs:boolean reading accepts true, false, 1 and 0, and other spellings such as a
            /// capitalised True fail. Writing always produces lowercase true or false, so a source
            /// that sends 1 gets true back.
            /// </summary>
            public bool Remolque {
                get {
                    return this.remolqueField;
                }
                set {
                    this.remolqueField = value;
                }
            }
        }
        
        /// <summary>
        /// Unlike Tomador, the owner has only a PersonaFisica member. Any other child element under
        /// Propietario has no matching member, and XmlSerializer skips unknown elements by default
        /// rather than failing, so such data is lost on a round trip.
        /// </summary>
        [System.SerializableAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.tirea.es/EIAC/ProcesosEIAC")]
        public class Propietario {
            
            private PropietarioPersonaFisica personaFisicaField;
            
            public PropietarioPersonaFisica PersonaFisica {
                get {
                    return this.personaFisicaField;
                }
                set {
                    this.personaFisicaField = value;
                }
            }
        }
        
        /// <summary>
        /// Owner person data. DatosConductor declares the same nine members with its own address
        /// type, and TomadorPersonaFisica declares the same members except EstadoCivil. The three
        /// classes cannot be assigned to one another.
        /// </summary>
        [System.SerializableAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.tirea.es/EIAC/ProcesosEIAC")]
        public class PropietarioPersonaFisica {
            
            private string tipoIdentificacionField;
            
            private string idPersonaField;
            
            private string nombreField;
            
            private string apellido1Field;
            
            private string apellido2Field;
            
            private string sexoField;
            
            private PropietarioPersonaFisicaDomicilio domicilioField;
            
            private System.DateTime fechaNacimientoField;
            
            private string estadoCivilField;
            
            public string TipoIdentificacion {
                get {
                    return this.tipoIdentificacionField;
                }
                set {
                    this.tipoIdentificacionField = value;
                }
            }
            
            public string IdPersona {
                get {
                    return this.idPersonaField;
                }
                set {
                    this.idPersonaField = value;
                }
            }
            
            public string Nombre {
                get {
                    return this.nombreField;
                }
                set {
                    this.nombreField = value;
                }
            }
            
            public string Apellido1 {
                get {
                    return this.apellido1Field;
                }
                set {
                    this.apellido1Field = value;
                }
            }
            
            public string Apellido2 {
                get {
                    return this.apellido2Field;
                }
                set {
                    this.apellido2Field = value;
                }
            }
            
            public string Sexo {
                get {
                    return this.sexoField;
                }
                set {
                    this.sexoField = value;
                }
            }
            
            public PropietarioPersonaFisicaDomicilio Domicilio {
                get {
                    return this.domicilioField;
                }
                set {
                    this.domicilioField = value;
                }
            }
            
            /// <summary>
            /// Non-nullable and date-only. An unknown birth date can only be held as
            /// DateTime.MinValue, and that value is also written out, so a reader cannot tell a
            /// missing date from that minimum date.
            /// </summary>
            [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
            public System.DateTime FechaNacimiento {
                get {
                    return this.fechaNacimientoField;
                }
                set {
                    this.fechaNacimientoField = value;
                }
            }
            
            public string EstadoCivil {
                get {
                    return this.estadoCivilField;
                }
                set {
                    this.estadoCivilField = value;
                }
            }
        }
        
        [System.SerializableAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.tirea.es/EIAC/ProcesosEIAC")]
        public class PropietarioPersonaFisicaDomicilio {
            
            private string nombreViaField;
            
            /// <summary>
            /// A string, so leading zeros are kept ("08001" stays "08001").
            /// </summary>
            private string codigoPostalField;
            
            private string poblacionField;
            
            /// <summary>
            /// A string, so leading zeros are kept ("08" stays "08").
            /// </summary>
            private string provinciaField;
            
            private string claseViaField;
            
            private string otrosDatosViaField;
            
            public string NombreVia {
                get {
                    return this.nombreViaField;
                }
                set {
                    this.nombreViaField = value;
                }
            }
            
            public string CodigoPostal {
                get {
                    return this.codigoPostalField;
                }
                set {
                    this.codigoPostalField = value;
                }
            }
            
            public string Poblacion {
                get {
                    return this.poblacionField;
                }
                set {
                    this.poblacionField = value;
                }
            }
            
            public string Provincia {
                get {
                    return this.provinciaField;
                }
                set {
                    this.provinciaField = value;
                }
            }
            
            public string ClaseVia {
                get {
                    return this.claseViaField;
                }
                set {
                    this.claseViaField = value;
                }
            }
            
            public string OtrosDatosVia {
                get {
                    return this.otrosDatosViaField;
                }
                set {
                    this.otrosDatosViaField = value;
                }
            }
        }
        
        /// <summary>
        /// One driver: order number, person data in DatosConductor, a driver-class code, and
        /// licence date and type. FechaPermiso follows the same date-only, non-nullable rules as
        /// the other dates.
        /// </summary>
        [System.SerializableAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.tirea.es/EIAC/ProcesosEIAC")]
        public class Conductor {
            
            private byte numeroOrdenField;
            
            private DatosConductor datosConductorField;
            
            private string claseConductorField;
            
            private System.DateTime fechaPermisoField;
            
            private string tipoPermisoField;
            
            public byte NumeroOrden {
                get {
                    return this.numeroOrdenField;
                }
                set {
                    this.numeroOrdenField = value;
                }
            }
            
            public DatosConductor DatosConductor {
                get {
                    return this.datosConductorField;
                }
                set {
                    this.datosConductorField = value;
                }
            }
            
            public string ClaseConductor {
                get {
                    return this.claseConductorField;
                }
                set {
                    this.claseConductorField = value;
                }
            }
            
            [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
            public System.DateTime FechaPermiso {
                get {
                    return this.fechaPermisoField;
                }
                set {
                    this.fechaPermisoField = value;
                }
            }
            
            public string TipoPermiso {
                get {
                    return this.tipoPermisoField;
                }
                set {
                    this.tipoPermisoField = value;
                }
            }
        }
        
        /// <summary>
        /// Mirrors PropietarioPersonaFisica member for member but uses Domicilio as its address
        /// type. Both produce the same element names, yet code must copy field by field to move
        /// data between them.
        /// </summary>
        [System.SerializableAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.tirea.es/EIAC/ProcesosEIAC")]
        public class DatosConductor {
            
            private string tipoIdentificacionField;
            
            private string idPersonaField;
            
            private string nombreField;
            
            private string apellido1Field;
            
            private string apellido2Field;
            
            private string sexoField;
            
            private Domicilio domicilioField;
            
            private System.DateTime fechaNacimientoField;
            
            private string estadoCivilField;
            
            public string TipoIdentificacion {
                get {
                    return this.tipoIdentificacionField;
                }
                set {
                    this.tipoIdentificacionField = value;
                }
            }
            
            public string IdPersona {
                get {
                    return this.idPersonaField;
                }
                set {
                    this.idPersonaField = value;
                }
            }
            
            public string Nombre {
                get {
                    return this.nombreField;
                }
                set {
                    this.nombreField = value;
                }
            }
            
            public string Apellido1 {
                get {
                    return this.apellido1Field;
                }
                set {
                    this.apellido1Field = value;
                }
            }
            
            public string Apellido2 {
                get {
                    return this.apellido2Field;
                }
                set {
                    this.apellido2Field = value;
                }
            }
            
            public string Sexo {
                get {
                    return this.sexoField;
                }
                set {
                    this.sexoField = value;
                }
            }
            
            public Domicilio Domicilio {
                get {
                    return this.domicilioField;
                }
                set {
                    this.domicilioField = value;
                }
            }
            
            [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
            public System.DateTime FechaNacimiento {
                get {
                    return this.fechaNacimientoField;
                }
                set {
                    this.fechaNacimientoField = value;
                }
            }
            
            public string EstadoCivil {
                get {
                    return this.estadoCivilField;
                }
                set {
                    this.estadoCivilField = value;
                }
            }
        }
        
        /// <summary>
        /// Driver address with the same six members as the other address classes. It is written
        /// under DatosConductor only when non-null.
        /// </summary>
        [System.SerializableAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.tirea.es/EIAC/ProcesosEIAC")]
        public class Domicilio {
            
            private string nombreViaField;
            
            /// <summary>
            /// The same postal-code rule as the owner address: a string, with leading zeros kept.
            /// </summary>
            private string codigoPostalField;
            
            private string poblacionField;
            
            /// <summary>
            /// A string. Leading zeros are kept.
            /// </summary>
            private string provinciaField;
            
            private string claseViaField;
            
            private string otrosDatosViaField;
            
            public string NombreVia {
                get {
                    return this.nombreViaField;
                }
                set {
                    this.nombreViaField = value;
                }
            }
            
            public string CodigoPostal {
                get {
                    return this.codigoPostalField;
                }
                set {
                    this.codigoPostalField = value;
                }
            }
            
            public string Poblacion {
                get {
                    return this.poblacionField;
                }
                set {
                    this.poblacionField = value;
                }
            }
            
            public string Provincia {
                get {
                    return this.provinciaField;
                }
                set {
                    this.provinciaField = value;
                }
            }
            
            public string ClaseVia {
                get {
                    return this.claseViaField;
                }
                set {
                    this.claseViaField = value;
                }
            }
            
            public string OtrosDatosVia {
                get {
                    return this.otrosDatosViaField;
                }
                set {
                    this.otrosDatosViaField = value;
                }
            }
        }
        
        /// <summary>
        /// Holds a single Cobertura, not an array, so this model gives each risk exactly one cover
        /// element.
        /// </summary>
        [System.SerializableAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.tirea.es/EIAC/ProcesosEIAC")]
        public class DatosCoberturas {
            
            private Cobertura coberturaField;
            
            public Cobertura Cobertura {
                get {
                    return this.coberturaField;
                }
                set {
                    this.coberturaField = value;
                }
            }
        }
        
        /// <summary>
        /// One cover: an object-typed identifier, a text description and its premiums.
        /// </summary>
        [System.SerializableAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.tirea.es/EIAC/ProcesosEIAC")]
        public class Cobertura {
            
            private object idCoberturaField;
            
            private string descripcionCoberturaField;
            
            private CoberturaDatosImportes datosImportesField;
            
            /// <summary>
            /// Object-typed, like the mediator code and ModalidadRamo, so its runtime type must be
            /// checked on read, and on write the value carries an xsi:type attribute.
            /// </summary>
            public object IdCobertura {
                get {
                    return this.idCoberturaField;
                }
                set {
                    this.idCoberturaField = value;
                }
            }
            
            public string DescripcionCobertura {
                get {
                    return this.descripcionCoberturaField;
                }
                set {
                    this.descripcionCoberturaField = value;
                }
            }
            
            public CoberturaDatosImportes DatosImportes {
                get {
                    return this.datosImportesField;
                }
                set {
                    this.datosImportesField = value;
                }
            }
        }
        
        /// <summary>
        /// Premiums for one cover. The same pair appears in Importes at policy level. Nothing in
        /// these classes sums cover premiums into the policy total or checks that PrimaNeta does
        /// not exceed PrimaTotal.
        /// </summary>
        [System.SerializableAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.tirea.es/EIAC/ProcesosEIAC")]
        public class CoberturaDatosImportes {
            
            private decimal primaTotalField;
            
            private decimal primaNetaField;
            
            /// <summary>
            /// A decimal holds base-ten values exactly and keeps their scale on a round trip, so
            /// 10.50 read from the XML is written back as 10.50, not 10.5. Reading uses invariant
            /// rules: a comma separator or thousands grouping fails the whole document. An absent
            /// element reads as 0.
            /// </summary>
            public decimal PrimaTotal {
                get {
                    return this.primaTotalField;
                }
                set {
                    this.primaTotalField = value;
                }
            }
            
            public decimal PrimaNeta {
                get {
                    return this.primaNetaField;
                }
                set {
                    this.primaNetaField = value;
                }
            }
        }
        
        /// <summary>
        /// Wrapper that puts the policy premiums one level down, inside an Importes element.
        /// </summary>
        [System.SerializableAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.tirea.es/EIAC/ProcesosEIAC")]
        public class DatosImportes {
            
            private Importes importesField;
            
            public Importes Importes {
                get {
                    return this.importesField;
                }
                set {
                    this.importesField = value;
                }
            }
        }
        
        [System.SerializableAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.tirea.es/EIAC/ProcesosEIAC")]
        public class Importes {
            
            private decimal primaTotalField;
            
            private decimal primaNetaField;
            
            /// <summary>
            /// Same decimal rules as the cover premiums: exact base-ten values, scale kept, dot
            /// separator only. These totals are stored as received, not derived from the covers.
            /// </summary>
            public decimal PrimaTotal {
                get {
                    return this.primaTotalField;
                }
                set {
                    this.primaTotalField = value;
                }
            }
            
            public decimal PrimaNeta {
                get {
                    return this.primaNetaField;
                }
                set {
                    this.primaNetaField = value;
                }
            }
        }
        
        /// <summary>
        /// Collection management for the policy: a free-text management class code plus the
        /// payment-form details. A null DatosFormaPago drops the whole account subtree on write.
        /// </summary>
        [System.SerializableAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.tirea.es/EIAC/ProcesosEIAC")]
        public class GestionCobro {
            
            private string claseGestionField;
            
            private DatosFormaPago datosFormaPagoField;
            
            public string ClaseGestion {
                get {
                    return this.claseGestionField;
                }
                set {
                    this.claseGestionField = value;
                }
            }
            
            public DatosFormaPago DatosFormaPago {
                get {
                    return this.datosFormaPagoField;
                }
                set {
                    this.datosFormaPagoField = value;
                }
            }
        }
        
        /// <summary>
        /// Payment form: a free-text class code and an optional set of bank account fields.
        /// </summary>
        [System.SerializableAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.tirea.es/EIAC/ProcesosEIAC")]
        public class DatosFormaPago {
            
            private string claseFormaPagoField;
            
            private DatosCuentaCorriente datosCuentaCorrienteField;
            
            public string ClaseFormaPago {
                get {
                    return this.claseFormaPagoField;
                }
                set {
                    this.claseFormaPagoField = value;
                }
            }
            
            public DatosCuentaCorriente DatosCuentaCorriente {
                get {
                    return this.datosCuentaCorrienteField;
                }
                set {
                    this.datosCuentaCorrienteField = value;
                }
            }
        }
        
        /// <summary>
        /// Account details as five strings: entity, office, check digits, account number and IBAN.
        /// Nothing here checks that the split fields agree with the IBAN or computes any check
        /// digit, so inconsistent values are read and written as they stand.
        /// </summary>
        [System.SerializableAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.tirea.es/EIAC/ProcesosEIAC")]
        public class DatosCuentaCorriente {
            
            /// <summary>
            /// A string, so a bank code such as "0049" is written back as "0049".
            /// </summary>
            private string entidadField;
            
            /// <summary>
            /// A string, so "0182" keeps its leading zero on write.
            /// </summary>
            private string oficinaField;
            
            /// <summary>
            /// A string, so a check-digit pair such as "05" is written back as "05".
            /// </summary>
            private string dcField;
            
            /// <summary>
            /// A string, so "0200051332" keeps its full width.
            /// </summary>
            private string cuentaField;
            
            /// <summary>
            /// Kept as a string, like the bank fields, so its leading zeros and letters survive as
            /// received.
            /// </summary>
            private string iBANField;
            
            public string Entidad {
                get {
                    return this.entidadField;
                }
                set {
                    this.entidadField = value;
                }
            }
            
            public string Oficina {
                get {
                    return this.oficinaField;
                }
                set {
                    this.oficinaField = value;
                }
            }
            
            public string DC {
                get {
                    return this.dcField;
                }
                set {
                    this.dcField = value;
                }
            }
            
            public string Cuenta {
                get {
                    return this.cuentaField;
                }
                set {
                    this.cuentaField = value;
                }
            }
            
            public string IBAN {
                get {
                    return this.iBANField;
                }
                set {
                    this.iBANField = value;
                }
            }
        }
        
        /// <summary>
        /// Policyholder as a natural person, a legal person, or both. The serializer writes each
        /// non-null member, so code reading a Tomador should handle documents where one, both or
        /// neither appear.
        /// </summary>
        [System.SerializableAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.tirea.es/EIAC/ProcesosEIAC")]
        public class Tomador {
            
            private TomadorPersonaFisica personaFisicaField;
            
            private TomadorPersonaJuridica personaJuridicaField;
            
            public TomadorPersonaFisica PersonaFisica {
                get {
                    return this.personaFisicaField;
                }
                set {
                    this.personaFisicaField = value;
                }
            }
            
            public TomadorPersonaJuridica PersonaJuridica {
                get {
                    return this.personaJuridicaField;
                }
                set {
                    this.personaJuridicaField = value;
                }
            }
        }
        
        /// <summary>
        /// Legal-person policyholder. RazonSocial takes the place of the name fields, and there is
        /// no birth date, sex or marital status.
        /// </summary>
        [System.SerializableAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.tirea.es/EIAC/ProcesosEIAC")]
        public class TomadorPersonaJuridica {
            
            private string tipoIdentificacionField;
            
            private string idPersonaField;
            
            private string razonSocialField;
            
            private TomadorPersonaJuridicaDomicilio domicilioField;
            
            public string TipoIdentificacion {
                get {
                    return this.tipoIdentificacionField;
                }
                set {
                    this.tipoIdentificacionField = value;
                }
            }
            
            public string IdPersona {
                get {
                    return this.idPersonaField;
                }
                set {
                    this.idPersonaField = value;
                }
            }
            
            public string RazonSocial {
                get {
                    return this.razonSocialField;
                }
                set {
                    this.razonSocialField = value;
                }
            }
            
            public TomadorPersonaJuridicaDomicilio Domicilio {
                get {
                    return this.domicilioField;
                }
                set {
                    this.domicilioField = value;
                }
            }
        }
        
        [System.SerializableAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.tirea.es/EIAC/ProcesosEIAC")]
        public class TomadorPersonaJuridicaDomicilio {
            
            private string nombreViaField;
            
            /// <summary>
            /// A string here and in the natural-person address. Leading zeros are kept in both.
            /// </summary>
            private string codigoPostalField;
            
            private string poblacionField;
            
            /// <summary>
            /// A string, like Provincia elsewhere, so it keeps leading zeros and any text as
            /// received.
            /// </summary>
            private string provinciaField;
            
            private string claseViaField;
            
            private string otrosDatosViaField;
            
            public string NombreVia {
                get {
                    return this.nombreViaField;
                }
                set {
                    this.nombreViaField = value;
                }
            }
            
            public string CodigoPostal {
                get {
                    return this.codigoPostalField;
                }
                set {
                    this.codigoPostalField = value;
                }
            }
            
            public string Poblacion {
                get {
                    return this.poblacionField;
                }
                set {
                    this.poblacionField = value;
                }
            }
            
            public string Provincia {
                get {
                    return this.provinciaField;
                }
                set {
                    this.provinciaField = value;
                }
            }
            
            public string ClaseVia {
                get {
                    return this.claseViaField;
                }
                set {
                    this.claseViaField = value;
                }
            }
            
            public string OtrosDatosVia {
                get {
                    return this.otrosDatosViaField;
                }
                set {
                    this.otrosDatosViaField = value;
                }
            }
        }
        
        /// <summary>
        /// The same members as the owner and driver person classes except EstadoCivil. An
        /// EstadoCivil element under this type is skipped on read, so its value is lost if the
        /// document is written back.
        /// </summary>
        [System.SerializableAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.tirea.es/EIAC/ProcesosEIAC")]
        public class TomadorPersonaFisica {
            
            private string tipoIdentificacionField;
            
            private string idPersonaField;
            
            private string nombreField;
            
            private string apellido1Field;
            
            private string apellido2Field;
            
            private string sexoField;
            
            private TomadorPersonaFisicaDomicilio domicilioField;
            
            private System.DateTime fechaNacimientoField;
            
            public string TipoIdentificacion {
                get {
                    return this.tipoIdentificacionField;
                }
                set {
                    this.tipoIdentificacionField = value;
                }
            }
            
            public string IdPersona {
                get {
                    return this.idPersonaField;
                }
                set {
                    this.idPersonaField = value;
                }
            }
            
            public string Nombre {
                get {
                    return this.nombreField;
                }
                set {
                    this.nombreField = value;
                }
            }
            
            public string Apellido1 {
                get {
                    return this.apellido1Field;
                }
                set {
                    this.apellido1Field = value;
                }
            }
            
            public string Apellido2 {
                get {
                    return this.apellido2Field;
                }
                set {
                    this.apellido2Field = value;
                }
            }
            
            public string Sexo {
                get {
                    return this.sexoField;
                }
                set {
                    this.sexoField = value;
                }
            }
            
            public TomadorPersonaFisicaDomicilio Domicilio {
                get {
                    return this.domicilioField;
                }
                set {
                    this.domicilioField = value;
                }
            }
            
            /// <summary>
            /// Non-nullable and date-only, like the other birth dates. A missing value reads as
            /// DateTime.MinValue, and that value is written back out.
            /// </summary>
            [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
            public System.DateTime FechaNacimiento {
                get {
                    return this.fechaNacimientoField;
                }
                set {
                    this.fechaNacimientoField = value;
                }
            }
        }
        
        [System.SerializableAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.tirea.es/EIAC/ProcesosEIAC")]
        public class TomadorPersonaFisicaDomicilio {
            
            private string nombreViaField;
            
            /// <summary>
            /// A string, so leading zeros are kept.
            /// </summary>
            private string codigoPostalField;
            
            private string poblacionField;
            
            /// <summary>
            /// A string, with leading zeros kept.
            /// </summary>
            private string provinciaField;
            
            private string claseViaField;
            
            private string otrosDatosViaField;
            
            public string NombreVia {
                get {
                    return this.nombreViaField;
                }
                set {
                    this.nombreViaField = value;
                }
            }
            
            public string CodigoPostal {
                get {
                    return this.codigoPostalField;
                }
                set {
                    this.codigoPostalField = value;
                }
            }
            
            public string Poblacion {
                get {
                    return this.poblacionField;
                }
                set {
                    this.poblacionField = value;
                }
            }
            
            public string Provincia {
                get {
                    return this.provinciaField;
                }
                set {
                    this.provinciaField = value;
                }
            }
            
            public string ClaseVia {
                get {
                    return this.claseViaField;
                }
                set {
                    this.claseViaField = value;
                }
            }
            
            public string OtrosDatosVia {
                get {
                    return this.otrosDatosViaField;
                }
                set {
                    this.otrosDatosViaField = value;
                }
            }
        }
        
        /// <summary>
        /// One Dato entry: an identifier and description plus one sub-identifier and its value, all
        /// strings. An entry holds a single sub-value. Repeated IdDato values across entries are
        /// kept in document order, since nothing here groups or deduplicates them.
        /// </summary>
        [System.SerializableAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.tirea.es/EIAC/ProcesosEIAC")]
        public class OtrosDatos {
            
            private string idDatoField;
            
            private string descripcionDatoField;
            
            private string idSubdatoField;
            
            private string valorSubdatoField;
            
            public string IdDato {
                get {
                    return this.idDatoField;
                }
                set {
                    this.idDatoField = value;
                }
            }
            
            public string DescripcionDato {
                get {
                    return this.descripcionDatoField;
                }
                set {
                    this.descripcionDatoField = value;
                }
            }
            
            public string IdSubdato {
                get {
                    return this.idSubdatoField;
                }
                set {
                    this.idSubdatoField = value;
                }
            }
            
            public string ValorSubdato {
                get {
                    return this.valorSubdatoField;
                }
                set {
                    this.valorSubdatoField = value;
                }
            }
        }
    }
}
