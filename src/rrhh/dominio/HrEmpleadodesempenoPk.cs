/*
 * Holds the five key columns that HrEmpleadodesempeno inherits together with its table mapping.
 * Each column is [Key] and [Required], so validation rejects a null number and a null or empty
 * Companyowner. Companyowner also may not be longer than 8 characters. The constructor and
 * obtenerArreglo use one order: Companyowner, Secuenciaeval, Empleado, Empleadoevaluador,
 * Secuencia.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;


namespace net.ralbezo.spring.rrhh.dominio
{
    public class HrEmpleadodesempenoPk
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
        /// Leaves all five key values null, so the object fails Required validation until every one
        /// of them is set.
        /// </summary>
        public HrEmpleadodesempenoPk()
        {

        }

        /// <summary>
        /// All four numeric arguments are int?, so passing them out of order compiles and silently
        /// builds a different key.
        /// </summary>
        public HrEmpleadodesempenoPk(string pCompanyowner, int? pSecuenciaeval, int? pEmpleado, int? pEmpleadoevaluador, int? pSecuencia)
        {
            Companyowner = pCompanyowner;
            Secuenciaeval = pSecuenciaeval;
            Empleado = pEmpleado;
            Empleadoevaluador = pEmpleadoevaluador;
            Secuencia = pSecuencia;
        }

        /// <summary>
        /// Example: ("A", 1, 40, 55, 3) returns {"A", 1, 40, 55, 3}. A null value stays null in its
        /// slot.
        /// </summary>
        public object[] obtenerArreglo()
        {
            object[] o = {
                Companyowner, Secuenciaeval, Empleado, Empleadoevaluador, Secuencia};
            return o;
        }
    }
}
