/*
 * Maps one row of HR_EVALUACIONPERIODO, an evaluation period keyed by the owner company and
 * evaluation sequence from HrEvaluacionperiodoPk. It holds planned and real start and end dates,
 * state and process codes, an approval level and Secuenciaevalant. Among the added mapped columns
 * only Numeroproceso is [Required]. Four [NotMapped] properties carry extra values that the table
 * mapping ignores.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace net.ralbezo.spring.rrhh.dominio
{
  /// <summary>
  /// The period shares the Companyowner and Secuenciaeval columns with evaluation rows. No
  /// navigation property is declared, so matching is done on those two values.
  /// </summary>
  [Table("HR_EVALUACIONPERIODO")]
  public class HrEvaluacionperiodo : HrEvaluacionperiodoPk
  {
	//Periodo
    [Display(Name = "Periodo")]
	[MaxLength(6)]
    [Column("PERIODO")]
	public string Periodo { get; set; } 

  	//Descripcion
    [Display(Name = "Descripcion")]
	[MaxLength(255)]
    [Column("DESCRIPCION")]
	public string Descripcion { get; set; } 

  	//FechaInicio
    [Display(Name = "FechaInicio")]
    [Column("FECHAINICIO")]
	public DateTime? Fechainicio { get; set; } 

  	//FechaFin
    [Display(Name = "FechaFin")]
    [Column("FECHAFIN")]
	public DateTime? Fechafin { get; set; } 

  	//Estado
    [Display(Name = "Estado")]
	[MaxLength(1)]
    [Column("ESTADO")]
	public string Estado { get; set; } 

  	//SecuenciaEvalAnt
    [Display(Name = "SecuenciaEvalAnt")]
    [Column("SECUENCIAEVALANT")]
	public int? Secuenciaevalant { get; set; } 

  	//EstadoProceso
    [Display(Name = "EstadoProceso")]
	[MaxLength(2)]
    [Column("ESTADOPROCESO")]
	public string Estadoproceso { get; set; } 

  	//FechaPlanInicio
    [Display(Name = "FechaPlanInicio")]
    [Column("FECHAPLANINICIO")]
	public DateTime? Fechaplaninicio { get; set; } 

  	//FechaPlanFin
    [Display(Name = "FechaPlanFin")]
    [Column("FECHAPLANFIN")]
	public DateTime? Fechaplanfin { get; set; } 

  	//FechaRealInicio
    [Display(Name = "FechaRealInicio")]
    [Column("FECHAREALINICIO")]
	public DateTime? Fecharealinicio { get; set; } 

  	//FechaRealFin
    [Display(Name = "FechaRealFin")]
    [Column("FECHAREALFIN")]
	public DateTime? Fecharealfin { get; set; } 

  	//TipoCodigo
    [Display(Name = "TipoCodigo")]
	[MaxLength(2)]
    [Column("TIPOCODIGO")]
	public string Tipocodigo { get; set; } 

  	//UltimoUsuario
    [Display(Name = "UltimoUsuario")]
	[MaxLength(20)]
    [Column("ULTIMOUSUARIO")]
	public string Ultimousuario { get; set; } 

  	//UltimaFechaModif
    [Display(Name = "UltimaFechaModif")]
    [Column("ULTIMAFECHAMODIF")]
	public DateTime? Ultimafechamodif { get; set; } 

  	//CODIGOPROCESO
    [Display(Name = "CODIGOPROCESO")]
	[MaxLength(2)]
    [Column("CODIGOPROCESO")]
	public string Codigoproceso { get; set; } 

  	//NIVELAPROBACION
    [Display(Name = "NIVELAPROBACION")]
    [Column("NIVELAPROBACION")]
	public int? Nivelaprobacion { get; set; } 

  	//NUMEROPROCESO
    [Display(Name = "NUMEROPROCESO")]
    [Required(ErrorMessage = " El campo {0} no puede estar vacio ")]
    [Column("NUMEROPROCESO")]
	public int? Numeroproceso { get; set; } 

  	//FLAGEVALUACION
    [Display(Name = "FLAGEVALUACION")]
	[MaxLength(1)]
    [Column("FLAGEVALUACION")]
	public string Flagevaluacion { get; set; } 

	


    /// <summary>
    /// Not stored, so the value exists only on the in-memory object and is lost when the row is
    /// read again.
    /// </summary>
    [NotMapped]
    public string Seleccionado { get;set; }
    /// <summary>
    /// Not stored, and the mapping never fills it from the table, so it stays null unless other
    /// code assigns it.
    /// </summary>
    [NotMapped]
    public string CompanyNombre { get;set; }
    /// <summary>
    /// These are separate from the mapped Fechainicio/Fechafin and the plan and real dates. They
    /// start null and are never loaded or saved by the mapping.
    /// </summary>
    [NotMapped]
    public DateTime? FechaEvalInicio { get; set; }
    [NotMapped]
    public DateTime? FechaEvalFin { get; set; }

    /// <summary>
    /// Companyowner, Secuenciaeval and the required Numeroproceso all start null and must be
    /// assigned before validation passes.
    /// </summary>
    public HrEvaluacionperiodo() { }



	

  }
}
