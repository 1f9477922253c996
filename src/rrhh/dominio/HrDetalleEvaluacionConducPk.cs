using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace net.ralbezo.spring.rrhh.dominio
{
    /// <summary>
    /// Six-column composite key of HR_DETALLEEVALUACIONCONDUC.
    /// </summary>
    public class HrDetalleEvaluacionConducPk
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
        public int? SecuenciaEval { get; set; }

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
        public int? EmpleadoEvaluador { get; set; }

        ///<summary>
        /// Atributo que corresponde al campo: FACTOR
        ///</summary>
        [Key]
        [Display(Name = "Factor")]
        [Required(ErrorMessage = " El campo {0} no puede estar vacio ")]
        [Column("FACTOR")]
        public int? Factor { get; set; }

        ///<summary>
        /// Atributo que corresponde al campo: CONDUCTA
        ///</summary>
        [Key]
        [Display(Name = "Conducta")]
        [Required(ErrorMessage = " El campo {0} no puede estar vacio ")]
        [Column("CONDUCTA")]
        public int? Conducta { get; set; }

        public HrDetalleEvaluacionConducPk()
        {

        }

        public HrDetalleEvaluacionConducPk(string pCompanyowner, int? pSecuenciaEval, int? pEmpleado, int? pEmpleadoEvaluador, int? pFactor, int? pConducta)
        {
            Companyowner = pCompanyowner;
            SecuenciaEval = pSecuenciaEval;
            Empleado = pEmpleado;
            EmpleadoEvaluador = pEmpleadoEvaluador;
            Factor = pFactor;
            Conducta = pConducta;
        }

        /// <summary>
        /// Key values in the order Companyowner, SecuenciaEval, Empleado, EmpleadoEvaluador, Factor, Conducta.
        /// </summary>
        public object[] obtenerArreglo()
        {
            object[] o = {
                Companyowner, SecuenciaEval, Empleado, EmpleadoEvaluador, Factor, Conducta};
            return o;
        }
    }
}
