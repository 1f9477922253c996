/*
 * Reads vacation usage rows and single lookup values by employee, company and, optionally, period.
 * LINQ criteria filter PrVacacionutilizacion, while each lookup runs a named query beginning with
 * prsolicitudvacacion, takes the first column of the first row from the shared _reader and then
 * calls dispose(). listarVacacionPeriodoPorEmpleado builds on listarEmpleadoNumeroPeriodo, adding
 * to each row a description from a miscellaneous lookup and a running total of days.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Microsoft.EntityFrameworkCore;
using net.ralbezo.spring.planilla.dominio;
using static net.ralbezo.spring.framework.constante.ConstanteUtil;
using net.ralbezo.spring.framework.core;
using net.ralbezo.spring.framework.core.dominio.filtro;
using net.ralbezo.spring.framework.web.dao.impl;
using net.ralbezo.spring.planilla.dto;
using net.ralbezo.spring.framework.web.dao;
using net.ralbezo.spring.framework.core.dominio;

namespace net.ralbezo.spring.planilla.dao.impl
{
    public class PrVacacionutilizacionDaoImpl : GenericoDaoImpl<PrVacacionutilizacion>
    {
        private IServiceProvider servicioProveedor = null;

        /// <summary>
        /// The provider is only stored; the base gets the same prsolicitudvacacion name that begins
        /// each named query below.
        /// </summary>
        public PrVacacionutilizacionDaoImpl(GenericoDbContext context, IServiceProvider _servicioProveedor) : base(context, "prsolicitudvacacion")
        {
            servicioProveedor = _servicioProveedor;
        }

        public PrVacacionutilizacion obtenerPorId(PrVacacionutilizacionPk id)
        {
            return obtenerPorId(id.obtenerArreglo());
        }

        /// <summary>
        /// Builds the four-part key, which adds the usage sequence to the period key.
        /// </summary>
        public PrVacacionutilizacion obtenerPorId(Int32? empleado, String companiasocio, Int32? numeroperiodo, Int32? secuencia)
        {
            return obtenerPorId(new PrVacacionutilizacionPk(empleado, companiasocio, numeroperiodo, secuencia));
        }


        public ParametroPaginacionGenerico listarPaginado(UsuarioActual usuarioActual, ParametroPaginacionGenerico paginacion, FiltroTabla filtro)
        {
            // A page of the whole table in key order; FiltroTabla carries no criteria.
            return paginar(getCriteria().OrderBy(p => p.Empleado).ThenBy(p => p.Companiasocio).ThenBy(p => p.Numeroperiodo).ThenBy(p => p.Secuencia), paginacion);
        }
        /// <summary>
        /// Returns the first column of the first row, or null when there is no row or the value is
        /// null; any further rows are ignored.
        /// </summary>
        public String? obtenerValorCadenaParametro(string parametro, string aplicacion)
        {

            List<ParametroPersistenciaGenerico> parameters = new List<ParametroPersistenciaGenerico>();

            parameters.Add(new ParametroPersistenciaGenerico("p_parametro", TipoDato.STRING, parametro));
            parameters.Add(new ParametroPersistenciaGenerico("p_aplicacioncodigo", TipoDato.STRING, aplicacion));

            _reader = listarPorQuery("prsolicitudvacacion.obtenerValorCadenaParametro", parameters);
            String? resultado = null;


            if (_reader.Read())
            {
                if (!(_reader.IsDBNull(0)))
                {
                    resultado = _reader.GetString(0);
                }
            }
            dispose();
            return resultado;
        }

        /// <summary>
        /// numeroPeriodo is optional, but the company and employee filters are always applied.
        /// </summary>
        public List<PrVacacionutilizacion> listarEmpleadoNumeroPeriodo(FiltroVacacionUtilizacion filtro)
        {
            var criteria = getCriteria();
            if (filtro.numeroPeriodo != null)
            {
                criteria = criteria.Where(p => p.Numeroperiodo == filtro.numeroPeriodo);
            }
            criteria = criteria.Where(p => p.Companiasocio == filtro.companiaSocio);
            criteria = criteria.Where(p => p.Empleado == filtro.idEmpleado);
            // Without a sort attribute the newest sequence comes first; otherwise rows are sorted
            // ascending by the named property, which must be a mapped property of
            // PrVacacionutilizacion for EF to translate it.
            if (UString.estaVacio(filtro.AtributoOrdenar))
            {
                criteria = criteria.OrderByDescending(p => p.Secuencia);
            }
            else
            {
                criteria = criteria.OrderBy(p => EF.Property<object>(p, filtro.AtributoOrdenar));
            }
            return criteria.ToList();
        }
        /// <summary>
        /// Loads the rows through listarEmpleadoNumeroPeriodo, then runs one description lookup per
        /// row, with code PR and table SOLVACUTIL.
        /// </summary>
        public List<PrVacacionutilizacion> listarVacacionPeriodoPorEmpleado(FiltroVacacionUtilizacion filtro)
        {
            List<PrVacacionutilizacion> listado = listarEmpleadoNumeroPeriodo(filtro);
            String parametrotabla = "SOLVACUTIL";
            String parametrocodigo = "PR";
            String miscelaneovalor = "";
            Double acumulado = 0;
            // Totals follow the list order, which by default puts the newest sequence first, so
            // each row's total covers it and every row listed before it. Rows whose
            // DiasutilizacionAux is already set add nothing to the total.
            foreach (var item in listado)
            {
                // A null type goes to the lookup as null; otherwise surrounding spaces are trimmed
                // first.
                miscelaneovalor = item.Tipoutilizacion == null ? null : item.Tipoutilizacion.Trim();
                string descripcion = obtenerMiscelaneoDescripcion(parametrocodigo, parametrotabla, miscelaneovalor);
                if (descripcion != null)
                {
                    item.UtilizacionAux = descripcion == null ? null : descripcion.Trim();

                    if (item.DiasutilizacionAux == null)
                    {
                        item.DiasutilizacionAux = 0;
                        // Null days count as 0, as in the period totals. For example, days
                        // of 2 and then 3 give totals of 2 and 5.
                        acumulado = acumulado + (item.Diasutilizacion ?? 0);
                        item.DiasutilizacionAux = acumulado;
                    }
                }
            }
            return listado;
        }


        /// <summary>
        /// Limited to one period; wfInitListarPorEmpleado calls this for the employee's highest
        /// period.
        /// </summary>
        public List<PrVacacionutilizacion> listarPrVacacionUtilizacion(int empleado, String compania, int numeroperiodo)
        {
            var criteria = getCriteria();
            criteria = criteria.Where(p => p.Companiasocio == compania);
            criteria = criteria.Where(p => p.Empleado == empleado);
            criteria = criteria.Where(p => p.Numeroperiodo == numeroperiodo);

            return criteria.ToList();

        }
        /// <summary>
        /// Covers every period of the employee in the company, in no set order.
        /// </summary>
        public List<PrVacacionutilizacion> listarPrVacacionUtilizacionAprobar(int empleado, String compania)
        {
            var criteria = getCriteria();
            criteria = criteria.Where(p => p.Companiasocio == compania);
            criteria = criteria.Where(p => p.Empleado == empleado);

            return criteria.ToList();

        }

        /// <summary>
        /// Returns the first column of the first row, or an empty string when there is no row or
        /// the value is null.
        /// </summary>
        public String obtenerMiscelaneoDescripcion(string codigo, string tabla, string valor)
        {
            List<ParametroPersistenciaGenerico> parameters = new List<ParametroPersistenciaGenerico>();

            parameters.Add(new ParametroPersistenciaGenerico("p_codigo", TipoDato.STRING, codigo));
            parameters.Add(new ParametroPersistenciaGenerico("p_tabla", TipoDato.STRING, tabla));
            parameters.Add(new ParametroPersistenciaGenerico("p_valor", TipoDato.STRING, valor));

            string resultado = "";
            _reader = listarPorQuery("prsolicitudvacacion.obtenerMiscelaneoDescripcion", parameters);

            if (_reader.Read())
            {
                if (!(_reader.IsDBNull(0)))
                {
                    resultado = _reader.GetString(0);
                }
            }
            dispose();
            return resultado;
        }
        /// <summary>
        /// Follows the same single-value pattern, keyed only by company, and returns an empty
        /// string when nothing is found.
        /// </summary>
        internal string obtenerCorreoVacacionesObservacion(String compania)
        {
            List<ParametroPersistenciaGenerico> parameters = new List<ParametroPersistenciaGenerico>();

            parameters.Add(new ParametroPersistenciaGenerico("p_compania", TipoDato.STRING, compania));

            string resultado = "";
            _reader = listarPorQuery("prsolicitudvacacion.obtenerCorreoVacacionesObservacion", parameters);

            if (_reader.Read())
            {
                if (!(_reader.IsDBNull(0)))
                {
                    resultado = _reader.GetString(0);
                }
            }
            dispose();
            return resultado;
        }

    }
}
