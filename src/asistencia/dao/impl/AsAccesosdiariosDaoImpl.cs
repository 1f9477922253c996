/*
 * Looks up one text value, the explanation stored for a parameter of an application. It runs a
 * named query through the generic base DAO and reads the first column of its rows.
 */
using net.ralbezo.spring.framework.constante;
using net.ralbezo.spring.framework.core.dominio;
using net.ralbezo.spring.framework.web.dao;
using net.ralbezo.spring.framework.web.dao.impl;

namespace net.ralbezo.spring.asistencia.dao.impl
{
    /// <summary>
    /// Attendance data access; it reads only through named queries of sql/asaccesosdiarios.sql.
    /// </summary>
    public class AsAccesosdiariosDaoImpl : GenericoDaoImpl<object>
    {
        public AsAccesosdiariosDaoImpl(GenericoDbContext context, IServiceProvider _servicioProveedor) : base(context, "asaccesosdiarios")
        {
        }

        /// <summary>
        /// The explanation text of a parameter of an application, or null.
        /// </summary>
        public string obtenerValorExplicacion(string parametro, string aplicacion)
        {
            List<ParametroPersistenciaGenerico> parametros = new List<ParametroPersistenciaGenerico>();
            // The two parameter names must match the placeholders of the named query, without
            // their ":" prefix.
            parametros.Add(new ParametroPersistenciaGenerico("p_parametro", ConstanteUtil.TipoDato.CADENA, parametro));
            parametros.Add(new ParametroPersistenciaGenerico("p_aplicacion", ConstanteUtil.TipoDato.CADENA, aplicacion));
            string valor = null;
            _reader = listarPorQuery("asaccesosdiarios.obtenerValorExplicacion", parametros);
            // Every row is read, and a later non-null value replaces an earlier one. With several
            // rows the last one wins; with no rows the result stays null.
            while (_reader.Read())
            {
                if (!_reader.IsDBNull(0)) { valor = _reader.GetString(0); }
            }
            dispose();
            return valor;
        }
    }
}
