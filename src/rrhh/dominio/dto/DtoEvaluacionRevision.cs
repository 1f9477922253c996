/*
 * Plain data for one review line: description, period, observation, a string completion marker and
 * a sequence, plus the inherited flags.
 */
namespace net.ralbezo.spring.rrhh.dominio.dto
{
    public class DtoEvaluacionRevision : DtoEvaluacionComun
    {
        public string Descripcion { get; set; }
        public string Periodo { get; set; }
        public string Observacion { get; set; }
        public string Cumplio { get; set; }
        public int Secuencia { get; set; }

    }


}
