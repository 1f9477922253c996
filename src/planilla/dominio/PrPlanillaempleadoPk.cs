/*
 * Defines the five-part key of PR_PLANILLAEMPLEADO: company, employee, payroll type, period and
 * process type. One employee can have only one row for each combination of the other four values.
 * Each part is Required, and the strings have length limits of 8, 2, 8 and 3 characters.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace net.ralbezo.spring.planilla.dominio
{
    public class PrPlanillaempleadoPk
    {
        [Key]
        [Display(Name = "CompaniaSocio")]
        [MaxLength(8)]
        [Required(ErrorMessage = " El campo {0} no puede estar vacio ")]
        [Column("COMPANIASOCIO")]
        public string Companiasocio { get; set; }

        /// <summary>
        /// Empleado is a nullable int so that an unset value fails Required instead of defaulting
        /// to 0.
        /// </summary>
        [Key]
        [Display(Name = "Empleado")]
        [Required(ErrorMessage = " El campo {0} no puede estar vacio ")]
        [Column("EMPLEADO")]
        public int? Empleado { get; set; }

        [Key]
        [Display(Name = "TipoPlanilla")]
        [MaxLength(2)]
        [Required(ErrorMessage = " El campo {0} no puede estar vacio ")]
        [Column("TIPOPLANILLA")]
        public string Tipoplanilla { get; set; }

        [Key]
        [Display(Name = "Periodo")]
        [MaxLength(8)]
        [Required(ErrorMessage = " El campo {0} no puede estar vacio ")]
        [Column("PERIODO")]
        public string Periodo { get; set; }

        [Key]
        [Display(Name = "TipoProceso")]
        [MaxLength(3)]
        [Required(ErrorMessage = " El campo {0} no puede estar vacio ")]
        [Column("TIPOPROCESO")]
        public string Tipoproceso { get; set; }

        /// <summary>
        /// Returns the five key values in declaration order: company, employee, payroll type,
        /// period, process type. PrPlanillaempleadoconceptoPk orders the same columns differently,
        /// so arrays from the two classes cannot be matched position by position.
        /// </summary>
        public object[] obtenerArreglo()
        {
            object[] o = { Companiasocio, Empleado, Tipoplanilla, Periodo, Tipoproceso };
            return o;
        }
    }
}
