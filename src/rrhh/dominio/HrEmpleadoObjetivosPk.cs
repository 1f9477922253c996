/*
 * Holds the three key columns Companyowner, Empleado and Secuencia, which HrEmpleadoObjetivos
 * inherits along with its table mapping. Callers build a key with the three-argument constructor
 * and read it back, in the same order, through obtenerArreglo.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;


namespace net.ralbezo.spring.rrhh.dominio
{
    public class HrEmpleadoObjetivosPk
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
		/// Atributo que corresponde al campo: EMPLEADO 
		///</summary>
		[Key]
        [Display(Name = "Empleado")]
        [Required(ErrorMessage = " El campo {0} no puede estar vacio ")]
        [Column("EMPLEADO")]
		public int? Empleado { get; set; }


///<summary>
		/// Atributo que corresponde al campo: SECUENCIA 
		///</summary>
		[Key]
        [Display(Name = "Secuencia")]
        [Required(ErrorMessage = " El campo {0} no puede estar vacio ")]
        [Column("SECUENCIA")]
		public int? Secuencia { get; set; }

        public HrEmpleadoObjetivosPk()
        {

        }

        /// <summary>
        /// Arguments are taken in declaration order. Empleado and Secuencia are both int?, so
        /// swapping them still compiles and gives a different key.
        /// </summary>
        public HrEmpleadoObjetivosPk(string pCompanyowner, int? pEmpleado, int? pSecuencia)
        {
            Companyowner = pCompanyowner;
            Empleado = pEmpleado;
            Secuencia = pSecuencia;
        }

        /// <summary>
        /// Returns the key values in constructor order and keeps nulls in their slots: ("A", 7, 2)
        /// gives {"A", 7, 2}.
        /// </summary>
        public object[] obtenerArreglo()
        {
            object[] o = {
                Companyowner, Empleado, Secuencia};
            return o;
        }
    }
}
