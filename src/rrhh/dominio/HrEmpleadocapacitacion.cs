using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace net.ralbezo.spring.rrhh.dominio
{
    /// <summary>
    /// Employee enrolled in a training course (row of HR_EMPLEADOCAPACITACION).
    /// </summary>
    [Table("HR_EMPLEADOCAPACITACION")]
    public class HrEmpleadocapacitacion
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
        /// Atributo que corresponde al campo: CAPACITACION
        ///</summary>
        [Key]
        [Display(Name = "Capacitacion")]
        [MaxLength(10)]
        [Required(ErrorMessage = " El campo {0} no puede estar vacio ")]
        [Column("CAPACITACION")]
        public string Capacitacion { get; set; }

        ///<summary>
        /// Atributo que corresponde al campo: EMPLEADO
        ///</summary>
        [Key]
        [Display(Name = "Empleado")]
        [Required(ErrorMessage = " El campo {0} no puede estar vacio ")]
        [Column("EMPLEADO")]
        public int? Empleado { get; set; }

        ///<summary>
        /// Atributo que corresponde al campo: COMPANIAEMPLEADO
        ///</summary>
        [Display(Name = "CompaniaEmpleado")]
        [MaxLength(8)]
        [Column("COMPANIAEMPLEADO")]
        public string CompaniaEmpleado { get; set; }

        ///<summary>
        /// Atributo que corresponde al campo: IMPORTEGASTOEMP
        ///</summary>
        [Display(Name = "ImporteGastoEmp")]
        [Column("IMPORTEGASTOEMP")]
        public decimal? Importegastoemp { get; set; }

        ///<summary>
        /// Atributo que corresponde al campo: ULTIMOUSUARIO
        ///</summary>
        [Display(Name = "UltimoUsuario")]
        [MaxLength(20)]
        [Column("ULTIMOUSUARIO")]
        public string Ultimousuario { get; set; }

        ///<summary>
        /// Atributo que corresponde al campo: ULTIMAFECHAMODIF
        ///</summary>
        [Display(Name = "UltimaFechaModif")]
        [Column("ULTIMAFECHAMODIF")]
        public DateTime? Ultimafechamodif { get; set; }

        public HrEmpleadocapacitacion()
        {

        }

        /// <summary>
        /// Key values in the order Companyowner, Capacitacion, Empleado.
        /// </summary>
        public object[] obtenerArreglo()
        {
            object[] o = {
                Companyowner, Capacitacion, Empleado};
            return o;
        }
    }
}
