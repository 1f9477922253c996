/*
 * Holds the two-part key of an evaluation period: owner company and evaluation sequence. It has no
 * full constructor, so keys are set through properties. obtenerArreglo returns {Companyowner,
 * Secuenciaeval}, with null entries for unset keys.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace net.ralbezo.spring.rrhh.dominio
{
  public class HrEvaluacionperiodoPk

  {
	//CompanyOwner
	[Key]
    [Display(Name = "CompanyOwner")]
	[MaxLength(8)]
    [Required(ErrorMessage = " El campo {0} no puede estar vacio ")]
    [Column("COMPANYOWNER")]
	public string Companyowner { get; set; } 

  	//SecuenciaEval
	[Key]
    [Display(Name = "SecuenciaEval")]
    [Required(ErrorMessage = " El campo {0} no puede estar vacio ")]
    [Column("SECUENCIAEVAL")]
	public int? Secuenciaeval { get; set; } 

	
    public HrEvaluacionperiodoPk() { }


    public object[] obtenerArreglo()
    {
        object[] o = { Companyowner,Secuenciaeval};
        return o;
    }

	

  }
}
