/*
 * Maps one employee master record to the EMPLEADOMAST table. Table and Column attributes bind each
 * property to a database column. MaxLength, Required and Display drive DataAnnotations validation
 * and the field names shown in its messages. Most persisted values are nullable strings, dates,
 * decimals or ints, so a missing value is simply null. The only logic is the constructor, which
 * resets an in-memory flag that is never stored.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace net.ralbezo.spring.rrhh.dominio {
/// <summary>
/// The table name comes from this attribute, and each column name comes from its property's Column
/// attribute, so renaming a property leaves the database mapping unchanged. The class also extends
/// EmpleadomastPk, and it inherits that type's members along with this mapping.
/// </summary>
[Table("EMPLEADOMAST")]
public class Empleadomast : EmpleadomastPk
{
/// <summary>
/// Gives each new instance AuxFlgPreparado set to false. Every other property keeps its language
/// default, which is null for the strings and nullable types, so a fresh entity holds no persisted
/// data.
/// </summary>
public Empleadomast(){
	AuxFlgPreparado = false;
} 
/// <summary>
/// This is a static field, so all instances share it, and an assignment anywhere changes the text
/// for every reader.
/// </summary>
public static string MSG_VACIO = "La entidad de negocio no debe estar vacía" ;
 

/// <summary>
/// MaxLength(2) only has an effect when DataAnnotations validation runs. For example, "ABC" has
/// three characters and fails, while "AB", an empty string or null passes. The Display name is the
/// field name that validator messages report.
/// </summary>
[Display(Name = "TipoPago")]
[MaxLength(2)]
[Column("TIPOPAGO")]
public String Tipopago{ get; set; }  


[Display(Name = "TipoTrabajador")]
[MaxLength(2)]
[Column("TIPOTRABAJADOR")]
public String Tipotrabajador{ get; set; }  


[Display(Name = "Raza")]
[MaxLength(3)]
[Column("RAZA")]
public String Raza{ get; set; }  


[Display(Name = "Religion")]
[MaxLength(3)]
[Column("RELIGION")]
public String Religion{ get; set; }  


[Display(Name = "TipoVisa")]
[MaxLength(3)]
[Column("TIPOVISA")]
public String Tipovisa{ get; set; }  


/// <summary>
/// The visa start and expiry dates are separate nullable columns, and nothing in this class links
/// them, so either can be null or set on its own.
/// </summary>
[Display(Name = "VisaFechaInicio")]
[Column("VISAFECHAINICIO")]
public DateTime? Visafechainicio{ get; set; }  


[Display(Name = "VisaFechaExpiracion")]
[Column("VISAFECHAEXPIRACION")]
public DateTime? Visafechaexpiracion{ get; set; }  


[Display(Name = "ServicioMilitarDesde")]
[Column("SERVICIOMILITARDESDE")]
public DateTime? Serviciomilitardesde{ get; set; }  


[Display(Name = "ServicioMilitarHasta")]
[Column("SERVICIOMILITARHASTA")]
public DateTime? Serviciomilitarhasta{ get; set; }  


[Display(Name = "NumeroArchivo")]
[MaxLength(10)]
[Column("NUMEROARCHIVO")]
public String Numeroarchivo{ get; set; }  


[Display(Name = "UnidadNegocioAsignada")]
[MaxLength(4)]
[Column("UNIDADNEGOCIOASIGNADA")]
public String Unidadnegocioasignada{ get; set; }  


[Display(Name = "LocacionAsignada")]
[MaxLength(4)]
[Column("LOCACIONASIGNADA")]
public String Locacionasignada{ get; set; }  


[Display(Name = "LocaciondePago")]
[MaxLength(4)]
[Column("LOCACIONDEPAGO")]
public String Locaciondepago{ get; set; }  


[Display(Name = "ResponsableEmpleado")]
[MaxLength(4)]
[Column("RESPONSABLEEMPLEADO")]
public String Responsableempleado{ get; set; }  


[Display(Name = "ResponsableJefe")]
[MaxLength(4)]
[Column("RESPONSABLEJEFE")]
public String Responsablejefe{ get; set; }  


[Display(Name = "CodigoUsuario")]
[MaxLength(20)]
[Column("CODIGOUSUARIO")]
public String Codigousuario{ get; set; }  


[Display(Name = "TipoAsistenciaSocial")]
[MaxLength(3)]
[Column("TIPOASISTENCIASOCIAL")]
public String Tipoasistenciasocial{ get; set; }  


[Display(Name = "CentroAsistenciaSocial")]
[MaxLength(6)]
[Column("CENTROASISTENCIASOCIAL")]
public String Centroasistenciasocial{ get; set; }  


[Display(Name = "TipoCarnetAsistenciaSocial")]
[MaxLength(2)]
[Column("TIPOCARNETASISTENCIASOCIAL")]
public String Tipocarnetasistenciasocial{ get; set; }  


[Display(Name = "CarnetAsistenciaSocial")]
[MaxLength(20)]
[Column("CARNETASISTENCIASOCIAL")]
public String Carnetasistenciasocial{ get; set; }  


[Display(Name = "TipoPension")]
[MaxLength(3)]
[Column("TIPOPENSION")]
public String Tipopension{ get; set; }  


/// <summary>
/// The pension start and end dates, like the other date pairs, carry no ordering check in this
/// class. Any pair of values, or nulls, is accepted as given.
/// </summary>
[Display(Name = "FechaInicioPension")]
[Column("FECHAINICIOPENSION")]
public DateTime? Fechainiciopension{ get; set; }  


[Display(Name = "FechaTerminoPension")]
[Column("FECHATERMINOPENSION")]
public DateTime? Fechaterminopension{ get; set; }  


[Display(Name = "CodigoAFP")]
[MaxLength(3)]
[Column("CODIGOAFP")]
public String Codigoafp{ get; set; }  


[Display(Name = "NumeroAFP")]
[MaxLength(20)]
[Column("NUMEROAFP")]
public String Numeroafp{ get; set; }  


[Display(Name = "BancoCTS")]
[MaxLength(3)]
[Column("BANCOCTS")]
public String Bancocts{ get; set; }  


[Display(Name = "TipoCuentaCTS")]
[MaxLength(3)]
[Column("TIPOCUENTACTS")]
public String Tipocuentacts{ get; set; }  


[Display(Name = "TipoMonedaCTS")]
[MaxLength(2)]
[Column("TIPOMONEDACTS")]
public String Tipomonedacts{ get; set; }  


[Display(Name = "NumeroCuentaCTS")]
[MaxLength(25)]
[Column("NUMEROCUENTACTS")]
public String Numerocuentacts{ get; set; }  


/// <summary>
/// Estadoempleado and the later Estado are separate one-character columns. Setting one does not
/// change the other.
/// </summary>
[Display(Name = "EstadoEmpleado")]
[MaxLength(1)]
[Column("ESTADOEMPLEADO")]
public String Estadoempleado{ get; set; }  


[Display(Name = "TipoPlanilla")]
[MaxLength(2)]
[Column("TIPOPLANILLA")]
public String Tipoplanilla{ get; set; }  


[Display(Name = "FechaIngreso")]
[Column("FECHAINGRESO")]
public DateTime? Fechaingreso{ get; set; }  


[Display(Name = "FechaUltimaPlanilla")]
[Column("FECHAULTIMAPLANILLA")]
public DateTime? Fechaultimaplanilla{ get; set; }  


[Display(Name = "TipoContrato")]
[MaxLength(2)]
[Column("TIPOCONTRATO")]
public String Tipocontrato{ get; set; }  


[Display(Name = "FechaInicioContrato")]
[Column("FECHAINICIOCONTRATO")]
public DateTime? Fechainiciocontrato{ get; set; }  


[Display(Name = "FechaFinContrato")]
[Column("FECHAFINCONTRATO")]
public DateTime? Fechafincontrato{ get; set; }  


[Display(Name = "FechaCese")]
[Column("FECHACESE")]
public DateTime? Fechacese{ get; set; }  


/// <summary>
/// The limit here is 4000 characters, much wider than the short code columns around it, so this
/// field accepts free text.
/// </summary>
[Display(Name = "RazonCese")]
[MaxLength(4000)]
[Column("RAZONCESE")]
public String Razoncese{ get; set; }  


/// <summary>
/// The int? columns, such as this one, Tipohorario and Perfil, carry no MaxLength. Null stores no
/// value, and any int is accepted.
/// </summary>
[Display(Name = "Contratista")]
[Column("CONTRATISTA")]
public int? Contratista{ get; set; }  


[Display(Name = "CentroCostos")]
[MaxLength(10)]
[Column("CENTROCOSTOS")]
public String Centrocostos{ get; set; }  


[Display(Name = "AFE")]
[MaxLength(15)]
[Column("AFE")]
public String Afe{ get; set; }  


[Display(Name = "DeptoOrganizacion")]
[MaxLength(3)]
[Column("DEPTOORGANIZACION")]
public String Deptoorganizacion{ get; set; }  


[Display(Name = "TipoHorario")]
[Column("TIPOHORARIO")]
public int? Tipohorario{ get; set; }  


[Display(Name = "GradoSalario")]
[MaxLength(3)]
[Column("GRADOSALARIO")]
public String Gradosalario{ get; set; }  


[Display(Name = "Cargo")]
[MaxLength(3)]
[Column("CARGO")]
public String Cargo{ get; set; }  


[Display(Name = "NivelAcceso")]
[MaxLength(3)]
[Column("NIVELACCESO")]
public String Nivelacceso{ get; set; }  


[Display(Name = "FlagIPSSVIDA")]
[MaxLength(1)]
[Column("FLAGIPSSVIDA")]
public String Flagipssvida{ get; set; }  


[Display(Name = "FlagAccTrabajo")]
[MaxLength(1)]
[Column("FLAGACCTRABAJO")]
public String Flagacctrabajo{ get; set; }  


[Display(Name = "CorreoInterno")]
[MaxLength(255)]
[Column("CORREOINTERNO")]
public String Correointerno{ get; set; }  


/// <summary>
/// The local and dollar salaries are independent nullable decimals. The class does no conversion,
/// so keeping the current and previous amounts consistent is up to the code that sets them.
/// </summary>
[Display(Name = "SueldoActualLocal")]
[Column("SUELDOACTUALLOCAL")]
public decimal? Sueldoactuallocal{ get; set; }  


[Display(Name = "SueldoActualDolar")]
[Column("SUELDOACTUALDOLAR")]
public decimal? Sueldoactualdolar{ get; set; }  


[Display(Name = "SueldoAnteriorLocal")]
[Column("SUELDOANTERIORLOCAL")]
public decimal? Sueldoanteriorlocal{ get; set; }  


[Display(Name = "SueldoAnteriorDolar")]
[Column("SUELDOANTERIORDOLAR")]
public decimal? Sueldoanteriordolar{ get; set; }  


[Display(Name = "MonedaPago")]
[MaxLength(2)]
[Column("MONEDAPAGO")]
public String Monedapago{ get; set; }  


/// <summary>
/// Empleadorelacionado and Jeferesponsable hold plain int values. No navigation property or foreign
/// key attribute is declared on them here.
/// </summary>
[Display(Name = "EmpleadoRelacionado")]
[Column("EMPLEADORELACIONADO")]
public int? Empleadorelacionado{ get; set; }  


[Display(Name = "Foto")]
[MaxLength(150)]
[Column("FOTO")]
public String Foto{ get; set; }  


[Display(Name = "TarjetadeCredito")]
[MaxLength(20)]
[Column("TARJETADECREDITO")]
public String Tarjetadecredito{ get; set; }  


[Display(Name = "MotivoCese")]
[Column("MOTIVOCESE")]
public int? Motivocese{ get; set; }  


[Display(Name = "DepartamentoOperacional")]
[MaxLength(10)]
[Column("DEPARTAMENTOOPERACIONAL")]
public String Departamentooperacional{ get; set; }  


[Display(Name = "Perfil")]
[Column("PERFIL")]
public int? Perfil{ get; set; }  


[Display(Name = "FechaLiquidacion")]
[Column("FECHALIQUIDACION")]
public DateTime? Fechaliquidacion{ get; set; }  


[Display(Name = "FechaReingreso")]
[Column("FECHAREINGRESO")]
public DateTime? Fechareingreso{ get; set; }  


[Display(Name = "UnidadReplicacion")]
[MaxLength(10)]
[Column("UNIDADREPLICACION")]
public String Unidadreplicacion{ get; set; }  


[Display(Name = "CodigoCargo")]
[Column("CODIGOCARGO")]
public int? Codigocargo{ get; set; }  


[Display(Name = "UltimaFechaPagoVacacion")]
[Column("ULTIMAFECHAPAGOVACACION")]
public DateTime? Ultimafechapagovacacion{ get; set; }  


[Display(Name = "RUCCentroAsistenciaSocial")]
[MaxLength(20)]
[Column("RUCCENTROASISTENCIASOCIAL")]
public String Ruccentroasistenciasocial{ get; set; }  


[Display(Name = "PlantillaConcepto")]
[Column("PLANTILLACONCEPTO")]
public int? Plantillaconcepto{ get; set; }  


[Display(Name = "Sucursal")]
[MaxLength(4)]
[Column("SUCURSAL")]
public String Sucursal{ get; set; }  


[Display(Name = "Estado")]
[MaxLength(1)]
[Column("ESTADO")]
public String Estado{ get; set; }  


/// <summary>
/// The last-user and last-modified-date columns are ordinary settable properties. Nothing in this
/// class fills them on save.
/// </summary>
[Display(Name = "UltimoUsuario")]
[MaxLength(20)]
[Column("ULTIMOUSUARIO")]
public String Ultimousuario{ get; set; }  


[Display(Name = "UltimaFechaModif")]
[Column("ULTIMAFECHAMODIF")]
public DateTime? Ultimafechamodif{ get; set; }  


[Display(Name = "FirmaDigitalizada")]
[MaxLength(100)]
[Column("FIRMADIGITALIZADA")]
public String Firmadigitalizada{ get; set; }  


[Display(Name = "FlagSMF")]
[MaxLength(1)]
[Column("FLAGSMF")]
public String Flagsmf{ get; set; }  


[Display(Name = "FlagTrabajadorPensionista")]
[MaxLength(1)]
[Column("FLAGTRABAJADORPENSIONISTA")]
public String Flagtrabajadorpensionista{ get; set; }  


[Display(Name = "FlagSCTRSalud")]
[MaxLength(1)]
[Column("FLAGSCTRSALUD")]
public String Flagsctrsalud{ get; set; }  


[Display(Name = "FlagSCTRPension")]
[MaxLength(1)]
[Column("FLAGSCTRPENSION")]
public String Flagsctrpension{ get; set; }  


[Display(Name = "FlagDiscapacidad")]
[MaxLength(1)]
[Column("FLAGDISCAPACIDAD")]
public String Flagdiscapacidad{ get; set; }  


[Display(Name = "FlagSujetoControl")]
[MaxLength(1)]
[Column("FLAGSUJETOCONTROL")]
public String Flagsujetocontrol{ get; set; }  


[Display(Name = "FlagSindicalizado")]
[MaxLength(1)]
[Column("FLAGSINDICALIZADO")]
public String Flagsindicalizado{ get; set; }  


[Display(Name = "FlagDomiciliado")]
[MaxLength(1)]
[Column("FLAGDOMICILIADO")]
public String Flagdomiciliado{ get; set; }  


[Display(Name = "NivelEducativoRTPS")]
[MaxLength(2)]
[Column("NIVELEDUCATIVORTPS")]
public String Niveleducativortps{ get; set; }  


/// <summary>
/// Several Display names from here on are lowercase, and validation messages show them exactly as
/// written, for example "flagregimenalternativo".
/// </summary>
[Display(Name = "flagregimenalternativo")]
[MaxLength(1)]
[Column("FLAGREGIMENALTERNATIVO")]
public String Flagregimenalternativo{ get; set; }  


[Display(Name = "flagjornadamaxima")]
[MaxLength(1)]
[Column("FLAGJORNADAMAXIMA")]
public String Flagjornadamaxima{ get; set; }  


[Display(Name = "flaghorarionocturno")]
[MaxLength(1)]
[Column("FLAGHORARIONOCTURNO")]
public String Flaghorarionocturno{ get; set; }  


[Display(Name = "flagotrosquinta")]
[MaxLength(1)]
[Column("FLAGOTROSQUINTA")]
public String Flagotrosquinta{ get; set; }  


[Display(Name = "flagquintaexonerada")]
[MaxLength(1)]
[Column("FLAGQUINTAEXONERADA")]
public String Flagquintaexonerada{ get; set; }  


[Display(Name = "situacionespecial")]
[MaxLength(1)]
[Column("SITUACIONESPECIAL")]
public String Situacionespecial{ get; set; }  


[Display(Name = "flagmadreresponsabilidad")]
[MaxLength(1)]
[Column("FLAGMADRERESPONSABILIDAD")]
public String Flagmadreresponsabilidad{ get; set; }  


[Display(Name = "flagcentroformacion")]
[MaxLength(1)]
[Column("FLAGCENTROFORMACION")]
public String Flagcentroformacion{ get; set; }  


[Display(Name = "tipomodalidadformativa")]
[MaxLength(2)]
[Column("TIPOMODALIDADFORMATIVA")]
public String Tipomodalidadformativa{ get; set; }  


[Display(Name = "PrestadorServicio")]
[MaxLength(1)]
[Column("PRESTADORSERVICIO")]
public String Prestadorservicio{ get; set; }  


[Display(Name = "FlagAseguraPension")]
[MaxLength(1)]
[Column("FLAGASEGURAPENSION")]
public String Flagasegurapension{ get; set; }  


[Display(Name = "CategoriaOcupacional")]
[MaxLength(2)]
[Column("CATEGORIAOCUPACIONAL")]
public String Categoriaocupacional{ get; set; }  


[Display(Name = "FlagConvenioDobleTrib")]
[MaxLength(1)]
[Column("FLAGCONVENIODOBLETRIB")]
public String Flagconveniodobletrib{ get; set; }  


[Display(Name = "TipoComisionAFP")]
[MaxLength(1)]
[Column("TIPOCOMISIONAFP")]
public String Tipocomisionafp{ get; set; }  


/// <summary>
/// This is the only Required attribute in the class. With the default settings, null, "" and
/// whitespace-only strings fail, and {0} in the message becomes "FlagEducacionCompletaIEP". The
/// constructor leaves this value null, so a new instance fails validation until it is assigned. The
/// message text keeps its leading and trailing spaces.
/// </summary>
[Display(Name = "FlagEducacionCompletaIEP")]
[MaxLength(1)]
[Required(ErrorMessage = " El campo {0} no puede estar vacio ")]
[Column("FLAGEDUCACIONCOMPLETAIEP")]
public String Flageducacioncompletaiep{ get; set; }  


[Display(Name = "CodigoUnidad")]
[Column("CODIGOUNIDAD")]
public int? Codigounidad{ get; set; }  


[Display(Name = "division")]
[MaxLength(4)]
[Column("DIVISION")]
public String Division{ get; set; }  


[Display(Name = "FechaBajaEPS")]
[Column("FECHABAJAEPS")]
public DateTime? Fechabajaeps{ get; set; }  


[Display(Name = "FechaVacaciones")]
[Column("FECHAVACACIONES")]
public DateTime? Fechavacaciones{ get; set; }  


[Display(Name = "FlagDeConfianza")]
[MaxLength(1)]
[Column("FLAGDECONFIANZA")]
public String Flagdeconfianza{ get; set; }  


[Display(Name = "FlagTransferido")]
[MaxLength(1)]
[Column("FLAGTRANSFERIDO")]
public String Flagtransferido{ get; set; }  


[Display(Name = "oficina")]
[MaxLength(10)]
[Column("OFICINA")]
public String Oficina{ get; set; }  


[Display(Name = "UnidadOperativa")]
[MaxLength(4)]
[Column("UNIDADOPERATIVA")]
public String Unidadoperativa{ get; set; }  


[Display(Name = "JefeResponsable")]
[Column("JEFERESPONSABLE")]
public int? Jeferesponsable{ get; set; }  


/// <summary>
/// The property name drops the underscore, but the Column attribute keeps the database name
/// ORDEN_ORGANIGRAMA, so the mapping still works.
/// </summary>
[Display(Name = "Orden_Organigrama")]
[MaxLength(200)]
[Column("ORDEN_ORGANIGRAMA")]
public String OrdenOrganigrama{ get; set; }  


[Display(Name = "UnidadTrabajo")]
[MaxLength(4)]
[Column("UNIDADTRABAJO")]
public String Unidadtrabajo{ get; set; }  


[Display(Name = "codigodiscapacidad")]
[MaxLength(30)]
[Column("CODIGODISCAPACIDAD")]
public String Codigodiscapacidad{ get; set; }  


/// <summary>
/// This single-character flag is a separate column from the required Flageducacioncompletaiep, and
/// it has no Required attribute, so it may stay null.
/// </summary>
[Display(Name = "FLAGEDUCACIONIEP")]
[MaxLength(1)]
[Column("FLAGEDUCACIONIEP")]
public String Flageducacioniep{ get; set; }  


/// <summary>
/// The service time is stored as text of at most 12 characters, not as a number or date span. For
/// example, a 13-character string fails MaxLength validation.
/// </summary>
[Display(Name = "TIEMPO_SERVICIO")]
[MaxLength(12)]
[Column("TIEMPO_SERVICIO")]
public String TiempoServicio{ get; set; }  


/// <summary>
/// The total contract time follows the same 12-character text rule as TiempoServicio. The class
/// computes nothing from the contract dates into either field.
/// </summary>
[Display(Name = "TIEMPO_CONTRATO_TOTAL")]
[MaxLength(12)]
[Column("TIEMPO_CONTRATO_TOTAL")]
public String TiempoContratoTotal{ get; set; }  


/// <summary>
/// NotMapped keeps this flag out of every read and write to the table. An entity loaded from the
/// database therefore gets the value set by the constructor, false, and any later value lives only
/// on that in-memory instance.
/// </summary>
[NotMapped]
public bool AuxFlgPreparado{ get; set; }  


}
}
