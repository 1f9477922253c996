/*
 * Defines the five-part key of one evaluation objective: owner company, evaluation sequence,
 * evaluated employee, evaluator and objective. Each part is marked [Key] and [Required] and mapped
 * to its column. The full constructor sets all five, and obtenerArreglo hands them back as an
 * object array in that same order.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace net.ralbezo.spring.rrhh.dominio
{
  public class HrEvalEmpleadoObjetivosPk

  {
	//COMPANYOWNER
	[Key]
    [Display(Name = "COMPANYOWNER")]
	[MaxLength(8)]
    [Required(ErrorMessage = " El campo {0} no puede estar vacio ")]
    [Column("COMPANYOWNER")]
	public string Companyowner { get; set; } 

  	//SECUENCIAEVAL
	[Key]
    [Display(Name = "SECUENCIAEVAL")]
    [Required(ErrorMessage = " El campo {0} no puede estar vacio ")]
    [Column("SECUENCIAEVAL")]
	public int? Secuenciaeval { get; set; } 

  	//EMPLEADO
	[Key]
    [Display(Name = "EMPLEADO")]
    [Required(ErrorMessage = " El campo {0} no puede estar vacio ")]
    [Column("EMPLEADO")]
	public int? Empleado { get; set; } 

  	//EMPLEADOEVALUADOR
	[Key]
    [Display(Name = "EMPLEADOEVALUADOR")]
    [Required(ErrorMessage = " El campo {0} no puede estar vacio ")]
    [Column("EMPLEADOEVALUADOR")]
	public int? Empleadoevaluador { get; set; } 

  	//OBJETIVO
	[Key]
    [Display(Name = "OBJETIVO")]
    [Required(ErrorMessage = " El campo {0} no puede estar vacio ")]
    [Column("OBJETIVO")]
	public int? Objetivo { get; set; } 

	
    /// <summary>
    /// Leaves every key null, so an instance built this way fails the [Required] checks until each
    /// key is assigned.
    /// </summary>
    public HrEvalEmpleadoObjetivosPk() { }


    /// <summary>
    /// Constructor
    /// </summary>
    public HrEvalEmpleadoObjetivosPk(string pCompanyowner, int? pSecuenciaeval, int? pEmpleado, int? pEmpleadoevaluador, int? pObjetivo)

    {	
        Companyowner = pCompanyowner;
        Secuenciaeval = pSecuenciaeval;
        Empleado = pEmpleado;
        Empleadoevaluador = pEmpleadoevaluador;
        Objetivo = pObjetivo;
    }

    
    /// <summary>
    /// Always returns five entries in constructor-parameter order; an unset int? key becomes a null
    /// entry. For example, keys ("EMP1", 3, 100, 200, 7) give {"EMP1", 3, 100, 200, 7}.
    /// </summary>
    public object[] obtenerArreglo()
    {
        object[] o = { Companyowner,Secuenciaeval,Empleado,Empleadoevaluador,Objetivo};
        return o;
    }
    

	

  }
}
