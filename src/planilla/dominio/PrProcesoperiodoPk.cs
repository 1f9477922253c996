/*
 * Defines the four-part key of a period process: company, period, payroll type and process type.
 * All are Required strings, and MaxLength caps the company and period at 8 characters, the payroll
 * type at 2 and the process type at 3.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace net.ralbezo.spring.planilla.dominio;


public class PrProcesoperiodoPk
{
    [Key]
    [Display(Name = "CompaniaSocio")]
    [MaxLength(8)]
    [Required(ErrorMessage = " El campo {0} no puede estar vacio ")]
    [Column("COMPANIASOCIO")]
    public string Companiasocio { get; set; }

    [Key]
    [Display(Name = "Periodo")]
    [MaxLength(8)]
    [Required(ErrorMessage = " El campo {0} no puede estar vacio ")]
    [Column("PERIODO")]
    public string Periodo { get; set; }

    [Key]
    [Display(Name = "TipoPlanilla")]
    [MaxLength(2)]
    [Required(ErrorMessage = " El campo {0} no puede estar vacio ")]
    [Column("TIPOPLANILLA")]
    public string Tipoplanilla { get; set; }

    [Key]
    [Display(Name = "TipoProceso")]
    [MaxLength(3)]
    [Required(ErrorMessage = " El campo {0} no puede estar vacio ")]
    [Column("TIPOPROCESO")]
    public string Tipoproceso { get; set; }

    /// <summary>
    /// Returns the key values in declaration order for callers that match them by position.
    /// </summary>
    public object[] obtenerArreglo()
    {
        object[] o = { this.Companiasocio, this.Periodo, this.Tipoplanilla, this.Tipoproceso };
        return o;
    }
}
