/*
 * Carries the composite key of HrEmpleadofuncion, which inherits these five properties and adds
 * its own mapped columns and table name. Every key part is required: a null int? or an empty
 * Companyowner fails validation, and so does a Companyowner over 8 characters. The constructor
 * arguments and the array from obtenerArreglo follow the same sequence: Companyowner,
 * Secuenciaeval, Empleado, Empleadoevaluador, Secuencia.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;


namespace net.ralbezo.spring.rrhh.dominio
{
    public class HrEmpleadofuncionPk
    {
///<summary>
		/// Atributo que corresponde al campo: COMPANYOWNER 
		///</summary>
		[Key]
        [Display(Name = "CompanyOwner")]
        [MaxLength(8)]
        [Required(ErrorMessage = " El campo {0} no puede estar vacio ")]
        [Column("COMPANYOWNER")]
		public string Companyowner { get; set; }


///<summary>
		/// Atributo que corresponde al campo: SECUENCIAEVAL 
		///</summary>
		[Key]
        [Display(Name = "SecuenciaEval")]
        [Required(ErrorMessage = " El campo {0} no puede estar vacio ")]
        [Column("SECUENCIAEVAL")]
		public int? Secuenciaeval { get; set; }


///<summary>
		/// Atributo que corresponde al campo: EMPLEADO 
		///</summary>
		[Key]
        [Display(Name = "Empleado")]
        [Required(ErrorMessage = " El campo {0} no puede estar vacio ")]
        [Column("EMPLEADO")]
		public int? Empleado { get; set; }


///<summary>
		/// Atributo que corresponde al campo: EMPLEADOEVALUADOR 
		///</summary>
		[Key]
        [Display(Name = "EmpleadoEvaluador")]
        [Required(ErrorMessage = " El campo {0} no puede estar vacio ")]
        [Column("EMPLEADOEVALUADOR")]
		public int? Empleadoevaluador { get; set; }


///<summary>
		/// Atributo que corresponde al campo: SECUENCIA 
		///</summary>
		[Key]
        [Display(Name = "Secuencia")]
        [Required(ErrorMessage = " El campo {0} no puede estar vacio ")]
        [Column("SECUENCIA")]
		public int? Secuencia { get; set; }

        /// <summary>
        /// Creates an empty key with every part null. It passes Required validation only after all
        /// five parts are assigned.
        /// </summary>
        public HrEmpleadofuncionPk()
        {

        }

        /// <summary>
        /// The four int? parameters sit side by side, so a positional mix-up between Empleado and
        /// Empleadoevaluador goes unnoticed by the compiler.
        /// </summary>
        public HrEmpleadofuncionPk(string pCompanyowner, int? pSecuenciaeval, int? pEmpleado, int? pEmpleadoevaluador, int? pSecuencia)
        {
            Companyowner = pCompanyowner;
            Secuenciaeval = pSecuenciaeval;
            Empleado = pEmpleado;
            Empleadoevaluador = pEmpleadoevaluador;
            Secuencia = pSecuencia;
        }

        /// <summary>
        /// Boxes each value into a new array in declaration order, so ("A", 2, 10, 20, 1) yields
        /// {"A", 2, 10, 20, 1}.
        /// </summary>
        public object[] obtenerArreglo()
        {
            object[] o = {
                Companyowner, Secuenciaeval, Empleado, Empleadoevaluador, Secuencia};
            return o;
        }
    }
}
