/*
 * Holds the key of PR_LIQUIDACIONEMPLEADO: company, employee and settlement date. Because the date
 * is part of the key, one employee can have several settlement rows as long as their dates differ.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace net.ralbezo.spring.planilla.dominio
{
    public class PrLiquidacionempleadoPk
    {
        /// <summary>
        /// Companiasocio is the only key property here without Required. Validation accepts it as
        /// null and checks only its eight-character limit.
        /// </summary>
        [Key]
        [Display(Name = "CompaniaSocio")]
        [MaxLength(8)]
        [Column("COMPANIASOCIO")]
        public string Companiasocio { get; set; }

        [Key]
        [Display(Name = "Empleado")]
        [Required(ErrorMessage = " El campo {0} no puede estar vacio ")]
        [Column("EMPLEADO")]
        public int? Empleado { get; set; }

        [Key]
        [Display(Name = "FechaLiquidacion")]
        [Required(ErrorMessage = " El campo {0} no puede estar vacio ")]
        [Column("FECHALIQUIDACION")]
        public DateTime? Fechaliquidacion { get; set; }

        /// <summary>
        /// Returns company, employee and date in declaration order. Unset values become null
        /// elements.
        /// </summary>
        public object[] obtenerArreglo()
        {
            object[] o = { Companiasocio, Empleado, Fechaliquidacion };
            return o;
        }
    }
}
