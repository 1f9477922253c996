/*
 * Holds the composite key inherited by HrEmpleadonecesidadcapacita, which adds its own mapped
 * columns and table name. All five parts carry [Key] and [Required], so a null int? or a null or
 * empty Companyowner fails validation. A Companyowner longer than 8 characters fails as well. The
 * constructor and obtenerArreglo agree on the order Companyowner, Secuenciaeval, Empleado,
 * Empleadoevaluador, Secuencia.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;


namespace net.ralbezo.spring.rrhh.dominio
{
    public class HrEmpleadonecesidadcapacitaPk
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
        /// Leaves every key part null. The instance passes Required validation only once all five
        /// have been assigned.
        /// </summary>
        public HrEmpleadonecesidadcapacitaPk()
        {

        }

        /// <summary>
        /// Each numeric argument is int?, so passing them in the wrong order compiles silently and
        /// produces a different key.
        /// </summary>
        public HrEmpleadonecesidadcapacitaPk(string pCompanyowner, int? pSecuenciaeval, int? pEmpleado, int? pEmpleadoevaluador, int? pSecuencia)
        {
            Companyowner = pCompanyowner;
            Secuenciaeval = pSecuenciaeval;
            Empleado = pEmpleado;
            Empleadoevaluador = pEmpleadoevaluador;
            Secuencia = pSecuencia;
        }

        /// <summary>
        /// Packs the key into a new array in declaration order: ("A", 5, 12, 30, 2) gives {"A", 5,
        /// 12, 30, 2}, and a null part stays null.
        /// </summary>
        public object[] obtenerArreglo()
        {
            object[] o = {
                Companyowner, Secuenciaeval, Empleado, Empleadoevaluador, Secuencia};
            return o;
        }
    }
}
