/*
 * Holds the single required integer key Factor of an evaluation factor. obtenerArreglo wraps it in
 * a one-element array, whose entry is null while Factor is unset.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace net.ralbezo.spring.rrhh.dominio
{
  public class HrFactoresevaluacionPk

  {
	//Factor
	[Key]
    [Display(Name = "Factor")]
    [Required(ErrorMessage = " El campo {0} no puede estar vacio ")]
    [Column("FACTOR")]
	public int? Factor { get; set; } 

	
    public HrFactoresevaluacionPk() { }


    public object[] obtenerArreglo()
    {
        object[] o = { Factor};
        return o;
    }

	

  }
}
