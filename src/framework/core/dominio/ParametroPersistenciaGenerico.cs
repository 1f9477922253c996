using net.ralbezo.spring.framework.constante;

namespace net.ralbezo.spring.framework.core.dominio
{
    /// <summary>
    /// A named value: a parameter of a query (Campo without its ":" prefix) or of a report.
    /// </summary>
    public class ParametroPersistenciaGenerico
    {
        public string Campo { get; set; }
        public ConstanteUtil.TipoDato Tipo { get; set; }
        public object Valor { get; set; }

        public ParametroPersistenciaGenerico(string campo, ConstanteUtil.TipoDato tipo, object valor)
        {
            this.Campo = campo;
            this.Tipo = tipo;
            this.Valor = valor;
        }
    }
}
