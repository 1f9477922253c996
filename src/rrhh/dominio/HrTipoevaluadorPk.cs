/*
 * Holds the string key of HR_TIPOEVALUADOR, which must be non-blank and at most three characters
 * long. The class offers only the parameterless constructor.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema; 

 
namespace net.ralbezo.spring.rrhh.dominio
{
    public class HrTipoevaluadorPk
    {
        [Key]
        [Display(Name = "TipoEvaluador")]
        [MaxLength(3)]
        [Column("TIPOEVALUADOR")]
        [Required(ErrorMessage = " El campo {0} no puede estar vacio ")]
        public string Tipoevaluador { get; set; }

        public HrTipoevaluadorPk()
        {
        }
    }
}
