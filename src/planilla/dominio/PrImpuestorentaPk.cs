/*
 * Holds the three key columns of PR_IMPUESTORENTA: company, employee and fiscal year. Each is
 * marked Key and Required, and obtenerArreglo returns them as an object array.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace net.ralbezo.spring.planilla.dominio
{
    public class PrImpuestorentaPk
    {
        [Key]
        [Display(Name = "CompaniaSocio")]
        [MaxLength(8)]
        [Required(ErrorMessage = " El campo {0} no puede estar vacio ")]
        [Column("COMPANIASOCIO")]
        public string Companiasocio { get; set; }

        /// <summary>
        /// Empleado is a nullable int so that an unset value fails Required. A plain int would
        /// default to 0 and always pass.
        /// </summary>
        [Key]
        [Display(Name = "Empleado")]
        [Required(ErrorMessage = " El campo {0} no puede estar vacio ")]
        [Column("EMPLEADO")]
        public int? Empleado { get; set; }

        [Key]
        [Display(Name = "EjercicioFiscal")]
        [MaxLength(6)]
        [Required(ErrorMessage = " El campo {0} no puede estar vacio ")]
        [Column("EJERCICIOFISCAL")]
        public string Ejerciciofiscal { get; set; }

        /// <summary>
        /// Builds a new three-element array in declaration order: company, employee, fiscal year.
        /// An unset property shows up as a null element.
        /// </summary>
        public object[] obtenerArreglo()
        {
            object[] o = { Companiasocio, Empleado, Ejerciciofiscal };
            return o;
        }
    }
}
