/*
 * Holds the four-part key of an employee evaluation: owner company, evaluation sequence, evaluated
 * employee and evaluator, each [Key] and [Required]. HrEvaluacionempleado inherits it, and the
 * objective key repeats these four values and adds Objetivo.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace net.ralbezo.spring.rrhh.dominio
{
  public class HrEvaluacionempleadoPk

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

  	//Empleado
	[Key]
    [Display(Name = "Empleado")]
    [Required(ErrorMessage = " El campo {0} no puede estar vacio ")]
    [Column("EMPLEADO")]
	public int? Empleado { get; set; } 

  	//EmpleadoEvaluador
	[Key]
    [Display(Name = "EmpleadoEvaluador")]
    [Required(ErrorMessage = " El campo {0} no puede estar vacio ")]
    [Column("EMPLEADOEVALUADOR")]
	public int? Empleadoevaluador { get; set; } 

	
    public HrEvaluacionempleadoPk() { }


    /// <summary>
    /// Constructor
    /// </summary>
    public HrEvaluacionempleadoPk(string pCompanyowner, int? pSecuenciaeval, int? pEmpleado, int? pEmpleadoevaluador)

    {	
        Companyowner = pCompanyowner;
        Secuenciaeval = pSecuenciaeval;
        Empleado = pEmpleado;
        Empleadoevaluador = pEmpleadoevaluador;
    }

    
    /// <summary>
    /// Returns the four keys in constructor-parameter order, so the array lines up position by
    /// position with that constructor. A null key stays a null entry.
    /// </summary>
    public object[] obtenerArreglo()
    {
        object[] o = { Companyowner,Secuenciaeval,Empleado,Empleadoevaluador};
        return o;
    }
    

	

  }
}
