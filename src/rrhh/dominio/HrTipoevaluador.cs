/*
 * Maps HR_TIPOEVALUADOR, adding a description, a one-character Estado and audit columns to the
 * Tipoevaluador key inherited from HrTipoevaluadorPk. None of the added properties is required.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace net.ralbezo.spring.rrhh.dominio
{
    [Table("HR_TIPOEVALUADOR")]
    public class HrTipoevaluador : HrTipoevaluadorPk
    {
        


        /// <summary>
        /// [MaxLength] caps Descripcion at 100 characters, and validation enforces that limit.
        /// </summary>
        [Display(Name = "Descripcion")]
        [MaxLength(100)]
        [Column("DESCRIPCION")]
        public string Descripcion { get; set; }
        [Display(Name = "Estado")]
        [MaxLength(1)]
        [Column("ESTADO")]
        public string Estado { get; set; }
        [Display(Name = "UltimoUsuario")]
        [MaxLength(20)]
        [Column("ULTIMOUSUARIO")]
        public string Ultimousuario { get; set; }
        [Display(Name = "UltimaFechaModif")]
        [Column("ULTIMAFECHAMODIF")]
        public DateTime? Ultimafechamodif { get; set; }

        // Constructor 

        public HrTipoevaluador()
        {
        }


    }
}
