/*
 * Defines the five columns that identify a vacation payment: employee, company, period number,
 * sequence and period, all Key and Required. The parameterized constructor takes them in the same
 * order that obtenerArreglo returns them, so constructor arguments and array positions correspond
 * one to one.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace net.ralbezo.spring.planilla.dominio;


public class PrVacacionpagoPk
{
    [Key]
    [Display(Name = "Empleado")]
    [Required(ErrorMessage = " El campo {0} no puede estar vacio ")]
    [Column("EMPLEADO")]
    public int? Empleado { get; set; }

    [Key]
    [Display(Name = "CompaniaSocio")]
    [MaxLength(8)]
    [Required(ErrorMessage = " El campo {0} no puede estar vacio ")]
    [Column("COMPANIASOCIO")]
    public string Companiasocio { get; set; }

    [Key]
    [Display(Name = "NumeroPeriodo")]
    [Required(ErrorMessage = " El campo {0} no puede estar vacio ")]
    [Column("NUMEROPERIODO")]
    public int? Numeroperiodo { get; set; }

    [Key]
    [Display(Name = "Secuencia")]
    [Required(ErrorMessage = " El campo {0} no puede estar vacio ")]
    [Column("SECUENCIA")]
    public int? Secuencia { get; set; }

    [Key]
    [Display(Name = "Periodo")]
    [MaxLength(8)]
    [Required(ErrorMessage = " El campo {0} no puede estar vacio ")]
    [Column("PERIODO")]
    public string Periodo { get; set; }

    /// <summary>
    /// Leaves all five parts null, which fails the Required checks until every part is set.
    /// </summary>
    public PrVacacionpagoPk() { }

    public PrVacacionpagoPk(int? empleado, string companiasocio, int? numeroperiodo, int? secuencia, string periodo)
    {
        Empleado = empleado;
        Companiasocio = companiasocio;
        Numeroperiodo = numeroperiodo;
        Secuencia = secuencia;
        Periodo = periodo;
    }

    /// <summary>
    /// Employee comes first here, unlike the loan key, which starts with company; code that matches
    /// by position must use this order.
    /// </summary>
    public object[] obtenerArreglo()
    {
        object[] o = { this.Empleado, this.Companiasocio, this.Numeroperiodo, this.Secuencia, this.Periodo };
        return o;
    }
}
