/*
 * Maps one row of HR_DETALLEEVALUACION on top of the members inherited from HrDetalleevaluacionPk.
 * Its columns hold factor and competency numbers, weights, scores, gap and percentile values,
 * free-text comments and a date range. Every column here is optional: value types are nullable and
 * no string carries Required, so validation accepts a row with any subset filled in. Only string
 * lengths are constrained, through MaxLength.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace net.ralbezo.spring.rrhh.dominio
{
    [Table("HR_DETALLEEVALUACION")]
    public class HrDetalleevaluacion : HrDetalleevaluacionPk
    {
        [Display(Name ="Factor") ]
		[Column("FACTOR")]
		public int? Factor { get; set; }
        
        
        [Display(Name ="Descripcion") ]   
		[MaxLength(255)]
		[Column("DESCRIPCION")]
		public string Descripcion { get; set; }
        
        /// <summary>
        /// Stored as float?, while Calificacionponderada below is decimal?; arithmetic mixing them
        /// needs an explicit cast, since C# has no implicit conversion between float and decimal.
        /// </summary>
        [Display(Name ="Calificacion") ]   
		[Column("CALIFICACION")]
		public float? Calificacion { get; set; }
        
        [Display(Name ="UnidadNegocio") ]   
		[MaxLength(4)]
		[Column("UNIDADNEGOCIO")]
		public string Unidadnegocio { get; set; }
        
        [Display(Name ="FactorSecuencia") ]   
		[Column("FACTORSECUENCIA")]
		public int? Factorsecuencia { get; set; }
        
        [Display(Name ="Plantilla") ]   
		[MaxLength(5)]
		[Column("PLANTILLA")]
		public string Plantilla { get; set; }
        
        [Display(Name ="AreaPonderacion") ]   
		[Column("AREAPONDERACION")]
		public decimal? Areaponderacion { get; set; }
        
        [Display(Name ="FactorPonderacion") ]   
		[Column("FACTORPONDERACION")]
		public decimal? Factorponderacion { get; set; }
        
        [Display(Name ="FactorParticipacion") ]   
		[Column("FACTORPARTICIPACION")]
		public decimal? Factorparticipacion { get; set; }
        
        [Display(Name ="Comentarios") ]   
		[MaxLength(255)]
		[Column("COMENTARIOS")]
		public string Comentarios { get; set; }
        
        [Display(Name ="OrdenFactor") ]   
		[Column("ORDENFACTOR")]
		public int? Ordenfactor { get; set; }
        
        [Display(Name ="RespaldaObjetivos") ]   
		[MaxLength(100)]
		[Column("RESPALDAOBJETIVOS")]
		public string Respaldaobjetivos { get; set; }
        
        /// <summary>
        /// No ordering between Ejecuciondesde and Ejecucionhasta is enforced here; any pair of
        /// dates, or either one alone, is accepted.
        /// </summary>
        [Display(Name ="EjecucionDesde") ]   
		[Column("EJECUCIONDESDE")]
		public DateTime? Ejecuciondesde { get; set; }
        
        [Display(Name ="EjecucionHasta") ]   
		[Column("EJECUCIONHASTA")]
		public DateTime? Ejecucionhasta { get; set; }
        
        [Display(Name ="CursosDesarrollo") ]   
		[Column("CURSOSDESARROLLO")]
		public int? Cursosdesarrollo { get; set; }
        
        [Display(Name ="CalificacionPonderada") ]   
		[Column("CALIFICACIONPONDERADA")]
		public decimal? Calificacionponderada { get; set; }
        
        /// <summary>
        /// A float? like Calificacion, whereas Brecha below is decimal?, so arithmetic between them
        /// requires a cast.
        /// </summary>
        [Display(Name ="ValorRequerido") ]   
		[Column("VALORREQUERIDO")]
		public float? Valorrequerido { get; set; }
        
        [Display(Name ="Brecha") ]   
		[Column("BRECHA")]
		public decimal? Brecha { get; set; }
        
        [Display(Name ="Percentil") ]   
		[Column("PERCENTIL")]
		public decimal? Percentil { get; set; }
        
        /// <summary>
        /// Limited to a single character, so validation rejects any longer value; which characters
        /// are meaningful is not set in this class.
        /// </summary>
        [Display(Name ="FlagCapacitacion") ]   
		[MaxLength(1)]
		[Column("FLAGCAPACITACION")]
		public string Flagcapacitacion { get; set; }
        
        /// <summary>
        /// Separate from Comentarios above: this column allows up to 1000 characters, that one only
        /// 255.
        /// </summary>
        [Display(Name ="Comentario") ]   
		[MaxLength(1000)]
		[Column("COMENTARIO")]
		public string Comentario { get; set; }
        
        [Display(Name ="FactorCompetencia") ]   
		[Column("FACTORCOMPETENCIA")]
		public int? Factorcompetencia { get; set; }
        
        [Display(Name ="SecuenciaCompetencia") ]   
		[Column("SECUENCIACOMPETENCIA")]
		public int? Secuenciacompetencia { get; set; }
        
        [Display(Name ="ValorCompetencia") ]   
		[Column("VALORCOMPETENCIA")]
		public decimal? Valorcompetencia { get; set; }
        
        /// <summary>
        /// Paired with Valorcompetencia by name only; the class does not check that this value is
        /// at least the other one.
        /// </summary>
        [Display(Name ="ValorHastaCompetencia") ]   
		[Column("VALORHASTACOMPETENCIA")]
		public decimal? Valorhastacompetencia { get; set; }
        
        [Display(Name ="UltimoUsuario") ]   
		[MaxLength(20)]
		[Column("ULTIMOUSUARIO")]
		public string Ultimousuario { get; set; }
        
        [Display(Name ="UltimaFechaModif") ]   
		[Column("ULTIMAFECHAMODIF")]
		public DateTime? Ultimafechamodif { get; set; }

        
    }
}
