/*
 * Maps one row of HR_FACTORESEVALUACION, an evaluation factor keyed only by the integer Factor
 * from HrFactoresevaluacionPk. None of the added columns is [Required], so apart from Factor any
 * value may be absent. The row holds template and area codes, two description columns plus a
 * 35-character short one, and score bounds: Valorminimo and Valormaximo are int, while
 * Valorrequerido, Valorminimoesperado and Porcentaje are float. Companyowner is a plain column
 * here, not part of the key as in the evaluation and period classes.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace net.ralbezo.spring.rrhh.dominio
{
  /// <summary>
  /// Most flag columns are capped at one character, but Flagcompetencia allows 15. The length cap
  /// is the only rule these attributes put on flags; the allowed values are not listed. No
  /// attribute relates Valorminimo to Valormaximo, so their relative order is not checked at this
  /// level.
  /// </summary>
  [Table("HR_FACTORESEVALUACION")]
  public class HrFactoresevaluacion : HrFactoresevaluacionPk
  {
	//Plantilla
    [Display(Name = "Plantilla")]
	[MaxLength(5)]
    [Column("PLANTILLA")]
	public string Plantilla { get; set; } 

  	//Area
    [Display(Name = "Area")]
	[MaxLength(3)]
    [Column("AREA")]
	public string Area { get; set; } 

  	//Descripcion
    [Display(Name = "Descripcion")]
	[MaxLength(255)]
    [Column("DESCRIPCION")]
	public string Descripcion { get; set; } 

  	//DescripcionIngles
    [Display(Name = "DescripcionIngles")]
	[MaxLength(255)]
    [Column("DESCRIPCIONINGLES")]
	public string Descripcioningles { get; set; } 

  	//FlagConcepto
    [Display(Name = "FlagConcepto")]
	[MaxLength(1)]
    [Column("FLAGCONCEPTO")]
	public string Flagconcepto { get; set; } 

  	//TipoValor
    [Display(Name = "TipoValor")]
	[MaxLength(1)]
    [Column("TIPOVALOR")]
	public string Tipovalor { get; set; } 

  	//ValorMinimo
    [Display(Name = "ValorMinimo")]
    [Column("VALORMINIMO")]
	public int? Valorminimo { get; set; } 

  	//ValorMaximo
    [Display(Name = "ValorMaximo")]
    [Column("VALORMAXIMO")]
	public int? Valormaximo { get; set; } 

  	//Estado
    [Display(Name = "Estado")]
	[MaxLength(1)]
    [Column("ESTADO")]
	public string Estado { get; set; } 

  	//UnidadNegocio
    [Display(Name = "UnidadNegocio")]
	[MaxLength(4)]
    [Column("UNIDADNEGOCIO")]
	public string Unidadnegocio { get; set; } 

  	//FlagPlantilla
    [Display(Name = "FlagPlantilla")]
	[MaxLength(1)]
    [Column("FLAGPLANTILLA")]
	public string Flagplantilla { get; set; } 

  	//OrdenPlantilla
    [Display(Name = "OrdenPlantilla")]
    [Column("ORDENPLANTILLA")]
	public int? Ordenplantilla { get; set; } 

  	//FlagDesempenio
    [Display(Name = "FlagDesempenio")]
	[MaxLength(1)]
    [Column("FLAGDESEMPENIO")]
	public string Flagdesempenio { get; set; } 

  	//FlagCapacitacion
    [Display(Name = "FlagCapacitacion")]
	[MaxLength(1)]
    [Column("FLAGCAPACITACION")]
	public string Flagcapacitacion { get; set; } 

  	//FlagReclutamiento
    [Display(Name = "FlagReclutamiento")]
	[MaxLength(1)]
    [Column("FLAGRECLUTAMIENTO")]
	public string Flagreclutamiento { get; set; } 

  	//FlagPuntajeGeneral
    [Display(Name = "FlagPuntajeGeneral")]
	[MaxLength(1)]
    [Column("FLAGPUNTAJEGENERAL")]
	public string Flagpuntajegeneral { get; set; } 

  	//Explicacion
    [Display(Name = "Explicacion")]
	[MaxLength(16)]
    [Column("EXPLICACION")]
	public string Explicacion { get; set; } 

  	//FlagPotencial
    [Display(Name = "FlagPotencial")]
	[MaxLength(1)]
    [Column("FLAGPOTENCIAL")]
	public string Flagpotencial { get; set; } 

  	//TipoCompetencia
    [Display(Name = "TipoCompetencia")]
	[MaxLength(1)]
    [Column("TIPOCOMPETENCIA")]
	public string Tipocompetencia { get; set; } 

  	//NivelCompetencia
    [Display(Name = "NivelCompetencia")]
	[MaxLength(1)]
    [Column("NIVELCOMPETENCIA")]
	public string Nivelcompetencia { get; set; } 

  	//valorrequerido
    [Display(Name = "valorrequerido")]
    [Column("VALORREQUERIDO")]
	public float? Valorrequerido { get; set; } 

  	//valorminimoesperado
    [Display(Name = "valorminimoesperado")]
    [Column("VALORMINIMOESPERADO")]
	public float? Valorminimoesperado { get; set; } 

  	//FlagEntrevista
    [Display(Name = "FlagEntrevista")]
	[MaxLength(1)]
    [Column("FLAGENTREVISTA")]
	public string Flagentrevista { get; set; } 

  	//FlagCompetencia
    [Display(Name = "FlagCompetencia")]
	[MaxLength(15)]
    [Column("FLAGCOMPETENCIA")]
	public string Flagcompetencia { get; set; } 

  	//FlagCalificacion
    [Display(Name = "FlagCalificacion")]
	[MaxLength(1)]
    [Column("FLAGCALIFICACION")]
	public string Flagcalificacion { get; set; } 

  	//CompanyOwner
    [Display(Name = "CompanyOwner")]
	[MaxLength(8)]
    [Column("COMPANYOWNER")]
	public string Companyowner { get; set; } 

  	//UltimoUsuario
    [Display(Name = "UltimoUsuario")]
	[MaxLength(20)]
    [Column("ULTIMOUSUARIO")]
	public string Ultimousuario { get; set; } 

  	//UltimaFechaModif
    [Display(Name = "UltimaFechaModif")]
    [Column("ULTIMAFECHAMODIF")]
	public DateTime? Ultimafechamodif { get; set; } 

  	//tipo
    [Display(Name = "tipo")]
	[MaxLength(1)]
    [Column("TIPO")]
	public string Tipo { get; set; } 

  	//Porcentaje
    [Display(Name = "Porcentaje")]
    [Column("PORCENTAJE")]
	public float? Porcentaje { get; set; } 

  	//DESCRIPCIONABREVIADA
    [Display(Name = "DESCRIPCIONABREVIADA")]
	[MaxLength(35)]
    [Column("DESCRIPCIONABREVIADA")]
	public string Descripcionabreviada { get; set; } 

	
    /// <summary>
    /// Factor, inherited from the key class, starts null and must be set before the [Required]
    /// check on it passes. Every added column also starts null.
    /// </summary>
    public HrFactoresevaluacion() { }



	

  }
}
