/*
 * Plain data for one function assigned to a position, with its code, comments and participation
 * factor.
 */
namespace net.ralbezo.spring.rrhh.dominio.dto
{
    public class DtoPuestoFuncion
    {

        public string Comentarios { get; set; }
        public string Funcion { get; set; }
        public int? CodigoFuncion { get; set; }
        public decimal? FactorParticipacion { get; set; }

    }

}
