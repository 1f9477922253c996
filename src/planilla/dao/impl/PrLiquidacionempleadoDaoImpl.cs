/*
 * Reads payroll settlement data through named queries of the base data-access class and maps each
 * result row, by column position, into report DTOs. listar cleans the filter in place and builds
 * one parameter list, which it uses both for the total count and for the paged query. It then
 * fills the paging object with that count and the page rows. listarReporte, obtenerUtilidad and
 * obtenerUtilidadPeriodo each bind their arguments, run one query into the inherited _reader, copy
 * the columns they need and call dispose once reading is done. obtenerPorId forwards a composite
 * key to the base lookup.
 */
using Microsoft.Data.SqlClient;
using net.ralbezo.spring.framework.constante;
using net.ralbezo.spring.framework.core.dominio;
using net.ralbezo.spring.framework.core.dominio.dto;
using net.ralbezo.spring.framework.web.dao;
using net.ralbezo.spring.framework.web.dao.impl;
using net.ralbezo.spring.planilla.dominio;
using System;
using System.Collections.Generic;
using System.Data;
using net.ralbezo.spring.framework.core;

namespace net.ralbezo.spring.planilla.dao.impl
{
    /// <summary>
    /// Clase de Implementacion  del Componente:PrLiquidacionempleadoDao 
    /// Proyecto:peru.gob.dallario.royal.planilla
    /// Lenguaje: C#
    /// </summary>
    public class PrLiquidacionempleadoDaoImpl : GenericoDaoImpl<PrLiquidacionempleado>
    {
        #region Constructor

        /// <summary>
        /// Passes the context and the name "prliquidacionempleado" to the base class; the service
        /// provider argument is accepted but not stored in this class.
        /// </summary>
        public PrLiquidacionempleadoDaoImpl(GenericoDbContext context, IServiceProvider _servicioProveedor) : base(context, "prliquidacionempleado")
        {

        }
        #endregion

        /// <summary>
        /// Returns the same paginacion object it receives, with RegistroEncontrados set to the
        /// total match count and ListaResultado set to the rows of the requested page. The filter
        /// object is modified in place, so the caller sees the cleaned values afterwards.
        /// </summary>
        public ParametroPaginacionGenerico listar(ParametroPaginacionGenerico paginacion, FiltroPaginacionLiquidacion filtro)
        {
            List<ParametroPersistenciaGenerico> parametroPersitencia = new List<ParametroPersistenciaGenerico>();
            List<DtoLiquidacionEmpleado> lstResultado = new List<DtoLiquidacionEmpleado>();

            // A zero or missing employee id, and the empty company and payroll-type strings below,
            // are turned into null, so the queries receive null rather than 0 or an empty string
            // for a filter that is not in use.
            if (UInteger.esCeroOrNulo(filtro.idEmpleado))
            {
                filtro.idEmpleado = null;
            }

            if (UString.estaVacio(filtro.companiaSocio))
            {
                filtro.companiaSocio = null;
            }

            if (UString.estaVacio(filtro.idTipoPlanilla))
            {
                filtro.idTipoPlanilla = null;
            }

            // An end date without a start date is dropped, so a date range is applied only when a
            // start date is given.
            if (!filtro.fechaLiquidacionInicio.HasValue)
            {
                filtro.fechaLiquidacionFin = null;
            }


            // With a start date, the start goes through obtenerFechaHoraInicioDia and the end
            // through obtenerFechaHoraFinDia. If no end was given, it is first copied from the
            // already adjusted start, so a start date alone selects that single day. Example:
            // start set and end null gives end = start, and then end is passed through
            // obtenerFechaHoraFinDia.
            if (filtro.fechaLiquidacionInicio.HasValue)
            {
                filtro.fechaLiquidacionInicio = UFechaHora.obtenerFechaHoraInicioDia(filtro.fechaLiquidacionInicio);
                if (!filtro.fechaLiquidacionFin.HasValue)
                {
                    filtro.fechaLiquidacionFin = filtro.fechaLiquidacionInicio;
                }
                filtro.fechaLiquidacionFin = UFechaHora.obtenerFechaHoraFinDia(filtro.fechaLiquidacionFin);

            }

            // The five parameters are added once and shared by the count query and the page query
            // below; each carries its type tag (INTEGER, STRING or DATE_TIME), also when its value
            // is null.
            parametroPersitencia.Add(new ParametroPersistenciaGenerico(
                    "p_id_empleado"
                    , ConstanteUtil.TipoDato.INTEGER
                    , filtro.idEmpleado
                ));

            parametroPersitencia.Add(new ParametroPersistenciaGenerico(
                    "p_id_companiasocio"
                    , ConstanteUtil.TipoDato.STRING
                    , filtro.companiaSocio
                ));


            parametroPersitencia.Add(new ParametroPersistenciaGenerico(
                    "p_id_tipo_planilla"
                    , ConstanteUtil.TipoDato.STRING
                    , filtro.idTipoPlanilla
                ));

            parametroPersitencia.Add(new ParametroPersistenciaGenerico(
                    "p_fecha_liquidacion_inicio"
                    , ConstanteUtil.TipoDato.DATE_TIME
                    , filtro.fechaLiquidacionInicio
                ));

            parametroPersitencia.Add(new ParametroPersistenciaGenerico(
                "p_fecha_liquidacion_fin"
                , ConstanteUtil.TipoDato.DATE_TIME
                , filtro.fechaLiquidacionFin
            ));


            // The count runs first with the same parameter list as the page query, so
            // RegistroEncontrados reflects every match of the filter, not just the rows on this
            // page.
            int contar = this.contar("prliquidacionempleado.listarContar", parametroPersitencia);

            // The page query receives paginacion so the base class can apply the requested page;
            // its reader is stored in the inherited _reader field that every method of this class
            // reuses.
            _reader = listarConPaginacion(paginacion, parametroPersitencia, "prliquidacionempleado.listarPaginacion");

            // Columns are read by position, so the SELECT of listarPaginacion must return
            // idEmpleado, nombreEmpleado, fechaIngreso, fechaCese, fechaLiquidacion,
            // totalIngresos, totalDescuentos, montoLiquidacion and companiaSocio in exactly this
            // order. A NULL column leaves that property at its default.
            while (_reader.Read())
            {

                DtoLiquidacionEmpleado dto = new DtoLiquidacionEmpleado();
                if (!_reader.IsDBNull(0))
                {
                    dto.idEmpleado = _reader.GetInt32(0);
                }
                if (!_reader.IsDBNull(1))
                {
                    dto.nombreEmpleado = _reader.GetString(1);
                }
                if (!_reader.IsDBNull(2))
                {
                    dto.fechaIngreso = _reader.GetDateTime(2);
                }
                if (!_reader.IsDBNull(3))
                {
                    dto.fechaCese = _reader.GetDateTime(3);
                }

                if (!_reader.IsDBNull(4))
                {
                    dto.fechaLiquidacion = _reader.GetDateTime(4);
                }

                if (!_reader.IsDBNull(5))
                {
                    dto.totalIngresos = _reader.GetDecimal(5);
                }

                if (!_reader.IsDBNull(6))
                {
                    dto.totalDescuentos = _reader.GetDecimal(6);
                }

                if (!_reader.IsDBNull(7))
                {
                    dto.montoLiquidacion = _reader.GetDecimal(7);
                }

                if (!_reader.IsDBNull(8))
                {
                    dto.companiaSocio = _reader.GetString(8);
                }




                lstResultado.Add(dto);
            }
            // dispose is called only after the reader has been read to the end, so it must stay
            // after the loop and before the result is returned.
            this.dispose();

            paginacion.RegistroEncontrados = contar;
            paginacion.ListaResultado = lstResultado;

            return paginacion;
        }

        /// <summary>
        /// Returns one DTO per row of the listarReporte query with only textoReporte filled from
        /// column 0; every other property stays at its default, and no paging or count is done.
        /// </summary>
        public List<DtoLiquidacionEmpleado> listarReporte(int empleado, string compania, System.DateTime fechaLiquidacion)
        {

            List<ParametroPersistenciaGenerico> parametroPersitencia = new List<ParametroPersistenciaGenerico>();

            List<DtoLiquidacionEmpleado> lstResultado = new List<DtoLiquidacionEmpleado>();

            parametroPersitencia.Add(new ParametroPersistenciaGenerico(
         "p_empleado"
         , ConstanteUtil.TipoDato.INTEGER
         , empleado
     ));

            parametroPersitencia.Add(new ParametroPersistenciaGenerico(
                    "p_compania"
                    , ConstanteUtil.TipoDato.STRING
                    , compania
                ));

            parametroPersitencia.Add(new ParametroPersistenciaGenerico(
                    "p_fecha_liquidacion"
                    , ConstanteUtil.TipoDato.DATE_TIME
                    , fechaLiquidacion
                ));


            _reader = listarPorQuery("prliquidacionempleado.listarReporte", parametroPersitencia);

            while (_reader.Read())
            {

                DtoLiquidacionEmpleado dto = new DtoLiquidacionEmpleado();
                if (!_reader.IsDBNull(0))
                {
                    dto.textoReporte = _reader.GetString(0);
                }

                lstResultado.Add(dto);
            }
            this.dispose();



            return lstResultado;
        }

        /// <summary>
        /// Converts the composite key to an array with obtenerArreglo and delegates to the base
        /// overload that takes that array.
        /// </summary>
        public PrLiquidacionempleado obtenerPorId(PrLiquidacionempleadoPk pk)
        {
            return obtenerPorId(pk.obtenerArreglo());
        }

        /// <summary>
        /// Reads at most one row: if the query returns nothing, the method returns null, and any
        /// rows after the first are ignored.
        /// </summary>
        public DtoUtilidad obtenerUtilidad(string companiaSocioCodigo, int? personaId, string idPeriodo)
        {
            DtoUtilidad reg = null;

            List<ParametroPersistenciaGenerico> parametroPersitencia = new List<ParametroPersistenciaGenerico>();

            parametroPersitencia.Add(new ParametroPersistenciaGenerico(
                      "p_compania"
                      , ConstanteUtil.TipoDato.STRING
                      , companiaSocioCodigo
                  ));

            // personaId is nullable and is passed as is, so a null id reaches the query as a null
            // INTEGER parameter.
            parametroPersitencia.Add(new ParametroPersistenciaGenerico(
                   "p_empleado"
                   , ConstanteUtil.TipoDato.INTEGER
                   , personaId
               ));



            parametroPersitencia.Add(new ParametroPersistenciaGenerico(
                    "p_periodo"
                    , ConstanteUtil.TipoDato.STRING
                    , idPeriodo
                ));


            _reader = listarPorQuery("prliquidacionempleado.utilidad", parametroPersitencia);
            if (_reader.Read())
            {
                reg = new DtoUtilidad();
                // The typed getters must match each column's SQL type. Columns 2 and 10 are read
                // as decimal, 3 to 9 and 11 as double, and 0, 1 and 12 to 15 as strings, so
                // changing a column's type in the query means changing its getter here.
                if (!_reader.IsDBNull(0))
                {
                    reg.nombreEmpleado = _reader.GetString(0);
                }
                if (!_reader.IsDBNull(1))
                {
                    reg.documento = _reader.GetString(1);
                }
                if (!_reader.IsDBNull(2))
                {
                    reg.rentaNeta = _reader.GetDecimal(2);
                }
                if (!_reader.IsDBNull(3))
                {
                    reg.totalRemun = _reader.GetDouble(3);
                }
                if (!_reader.IsDBNull(4))
                {
                    reg.totalDias = _reader.GetDouble(4);
                }
                if (!_reader.IsDBNull(5))
                {
                    reg.porcentaje = _reader.GetDouble(5);
                }
                if (!_reader.IsDBNull(6))
                {
                    reg.montoDist = _reader.GetDouble(6);
                }
                if (!_reader.IsDBNull(7))
                {
                    reg.sueldoTrab = _reader.GetDouble(7);
                }
                if (!_reader.IsDBNull(8))
                {
                    reg.diasTra = _reader.GetDouble(8);
                }
                if (!_reader.IsDBNull(9))
                {
                    reg.sueldo = _reader.GetDouble(9);
                }
                if (!_reader.IsDBNull(10))
                {
                    reg.dias = _reader.GetDecimal(10);
                }
                if (!_reader.IsDBNull(11))
                {
                    reg.utilidad = _reader.GetDouble(11);
                }
                if (!_reader.IsDBNull(12))
                {
                    reg.encargadoNombre = _reader.GetString(12);
                }
                if (!_reader.IsDBNull(13))
                {
                    reg.companiaNombre = _reader.GetString(13);
                }
                if (!_reader.IsDBNull(14))
                {
                    reg.companiaDireccion = _reader.GetString(14);
                }
                if (!_reader.IsDBNull(15))
                {
                    reg.companiaRuc = _reader.GetString(15);
                }

            }
            // dispose runs whether or not a row was found, because it sits outside the if.
            this.dispose();
            return reg;
        }


        /// <summary>
        /// Returns one DtoTabla per row of utilidadPeriodo with only Codigo set; a row whose column
        /// 0 is NULL still adds an entry, with Codigo left unset.
        /// </summary>
        public List<net.ralbezo.spring.core.dominio.dto.DtoTabla> obtenerUtilidadPeriodo(int? personaId)
        {
            List<net.ralbezo.spring.core.dominio.dto.DtoTabla> lstResultado = new List<net.ralbezo.spring.core.dominio.dto.DtoTabla>();
            List<ParametroPersistenciaGenerico> parametroPersitencia = new List<ParametroPersistenciaGenerico>();

            parametroPersitencia.Add(new ParametroPersistenciaGenerico(
                   "p_empleado"
                   , ConstanteUtil.TipoDato.INTEGER
                   , personaId
               ));


            _reader = listarPorQuery("prliquidacionempleado.utilidadPeriodo", parametroPersitencia);

            while (_reader.Read())
            {
                net.ralbezo.spring.core.dominio.dto.DtoTabla dto = new net.ralbezo.spring.core.dominio.dto.DtoTabla();
                if (!_reader.IsDBNull(0))
                {
                    dto.Codigo = _reader.GetString(0);
                }
                lstResultado.Add(dto);
            }
            this.dispose();

            return lstResultado;
        }

    }
}
