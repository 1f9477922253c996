/*
 * Data access for evaluation period records, each identified by a company owner and a per-company
 * sequence number. Inserts and updates stamp the time and the login of the current user before
 * delegating to the generic base operations. The listing methods each fill the base class's shared
 * `_reader` from a query key, copy columns by position into records or DTOs, and call dispose()
 * only after the last row has been read. The holiday calendar DAO, resolved from the service
 * provider in the constructor, is used only by the business-day calculation in
 * obtenerFechaFinConformidad.
 */
using Microsoft.Extensions.DependencyInjection;
using net.ralbezo.spring.framework.constante;
using net.ralbezo.spring.framework.core.dominio;
using net.ralbezo.spring.framework.web.dao;
using net.ralbezo.spring.framework.web.dao.impl;
using net.ralbezo.spring.planilla.dao.impl;
using net.ralbezo.spring.planilla.dominio;
using net.ralbezo.spring.rrhh.dominio;
using net.ralbezo.spring.rrhh.dominio.dto;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace net.ralbezo.spring.rrhh.dao.impl
{
  /// <summary>
  /// Generic DAO bound to the "hrevaluacionperiodo" name passed to the base constructor, with key
  /// lookups, audited writes and several query-backed listings.
  /// </summary>
  public class HrEvaluacionperiodoDaoImpl : GenericoDaoImpl<HrEvaluacionperiodo>
  {
    private IServiceProvider servicioProveedor;
    /// <summary>
    /// Resolved once at construction with GetService, which returns null when the type is not
    /// registered; esDiaFeriado calls it without a check, so the holiday DAO must be registered in
    /// the container.
    /// </summary>
    private PrCalendarioferiadosDaoImpl prCalendarioferiadosDao;

    public HrEvaluacionperiodoDaoImpl(GenericoDbContext context, IServiceProvider _servicioProveedor)
      : base(context, "hrevaluacionperiodo")
    {
      this.servicioProveedor = _servicioProveedor;
      this.prCalendarioferiadosDao = this.servicioProveedor.GetService<PrCalendarioferiadosDaoImpl>();
    }

    /// <summary>
    /// Builds the composite key from the two parts and uses the key-based overload.
    /// </summary>
    public HrEvaluacionperiodo obtenerPorId(string pCompanyowner, int? pSecuenciaeval)
    {
      return this.obtenerPorId(new HrEvaluacionperiodoPk()
      {
        Companyowner = pCompanyowner,
        Secuenciaeval = pSecuenciaeval
      });
    }

    public HrEvaluacionperiodo obtenerPorId(HrEvaluacionperiodoPk id)
    {
      // Passes the key's array form from obtenerArreglo to the base lookup, so the order of the
      // parts is set by HrEvaluacionperiodoPk.
      return this.obtenerPorId(id.obtenerArreglo());
    }

    private int obtenerSecuencia(HrEvaluacionperiodo bean)
    {
      IQueryable<HrEvaluacionperiodo> criteria = this.getCriteria();
      // Takes the highest sequence only among rows of the same company. DefaultIfEmpty(0) makes a
      // company with no rows yield 0. For example, a company with existing sequences 1, 2 and 5
      // gets 6, and a new company gets 1.
      int? maximo = criteria.Where(p => p.Companyowner == bean.Companyowner).Select(p => p.Secuenciaeval).DefaultIfEmpty(0).Max();
      // Max ignores null sequences, so it yields null only when every matching sequence is null;
      // that case also starts at 1.
      return maximo.HasValue ? maximo.GetValueOrDefault() + 1 : 1;
    }

    public HrEvaluacionperiodo coreInsertar(UsuarioActual usuarioActual, HrEvaluacionperiodo bean)
    {
      // Any Secuenciaeval set by the caller is overwritten. The sequence is computed before
      // registrar so the new key is complete when the record is saved.
      bean.Secuenciaeval = this.obtenerSecuencia(bean);
      bean.Ultimafechamodif = DateTime.Now;
      // The current user must be a UsuarioSeguridad; any other UsuarioActual makes this cast throw
      // InvalidCastException.
      bean.Ultimousuario = ((UsuarioSeguridad) usuarioActual).UsuarioLogin;
      this.registrar(bean);
      return bean;
    }

    public HrEvaluacionperiodo coreActualizar(UsuarioActual usuarioActual, HrEvaluacionperiodo bean)
    {
      // Only the audit fields are refreshed here; the key and the other values come from the
      // caller's bean unchanged.
      bean.Ultimafechamodif = DateTime.Now;
      bean.Ultimousuario = ((UsuarioSeguridad) usuarioActual).UsuarioLogin;
      this.actualizar(bean);
      return bean;
    }

    public void coreEliminar(string pCompanyowner, int? pSecuenciaeval)
    {
      this.coreEliminar(new HrEvaluacionperiodoPk()
      {
        Companyowner = pCompanyowner,
        Secuenciaeval = pSecuenciaeval
      });
    }

    public void coreEliminar(HrEvaluacionperiodoPk id)
    {
      // A key with no matching record returns without error, so deleting the same record twice
      // does nothing the second time.
      HrEvaluacionperiodo obj = this.obtenerPorId(id);
      if (obj == null)
        return;
      this.eliminar(obj);
    }

        public List<DtoHrEvaluacionperiodo> listar(int evaluador)
        {
            List<ParametroPersistenciaGenerico> parametros = new List<ParametroPersistenciaGenerico>();
            // The evaluator id is bound as a number under the parameter name "evaluados", which
            // the query behind the key must use.
            parametros.Add(new ParametroPersistenciaGenerico("evaluados", ConstanteUtil.TipoDato.TIPO_NUMERO, evaluador));
            List<DtoHrEvaluacionperiodo> lista = new List<DtoHrEvaluacionperiodo>();
            // The query must return 17 columns in the order read below (ordinals 0 to 16), with
            // types matching each Get call.
            this._reader = this.listarPorQuery("hrevaluacionperiodo.obtenerListaEvaluaciones", parametros);
            while (this._reader.Read())
            {

                DtoHrEvaluacionperiodo dto = new DtoHrEvaluacionperiodo();                
                // A null column leaves that DTO property at its default, so callers cannot tell a
                // null from a value that was never set.
                if (!this._reader.IsDBNull(0))
                    dto.companyowner = this._reader.GetString(0);
                if (!this._reader.IsDBNull(1))
                    dto.secuenciaeval = this._reader.GetInt32(1);
                if (!this._reader.IsDBNull(2))
                    dto.companyNombre = this._reader.GetString(2);
                if (!this._reader.IsDBNull(3))
                    dto.periodo = this._reader.GetString(3);
                if (!this._reader.IsDBNull(4))
                    dto.descripcion = this._reader.GetString(4);
                if (!this._reader.IsDBNull(5))
                    dto.fechainicio = this._reader.GetDateTime(5);
                if (!this._reader.IsDBNull(6))
                    dto.fechafin = this._reader.GetDateTime(6);
                if (!this._reader.IsDBNull(7))
                    dto.fechaplaninicio = this._reader.GetDateTime(7);
                if (!this._reader.IsDBNull(8))
                    dto.fechaplanfin = this._reader.GetDateTime(8);
                if (!this._reader.IsDBNull(9))
                    dto.fecharealinicio = this._reader.GetDateTime(9);
                if (!this._reader.IsDBNull(10))
                    dto.fecharealfin = this._reader.GetDateTime(10);
                if (!this._reader.IsDBNull(11))
                    dto.ultimousuario = this._reader.GetString(11);
                if (!this._reader.IsDBNull(12))
                    dto.ultimafechamodif = this._reader.GetDateTime(12);
                if (!this._reader.IsDBNull(13))
                    dto.estado = this._reader.GetString(13);
                if (!this._reader.IsDBNull(14))
                    dto.estadoproceso = this._reader.GetString(14);
                if (!this._reader.IsDBNull(15))
                    dto.estadonombre = this._reader.GetString(15);
                if (!this._reader.IsDBNull(16))
                    dto.SecuenciaEvalant = this._reader.GetInt32(16);

                lista.Add(dto);
            }
            
            // Releases the shared reader only after every row is copied; the list is built in
            // memory before this call.
            this.dispose();
            return lista;
        }


        /// <summary>
        /// Same column layout and mapping as listar, but filtered by the employee id bound as
        /// "p_id_empleado"; both queries must keep the same 17-column order.
        /// </summary>
        public List<DtoHrEvaluacionperiodo> listarVer(int idPersona)
        {
            List<ParametroPersistenciaGenerico> parametros = new List<ParametroPersistenciaGenerico>();
            List<DtoHrEvaluacionperiodo> lista = new List<DtoHrEvaluacionperiodo>();
            parametros.Add(new ParametroPersistenciaGenerico("p_id_empleado", ConstanteUtil.TipoDato.TIPO_NUMERO, idPersona));
            this._reader = this.listarPorQuery("hrevaluacionperiodo.obtenerListaVerEvaluaciones", parametros);
            while (this._reader.Read())
            {

                DtoHrEvaluacionperiodo dto = new DtoHrEvaluacionperiodo();
                if (!this._reader.IsDBNull(0))
                    dto.companyowner = this._reader.GetString(0);
                if (!this._reader.IsDBNull(1))
                    dto.secuenciaeval = this._reader.GetInt32(1);
                if (!this._reader.IsDBNull(2))
                    dto.companyNombre = this._reader.GetString(2);
                if (!this._reader.IsDBNull(3))
                    dto.periodo = this._reader.GetString(3);
                if (!this._reader.IsDBNull(4))
                    dto.descripcion = this._reader.GetString(4);
                if (!this._reader.IsDBNull(5))
                    dto.fechainicio = this._reader.GetDateTime(5);
                if (!this._reader.IsDBNull(6))
                    dto.fechafin = this._reader.GetDateTime(6);
                if (!this._reader.IsDBNull(7))
                    dto.fechaplaninicio = this._reader.GetDateTime(7);
                if (!this._reader.IsDBNull(8))
                    dto.fechaplanfin = this._reader.GetDateTime(8);
                if (!this._reader.IsDBNull(9))
                    dto.fecharealinicio = this._reader.GetDateTime(9);
                if (!this._reader.IsDBNull(10))
                    dto.fecharealfin = this._reader.GetDateTime(10);
                if (!this._reader.IsDBNull(11))
                    dto.ultimousuario = this._reader.GetString(11);
                if (!this._reader.IsDBNull(12))
                    dto.ultimafechamodif = this._reader.GetDateTime(12);
                if (!this._reader.IsDBNull(13))
                    dto.estado = this._reader.GetString(13);
                if (!this._reader.IsDBNull(14))
                    dto.estadoproceso = this._reader.GetString(14);
                if (!this._reader.IsDBNull(15))
                    dto.estadonombre = this._reader.GetString(15);
                if (!this._reader.IsDBNull(16))
                    dto.SecuenciaEvalant = this._reader.GetInt32(16);

                lista.Add(dto);
            }
                
            // Closes the reader after the loop, as in listar, before the filled list is returned.
            this.dispose();
            return lista;
        }

        public ParametroPaginacionGenerico listarEvaluaciones(ParametroPaginacionGenerico paginacion)
        {
            List<ParametroPersistenciaGenerico> parametros = new List<ParametroPersistenciaGenerico>();
            List<HrEvaluacionperiodo> lista = new List<HrEvaluacionperiodo>();
            // The count query gets the same empty parameter list as the page query, so the total
            // covers all records and not just the current page.
            int totalRegistros = this.contar("hrevaluacionperiodo.contarEvaluacionesPaginacion", parametros);
            // listarConPaginacion applies the page settings held in paginacion; the rows come back
            // as ten columns, mapped onto the entity instead of a DTO.
            this._reader = this.listarConPaginacion(paginacion, parametros, "hrevaluacionperiodo.listarEvaluacionesPaginacion");
            while (this._reader.Read())
            {
                
                HrEvaluacionperiodo bean = new HrEvaluacionperiodo();
                if (!this._reader.IsDBNull(0))
                    bean.Companyowner = this._reader.GetString(0);
                if (!this._reader.IsDBNull(1))
                    bean.Secuenciaeval = this._reader.GetInt32(1);
                if (!this._reader.IsDBNull(2))
                    bean.Periodo = this._reader.GetString(2);
                if (!this._reader.IsDBNull(3))
                    bean.Descripcion = this._reader.GetString(3);
                if (!this._reader.IsDBNull(4))
                    bean.Fechainicio = this._reader.GetDateTime(4);
                if (!this._reader.IsDBNull(5))
                    bean.Fechafin = this._reader.GetDateTime(5);
                // Column 6 fills Seleccionado, which is read as a string.
                if (!this._reader.IsDBNull(6))
                    bean.Seleccionado = this._reader.GetString(6);
                if (!this._reader.IsDBNull(7))
                    bean.Estado = this._reader.GetString(7);
                if (!this._reader.IsDBNull(8))
                    bean.Estadoproceso = this._reader.GetString(8);
                if (!this._reader.IsDBNull(9))
                    bean.CompanyNombre = this._reader.GetString(9);
                lista.Add(bean);
            }
            this.dispose();
            // The total from the count query is stored next to the page rows, so callers can work
            // out page counts from RegistroEncontrados.
            paginacion.RegistroEncontrados = totalRegistros;
            paginacion.ListaResultado = lista;
            return paginacion;
        }

        /// <summary>
        /// Reads the color ranges for one evaluation type, sequence and position. Valor and
        /// Valorinicial are read as decimals, so those columns must be numeric; color is read as an
        /// int.
        /// </summary>
        public List<DtoHrEvaluacionperiodo> listarColores(int tipo, int secuencia, int puesto)
        {
            List<ParametroPersistenciaGenerico> parametros = new List<ParametroPersistenciaGenerico>();
            List<DtoHrEvaluacionperiodo> lista = new List<DtoHrEvaluacionperiodo>();
            parametros.Add(new ParametroPersistenciaGenerico("par_tipo", ConstanteUtil.TipoDato.TIPO_NUMERO, tipo));
            parametros.Add(new ParametroPersistenciaGenerico("par_secuencia", ConstanteUtil.TipoDato.TIPO_NUMERO, secuencia));
            parametros.Add(new ParametroPersistenciaGenerico("par_puesto", ConstanteUtil.TipoDato.TIPO_NUMERO, puesto));
            this._reader = this.listarPorQuery("hrevaluacionperiodo.obtenerListaRangoColores", parametros);

            while (this._reader.Read())
            {
                DtoHrEvaluacionperiodo dtoHrEvaluacionperiodo = new DtoHrEvaluacionperiodo();
                if (!this._reader.IsDBNull(0))
                    dtoHrEvaluacionperiodo.CodigoPuesto = this._reader.GetInt32(0);
                if (!this._reader.IsDBNull(1))
                    dtoHrEvaluacionperiodo.Tipo = this._reader.GetInt32(1);
                if (!this._reader.IsDBNull(2))
                    dtoHrEvaluacionperiodo.secuenciaeval = this._reader.GetInt32(2);
                if (!this._reader.IsDBNull(3))
                    dtoHrEvaluacionperiodo.SecuenciaTipo = this._reader.GetInt32(3);
                if (!this._reader.IsDBNull(4))
                    dtoHrEvaluacionperiodo.descripcion = this._reader.GetString(4);
                if (!this._reader.IsDBNull(5))
                    dtoHrEvaluacionperiodo.Valor = this._reader.GetDecimal(5);
                if (!this._reader.IsDBNull(6))
                    dtoHrEvaluacionperiodo.Comentarios = this._reader.GetString(6);
                if (!this._reader.IsDBNull(7))
                    dtoHrEvaluacionperiodo.color = this._reader.GetInt32(7);
                if (!this._reader.IsDBNull(8))
                    dtoHrEvaluacionperiodo.Valorinicial = this._reader.GetDecimal(8);
                
                lista.Add(dtoHrEvaluacionperiodo);
            }
            // Releases the reader after all range rows are loaded, as in the other listing
            // methods.
            this.dispose();
            return lista;
        }

        public List<HrEvaluacionperiodo> listarSeleccionados(string evaluaciones)
        {
            // Splits on commas without trimming, so "3,7" matches sequences 3 and 7, but in "3, 7"
            // the second entry is " 7" and matches nothing.
            string[] evaluacion = evaluaciones.Split(",");
            IQueryable<HrEvaluacionperiodo> criteria = this.getCriteria();
            // Compares each record's sequence as text against the list and does not filter by
            // company, so records from every company with those numbers are returned.
            return criteria.Where(p => Enumerable.Contains(evaluacion, p.Secuenciaeval.ToString())).ToList();
        }

        /// <summary>
        /// Returns 1 when the holiday calendar has an entry for the date and 0 otherwise. The
        /// lookup key is two-digit day, then two-digit month, then the year; for example, day 5 of
        /// month 3 gives "0503" followed by the year.
        /// </summary>
        private int esDiaFeriado(DateTime fecha)
        {
            string mes;
            // Pads one-digit months with a leading zero so every key has the same width.
            if (fecha.Month.ToString().Length == 1)
                mes = "0" + fecha.Month;
            else
                mes = fecha.Month.ToString();

            string dia;
            if (fecha.Day.ToString().Length == 1)
                dia = "0" + fecha.Day;
            else
                dia = fecha.Day.ToString();

            // Day comes before month in the key, so the calendar entries must be stored in the
            // same day-month-year layout.
            string clave = dia + mes + fecha.Year;
            PrCalendarioferiadosPk id = new PrCalendarioferiadosPk();
            id.Fechamesdia = clave;
            return this.prCalendarioferiadosDao.obtenerPorId(id) != null ? 1 : 0;
        }

        /// <summary>
        /// Moves forward from FechaEvaluacionFinal by DiasCalibracion working days, counting only
        /// days that are Monday to Friday and not holidays; the start date itself is never counted.
        /// With a Friday start, 2 days and no holidays, the loop passes Saturday and Sunday, counts
        /// Monday and stops on Tuesday.
        /// </summary>
        public DtoHrEvaluacionperiodo obtenerFechaFinConformidad(int? DiasCalibracion, DateTime? FechaEvaluacionFinal)
        {
            DtoHrEvaluacionperiodo evaluacionperiodo = new DtoHrEvaluacionperiodo();
            // Convert.ToDateTime on a null value gives DateTime.MinValue, so a missing final date
            // makes the count start from the earliest possible date.
            DateTime dateTime = Convert.ToDateTime(FechaEvaluacionFinal);
            int index = 0;
            // A null or non-positive DiasCalibracion skips the loop and returns the start date
            // unchanged.
            while (index < DiasCalibracion.GetValueOrDefault())
            {
                dateTime = dateTime.AddDays(1.0);
                // DayOfWeek formatted with "d" yields its numeric value, Sunday = 0 through
                // Saturday = 6, so 1 to 5 are Monday to Friday. Holidays (esDiaFeriado) are
                // skipped.
                int diaSemana = Convert.ToInt16(dateTime.DayOfWeek.ToString("d"));
                if ((diaSemana == 1 || diaSemana == 2 || diaSemana == 3 || diaSemana == 4 || diaSemana == 5) && esDiaFeriado(dateTime) == 0)
                    ++index;
            }
            // Only FechaFinCalibracion is filled in the returned DTO; every other property keeps
            // its default.
            evaluacionperiodo.FechaFinCalibracion = dateTime;
            return evaluacionperiodo;
        }
    }
}
