/*
 * Data access for vacation payments keyed by employee, company, period number, sequence and
 * period. It loads a payment by that composite key, pages the whole table ordered by those five
 * fields in that order, and lists the payments for one employee, company and period number.
 */
using net.ralbezo.spring.framework.core.dominio;
using net.ralbezo.spring.framework.core.dominio.filtro;
using net.ralbezo.spring.framework.web.dao;
using net.ralbezo.spring.framework.web.dao.impl;
using net.ralbezo.spring.planilla.dominio;
using System;
using System.Collections.Generic;
using System.Linq;

namespace net.ralbezo.spring.planilla.dao.impl
{
    public class PrVacacionpagoDaoImpl : GenericoDaoImpl<PrVacacionpago>
    {
       
        private IServiceProvider servicioProveedor;

        public PrVacacionpagoDaoImpl(GenericoDbContext context, IServiceProvider _servicioProveedor)
            : base(context, "prvacacionpago")
        {
            servicioProveedor = _servicioProveedor;
        }

        public PrVacacionpago obtenerPorId(PrVacacionpagoPk id)
        {
            return base.obtenerPorId(id.obtenerArreglo());
        }

        /// <summary>
        /// Builds the key from the arguments in this order, then delegates to the key-based
        /// overload above.
        /// </summary>
        public PrVacacionpago obtenerPorId(int? empleado, string companiasocio, int? numeroperiodo, int? secuencia, string periodo)
        {
 			return obtenerPorId(new PrVacacionpagoPk(empleado,companiasocio,numeroperiodo,secuencia,periodo));
        }

        public ParametroPaginacionGenerico listarPaginado(UsuarioActual usuarioActual, ParametroPaginacionGenerico paginacion, FiltroTabla filtro)
        {
            // A page of the whole table in key order; FiltroTabla carries no criteria.
            return paginar(getCriteria().OrderBy(p => p.Empleado).ThenBy(p => p.Companiasocio).ThenBy(p => p.Numeroperiodo).ThenBy(p => p.Secuencia).ThenBy(p => p.Periodo), paginacion);
        }

        /// <summary>
        /// The three filters are combined with AND, so rows with any Secuencia or Periodo value are
        /// returned; when nothing matches, ToList gives an empty list rather than null.
        /// </summary>
        public List<PrVacacionpago> listaPrVacacionPago(int empleado, string compania, int numeroperiodo)
        {
            var query = getCriteria();

            query = query.Where(p=> p.Empleado == empleado);
            query = query.Where(p=> p.Companiasocio == compania);
            query = query.Where(p=> p.Numeroperiodo ==numeroperiodo);

            return query.ToList();
        }
    }
}
