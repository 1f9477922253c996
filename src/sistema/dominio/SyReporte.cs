using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace net.ralbezo.spring.sistema.dominio
{
    /// <summary>
    /// A report of an application: ARCHIVO is its HTML template under the reportes folder.
    /// </summary>
    [Table("SY_REPORTE")]
    public class SyReporte
    {
        [Key]
        [MaxLength(2)]
        [Column("APLICACIONCODIGO")]
        public string Aplicacioncodigo { get; set; }
        [Key]
        [MaxLength(20)]
        [Column("REPORTECODIGO")]
        public string Reportecodigo { get; set; }
        [MaxLength(100)]
        [Column("DESCRIPCION")]
        public string Descripcion { get; set; }
        [MaxLength(200)]
        [Column("ARCHIVO")]
        public string Archivo { get; set; }
    }

    /// <summary>
    /// A report file written for a user, reachable at URL.
    /// </summary>
    [Table("SY_REPORTEARCHIVO")]
    public class SyReportearchivo
    {
        [Key]
        [MaxLength(500)]
        [Column("URL")]
        public string Url { get; set; }
        [MaxLength(500)]
        [Column("ARCHIVO")]
        public string Archivo { get; set; }
    }
}
