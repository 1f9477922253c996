using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace net.ralbezo.spring.rrhh.dominio
{
    /// <summary>
    /// Improvement action of an evaluation (row of HR_EMPLEADOACCIONES).
    /// </summary>
    [Table("HR_EMPLEADOACCIONES")]
    public class HrEmpleadoacciones : HrEmpleadoaccionesPk
    {
        ///<summary>
        /// Atributo que corresponde al campo: ACCIONESAMEJORAR
        ///</summary>
        [Display(Name = "AccionesAMejorar")]
        [MaxLength(800)]
        [Column("ACCIONESAMEJORAR")]
        public string Accionesamejorar { get; set; }

        ///<summary>
        /// Atributo que corresponde al campo: PROPUESTA
        ///</summary>
        [Display(Name = "Propuesta")]
        [MaxLength(800)]
        [Column("PROPUESTA")]
        public string Propuesta { get; set; }

        ///<summary>
        /// Atributo que corresponde al campo: PLAZO
        ///</summary>
        [Display(Name = "Plazo")]
        [MaxLength(60)]
        [Column("PLAZO")]
        public string Plazo { get; set; }

        ///<summary>
        /// Atributo que corresponde al campo: CUMPLIO
        ///</summary>
        [Display(Name = "Cumplio")]
        [MaxLength(1)]
        [Column("CUMPLIO")]
        public string Cumplio { get; set; }

        public HrEmpleadoacciones()
        {

        }
    }
}
