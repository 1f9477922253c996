/*
 * Carries the four-part key that HrMeritosfaltas inherits. Callers can build the key from values
 * or read it back as an array in a fixed order.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema; 

 
namespace net.ralbezo.spring.rrhh.dominio
{
    public class HrMeritosfaltasPk
    {
        /// <summary>
        /// Each [Required] fails validation on null, and for strings also on empty or
        /// whitespace-only text. The {0} in the message is replaced by the Display name, so an
        /// empty Companyowner gives a message naming "CompanyOwner".
        /// </summary>
        [Key]
        [Display(Name = "CompanyOwner")]
        [MaxLength(8)]
        [Required(ErrorMessage = " El campo {0} no puede estar vacio ")]
        [Column("COMPANYOWNER")]
        public string Companyowner { get; set; }
        [Key]
        [Display(Name = "Empleado")]
        [Column("EMPLEADO")]
        [Required(ErrorMessage = " El campo {0} no puede estar vacio ")]
        public int? Empleado { get; set; }
        [Key]
        [Display(Name = "Tipo")]
        [MaxLength(1)]
        [Column("TIPO")]
        [Required(ErrorMessage = " El campo {0} no puede estar vacio ")]
        public string Tipo { get; set; }
        [Key]
        [Display(Name = "Secuencia")]
        [Column("SECUENCIA")]
        [Required(ErrorMessage = " El campo {0} no puede estar vacio ")]
        public int? Secuencia { get; set; }

        public HrMeritosfaltasPk()
        {
        }

        public HrMeritosfaltasPk(String pCompanyowner,Nullable<int> pEmpleado,String pTipo,Nullable<int> pSecuencia)
        {
            Companyowner = pCompanyowner;
            Empleado = pEmpleado;
            Tipo = pTipo;
            Secuencia = pSecuencia;
        }



        /// <summary>
        /// Returns Companyowner, Empleado, Tipo and Secuencia in that order. A null int? becomes a
        /// null element, and any other value becomes a boxed int, so callers that read the array by
        /// position depend on this order.
        /// </summary>
        public object[] obtenerArreglo()
        {
            object[] o = {Companyowner, Empleado, Tipo, Secuencia};
            return o;
        }
    }
}
