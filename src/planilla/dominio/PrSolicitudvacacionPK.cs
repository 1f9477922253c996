/*
 * Holds the single-column key of a vacation request, the request number. A constructor builds a
 * key from a number, and obtenerArreglo returns the number as a one-element array.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace net.ralbezo.spring.planilla.dominio;


public class PrSolicitudvacacionPk
{
    [Key]
    [Display(Name = "NUMEROSOLICITUD")]
    [Required(ErrorMessage = " El campo {0} no puede estar vacio ")]
    [Column("NUMEROSOLICITUD")]
    public int? Numerosolicitud { get; set; }

    public PrSolicitudvacacionPk() { }

    public PrSolicitudvacacionPk(int? numerosolicitud)
    {
        Numerosolicitud = numerosolicitud;
    }

    public object[] obtenerArreglo()
    {
        object[] o = { this.Numerosolicitud };
        return o;
    }
}
