using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace net.ralbezo.spring.rrhh.dominio
{
    /// <summary>
    /// Five-column composite key of HR_EMPLEADOACCIONES.
    /// </summary>
    public class HrEmpleadoaccionesPk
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

        public HrEmpleadoaccionesPk()
        {

        }

        public HrEmpleadoaccionesPk(string pCompanyowner, int? pSecuenciaeval, int? pEmpleado, int? pEmpleadoevaluador, int? pSecuencia)
        {
            Companyowner = pCompanyowner;
            Secuenciaeval = pSecuenciaeval;
            Empleado = pEmpleado;
            Empleadoevaluador = pEmpleadoevaluador;
            Secuencia = pSecuencia;
        }

        /// <summary>
        /// Key values in the order Companyowner, Secuenciaeval, Empleado, Empleadoevaluador, Secuencia.
        /// </summary>
        public object[] obtenerArreglo()
        {
            object[] o = {
                Companyowner, Secuenciaeval, Empleado, Empleadoevaluador, Secuencia};
            return o;
        }
    }
}
