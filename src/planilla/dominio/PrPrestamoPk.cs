/*
 * Holds the four columns that together identify a loan: company, employee, loan type and loan
 * number. Each is marked Key and Required, so validation rejects a null value with a message whose
 * {0} is filled with the field's Display name.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace net.ralbezo.spring.planilla.dominio;


public class PrPrestamoPk
{
    [Key]
    [Display(Name = "CompaniaSocio")]
    [MaxLength(8)]
    [Required(ErrorMessage = " El campo {0} no puede estar vacio ")]
    [Column("COMPANIASOCIO")]
    public string Companiasocio { get; set; }

    [Key]
    [Display(Name = "Empleado")]
    [Required(ErrorMessage = " El campo {0} no puede estar vacio ")]
    [Column("EMPLEADO")]
    public int? Empleado { get; set; }

    [Key]
    [Display(Name = "TipoPrestamo")]
    [MaxLength(4)]
    [Required(ErrorMessage = " El campo {0} no puede estar vacio ")]
    [Column("TIPOPRESTAMO")]
    public string Tipoprestamo { get; set; }

    [Key]
    [Display(Name = "NroPrestamo")]
    [Required(ErrorMessage = " El campo {0} no puede estar vacio ")]
    [Column("NROPRESTAMO")]
    public int? Nroprestamo { get; set; }

    /// <summary>
    /// Returns the key values in declaration order, company first, so callers that read the array
    /// by position depend on that order.
    /// </summary>
    public object[] obtenerArreglo()
    {
        object[] o = { this.Companiasocio, this.Empleado, this.Tipoprestamo, this.Nroprestamo };
        return o;
    }
}
