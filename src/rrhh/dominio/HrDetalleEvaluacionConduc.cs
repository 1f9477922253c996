/*
 * Maps one row of HR_DETALLEEVALUACIONCONDUC, adding a score, an order value, a last user and a
 * last change date to the members inherited from HrDetalleEvaluacionConducPk.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace net.ralbezo.spring.rrhh.dominio
{
    [Table("HR_DETALLEEVALUACIONCONDUC")]
    public class HrDetalleEvaluacionConduc : HrDetalleEvaluacionConducPk
    {
        [Display(Name ="Calificacion") ]   
		[Column("CALIFICACION")]
		public decimal? Calificacion { get; set; }
        
        [Display(Name ="Orden") ]   
		[Column("ORDEN")]
		public decimal? Orden { get; set; }
        
        /// <summary>
        /// Not required, but a value longer than 20 characters fails MaxLength validation.
        /// </summary>
        [Display(Name ="UltimoUsuario") ]   
		[MaxLength(20)]
		[Column("ULTIMOUSUARIO")]
		public string Ultimousuario { get; set; }
        
        [Display(Name ="UltimaFechaModif") ]   
		[Column("ULTIMAFECHAMODIF")]
		public DateTime? Ultimafechamodif { get; set; }

        
    }
}
