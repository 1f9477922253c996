/*
 * Defines the five-part key that HrEmpleadometas inherits before adding its own columns and table
 * mapping. Validation requires every part, rejecting a null number and a null or empty
 * Companyowner, and it caps Companyowner at 8 characters. The {0} in each error message is filled
 * with the Display name, so a missing Empleadoevaluador reports " El campo Empleadoevaluador no
 * puede estar vacio ". The constructor and obtenerArreglo share one order.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;


namespace net.ralbezo.spring.rrhh.dominio
{
    public class HrEmpleadometasPk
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
        [Display(Name = "Empleadoevaluador")]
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
        /// All key parts start as null, so Required validation fails until each one is given a
        /// value.
        /// </summary>
        public HrEmpleadometasPk()
        {

        }

        /// <summary>
        /// Parameters must follow property order. Because all four numbers are int?, a swapped pair
        /// still compiles.
        /// </summary>
        public HrEmpleadometasPk(string pCompanyowner, int? pSecuenciaeval, int? pEmpleado, int? pEmpleadoevaluador, int? pSecuencia)
        {
            Companyowner = pCompanyowner;
            Secuenciaeval = pSecuenciaeval;
            Empleado = pEmpleado;
            Empleadoevaluador = pEmpleadoevaluador;
            Secuencia = pSecuencia;
        }

        /// <summary>
        /// Returns {Companyowner, Secuenciaeval, Empleado, Empleadoevaluador, Secuencia}. For
        /// example, ("A", 3, 8, 9, 4) becomes {"A", 3, 8, 9, 4}, with nulls kept.
        /// </summary>
        public object[] obtenerArreglo()
        {
            object[] o = {
                Companyowner, Secuenciaeval, Empleado, Empleadoevaluador, Secuencia};
            return o;
        }
    }
}
