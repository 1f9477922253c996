/*
 * Describes the four-part composite key of an audit record: process, functionality, person and
 * sequence. Validation caps IdProceso at 15 characters and IdFuncionalidad at 50. IdPersona and
 * IdSecuencia are nullable ints, but [Required] makes validation reject a null in any of the four.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using net.ralbezo.spring.framework.core;

namespace net.ralbezo.spring.proceso.dominio
{ 
    public class BpAuditoriaPk
    {
        [Key]
        [Display(Name = "ID_PROCESO")]
        [MaxLength(15)]
        [Required(ErrorMessage = " El campo {0} no puede estar vacio ")]
        [Column("ID_PROCESO")]
        public string IdProceso { get; set; }



        [Key]
        [Display(Name = "ID_FUNCIONALIDAD")]
        [MaxLength(50)]
        [Required(ErrorMessage = " El campo {0} no puede estar vacio ")]
        [Column("ID_FUNCIONALIDAD")]
        public string IdFuncionalidad { get; set; }


        [Key]
        [Display(Name = "ID_PERSONA")]
        [Required(ErrorMessage = " El campo {0} no puede estar vacio ")]
        [Column("ID_PERSONA")]
        public int? IdPersona { get; set; }


        [Key]
        [Display(Name = "ID_SECUENCIA")]
        [Required(ErrorMessage = " El campo {0} no puede estar vacio ")]
        [Column("ID_SECUENCIA")]
        public int? IdSecuencia { get; set; }

    }
}
