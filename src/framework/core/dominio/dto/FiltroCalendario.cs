/*
 * Filter object that wraps the single string property estado, with no logic.
 */
namespace net.ralbezo.spring.framework.core.dominio.dto
{
    public class FiltroCalendario
    {
        public string estado { get; set; }

    }
}
