/*
 * Maps one row of HR_EVALUACIONEMPLEADO. The key columns come from HrEvaluacionempleadoPk (owner
 * company, evaluation sequence, employee and evaluator), and this class adds the evaluation's
 * dates, scores, organisational codes and comments. Each property is tied to its column by
 * [Column], string lengths are capped by [MaxLength], and the [Display] name fills the {0} in the
 * shared "no puede estar vacio" message. Of the added columns only Unidadreplicacion is
 * [Required]; every other one is nullable, so validation accepts a row whose dates, totals or
 * comments are still unset. Score totals use mixed numeric types: Totalpuntos and Totalpuntosmetas
 * are float, while Totalpuntosfuncion, Totalpuntospotencial and Porcentaje are decimal.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace net.ralbezo.spring.rrhh.dominio
{
  /// <summary>
  /// Key and data live on one object because the key properties are inherited. The inherited
  /// obtenerArreglo still returns only the four key values and none of the columns added here. The
  /// caps differ between comment fields: Comentario and Comentarioevaluado allow 4000 characters
  /// but Comentariosupervisor only 255. Periodo has the same 6-character cap as the period table's
  /// Periodo. The class declares no navigation property to the period row, so any link goes through
  /// the shared Companyowner and Secuenciaeval values.
  /// </summary>
  [Table("HR_EVALUACIONEMPLEADO")]
  public class HrEvaluacionempleado : HrEvaluacionempleadoPk
  {
	//FechaEvaluacion
    [Display(Name = "FechaEvaluacion")]
    [Column("FECHAEVALUACION")]
	public DateTime? Fechaevaluacion { get; set; } 

  	//Periodo
    [Display(Name = "Periodo")]
	[MaxLength(6)]
    [Column("PERIODO")]
	public string Periodo { get; set; } 

  	//TotalPuntos
    [Display(Name = "TotalPuntos")]
    [Column("TOTALPUNTOS")]
	public float? Totalpuntos { get; set; } 

  	//UnidadReplicacion
    [Display(Name = "UnidadReplicacion")]
	[MaxLength(4)]
    [Required(ErrorMessage = " El campo {0} no puede estar vacio ")]
    [Column("UNIDADREPLICACION")]
	public string Unidadreplicacion { get; set; } 

  	//UnidadNegocio
    [Display(Name = "UnidadNegocio")]
	[MaxLength(4)]
    [Column("UNIDADNEGOCIO")]
	public string Unidadnegocio { get; set; } 

  	//CentroCostos
    [Display(Name = "CentroCostos")]
	[MaxLength(10)]
    [Column("CENTROCOSTOS")]
	public string Centrocostos { get; set; } 

  	//Comentario
    [Display(Name = "Comentario")]
	[MaxLength(4000)]
    [Column("COMENTARIO")]
	public string Comentario { get; set; } 

  	//CodigoPuesto
    [Display(Name = "CodigoPuesto")]
    [Column("CODIGOPUESTO")]
	public int? Codigopuesto { get; set; } 

  	//FechaDesde
    [Display(Name = "FechaDesde")]
    [Column("FECHADESDE")]
	public DateTime? Fechadesde { get; set; } 

  	//FechaHasta
    [Display(Name = "FechaHasta")]
    [Column("FECHAHASTA")]
	public DateTime? Fechahasta { get; set; } 

  	//TiempoPuesto
    [Display(Name = "TiempoPuesto")]
	[MaxLength(20)]
    [Column("TIEMPOPUESTO")]
	public string Tiempopuesto { get; set; } 

  	//GradoSalario
    [Display(Name = "GradoSalario")]
	[MaxLength(3)]
    [Column("GRADOSALARIO")]
	public string Gradosalario { get; set; } 

  	//ComentarioEvaluado
    [Display(Name = "ComentarioEvaluado")]
	[MaxLength(4000)]
    [Column("COMENTARIOEVALUADO")]
	public string Comentarioevaluado { get; set; } 

  	//deptoorganizacion
    [Display(Name = "deptoorganizacion")]
	[MaxLength(3)]
    [Column("DEPTOORGANIZACION")]
	public string Deptoorganizacion { get; set; } 

  	//Estado
    [Display(Name = "Estado")]
	[MaxLength(2)]
    [Column("ESTADO")]
	public string Estado { get; set; } 

  	//EmpleadoGerente
    [Display(Name = "EmpleadoGerente")]
    [Column("EMPLEADOGERENTE")]
	public int? Empleadogerente { get; set; } 

  	//TotalPuntosFuncion
    [Display(Name = "TotalPuntosFuncion")]
    [Column("TOTALPUNTOSFUNCION")]
	public decimal? Totalpuntosfuncion { get; set; } 

  	//DatoEvaluacionIntegral
    [Display(Name = "DatoEvaluacionIntegral")]
    [Column("DATOEVALUACIONINTEGRAL")]
	public int? Datoevaluacionintegral { get; set; } 

  	//TotalPuntosMetas
    [Display(Name = "TotalPuntosMetas")]
    [Column("TOTALPUNTOSMETAS")]
	public float? Totalpuntosmetas { get; set; } 

  	//RelacionEmpleadoEvaluador
    [Display(Name = "RelacionEmpleadoEvaluador")]
	[MaxLength(50)]
    [Column("RELACIONEMPLEADOEVALUADOR")]
	public string Relacionempleadoevaluador { get; set; } 

  	//totalpuntospotencial
    [Display(Name = "totalpuntospotencial")]
    [Column("TOTALPUNTOSPOTENCIAL")]
	public decimal? Totalpuntospotencial { get; set; } 

  	//EmpleadoSupervisor
    [Display(Name = "EmpleadoSupervisor")]
    [Column("EMPLEADOSUPERVISOR")]
	public int? Empleadosupervisor { get; set; } 

  	//ComentarioSupervisor
    [Display(Name = "ComentarioSupervisor")]
	[MaxLength(255)]
    [Column("COMENTARIOSUPERVISOR")]
	public string Comentariosupervisor { get; set; } 

  	//UltimoUsuario
    [Display(Name = "UltimoUsuario")]
	[MaxLength(20)]
    [Column("ULTIMOUSUARIO")]
	public string Ultimousuario { get; set; } 

  	//UltimaFechaModif
    [Display(Name = "UltimaFechaModif")]
    [Column("ULTIMAFECHAMODIF")]
	public DateTime? Ultimafechamodif { get; set; } 

  	//FlagPresento
    [Display(Name = "FlagPresento")]
	[MaxLength(1)]
    [Column("FLAGPRESENTO")]
	public string Flagpresento { get; set; } 

  	//TipoEvaluador
    [Display(Name = "TipoEvaluador")]
	[MaxLength(3)]
    [Column("TIPOEVALUADOR")]
	public string Tipoevaluador { get; set; } 

  	//PORCENTAJE
    [Display(Name = "PORCENTAJE")]
    [Column("PORCENTAJE")]
	public decimal? Porcentaje { get; set; } 

  	//COMPANIAEMPLEADO
    [Display(Name = "COMPANIAEMPLEADO")]
	[MaxLength(8)]
    [Column("COMPANIAEMPLEADO")]
	public string Companiaempleado { get; set; } 

  	//COMPANIAEVALUADOR
    [Display(Name = "COMPANIAEVALUADOR")]
	[MaxLength(8)]
    [Column("COMPANIAEVALUADOR")]
	public string Companiaevaluador { get; set; } 

	
    /// <summary>
    /// No constructor takes the key here. The base parameterless constructor runs and leaves all
    /// four keys null, so they must be set through the inherited properties before the object
    /// passes the [Required] checks.
    /// </summary>
    public HrEvaluacionempleado() { }



	

  }
}
