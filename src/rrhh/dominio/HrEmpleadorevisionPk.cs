/*
 * Defines the five key columns that HrEmpleadorevision inherits together with its table mapping.
 * Each column is required, and Companyowner may hold at most 8 characters. The Display names are
 * upper case, so a missing Empleado fills {0} and reports " El campo EMPLEADO no puede estar vacio
 * ". The constructor and obtenerArreglo follow one order: Companyowner, Secuenciaeval, Empleado,
 * Empleadoevaluador, Secuencia.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;


namespace net.ralbezo.spring.rrhh.dominio
{
    public class HrEmpleadorevisionPk
    {
///<summary>
		/// Atributo que corresponde al campo: COMPANYOWNER 
		///</summary>
		[Key]
        [Display(Name = "COMPANYOWNER")]
        [MaxLength(8)]
        [Required(ErrorMessage = " El campo {0} no puede estar vacio ")]
        [Column("COMPANYOWNER")]
		public string Companyowner { get; set; }


///<summary>
		/// Atributo que corresponde al campo: SECUENCIAEVAL 
		///</summary>
		[Key]
        [Display(Name = "SECUENCIAEVAL")]
        [Required(ErrorMessage = " El campo {0} no puede estar vacio ")]
        [Column("SECUENCIAEVAL")]
		public int? Secuenciaeval { get; set; }


///<summary>
		/// Atributo que corresponde al campo: EMPLEADO 
		///</summary>
		[Key]
        [Display(Name = "EMPLEADO")]
        [Required(ErrorMessage = " El campo {0} no puede estar vacio ")]
        [Column("EMPLEADO")]
		public int? Empleado { get; set; }


///<summary>
		/// Atributo que corresponde al campo: EMPLEADOEVALUADOR 
		///</summary>
		[Key]
        [Display(Name = "EMPLEADOEVALUADOR")]
        [Required(ErrorMessage = " El campo {0} no puede estar vacio ")]
        [Column("EMPLEADOEVALUADOR")]
		public int? Empleadoevaluador { get; set; }


///<summary>
		/// Atributo que corresponde al campo: SECUENCIA 
		///</summary>
		[Key]
        [Display(Name = "SECUENCIA")]
        [Required(ErrorMessage = " El campo {0} no puede estar vacio ")]
        [Column("SECUENCIA")]
		public int? Secuencia { get; set; }

        /// <summary>
        /// Every key part begins null, so validation fails until all five have been set.
        /// </summary>
        public HrEmpleadorevisionPk()
        {

        }

        /// <summary>
        /// All four numbers are int?, so a positional swap, such as Empleado with
        /// Empleadoevaluador, still compiles.
        /// </summary>
        public HrEmpleadorevisionPk(string pCompanyowner, int? pSecuenciaeval, int? pEmpleado, int? pEmpleadoevaluador, int? pSecuencia)
        {
            Companyowner = pCompanyowner;
            Secuenciaeval = pSecuenciaeval;
            Empleado = pEmpleado;
            Empleadoevaluador = pEmpleadoevaluador;
            Secuencia = pSecuencia;
        }

        /// <summary>
        /// Returns the key as an array in property order: ("A", 6, 14, 22, 1) gives {"A", 6, 14,
        /// 22, 1}, with nulls kept.
        /// </summary>
        public object[] obtenerArreglo()
        {
            object[] o = {
                Companyowner, Secuenciaeval, Empleado, Empleadoevaluador, Secuencia};
            return o;
        }
    }
}
