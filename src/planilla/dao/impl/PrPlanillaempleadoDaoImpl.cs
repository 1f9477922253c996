/*
 * Reads and shapes employee payroll data: pay periods, payroll totals, pay slip headers, lines and
 * time entries, concepts, processes, configuration values, and paged birthday and anniversary
 * lists. Most methods follow one pattern: build a list of named, typed parameters, run a named
 * query or inline SQL through the base class, and copy each row by column position into a DTO,
 * skipping null columns. They then call dispose and finish any formatting or filtering on the
 * in-memory list. Two methods instead use the LINQ criteria from getCriteria and never touch the
 * reader. The reader-based methods all reassign the inherited _reader field, so one instance
 * should run only one of them at a time.
 */
using net.ralbezo.spring.core.dominio;
using net.ralbezo.spring.core.dominio.dto;
using net.ralbezo.spring.core.dominio.filtro;
using net.ralbezo.spring.framework.constante;
using net.ralbezo.spring.framework.core;
using net.ralbezo.spring.framework.core.dominio;
using net.ralbezo.spring.framework.core.dominio.dto;
using net.ralbezo.spring.framework.web.dao;
using net.ralbezo.spring.framework.web.dao.impl;
using net.ralbezo.spring.planilla.dominio;
using net.ralbezo.spring.planilla.dominio.dto;
using net.ralbezo.spring.planilla.dominio.filtro;
using net.ralbezo.spring.sistema.dominio.dto;

namespace net.ralbezo.spring.planilla.dao.impl
{
    /// <summary>
    /// Data access object for employee payroll rows, built on the generic base. Queries go through
    /// the base-class helpers listarPorQuery, listarPorSentenciaSQL, contar and
    /// listarConPaginacion. Results are copied by column ordinal, so every mapping here depends on
    /// the column order of the query it reads.
    /// </summary>
    public class PrPlanillaempleadoDaoImpl:GenericoDaoImpl<PrPlanillaempleado>
    {
        /// <summary>
        /// The table key given to the base is also the prefix of every named query key used below,
        /// such as "prplanillaempleado.listarPlanilla".
        /// </summary>
        public PrPlanillaempleadoDaoImpl(GenericoDbContext context):base(context, "prplanillaempleado")
        {

        }

        /// <summary>
        /// Returns the employee's periods from the named query, with Codigo holding the raw period
        /// and Nombre a "YYYY-MM"-style label built from its first six characters.
        /// </summary>
        public List<DtoTabla> listarPeriodoParaBoleta(int idEmpleado)
        {
            // Holds the raw codes read from the reader; the labelled copies go into listaResultado
            // once the reader has been released.
            List<DtoTabla> lista = new List<DtoTabla>();
            List<DtoTabla> listaResultado = new List<DtoTabla>();

            List<ParametroPersistenciaGenerico> parametros = new List<ParametroPersistenciaGenerico>();
            // The employee id is bound as a numeric parameter under the name the named query
            // expects.
            parametros.Add(new ParametroPersistenciaGenerico("p_empleado", ConstanteUtil.TipoDato.Numeric, idEmpleado));

            _reader = listarPorQuery("prplanillaempleado.listarPeriodoParaBoleta", parametros);
            while (_reader.Read())
            {
                DtoTabla obj = new DtoTabla();
                // A null first column leaves Codigo null.
                if (!_reader.IsDBNull(0)) obj.Codigo = _reader.GetString(0);
                lista.Add(obj);
            }
            // The rows are copied out before dispose, so the label formatting below works only on
            // in-memory objects.
            dispose();

            foreach (DtoTabla objLista in lista)
            {
                DtoTabla obj = new DtoTabla();
                obj.Codigo = objLista.Codigo;
                // Example: Codigo "202403" gives Nombre "2024-03". Codigo must have at least six
                // characters, and anything past the sixth is left out of the label.
                obj.Nombre = objLista.Codigo.Substring(0, 4) + "-" + objLista.Codigo.Substring(4, 2);
                listaResultado.Add(obj);
            }

            return listaResultado;
        }

        /// <summary>
        /// Builds the period list through LINQ criteria instead of SQL text. Only rows for this
        /// employee with Tipoproceso "NO0" count, and each distinct period appears once, newest
        /// first.
        /// </summary>
        public List<DtoTabla> listarPeriodoPorEmpleado(int idEmpleado)
        {
            List<DtoTabla> listaResultado = new List<DtoTabla>();
            var criteria = getCriteria();
            // Each Where call narrows the query further, so both conditions must hold for a row to
            // be kept.
            criteria = criteria.Where(p => p.Empleado == idEmpleado);
            criteria = criteria.Where(p => p.Tipoproceso == "NO0");
            criteria = criteria.OrderByDescending(p => p.Periodo);


            // The descending order is applied again after Distinct because Distinct does not
            // guarantee that the earlier ordering is kept. The periods are compared as strings, so
            // "202412" sorts above "202403".
            List<string> lista = criteria
                .Select(m => m.Periodo)
                .Distinct().OrderByDescending(p => p).ToList();

            foreach (var obj in lista)
            {
                DtoTabla registro = new DtoTabla();
                registro.Codigo = obj;
                // Same label rule as the boleta list: "202403" becomes "2024-03", and the period
                // needs at least six characters.
                registro.Nombre = obj.Substring(0, 4) + "-" + obj.Substring(4, 2);
                listaResultado.Add(registro);
            }

            return listaResultado;
        }

        /// <summary>
        /// Lists the employee's periods that have at least one matching process-period row with
        /// FlagProcesado 'S'. The join matches on company, period, payroll type and process type.
        /// </summary>
        public List<DtoTabla> listarPeriodoPorEmpleadoProcesado(int idEmpleado)
        {
            var parametros = new List<ParametroPersistenciaGenerico>();
            List<DtoTabla> lista = new List<DtoTabla>();
            parametros.Add(new ParametroPersistenciaGenerico("p_id_empleado", ConstanteUtil.TipoDato.Numeric, idEmpleado));
            // The employee id is bound through the :p_id_empleado placeholder, not concatenated
            // into the text. GROUP BY returns each period once even when several payroll types or
            // processes match it.
            _reader = listarPorSentenciaSQL(
                " select pla.Periodo as codigo from PR_PLANILLAEMPLEADO pla " +
                " INNER JOIN PR_ProcesoPeriodo per on pla.CompaniaSocio = per.CompaniaSocio " +
                " and pla.Periodo = per.Periodo and pla.TipoPlanilla = per.TipoPlanilla and pla.TipoProceso = per.TipoProceso" +
                " WHERE pla.Empleado = :p_id_empleado " +
                " and per.FlagProcesado = 'S' " +
                " GROUP BY pla.Periodo " +
                " ORDER BY pla.Periodo DESC"
                , parametros);

            while (_reader.Read())
            {
                DtoTabla obj = new DtoTabla();
                // A null period leaves Codigo null on that entry.
                if (!_reader.IsDBNull(0)) obj.Codigo = _reader.GetString(0);
                lista.Add(obj);
            }

            dispose();

            foreach (DtoTabla registro in lista)
            {
                // Unlike listarPeriodoParaBoleta, the same DTOs are relabelled in place rather
                // than copied into a second list. Example: "202311" becomes "2023-11".
                registro.Nombre = registro.Codigo.Substring(0, 4) + "-" + registro.Codigo.Substring(4, 2);
            }

            return lista;
        }

        /// <summary>
        /// Same as listarPeriodoPorEmpleadoProcesado, with the extra condition that the matching
        /// process period also has FlagAprobado 'S'. The result is therefore a subset of the
        /// processed-period list for the same employee.
        /// </summary>
        public List<DtoTabla> listarPeriodoPorEmpleadoProcesadoAprobado(int idEmpleado)
        {
            var parametros = new List<ParametroPersistenciaGenerico>();
            List<DtoTabla> lista = new List<DtoTabla>();
            parametros.Add(new ParametroPersistenciaGenerico("p_id_empleado", ConstanteUtil.TipoDato.Numeric, idEmpleado));
            // Both flags must be 'S' on the same joined process-period row for a period to
            // qualify.
            _reader = listarPorSentenciaSQL(
                " select pla.Periodo as codigo from PR_PLANILLAEMPLEADO pla " +
                " INNER JOIN PR_ProcesoPeriodo per on pla.CompaniaSocio = per.CompaniaSocio " +
                " and pla.Periodo = per.Periodo and pla.TipoPlanilla = per.TipoPlanilla " +
                " and pla.TipoProceso = per.TipoProceso " +
                " WHERE pla.Empleado = :p_id_empleado " +
                " and per.FlagProcesado = 'S' and per.FlagAprobado = 'S' " +
                " GROUP BY pla.Periodo ORDER BY pla.Periodo DESC"
                , parametros);

            while (_reader.Read())
            {
                DtoTabla obj = new DtoTabla();
                if (!_reader.IsDBNull(0)) obj.Codigo = _reader.GetString(0);
                lista.Add(obj);
            }

            dispose();

            foreach (DtoTabla registro in lista)
            {
                // Labels are built after dispose; each code needs at least six characters.
                registro.Nombre = registro.Codigo.Substring(0, 4) + "-" + registro.Codigo.Substring(4, 2);
            }

            return lista;
        }

        /// <summary>
        /// Same as the approved-period list, with a further lower bound: a substring of each period
        /// is compared with the periodo argument as text.
        /// </summary>
        public List<DtoTabla> listarPeriodoPorEmpleadoProcesadoAprobadoParametroAnio(int idEmpleado, string periodo)
        {
            var parametros = new List<ParametroPersistenciaGenerico>();
            List<DtoTabla> lista = new List<DtoTabla>();
            parametros.Add(new ParametroPersistenciaGenerico("p_id_empleado", ConstanteUtil.TipoDato.Numeric, idEmpleado));
            // The periodo argument is bound as varchar, so the >= test in the SQL compares text
            // rather than numbers.
            parametros.Add(new ParametroPersistenciaGenerico("p_periodo", ConstanteUtil.TipoDato.Varchar, periodo));
            // The predicate set is the one in listarPeriodoPorEmpleadoProcesadoAprobado plus the
            // substring comparison against :p_periodo. The results are grouped per period and
            // ordered newest first.
            _reader = listarPorSentenciaSQL(
                " select pla.Periodo as codigo from PR_PLANILLAEMPLEADO pla " +
                " INNER JOIN PR_ProcesoPeriodo per on pla.CompaniaSocio = per.CompaniaSocio " +
                " and pla.Periodo = per.Periodo and pla.TipoPlanilla = per.TipoPlanilla " +
                " and pla.TipoProceso = per.TipoProceso " +
                " WHERE pla.Empleado = :p_id_empleado" +
                " and per.FlagProcesado = 'S' " +
                " and per.FlagAprobado = 'S' and substring(pla.Periodo,0,7) >= :p_periodo " +
                " GROUP BY pla.Periodo ORDER BY pla.Periodo DESC", parametros);

            while (_reader.Read())
            {
                DtoTabla obj = new DtoTabla();
                if (!_reader.IsDBNull(0)) obj.Codigo = _reader.GetString(0);
                lista.Add(obj);
            }

            dispose();

            foreach (var registro in lista)
            {
                // Each returned code is relabelled in place as "YYYY-MM" from its first six
                // characters.
                registro.Nombre = registro.Codigo.Substring(0, 4) + "-" + registro.Codigo.Substring(4, 2);
            }

            return lista;
        }

        /// <summary>
        /// Returns the payroll summary rows matching the filter, one DTO per row, with ids, names
        /// and the four totals. The filter object passed in is modified: blank text fields and a
        /// zero employee id are replaced with null before binding.
        /// </summary>
        public List<DtoPlanillaEmpleado> listarPlanilla(FiltroPlanillaEmpleado filtro)
        {
            List<ParametroPersistenciaGenerico> parametros = new List<ParametroPersistenciaGenerico>();

            List<DtoPlanillaEmpleado> lista = new List<DtoPlanillaEmpleado>();

            // An empty company string becomes null, so the query parameter is bound as null rather
            // than "".
            if (string.IsNullOrEmpty(filtro.idCompaniaSocio))
            {
                filtro.idCompaniaSocio = null;
            }

            // An employee id of 0 counts as "no employee" and is cleared to null. A null id is
            // left unchanged.
            if (filtro.idEmpleado.HasValue)
            {
                if (filtro.idEmpleado.Equals(0))
                {
                    filtro.idEmpleado = null;
                }
            }

            // Period, payroll type and process type get the same empty-to-null treatment as the
            // company.
            if (string.IsNullOrEmpty(filtro.idPeriodo))
            {
                filtro.idPeriodo = null;
            }

            if (string.IsNullOrEmpty(filtro.idTipoPlanilla))
            {
                filtro.idTipoPlanilla = null;
            }

            if (string.IsNullOrEmpty(filtro.idTipoProceso))
            {
                filtro.idTipoProceso = null;
            }

            // All five parameters are always added, even when null, so the named query always
            // receives the full parameter set.
            parametros.Add(new ParametroPersistenciaGenerico("p_id_empleado", ConstanteUtil.TipoDato.Numeric, filtro.idEmpleado));
            parametros.Add(new ParametroPersistenciaGenerico("p_id_periodo", ConstanteUtil.TipoDato.Varchar, filtro.idPeriodo));
            parametros.Add(new ParametroPersistenciaGenerico("p_id_tipo_planilla", ConstanteUtil.TipoDato.Varchar, filtro.idTipoPlanilla));
            parametros.Add(new ParametroPersistenciaGenerico("p_id_tipo_proceso", ConstanteUtil.TipoDato.Varchar, filtro.idTipoProceso));
            parametros.Add(new ParametroPersistenciaGenerico("p_id_companiasocio", ConstanteUtil.TipoDato.Varchar, filtro.idCompaniaSocio));

            _reader = listarPorQuery("prplanillaempleado.listarPlanilla", parametros);
            while (_reader.Read())
            {
                DtoPlanillaEmpleado obj = new DtoPlanillaEmpleado();
                // Columns 0 to 7 are id and name pairs for company, employee, period, payroll type
                // and process. Columns 8 to 11 are the income, deduction, net and employer totals,
                // read as decimals.
                if (!_reader.IsDBNull(0)) obj.companiaSocioId = _reader.GetString(0);
                if (!_reader.IsDBNull(1)) obj.empleadoId = _reader.GetInt32(1);
                if (!_reader.IsDBNull(2)) obj.periodoId = _reader.GetString(2);
                if (!_reader.IsDBNull(3)) obj.periodoNombre = _reader.GetString(3);
                if (!_reader.IsDBNull(4)) obj.tipoPlanillaId = _reader.GetString(4);
                if (!_reader.IsDBNull(5)) obj.tipoPlanillaNombre = _reader.GetString(5);
                if (!_reader.IsDBNull(6)) obj.tipoProcesoId = _reader.GetString(6);
                if (!_reader.IsDBNull(7)) obj.tipoProcesoNombre = _reader.GetString(7);
                if (!_reader.IsDBNull(8)) obj.totalIngresos = _reader.GetDecimal(8);
                if (!_reader.IsDBNull(9)) obj.totalEgresos = _reader.GetDecimal(9);
                if (!_reader.IsDBNull(10)) obj.totalNeto = _reader.GetDecimal(10);
                if (!_reader.IsDBNull(11)) obj.totalPatronales = _reader.GetDecimal(11);
                lista.Add(obj);
            }
            dispose();

            return lista;
        }

        /// <summary>
        /// Looks up one row by its composite key, converting the key object to the array form the
        /// base-class overload takes.
        /// </summary>
        public PrPlanillaempleado obtenerPorId(PrPlanillaempleadoPk pk)
        {
            return obtenerPorId(pk.obtenerArreglo());
        }

        /// <summary>
        /// Reads the pay slip header rows for one payroll key: personal, job, bank and totals
        /// fields across 69 columns. Each non-null column is copied by ordinal into a new DTO.
        /// </summary>
        public List<DtoBoletaEmpleado> listarBoletaGeneral(PrPlanillaempleadoPk pk)
        {
            List<ParametroPersistenciaGenerico> parametros = new List<ParametroPersistenciaGenerico>();
            List<DtoBoletaEmpleado> lista = new List<DtoBoletaEmpleado>();

            // The five key parts are bound individually; the named query defines how they are
            // combined.
            parametros.Add(new ParametroPersistenciaGenerico("p_periodo", ConstanteUtil.TipoDato.Varchar, pk.Periodo));
            parametros.Add(new ParametroPersistenciaGenerico("p_empleado", ConstanteUtil.TipoDato.Numeric, pk.Empleado));
            parametros.Add(new ParametroPersistenciaGenerico("p_tipo_planilla", ConstanteUtil.TipoDato.Varchar, pk.Tipoplanilla));
            parametros.Add(new ParametroPersistenciaGenerico("p_tipo_proceso", ConstanteUtil.TipoDato.Varchar, pk.Tipoproceso));
            parametros.Add(new ParametroPersistenciaGenerico("p_compania", ConstanteUtil.TipoDato.Varchar, pk.Companiasocio));

            _reader = listarPorQuery("prplanillaempleado.listarBoletaGeneral", parametros);
            while (_reader.Read())
            {
                DtoBoletaEmpleado obj = new DtoBoletaEmpleado();
                // monedaPago is read here and again from column 39. When column 39 is not null it
                // replaces this value.
                if (!_reader.IsDBNull(0)) obj.monedaPago = _reader.GetString(0);
                if (!_reader.IsDBNull(1)) obj.fechaIngresoBoleta = _reader.GetDateTime(1);
                if (!_reader.IsDBNull(2)) obj.fechaCeseBoleta = _reader.GetDateTime(2);
                if (!_reader.IsDBNull(3)) obj.estadoEmpleado = _reader.GetString(3);
                if (!_reader.IsDBNull(4)) obj.codigoCargo = _reader.GetInt32(4);
                if (!_reader.IsDBNull(5)) obj.puestoDescripcion = _reader.GetString(5);
                if (!_reader.IsDBNull(6)) obj.dptoOrganizacion = _reader.GetString(6);
                if (!_reader.IsDBNull(7)) obj.numeroAfp = _reader.GetString(7);
                if (!_reader.IsDBNull(8)) obj.gradoSalario = _reader.GetString(8);
                if (!_reader.IsDBNull(9)) obj.tipoTrabajador = _reader.GetString(9);
                if (!_reader.IsDBNull(10)) obj.apellidoPaterno = _reader.GetString(10);
                if (!_reader.IsDBNull(11)) obj.apellidoMaterno = _reader.GetString(11);
                if (!_reader.IsDBNull(12)) obj.nombres = _reader.GetString(12);
                if (!_reader.IsDBNull(13)) obj.documentoIdentidad = _reader.GetString(13);
                if (!_reader.IsDBNull(14)) obj.documento = _reader.GetString(14);
                if (!_reader.IsDBNull(15)) obj.direccion = _reader.GetString(15);
                if (!_reader.IsDBNull(16)) obj.codigoAfp = _reader.GetString(16);
                if (!_reader.IsDBNull(17)) obj.compania = _reader.GetString(17);
                // Columns 18 to 21 hold the local-currency totals; columns 48 to 51 hold the
                // matching Extranjera totals.
                if (!_reader.IsDBNull(18)) obj.totalIngresos = _reader.GetDecimal(18);
                if (!_reader.IsDBNull(19)) obj.totalEgresos = _reader.GetDecimal(19);
                if (!_reader.IsDBNull(20)) obj.totalPatronales = _reader.GetDecimal(20);
                if (!_reader.IsDBNull(21)) obj.totalNeto = _reader.GetDecimal(21);
                if (!_reader.IsDBNull(22)) obj.vacacionDesde = _reader.GetDateTime(22);
                if (!_reader.IsDBNull(23)) obj.vacacionHasta = _reader.GetDateTime(23);
                if (!_reader.IsDBNull(24)) obj.centroCosto = _reader.GetString(24);
                if (!_reader.IsDBNull(25)) obj.centroCostodescripcion = _reader.GetString(25);
                if (!_reader.IsDBNull(26)) obj.afe = _reader.GetString(26);
                if (!_reader.IsDBNull(27)) obj.empleado = _reader.GetInt32(27);
                if (!_reader.IsDBNull(28)) obj.sueldoBasicoLocal = _reader.GetDecimal(28);
                if (!_reader.IsDBNull(29)) obj.sueldoBasicoDolar = _reader.GetDecimal(29);
                if (!_reader.IsDBNull(30)) obj.diasTrabajados = _reader.GetInt32(30);
                // The provider can return this column as Int32 or Double, and the runtime type
                // decides which getter is safe to call. Any other type leaves horasTrabajadas
                // unset.
                if (!_reader.IsDBNull(31))
                {
                    if (_reader.GetValue(31).GetType().Name == "Int32")
                    {
                        obj.horasTrabajadas = _reader.GetInt32(31);
                    }

                    if (_reader.GetValue(31).GetType().Name == "Double")
                    {
                        // Convert.ToInt32 rounds to the nearest whole number, with halves going to
                        // the even value: 7.5 becomes 8 and 6.5 becomes 6.
                        obj.horasTrabajadas = Convert.ToInt32(_reader.GetDouble(31));
                    }
                }

                if (!_reader.IsDBNull(32)) obj.tipoCambio = _reader.GetDecimal(32);
                if (!_reader.IsDBNull(33)) obj.locaciondePago = _reader.GetString(33);
                if (!_reader.IsDBNull(34)) obj.departamentoOperacional = _reader.GetString(34);
                if (!_reader.IsDBNull(35)) obj.nombreCompleto = _reader.GetString(35);
                if (!_reader.IsDBNull(36)) obj.registroPatronalPlanilla = _reader.GetString(36);
                if (!_reader.IsDBNull(37)) obj.cuenta = _reader.GetString(37);
                if (!_reader.IsDBNull(38)) obj.banco = _reader.GetString(38);
                // Because this assignment comes later, column 39 takes precedence over column 0
                // for monedaPago when both are present.
                if (!_reader.IsDBNull(39)) obj.monedaPago = _reader.GetString(39);
                if (!_reader.IsDBNull(40)) obj.nombreAfp = _reader.GetString(40);
                if (!_reader.IsDBNull(41)) obj.tipoContrato = _reader.GetString(41);
                if (!_reader.IsDBNull(42)) obj.flagConfianza = _reader.GetString(42);
                if (!_reader.IsDBNull(43)) obj.documentofiscal = _reader.GetString(43);
                if (!_reader.IsDBNull(44)) obj.direccionadicional = _reader.GetString(44);
                if (!_reader.IsDBNull(45)) obj.direccioncomun = _reader.GetString(45);
                if (!_reader.IsDBNull(46)) obj.TipoPlanilla = _reader.GetString(46);
                if (!_reader.IsDBNull(47)) obj.desbanco = _reader.GetString(47);
                if (!_reader.IsDBNull(48)) obj.TotalIngresosExtranjera = _reader.GetDecimal(48);
                if (!_reader.IsDBNull(49)) obj.TotalEgresosExtranjera = _reader.GetDecimal(49);
                if (!_reader.IsDBNull(50)) obj.TotalPatronalesExtranjera = _reader.GetDecimal(50);
                if (!_reader.IsDBNull(51)) obj.TotalNetoExtranjera = _reader.GetDecimal(51);
                if (!_reader.IsDBNull(52)) obj.sucursal = _reader.GetString(52);
                if (!_reader.IsDBNull(53)) obj.tipoPlanillaNombre = _reader.GetString(53);
                if (!_reader.IsDBNull(54)) obj.tipoContratoNombre = _reader.GetString(54);
                if (!_reader.IsDBNull(55)) obj.comentario = _reader.GetString(55);
                if (!_reader.IsDBNull(56)) obj.responsableFirma = _reader.GetString(56);
                if (!_reader.IsDBNull(57)) obj.monedaNombre = _reader.GetString(57);
                if (!_reader.IsDBNull(58)) obj.departamento = _reader.GetString(58);
                if (!_reader.IsDBNull(59)) obj.provincia = _reader.GetString(59);
                if (!_reader.IsDBNull(60)) obj.distrito = _reader.GetString(60);
                if (!_reader.IsDBNull(61)) obj.nacionalidad = _reader.GetString(61);
                // As with the hours column, an Int32 value is read directly.
                if (!_reader.IsDBNull(62))
                {
                    if (_reader.GetValue(62).GetType().Name == "Int32")
                    {
                        obj.diasSubsidiados = _reader.GetInt32(62);
                    }
                }

                // A Double value in column 62 is rounded to the nearest integer in the same way as
                // the hours; 2.5 becomes 2.
                if (_reader.GetValue(62).GetType().Name == "Double")
                {
                    obj.diasSubsidiados = Convert.ToInt32(_reader.GetDouble(62));
                }

                // Columns 63 and 64 are read as decimals, and column 65 as Int32.
                if (!_reader.IsDBNull(63)) obj.essalud = _reader.GetDecimal(63);
                if (!_reader.IsDBNull(64)) obj.epsempresa = _reader.GetDecimal(64);
                if (!_reader.IsDBNull(65)) obj.DiasNoTrabNoSub = _reader.GetInt32(65);
                if (!_reader.IsDBNull(66)) obj.tipoActividad = _reader.GetString(66);
                if (!_reader.IsDBNull(67)) obj.periodoinicio = _reader.GetString(67);
                if (!_reader.IsDBNull(68)) obj.periodofin = _reader.GetString(68);
                lista.Add(obj);
            }
            dispose();

            return lista;
        }


        /// <summary>
        /// Reads the pay slip line items for one payroll key in the given payment currency: concept
        /// id, amount, quantity, balance, concept type and concept name. Only the desc* fields of
        /// each DTO are filled.
        /// </summary>
        public List<DtoBoletaEmpleado> listarBoletaDetalle(PrPlanillaempleadoPk pk, string monedaPago)
        {
            List<ParametroPersistenciaGenerico> parametros = new List<ParametroPersistenciaGenerico>();
            List<DtoBoletaEmpleado> lista = new List<DtoBoletaEmpleado>();

            parametros.Add(new ParametroPersistenciaGenerico("p_periodo", ConstanteUtil.TipoDato.Varchar, pk.Periodo));
            parametros.Add(new ParametroPersistenciaGenerico("p_empleado", ConstanteUtil.TipoDato.Numeric, pk.Empleado));
            parametros.Add(new ParametroPersistenciaGenerico("p_tipo_planilla", ConstanteUtil.TipoDato.Varchar, pk.Tipoplanilla));
            parametros.Add(new ParametroPersistenciaGenerico("p_tipo_proceso", ConstanteUtil.TipoDato.Varchar, pk.Tipoproceso));
            parametros.Add(new ParametroPersistenciaGenerico("p_compania", ConstanteUtil.TipoDato.Varchar, pk.Companiasocio));
            // The currency is passed as a sixth parameter alongside the five key parts.
            parametros.Add(new ParametroPersistenciaGenerico("p_moneda_pago", ConstanteUtil.TipoDato.Varchar, monedaPago));

            _reader = listarPorQuery("prplanillaempleado.listarBoletaDetalle", parametros);
            while (_reader.Read())
            {
                DtoBoletaEmpleado obj = new DtoBoletaEmpleado();
                if (!_reader.IsDBNull(0)) obj.descConceptoId = _reader.GetString(0);
                if (!_reader.IsDBNull(1)) obj.descMonto = _reader.GetDecimal(1);
                if (!_reader.IsDBNull(2)) obj.descCantidad = _reader.GetDecimal(2);
                if (!_reader.IsDBNull(3)) obj.descSaldo = _reader.GetDecimal(3);
                if (!_reader.IsDBNull(4)) obj.descConceptoIdTipo = _reader.GetString(4);
                if (!_reader.IsDBNull(5)) obj.descConceptoNombre = _reader.GetString(5);
                lista.Add(obj);
            }
            dispose();

            return lista;
        }


        /// <summary>
        /// Reads the time entries of one pay slip: a concept id, a quantity and a balance per row,
        /// where the numeric columns can arrive as different runtime types.
        /// </summary>
        public List<DtoBoletaEmpleado> listarBoletaTiempo(PrPlanillaempleadoPk pk)
        {
            List<ParametroPersistenciaGenerico> parametros = new List<ParametroPersistenciaGenerico>();
            List<DtoBoletaEmpleado> lista = new List<DtoBoletaEmpleado>();


            parametros.Add(new ParametroPersistenciaGenerico("p_periodo", ConstanteUtil.TipoDato.Varchar, pk.Periodo));
            parametros.Add(new ParametroPersistenciaGenerico("p_empleado", ConstanteUtil.TipoDato.Numeric, pk.Empleado));
            parametros.Add(new ParametroPersistenciaGenerico("p_tipo_planilla", ConstanteUtil.TipoDato.Varchar, pk.Tipoplanilla));
            parametros.Add(new ParametroPersistenciaGenerico("p_tipo_proceso", ConstanteUtil.TipoDato.Varchar, pk.Tipoproceso));
            parametros.Add(new ParametroPersistenciaGenerico("p_compania", ConstanteUtil.TipoDato.Varchar, pk.Companiasocio));

            _reader = listarPorQuery("prplanillaempleado.listarBoletaTiempo", parametros);
            while (_reader.Read())
            {
                DtoBoletaEmpleado obj = new DtoBoletaEmpleado();
                if (!_reader.IsDBNull(0)) obj.descConceptoId = _reader.GetString(0);
                // An Int32 quantity is stored as is. A Double is rounded to an integer first, so
                // 8.6 becomes 9. Other types leave descCantidad unset.
                if (!_reader.IsDBNull(1))
                {
                    if (_reader.GetValue(1).GetType().Name == "Int32")
                    {
                        obj.descCantidad = _reader.GetInt32(1);
                    }

                    if (_reader.GetValue(1).GetType().Name == "Double")
                    {
                        obj.descCantidad = Convert.ToInt32(_reader.GetDouble(1));
                    }
                }

                // The balance may arrive as Double or Decimal. A Double is converted to decimal; a
                // Decimal is used as is.
                if (!_reader.IsDBNull(2))
                {
                    if (_reader.GetValue(2).GetType().Name == "Double")
                    {
                        obj.descSaldo = Convert.ToDecimal(_reader.GetDouble(2));
                    }

                    if (_reader.GetValue(2).GetType().Name == "Decimal")
                    {
                        obj.descSaldo = _reader.GetDecimal(2);
                    }
                }
                lista.Add(obj);
            }
            dispose();

            return lista;
        }

        /// <summary>
        /// Reads the breakdown rows for one payroll key. Each row carries side-by-side income (In),
        /// deduction (De) and employer (Pa) concept columns plus an exchange rate.
        /// </summary>
        public List<DtoPlanillaEmpleado> listarDetalle(PrPlanillaempleadoPk pk)
        {
            List<ParametroPersistenciaGenerico> parametros = new List<ParametroPersistenciaGenerico>();
            List<DtoPlanillaEmpleado> lista = new List<DtoPlanillaEmpleado>();
            // listaResultado is never filled; the method returns lista.
            List<DtoPlanillaEmpleado> listaResultado = new List<DtoPlanillaEmpleado>();

            parametros.Add(new ParametroPersistenciaGenerico("p_periodo", ConstanteUtil.TipoDato.Varchar, pk.Periodo));
            parametros.Add(new ParametroPersistenciaGenerico("p_empleado", ConstanteUtil.TipoDato.Numeric, pk.Empleado));
            parametros.Add(new ParametroPersistenciaGenerico("p_tipo_proceso", ConstanteUtil.TipoDato.Varchar, pk.Tipoproceso));
            parametros.Add(new ParametroPersistenciaGenerico("p_compania", ConstanteUtil.TipoDato.Varchar, pk.Companiasocio));
            parametros.Add(new ParametroPersistenciaGenerico("p_tipo_planilla", ConstanteUtil.TipoDato.Varchar, pk.Tipoplanilla));

            _reader = listarPorQuery("prplanillaempleado.listarDetalle", parametros);
            while (_reader.Read())
            {
                DtoPlanillaEmpleado obj = new DtoPlanillaEmpleado();
                // The six nullable amount and quantity fields start as null, so a missing column
                // stays null rather than taking a default.
                obj.conceptoMontoIn = null;
                obj.conceptoCantidadIn = null;
                obj.conceptoMontoDe = null;
                obj.conceptoCantidadDe = null;
                obj.conceptoMontoPa = null;
                obj.conceptoCantidadPa = null;

                // The employee id arrives as decimal and the cast drops any fractional part.
                // Column 1 is not read.
                if (!_reader.IsDBNull(0)) obj.empleadoId = (int)_reader.GetDecimal(0);
                // Each group has six columns: type, id, name, amount, quantity and balance. Income
                // uses 2 to 7, deductions 8 to 13 and employer items 14 to 19.
                if (!_reader.IsDBNull(2)) obj.conceptoTipoIn = _reader.GetString(2);
                if (!_reader.IsDBNull(3)) obj.conceptoIdIn = _reader.GetString(3);
                if (!_reader.IsDBNull(4)) obj.conceptoNombreIn = _reader.GetString(4);
                if (!_reader.IsDBNull(5)) obj.conceptoMontoIn = _reader.GetDouble(5);
                // Quantities are read as double and converted to decimal; amounts and balances
                // stay double.
                if (!_reader.IsDBNull(6)) obj.conceptoCantidadIn = Convert.ToDecimal(_reader.GetDouble(6));
                if (!_reader.IsDBNull(7)) obj.conceptoSaldoIn = _reader.GetDouble(7);
                if (!_reader.IsDBNull(8)) obj.conceptoTipoDe = _reader.GetString(8);
                if (!_reader.IsDBNull(9)) obj.conceptoIdDe = _reader.GetString(9);
                if (!_reader.IsDBNull(10)) obj.conceptoNombreDe = _reader.GetString(10);
                if (!_reader.IsDBNull(11)) obj.conceptoMontoDe = _reader.GetDouble(11);
                if (!_reader.IsDBNull(12)) obj.conceptoCantidadDe = Convert.ToDecimal(_reader.GetDouble(12));
                if (!_reader.IsDBNull(13)) obj.conceptoSaldoDe = _reader.GetDouble(13);
                if (!_reader.IsDBNull(14)) obj.conceptoTipoPa = _reader.GetString(14);
                if (!_reader.IsDBNull(15)) obj.conceptoIdPa = _reader.GetString(15);
                if (!_reader.IsDBNull(16)) obj.conceptoNombrePa = _reader.GetString(16);
                if (!_reader.IsDBNull(17)) obj.conceptoMontoPa = _reader.GetDouble(17);
                if (!_reader.IsDBNull(18)) obj.conceptoCantidadPa = Convert.ToDecimal(_reader.GetDouble(18));
                if (!_reader.IsDBNull(19)) obj.conceptoSaldoPa = _reader.GetDouble(19);
                // Column 20, the exchange rate, is read as double.
                if (!_reader.IsDBNull(20)) obj.tipoCambio = _reader.GetDouble(20);
                lista.Add(obj);
            }
            dispose();

            return lista;
        }


        /// <summary>
        /// Returns the text value of a configuration parameter for an application. If several rows
        /// come back, the last non-null one wins. With no rows or only nulls the result is "".
        /// </summary>
        public string parametroObtenerValorCadena(string parametro, string aplicacion)
        {
            List<ParametroPersistenciaGenerico> parametros = new List<ParametroPersistenciaGenerico>();
            parametros.Add(new ParametroPersistenciaGenerico("p_parametro", ConstanteUtil.TipoDato.Varchar, parametro));
            parametros.Add(new ParametroPersistenciaGenerico("p_aplicacion", ConstanteUtil.TipoDato.Varchar, aplicacion));

            _reader = listarPorQuery("prplanillaempleado.parametroObtenerValorCadena", parametros);

            // Starting with "" means callers get an empty string, not null, when nothing matches.
            string resultado = "";
            while (_reader.Read())
            {
                if (!_reader.IsDBNull(0))
                {
                    resultado = _reader.GetString(0);
                }
            }
            dispose();

            return resultado;
        }

        /// <summary>
        /// Same lookup pattern as parametroObtenerValorCadena, against a different named query: the
        /// last non-null first column is returned, or "" when nothing matches.
        /// </summary>
        public string parametroObtenerTipoDatoFlag(string parametro, string aplicacion)
        {
            List<ParametroPersistenciaGenerico> parametros = new List<ParametroPersistenciaGenerico>();
            parametros.Add(new ParametroPersistenciaGenerico("p_parametro", ConstanteUtil.TipoDato.Varchar, parametro));
            parametros.Add(new ParametroPersistenciaGenerico("p_aplicacion", ConstanteUtil.TipoDato.Varchar, aplicacion));

            _reader = listarPorQuery("prplanillaempleado.parametroObtenerTipoDatoFlag", parametros);

            string resultado = "";
            while (_reader.Read())
            {
                if (!_reader.IsDBNull(0))
                {
                    resultado = _reader.GetString(0);
                }
            }
            dispose();

            return resultado;
        }

        /// <summary>
        /// Same pattern again for the explanation text: last non-null first column, or "".
        /// </summary>
        public string parametroObtenerExplicacion(string parametro, string aplicacion)
        {
            List<ParametroPersistenciaGenerico> parametros = new List<ParametroPersistenciaGenerico>();
            parametros.Add(new ParametroPersistenciaGenerico("p_parametro", ConstanteUtil.TipoDato.Varchar, parametro));
            parametros.Add(new ParametroPersistenciaGenerico("p_aplicacion", ConstanteUtil.TipoDato.Varchar, aplicacion));

            _reader = listarPorQuery("prplanillaempleado.parametroObtenerExplicacion", parametros);

            string resultado = "";
            while (_reader.Read())
            {
                if (!_reader.IsDBNull(0))
                {
                    resultado = _reader.GetString(0);
                }
            }
            dispose();

            return resultado;
        }

        /// <summary>
        /// Returns a parameter's numeric value for an application and company, read as decimal.
        /// Despite the nullable return type, the result is 0 rather than null when no row or only
        /// null values come back.
        /// </summary>
        public decimal? parametroObtenerValorInteger(string parametro, string aplicacion, String compania)
        {
            // A null company is replaced with a fixed default code before binding. An empty string
            // is not replaced.
            compania = compania ?? "999999";

            List<ParametroPersistenciaGenerico> parametros = new List<ParametroPersistenciaGenerico>();
            parametros.Add(new ParametroPersistenciaGenerico("p_parametro", ConstanteUtil.TipoDato.Varchar, parametro));
            parametros.Add(new ParametroPersistenciaGenerico("p_aplicacion", ConstanteUtil.TipoDato.Varchar, aplicacion));
            parametros.Add(new ParametroPersistenciaGenerico("p_compania", ConstanteUtil.TipoDato.Varchar, compania));

            _reader = listarPorQuery("prplanillaempleado.parametroObtenerValorInteger", parametros);

            // The result starts at 0, and any non-null row overwrites it, so the last such row
            // decides the value.
            decimal resultado = Decimal.Parse("0");
            while (_reader.Read())
            {
                if (!_reader.IsDBNull(0))
                {
                    resultado = _reader.GetDecimal(0);
                }
            }
            dispose();

            return resultado;
        }

        /// <summary>
        /// Returns the first row for this employee and period whose Tipoproceso is "NO0", or null
        /// when none matches.
        /// </summary>
        public PrPlanillaempleado obtenerTipoPlanilla(string periodo, int idEmpleado)
        {
            var criteria = getCriteria();
            // The three Where calls are combined, so employee, process type and period must all
            // match.
            criteria = criteria.Where(p => p.Empleado == idEmpleado);
            criteria = criteria.Where(p => p.Tipoproceso == "NO0");
            criteria = criteria.Where(p => p.Periodo == periodo);
            criteria = criteria.OrderByDescending(p => p.Periodo);
            criteria
                .Select(m => m.Tipoplanilla)
                .Distinct();

            // The whole matching entity list is materialised here, and only its first element is
            // used.
            var lista = criteria.ToList();

            if (lista.Count > 0)
            {
                return lista.ElementAt(0);
            }

            return null;
        }

        /// <summary>
        /// Returns basic details of a person in a company, such as company, name, user code,
        /// position and document. Only the first row is used; the method returns null when the
        /// query yields nothing.
        /// </summary>
        public DtoEmpleadoBasico obtenerDatosBasicosDelResponsable(int? idEmpleado, string idCompania)
        {
            List<ParametroPersistenciaGenerico> parametros = new List<ParametroPersistenciaGenerico>();
            List<DtoEmpleadoBasico> lista = new List<DtoEmpleadoBasico>();

            parametros.Add(new ParametroPersistenciaGenerico("p_empleado", ConstanteUtil.TipoDato.Numeric, idEmpleado));
            parametros.Add(new ParametroPersistenciaGenerico("p_compania", ConstanteUtil.TipoDato.Varchar, idCompania));

            _reader = listarPorQuery("prplanillaempleado.obtenerDatosBasicosDelResponsable", parametros);
            while (_reader.Read())
            {
                DtoEmpleadoBasico obj = new DtoEmpleadoBasico();
                if (!_reader.IsDBNull(0)) obj.CompaniaId = _reader.GetString(0);
                if (!_reader.IsDBNull(1)) obj.CompaniaNombre = _reader.GetString(1);
                // PersonaId and PuestoEmpresaCodigo are read as Int32; the other columns are
                // strings.
                if (!_reader.IsDBNull(2)) obj.PersonaId = _reader.GetInt32(2);
                if (!_reader.IsDBNull(3)) obj.PersonaNombre = _reader.GetString(3);
                if (!_reader.IsDBNull(4)) obj.CodigoUsuario = _reader.GetString(4);
                if (!_reader.IsDBNull(5)) obj.PuestoEmpresaCodigo = _reader.GetInt32(5);
                if (!_reader.IsDBNull(6)) obj.PuestoEmpresaNombre = _reader.GetString(6);
                if (!_reader.IsDBNull(7)) obj.Documento = _reader.GetString(7);
                lista.Add(obj);
            }
            dispose();

            // Extra rows are read and mapped but then ignored; only lista[0] is returned.
            if (lista.Count > 0)
            {
                return lista[0];
            }

            return null;
        }

        /// <summary>
        /// Lists the concepts on one pay slip with type, id, name and amount. The amount is read as
        /// double and converted to decimal.
        /// </summary>
        public List<DtoPlanillaEmpleadoConcepto> listarConceptosPorBoleta(PrPlanillaempleadoPk pk)
        {
            List<ParametroPersistenciaGenerico> parametros = new List<ParametroPersistenciaGenerico>();
            List<DtoPlanillaEmpleadoConcepto> lista = new List<DtoPlanillaEmpleadoConcepto>();

            parametros.Add(new ParametroPersistenciaGenerico("p_empleado", ConstanteUtil.TipoDato.Numeric, pk.Empleado));
            parametros.Add(new ParametroPersistenciaGenerico("p_compania", ConstanteUtil.TipoDato.Varchar, pk.Companiasocio));
            parametros.Add(new ParametroPersistenciaGenerico("p_periodo", ConstanteUtil.TipoDato.Varchar, pk.Periodo));
            // The parameter names here are p_tipoproceso and p_tipoplanilla, without the inner
            // underscore used by the boleta methods, and must match the named query.
            parametros.Add(new ParametroPersistenciaGenerico("p_tipoproceso", ConstanteUtil.TipoDato.Varchar, pk.Tipoproceso));
            parametros.Add(new ParametroPersistenciaGenerico("p_tipoplanilla", ConstanteUtil.TipoDato.Varchar, pk.Tipoplanilla));

            _reader = listarPorQuery("prplanillaempleado.listarConceptosPorBoleta", parametros);
            while (_reader.Read())
            {
                DtoPlanillaEmpleadoConcepto obj = new DtoPlanillaEmpleadoConcepto();
                if (!_reader.IsDBNull(0)) obj.conceptoIdTipo = _reader.GetString(0);
                if (!_reader.IsDBNull(1)) obj.conceptoId = _reader.GetString(1);
                if (!_reader.IsDBNull(2)) obj.conceptoNombre = _reader.GetString(2);
                if (!_reader.IsDBNull(3)) obj.monto = Convert.ToDecimal(_reader.GetDouble(3));
                lista.Add(obj);
            }
            dispose();

            return lista;
        }

        /// <summary>
        /// Lists process code and description pairs for an employee, company, payroll type and
        /// period taken from the filter. Unlike listarPlanilla, the filter values are bound as
        /// given, with no empty-to-null clean-up.
        /// </summary>
        public List<DtoTabla> listarProcesosPorPeriodo(FiltroPlanillaEmpleado filtro)
        {
            List<DtoTabla> lista = new List<DtoTabla>();
            List<ParametroPersistenciaGenerico> parametros = new List<ParametroPersistenciaGenerico>();

            parametros.Add(new ParametroPersistenciaGenerico("p_empleado", ConstanteUtil.TipoDato.Numeric, filtro.idEmpleado));
            parametros.Add(new ParametroPersistenciaGenerico("p_compania", ConstanteUtil.TipoDato.Varchar, filtro.idCompaniaSocio));
            parametros.Add(new ParametroPersistenciaGenerico("p_tipo_planilla", ConstanteUtil.TipoDato.Varchar, filtro.idTipoPlanilla));
            parametros.Add(new ParametroPersistenciaGenerico("p_periodo", ConstanteUtil.TipoDato.Varchar, filtro.idPeriodo));
            _reader = listarPorQuery("prplanillaempleado.listarProcesosPorPeriodo", parametros);
            while (_reader.Read())
            {
                DtoTabla obj = new DtoTabla();
                if (!_reader.IsDBNull(0)) obj.Codigo = _reader.GetString(0);
                if (!_reader.IsDBNull(1)) obj.Descripcion = _reader.GetString(1);
                lista.Add(obj);
            }
            dispose();
            return lista;
        }

        /// <summary>
        /// Lists the processes for the filter's employee, company, payroll type and period, then
        /// filters them in memory by code and FlagCalificacion.
        /// </summary>
        public List<DtoTabla> listarProcesadosPorPeriodo(FiltroPlanillaEmpleado filtro)
        {
            List<DtoTabla> lista = new List<DtoTabla>();
            List<ParametroPersistenciaGenerico> parametros = new List<ParametroPersistenciaGenerico>();
            List<DtoTabla> listaResultado = new List<DtoTabla>();

            parametros.Add(new ParametroPersistenciaGenerico("p_empleado", ConstanteUtil.TipoDato.Numeric, filtro.idEmpleado));
            parametros.Add(new ParametroPersistenciaGenerico("p_compania", ConstanteUtil.TipoDato.Varchar, filtro.idCompaniaSocio));
            parametros.Add(new ParametroPersistenciaGenerico("p_tipo_planilla", ConstanteUtil.TipoDato.Varchar, filtro.idTipoPlanilla));
            parametros.Add(new ParametroPersistenciaGenerico("p_periodo", ConstanteUtil.TipoDato.Varchar, filtro.idPeriodo));
            _reader = listarPorQuery("prplanillaempleado.listarProcesadosPorPeriodo", parametros);
            while (_reader.Read())
            {
                DtoTabla obj = new DtoTabla();
                if (!_reader.IsDBNull(0)) obj.Codigo = _reader.GetString(0);
                if (!_reader.IsDBNull(1)) obj.Descripcion = _reader.GetString(1);
                // The third column fills FlagCalificacion, which drives the filtering below.
                if (!_reader.IsDBNull(2)) obj.FlagCalificacion = _reader.GetString(2);
                lista.Add(obj);
            }
            dispose();

            // Each lookup finds the first row with that exact code and FlagCalificacion "S", or
            // null.
            var sm5 = lista.Find(x => x.Codigo == "SM5" && x.FlagCalificacion == "S");
            var sm4 = lista.Find(x => x.Codigo == "SM4" && x.FlagCalificacion == "S");
            var sm3 = lista.Find(x => x.Codigo == "SM3" && x.FlagCalificacion == "S");
            var sm2 = lista.Find(x => x.Codigo == "SM2" && x.FlagCalificacion == "S");
            var sm1 = lista.Find(x => x.Codigo == "SM1" && x.FlagCalificacion == "S");

            // For codes starting with "SM", the highest of SM5, SM4, SM3 and SM2 that has flag "S"
            // sets a cut-off, and SM codes above it are dropped whatever their own flag. Example:
            // if SM3 is flagged "S" but SM4 and SM5 are not, SM1, SM2 and SM3 are kept and SM4 and
            // SM5 are dropped. When none of SM2 to SM5 is flagged "S", only SM codes other than
            // SM2 to SM5 are kept.
            foreach (var dto in lista)
            {
                if (dto.Codigo.StartsWith("SM"))
                {
                    if (sm5 != null)
                    {
                        // With SM5 flagged "S", every SM-prefixed row is kept.
                        listaResultado.Add(dto);
                    }
                    else if (sm4 != null)
                    {
                        //SM5 NO
                        if (dto.Codigo != "SM5")
                        {
                            listaResultado.Add(dto);
                        }
                    }
                    else if (sm3 != null)
                    {
                        //SM5 NO
                        //SM4 NO
                        if (dto.Codigo != "SM5" && dto.Codigo != "SM4")
                        {
                            listaResultado.Add(dto);
                        }
                    }
                    else if (sm2 != null)
                    {
                        //SM5 NO
                        //SM4 NO
                        //SM3 NO
                        if (dto.Codigo != "SM5" && dto.Codigo != "SM4" && dto.Codigo != "SM3")
                        {
                            listaResultado.Add(dto);
                        }
                    }
                    else
                    {
                        //SM5 NO
                        //SM4 NO
                        //SM3 NO
                        //SM2 NO
                        if (dto.Codigo != "SM5" && dto.Codigo != "SM4" && dto.Codigo != "SM3" && dto.Codigo != "SM2")
                        {
                            listaResultado.Add(dto);
                        }
                    }
                }
                else
                {
                    // Outside the SM family, only "NO0" with flag "S" is kept; every other code is
                    // dropped.
                    if (dto.Codigo == "NO0" && dto.FlagCalificacion == "S")
                    {
                        listaResultado.Add(dto);
                    }
                }
            }

            return listaResultado;
        }

        /// <summary>
        /// Lists process code and description pairs for an employee in a company from the named
        /// query.
        /// </summary>
        public List<DtoTabla> listarProcesoParaBoleta(int idEmpleado, String idCompania)
        {
            List<DtoTabla> lista = new List<DtoTabla>();
            List<ParametroPersistenciaGenerico> parametros = new List<ParametroPersistenciaGenerico>();

            parametros.Add(new ParametroPersistenciaGenerico("p_empleado", ConstanteUtil.TipoDato.Numeric, idEmpleado));
            parametros.Add(new ParametroPersistenciaGenerico("p_compania", ConstanteUtil.TipoDato.Varchar, idCompania));
            _reader = listarPorQuery("prplanillaempleado.listarProcesoParaBoleta", parametros);
            while (_reader.Read())
            {
                DtoTabla obj = new DtoTabla();
                if (!_reader.IsDBNull(0)) obj.Codigo = _reader.GetString(0);
                if (!_reader.IsDBNull(1)) obj.Descripcion = _reader.GetString(1);
                lista.Add(obj);
            }
            dispose();
            return lista;
        }

        /// <summary>
        /// Lists payroll code and description pairs from a named query that takes no parameters;
        /// the empty list is still passed.
        /// </summary>
        public List<DtoTabla> listarPlanillasActivas()
        {
            List<DtoTabla> lista = new List<DtoTabla>();
            List<ParametroPersistenciaGenerico> parametros = new List<ParametroPersistenciaGenerico>();

            _reader = listarPorQuery("prplanillaempleado.listarPlanillasActivas", parametros);
            while (_reader.Read())
            {
                DtoTabla obj = new DtoTabla();
                if (!_reader.IsDBNull(0)) obj.Codigo = _reader.GetString(0);
                if (!_reader.IsDBNull(1)) obj.Descripcion = _reader.GetString(1);
                lista.Add(obj);
            }
            dispose();
            return lista;
        }

        /// <summary>
        /// Fills one page of the birthday list and stores both the page rows and the total match
        /// count on the paginacion object, which is then returned. The filter is normalised in
        /// place first: an id of 0 or a blank cost centre becomes null, and the date range is
        /// completed.
        /// </summary>
        public ParametroPaginacionGenerico listarCumpleanios(ParametroPaginacionGenerico paginacion, FiltroPaginacionCumpleanio filtro)
        {
            int cantidad = 0;
            List<DtoEmpleadoBandeja> lista = new List<DtoEmpleadoBandeja>();
            DtoEmpleadoBandeja obj = null;
            List<ParametroPersistenciaGenerico> parametros = new List<ParametroPersistenciaGenerico>();

            // A person id of 0 means "any person" and is sent as null. A null id stays null.
            if (filtro.IdPersona == 0)
            {
                filtro.IdPersona = null;
            }

            if (filtro.IdCentroCostos == null || filtro.IdCentroCostos == "")
            {
                filtro.IdCentroCostos = null;
            }

            // An end date without a start date is discarded, so no range is sent with only an end.
            if (!filtro.FechaInicio.HasValue)
            {
                filtro.FechaFin = null;
            }

            // With a start date, the start is moved by obtenerFechaHoraInicioDia, a missing end
            // takes the start's value, and the end is then moved by obtenerFechaHoraFinDia. So a
            // single start date yields a range bounded by that one day.
            if (filtro.FechaInicio.HasValue)
            {
                filtro.FechaInicio = UFechaHora.obtenerFechaHoraInicioDia(filtro.FechaInicio);
                if (!filtro.FechaFin.HasValue)
                {
                    filtro.FechaFin = filtro.FechaInicio;
                }
                filtro.FechaFin = UFechaHora.obtenerFechaHoraFinDia(filtro.FechaFin);
            }

            parametros.Add(new ParametroPersistenciaGenerico("p_id_persona", ConstanteUtil.TipoDato.Numeric, filtro.IdPersona));
            parametros.Add(new ParametroPersistenciaGenerico("p_fecha_inicio", ConstanteUtil.TipoDato.Date, filtro.FechaInicio));
            parametros.Add(new ParametroPersistenciaGenerico("p_fecha_fin", ConstanteUtil.TipoDato.Date, filtro.FechaFin));
            parametros.Add(new ParametroPersistenciaGenerico("p_id_centro_costos", ConstanteUtil.TipoDato.Varchar, filtro.IdCentroCostos));
            parametros.Add(new ParametroPersistenciaGenerico("p_compania", ConstanteUtil.TipoDato.Varchar, filtro.compania));

            // The total is counted with the same parameter list before the paged query runs, so
            // the count and the page use the same filter values.
            cantidad = contar("prplanillaempleado.listarCumpleaniosContar", parametros);

            _reader = listarConPaginacion(paginacion, parametros, "prplanillaempleado.listarCumpleaniosPaginacion");
            while (_reader.Read())
            {
                obj = new DtoEmpleadoBandeja();
                if (!_reader.IsDBNull(0)) obj.PersonaId = _reader.GetInt32(0);
                if (!_reader.IsDBNull(1)) obj.PersonaNombre = _reader.GetString(1);
                if (!_reader.IsDBNull(2)) obj.CentroCostosId = _reader.GetString(2);
                if (!_reader.IsDBNull(3)) obj.CentroCostosNombre = _reader.GetString(3);
                if (!_reader.IsDBNull(4)) obj.FechaNacimientoDiaMes = _reader.GetString(4);
                if (!_reader.IsDBNull(5)) obj.FechaIngreso = _reader.GetDateTime(5);
                if (!_reader.IsDBNull(6)) obj.CorreoInterno = _reader.GetString(6);
                if (!_reader.IsDBNull(7)) obj.Anexo = _reader.GetString(7);
                if (!_reader.IsDBNull(8)) obj.PersonaNroDocumento = _reader.GetString(8);
                // The integer in column 9 becomes text with " Años" appended; 35 gives "35 Años".
                if (!_reader.IsDBNull(9)) obj.FechaNacimientoDescripcion = _reader.GetInt32(9) + " Años";
                lista.Add(obj);
            }

            dispose();

            // RegistroEncontrados holds the full match count, while ListaResultado holds only the
            // rows of the requested page.
            paginacion.RegistroEncontrados = cantidad;
            paginacion.ListaResultado = lista;

            return paginacion;
        }

        /// <summary>
        /// Fills one page of the anniversary list, like listarCumpleanios, with extra month, day,
        /// years and comparison-operator filters. The filter object is normalised in place before
        /// binding.
        /// </summary>
        public ParametroPaginacionGenerico listarAniversariosFiltroDividido(ParametroPaginacionGenerico paginacion, FiltroPaginacionAniversario filtro)
        {
            int cantidad = 0;
            List<DtoEmpleadoBandeja> lista = new List<DtoEmpleadoBandeja>();
            DtoEmpleadoBandeja obj = null;
            List<ParametroPersistenciaGenerico> parametros = new List<ParametroPersistenciaGenerico>();

            // Zero-or-null checks turn 0 ids into null; an empty cost centre, as judged by
            // UString.estaVacio, becomes null.
            if (UInteger.esCeroOrNulo(filtro.IdPersona))
            {
                filtro.IdPersona = null;
            }

            if (UString.estaVacio(filtro.IdCentroCostos))
            {
                filtro.IdCentroCostos = null;
            }

            // The date range is completed the same way as in listarCumpleanios: no start clears
            // the end, and a lone start also supplies the end before both are moved by the
            // UFechaHora helpers.
            if (!filtro.FechaInicio.HasValue)
            {
                filtro.FechaFin = null;
            }

            if (filtro.FechaInicio.HasValue)
            {
                filtro.FechaInicio = UFechaHora.obtenerFechaHoraInicioDia(filtro.FechaInicio);
                if (!filtro.FechaFin.HasValue)
                {
                    filtro.FechaFin = filtro.FechaInicio;
                }
                filtro.FechaFin = UFechaHora.obtenerFechaHoraFinDia(filtro.FechaFin);
            }

            // A month or day of 0 is sent as null. Anios is not normalised and is bound as
            // received.
            if (UInteger.esCeroOrNulo(filtro.Mes))
            {
                filtro.Mes = null;
            }

            if (UInteger.esCeroOrNulo(filtro.Dia))
            {
                filtro.Dia = null;
            }

            parametros.Add(new ParametroPersistenciaGenerico("p_id_persona", ConstanteUtil.TipoDato.Numeric, filtro.IdPersona));
            parametros.Add(new ParametroPersistenciaGenerico("p_id_centro_costos", ConstanteUtil.TipoDato.Varchar, filtro.IdCentroCostos));
            parametros.Add(new ParametroPersistenciaGenerico("p_anios", ConstanteUtil.TipoDato.Numeric, filtro.Anios));
            parametros.Add(new ParametroPersistenciaGenerico("p_mes", ConstanteUtil.TipoDato.Numeric, filtro.Mes));
            parametros.Add(new ParametroPersistenciaGenerico("p_dia", ConstanteUtil.TipoDato.Numeric, filtro.Dia));

            parametros.Add(new ParametroPersistenciaGenerico("p_compania", ConstanteUtil.TipoDato.Varchar, filtro.compania));

            // Each supported operator ("<=", ">=", "=", "<", ">") sets exactly one of the five
            // flags to 1. An unrecognized sign, or no sign at all, sets all five to 0.
            filtro.Signo ??= "";
            {
                // Example: Signo "<=" sets p_s_menor_igual to 1 and the other four to 0. Equals is
                // exact, so "<= " with a trailing space matches none.
                parametros.Add(new ParametroPersistenciaGenerico("p_s_menor_igual", ConstanteUtil.TipoDato.Numeric, filtro.Signo.Equals("<=") ? 1 : 0));
                parametros.Add(new ParametroPersistenciaGenerico("p_s_mayor_igual", ConstanteUtil.TipoDato.Numeric, filtro.Signo.Equals(">=") ? 1 : 0));
                parametros.Add(new ParametroPersistenciaGenerico("p_s_igual", ConstanteUtil.TipoDato.Numeric, filtro.Signo.Equals("=") ? 1 : 0));
                parametros.Add(new ParametroPersistenciaGenerico("p_s_menor", ConstanteUtil.TipoDato.Numeric, filtro.Signo.Equals("<") ? 1 : 0));
                parametros.Add(new ParametroPersistenciaGenerico("p_s_mayor", ConstanteUtil.TipoDato.Numeric, filtro.Signo.Equals(">") ? 1 : 0));
            }

            // The count and the page share the same parameters, including the five operator flags.
            cantidad = contar("prplanillaempleado.listarAniversariosContarDividido", parametros);

            _reader = listarConPaginacion(paginacion, parametros, "prplanillaempleado.listarAniversariosPaginacionDividido");
            while (_reader.Read())
            {
                obj = new DtoEmpleadoBandeja();
                if (!_reader.IsDBNull(0)) obj.PersonaId = _reader.GetInt32(0);
                if (!_reader.IsDBNull(1)) obj.PersonaNombre = _reader.GetString(1);
                if (!_reader.IsDBNull(2)) obj.CentroCostosId = _reader.GetString(2);
                if (!_reader.IsDBNull(3)) obj.CentroCostosNombre = _reader.GetString(3);
                if (!_reader.IsDBNull(4)) obj.FechaNacimiento = _reader.GetDateTime(4);
                if (!_reader.IsDBNull(5)) obj.FechaIngreso = _reader.GetDateTime(5);
                if (!_reader.IsDBNull(6)) obj.CorreoInterno = _reader.GetString(6);
                if (!_reader.IsDBNull(7)) obj.Anexo = _reader.GetString(7);
                if (!_reader.IsDBNull(8)) obj.PersonaNroDocumento = _reader.GetString(8);
                // Day is read as Int32 but month as a string; column 11 fills the FechaIngreso
                // description text.
                if (!_reader.IsDBNull(9)) obj.Dia = _reader.GetInt32(9);
                if (!_reader.IsDBNull(10)) obj.Mes = _reader.GetString(10);
                if (!_reader.IsDBNull(11)) obj.FechaIngresoDescripcion = _reader.GetString(11);
                lista.Add(obj);
            }

            dispose();

            // As in listarCumpleanios, the total count and the current page are stored on the
            // paginacion object that is returned.
            paginacion.RegistroEncontrados = cantidad;
            paginacion.ListaResultado = lista;

            return paginacion;
        }
    }
}
