/*
 * Plain data row with a type id, a type name, a description and a sequence, plus the inherited
 * flags.
 */
namespace net.ralbezo.spring.rrhh.dominio.dto
{
    public class DtoEvaluacionDesempeno : DtoEvaluacionComun
    {
        public string TipoId { get; set; }
        public string TipoNombre { get; set; }
        public string Descripcion { get; set; }
        public int Secuencia { get; set; }

    }


}
