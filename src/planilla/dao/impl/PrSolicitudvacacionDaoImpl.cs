/*
 * Data access for vacation requests: lookups by request number or process number, paging, the next
 * free request number, approval through a named statement, a description lookup, and building a
 * vacation history. generarHistorial runs three named queries in order on the inherited _reader,
 * disposing after each. The first query loads the employee's periods. The second runs once per
 * period to load its approved date ranges, reusing one parameter list with p_periodo swapped in.
 * The third loads requests in transit, which the validation DTO merges before the ranges are
 * renumbered.
 */
using net.ralbezo.spring.framework.constante;
using net.ralbezo.spring.framework.core;
using net.ralbezo.spring.framework.core.dominio;
using net.ralbezo.spring.framework.core.dominio.filtro;
using net.ralbezo.spring.framework.web.dao;
using net.ralbezo.spring.framework.web.dao.impl;
using net.ralbezo.spring.planilla.dominio;
using net.ralbezo.spring.planilla.servicio.validar;
using System;
using System.Collections.Generic;
using System.Linq;

namespace net.ralbezo.spring.planilla.dao.impl
{
    public class PrSolicitudvacacionDaoImpl : GenericoDaoImpl<PrSolicitudvacacion>
    {
       
        private IServiceProvider servicioProveedor;

        public PrSolicitudvacacionDaoImpl(GenericoDbContext context, IServiceProvider _servicioProveedor)
            : base(context, "prsolicitudvacacion")
        {
            servicioProveedor = _servicioProveedor;
        }

        public PrSolicitudvacacion obtenerPorId(PrSolicitudvacacionPk id)
        {
            return base.obtenerPorId(id.obtenerArreglo());
        }

        /// <summary>
        /// Wraps the bare number in the key type and delegates to the overload above.
        /// </summary>
        public PrSolicitudvacacion obtenerPorId(int? numerosolicitud)
        {
 			return obtenerPorId(new PrSolicitudvacacionPk(numerosolicitud));
        }

        public ParametroPaginacionGenerico listarPaginado(UsuarioActual usuarioActual, ParametroPaginacionGenerico paginacion, FiltroTabla filtro)
        {
            // A page of the whole table in key order; FiltroTabla carries no criteria.
            return paginar(getCriteria().OrderBy(p => p.Numerosolicitud), paginacion);
        }

        /// <summary>
        /// The number a new request takes: one above the highest stored.
        /// </summary>
        public int siguienteNumerosolicitud()
        {
            // On an empty table the nullable Max yields null, so the first number is 1; with a
            // highest stored number of 41 it returns 42.
            return (getCriteria().Max(p => p.Numerosolicitud) ?? 0) + 1;
        }

        /// <summary>
        /// Fills and returns the same DTO instance that was passed in.
        /// </summary>
        public DtoSolicitudVacacionValidacion generarHistorial(PrSolicitudvacacion prSolicitudvacacion, DtoSolicitudVacacionValidacion dtoSolicitudVacacionValidacion)
        {
            List<DtoPeriodoVacacional> lstPeriodovacacional = new List<DtoPeriodoVacacional>();

            List<ParametroPersistenciaGenerico> listaParametro = new List<ParametroPersistenciaGenerico>();
            listaParametro.Add(new ParametroPersistenciaGenerico("p_compania", ConstanteUtil.TipoDato.TEXTO, prSolicitudvacacion.Companyowner));
            listaParametro.Add(new ParametroPersistenciaGenerico("p_empleado", ConstanteUtil.TipoDato.NUMERO, prSolicitudvacacion.Empleado));
            // p_periodo starts at -1 for the period query; the detail loop overwrites this entry
            // (index 2) with each period's number.
            listaParametro.Add(new ParametroPersistenciaGenerico("p_periodo", ConstanteUtil.TipoDato.NUMERO, -1));

            // When UInteger.esCeroOrNulo is true, p_numero is sent as null; otherwise the process
            // number's value is sent.
            int? noNumero = 0;
            if (UInteger.esCeroOrNulo(prSolicitudvacacion.numeroProceso))
                noNumero = null;
            else
                noNumero = prSolicitudvacacion.numeroProceso.Value;

            listaParametro.Add(new ParametroPersistenciaGenerico("p_numero", ConstanteUtil.TipoDato.NUMERO, noNumero));

            _reader = listarPorQuery("prsolicitudvacacion.generarHistorial", listaParametro);

            while (_reader.Read())
            {
                // Columns are read by position: 0 is the period number, 1 derecho, 2 anio, 3
                // pendientes; 4 and 5 are flags compared with "S".
                int numeroPeriodo = _reader.GetInt32(0);
                decimal derecho = _reader.GetDecimal(1);
                int anio = _reader.GetInt32(2);
                decimal pendientes = _reader.GetDecimal(3);
                List<DtoRangoAprobado> lstDtoRangoAprobado = new List<DtoRangoAprobado>();
                List<int> Columns = new List<int>();

                // Each flag equal to "S" appends a fixed number (6 for column 4, 7 for column 5),
                // so both flags give [6, 7] and neither gives an empty list.
                if (_reader.GetString(4).Equals("S"))
                {
                    Columns.Add(6);
                }
                if (_reader.GetString(5).Equals("S"))
                {
                    Columns.Add(7);
                }

                // The range list starts empty here and is filled by the per-period pass below.
                DtoPeriodoVacacional pv = new DtoPeriodoVacacional(numeroPeriodo, anio, pendientes, derecho, lstDtoRangoAprobado, Columns);
                lstPeriodovacacional.Add(pv);
            }
            // The period reader is disposed before the loop, which reassigns _reader for each
            // period.
            dispose();

            foreach (DtoPeriodoVacacional dtoPV in lstPeriodovacacional)
            {
                // The same list object is reused, so p_compania, p_empleado and p_numero keep
                // their values and only p_periodo changes.
                listaParametro[2].Valor = dtoPV.numeroPeriodo;
                _reader = listarPorQuery("prsolicitudvacacion.generarDetalleHistorial", listaParametro);

                while (_reader.Read())
                {
                    // Each detail row supplies the start (column 0) and end (column 1) of one
                    // range.
                    DtoRangoAprobado rangoDV = new DtoRangoAprobado(_reader.GetDateTime(0), _reader.GetDateTime(1));
                    dtoPV.lstUtilizadosPorPeriodo.Add(rangoDV);
                }

                dispose();
            }
            List<PrSolicitudvacacion> lstSvac = new List<PrSolicitudvacacion>();
            // This query receives the list with p_periodo still holding the last period's number,
            // or -1 if no period was found.
            _reader = listarPorQuery("prsolicitudvacacion.vacacionesTransito", listaParametro);
            while (_reader.Read())
            {
                PrSolicitudvacacion sVac = new PrSolicitudvacacion();
                sVac.Fechainicio = _reader.GetDateTime(0);
                sVac.Fechafin = _reader.GetDateTime(1);
                sVac.Dias = _reader.GetInt32(2);
                sVac.Estado = "S";
                lstSvac.Add(sVac);
            }

            dispose();

            dtoSolicitudVacacionValidacion.historialVacacional = lstPeriodovacacional;
            // The history is assigned first so the transit requests are handed over alongside it,
            // and the renumbering below then covers every range now in each period's list.
            dtoSolicitudVacacionValidacion.agregarRangoAlHistorial(lstSvac);
            // The ranges were added after each period was built, so they are numbered here as the
            // period's constructor numbers them (oldest start first, from 1).
            dtoSolicitudVacacionValidacion.historialVacacional.ForEach(p => { int j = 1; p.lstUtilizadosPorPeriodo.OrderBy(r => r.inicio).ToList().ForEach(r => r.secuenciaIniciandoDesdeElMasAntiguo = j++); });

            return dtoSolicitudVacacionValidacion;
        }

        public PrSolicitudvacacion obtenerPorNumeroProceso(int value)
        {
            var query = getCriteria();
            query = query.Where(p => p.numeroProceso == value);

            List<PrSolicitudvacacion> lst = query.ToList();

            // A row is returned only when exactly one matches; no match or several matches both
            // give null.
            if (lst.Count == 1)
            {
                return lst[0];
            }
            return null;
        }


		/// <summary>
		/// Only the first row is read; the result is empty when there is no row or its first column
		/// is null.
		/// </summary>
		public String obtenerMiscelaneoDescripcion(string codigo, string tabla, string valor)
		{
			List<ParametroPersistenciaGenerico> listaParametro = new List<ParametroPersistenciaGenerico>();

            listaParametro.Add(new ParametroPersistenciaGenerico("p_codigo", ConstanteUtil.TipoDato.TEXTO, codigo));
            listaParametro.Add(new ParametroPersistenciaGenerico("p_tabla", ConstanteUtil.TipoDato.TEXTO, tabla));
            listaParametro.Add(new ParametroPersistenciaGenerico("p_valor", ConstanteUtil.TipoDato.TEXTO, valor));

            string result = "";
            _reader = listarPorQuery("prsolicitudvacacion.obtenerMiscelaneoDescripcion", listaParametro);
            if (_reader.Read())
            {
                if (!_reader.IsDBNull(0))
                {
                    result = _reader.GetString(0);
                }
            }
            dispose();

            return result;
		}

        /// <summary>
        /// The request number and login go to a named statement; no reader is opened here, so there
        /// is nothing to dispose.
        /// </summary>
        public void solicitudAprobar(UsuarioActual usuarioActual, PrSolicitudvacacion solicitud)
        {
            List<ParametroPersistenciaGenerico> listaParametro = new List<ParametroPersistenciaGenerico>();

            listaParametro.Add(new ParametroPersistenciaGenerico("p_numero_solicitud", ConstanteUtil.TipoDato.NUMERO, solicitud.Numerosolicitud));
            listaParametro.Add(new ParametroPersistenciaGenerico("p_usuario", ConstanteUtil.TipoDato.TEXTO, usuarioActual.UsuarioLogin));

            ejecutarPorQuery("prsolicitudvacacion.solicitudAprobar", listaParametro);
        }
    }
}
