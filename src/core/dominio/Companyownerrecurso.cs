using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace net.ralbezo.spring.core.dominio
{
    /// <summary>
    /// An image of a company owner (logo or signature), by its code: ARCHIVO is the image file under reportes/imagenes.
    /// </summary>
    [Table("COMPANYOWNERRECURSO")]
    public class Companyownerrecurso
    {
        [Key]
        [MaxLength(6)]
        [Column("COMPANYOWNER")]
        public string Companyowner { get; set; }
        [Key]
        [MaxLength(20)]
        [Column("RECURSO")]
        public string Recurso { get; set; }
        [MaxLength(200)]
        [Column("ARCHIVO")]
        public string Archivo { get; set; }
    }
}
