/*
 * Declares the two decimal? key columns of HR_PUESTOFUNCIONES and returns them, Codigopuesto
 * first, as an array.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema; 

 
namespace net.ralbezo.spring.rrhh.dominio
{
    public class HrPuestofuncionesPk
    {
        /// <summary>
        /// Codigopuesto is decimal? here but int? in HrPuestoempresaPk. An int? converts to
        /// decimal? implicitly, but going the other way needs an explicit cast.
        /// </summary>
        [Key]
        [Display(Name = "CodigoPuesto")]
        [Column("CODIGOPUESTO")]
        [Required(ErrorMessage = " El campo {0} no puede estar vacio ")]
        public decimal? Codigopuesto { get; set; }
        [Key]
        [Display(Name = "CodigoFuncion")]
        [Column("CODIGOFUNCION")]
        [Required(ErrorMessage = " El campo {0} no puede estar vacio ")]
        public decimal? Codigofuncion { get; set; }


        public object[] obtenerArreglo()
        {
            object[] o = {Codigopuesto, Codigofuncion};
            return o;
        }

        public HrPuestofuncionesPk()
        {
        }

     
    }
}
