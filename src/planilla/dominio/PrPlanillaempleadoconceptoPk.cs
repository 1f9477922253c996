/*
 * Defines the six-part key of PR_PLANILLAEMPLEADOCONCEPTO: the same five columns as
 * PrPlanillaempleadoPk, with matching lengths, plus Concepto. A payroll row can therefore own many
 * concept rows, one per concept code of up to four characters. Every part is Required.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace net.ralbezo.spring.planilla.dominio
{
    public class PrPlanillaempleadoconceptoPk
    {
        [Key]
        [Display(Name = "CompaniaSocio")]
        [MaxLength(8)]
        [Required(ErrorMessage = " El campo {0} no puede estar vacio ")]
        [Column("COMPANIASOCIO")]
        public string Companiasocio { get; set; }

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

        [Key]
        [Display(Name = "Concepto")]
        [MaxLength(4)]
        [Required(ErrorMessage = " El campo {0} no puede estar vacio ")]
        [Column("CONCEPTO")]
        public string Concepto { get; set; }

        /// <summary>
        /// Empleado is declared last here but is still part of the key. Being a nullable int, an
        /// unset value fails Required instead of becoming 0.
        /// </summary>
        [Key]
        [Display(Name = "Empleado")]
        [Required(ErrorMessage = " El campo {0} no puede estar vacio ")]
        [Column("EMPLEADO")]
        public int? Empleado { get; set; }

        /// <summary>
        /// The array order is period, payroll type, process type, employee, concept, company, which
        /// does not follow declaration order. Index 0 is Periodo, not Companiasocio as in the other
        /// key classes, and any caller reading the array by position depends on this exact
        /// sequence.
        /// </summary>
        public object[] obtenerArreglo()
        {
            object[] o = { Periodo, Tipoplanilla, Tipoproceso, Empleado, Concepto, Companiasocio };
            return o;
        }
    }
}
