/*
 * Loads the concepts of one employee's payroll for a company, period and process type with an
 * inline SQL query, and reshapes them into pay-slip rows. listarPorPlanillaEmpleado binds four
 * parameters, runs the query into the inherited _reader, maps each row by column position into a
 * DtoPlanillaEmpleadoConcepto and calls dispose after reading. listarBoletaPorPlanillaEmpleado
 * takes that list and spreads it over four side-by-side columns keyed by the type codes IN, DE, PA
 * and RE, so row n holds the n-th concept of each type. obtenerPorId forwards a composite key to
 * the base lookup.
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

namespace net.ralbezo.spring.planilla.dao.impl
{
    /// <summary>
    /// Clase de Implementacion  del Componente:PrPlanillaempleadoconceptoDao 
    /// Proyecto:peru.gob.dallario.royal.planilla
    /// Lenguaje: C#
    /// </summary>
    public class PrPlanillaempleadoconceptoDaoImpl : GenericoDaoImpl<PrPlanillaempleadoconcepto>
    {
        /// <summary>
        /// Holds the service provider handed to the constructor; the base class is given only the
        /// context and the table name.
        /// </summary>
        IServiceProvider servicioProveedor;

        #region Constructor

        public PrPlanillaempleadoconceptoDaoImpl(GenericoDbContext context, IServiceProvider _servicioProveedor) : base(context, "prplanillaempleadoconcepto")
        {
            this.servicioProveedor = _servicioProveedor;
        }

        /// <summary>
        /// Returns an empty list when the employee has no concepts of the four types. Otherwise the
        /// number of rows equals the largest per-type count, and the shorter columns leave their
        /// trailing rows unset.
        /// </summary>
        public List<DtoBoletaEmpleado> listarBoletaPorPlanillaEmpleado(string idCompaniaSocio, int idEmpleado, string idPeriodo, string idTipoProceso)
        {
            List<DtoBoletaEmpleado> lstResultado = new List<DtoBoletaEmpleado>();
            List<DtoPlanillaEmpleadoConcepto> lstDtoPlanillaEmpleadoConcepto = listarPorPlanillaEmpleado(idCompaniaSocio, idEmpleado, idPeriodo, idTipoProceso);
            int contIngr = 0;
            int contDesc = 0;
            int contPatr = 0;
            int contRete = 0;
            int filasMaximo = 0;

            // The first pass only counts each type so the rows can be created before they are
            // filled. Concepts with any other type code, or with a NULL type, are left off the
            // slip; a NULL type is skipped here, since Equals cannot be called on it.
            foreach (var item in lstDtoPlanillaEmpleadoConcepto.Where(x => x.conceptoIdTipo != null))
            {
                if (item.conceptoIdTipo.Equals("IN"))
                {
                    contIngr++;
                }
                else if (item.conceptoIdTipo.Equals("DE"))
                {
                    contDesc++;
                }
                else if (item.conceptoIdTipo.Equals("PA"))
                {
                    contPatr++;
                }
                else if (item.conceptoIdTipo.Equals("RE"))
                {
                    contRete++;
                } 
                    
            }


            // Example: 5 IN, 3 DE, 0 PA and 2 RE give filasMaximo = 5, so five rows are created;
            // rows 4 and 5 get no DE values, and rows 3 to 5 get no RE values.
            filasMaximo = contIngr;
            if (contDesc > filasMaximo)
                filasMaximo = contDesc;
            if (contPatr > filasMaximo)
                filasMaximo = contPatr;
            if (contRete > filasMaximo)
                filasMaximo = contRete;

            // Each row is created with i + 1, its 1-based position, before any values are written,
            // because the second pass writes into rows by index and would throw on a row that does
            // not exist.
            for (int i = 0; i < filasMaximo; i++)
            {
                lstResultado.Add(new DtoBoletaEmpleado(i + 1));
            }


            // The counters are reset because the second pass reuses them as the next free row
            // index in each type's column.
            contIngr = 0;
            contDesc = 0;
            contPatr = 0;
            contRete = 0;

            // The filter and type tests here match the first pass exactly, so no counter exceeds
            // the count found before and every index stays below filasMaximo. string.Equals is
            // case-sensitive and ordinal. Rows arrive ordered by concept type and concept, so each
            // column lists its concepts in concept order.
            foreach (var item in lstDtoPlanillaEmpleadoConcepto.Where(x => x.conceptoIdTipo != null))
            {
                if (item.conceptoIdTipo.Equals("IN"))
                {
                    lstResultado[contIngr].ingrCantidad = item.cantidad;
                    lstResultado[contIngr].ingrMonto = item.monto;
                    lstResultado[contIngr].ingrSaldo = item.saldo;  
                    
                    // The foreign-currency quantity, amount and balance go into the same row as
                    // the local ones.
                    lstResultado[contIngr].ingrCantidadExtranjera = item.cantidadExtranjera;
                    lstResultado[contIngr].ingrMontoExtranjera = item.montoExtranjera;
                    lstResultado[contIngr].ingrSaldoExtranjera = item.saldoExtranjera;

                    lstResultado[contIngr].ingrConceptoId = item.conceptoId;
                    lstResultado[contIngr].ingrConceptoNombre = item.conceptoNombre;

                    
                    contIngr++;
                }
                else if (item.conceptoIdTipo.Equals("DE"))
                {
                    lstResultado[contDesc].descCantidad = item.cantidad;
                    lstResultado[contDesc].descMonto = item.monto;
                    lstResultado[contDesc].descSaldo = item.saldo;

                    lstResultado[contDesc].descCantidadExtranjera = item.cantidadExtranjera;
                    lstResultado[contDesc].descMontoExtranjera = item.montoExtranjera;
                    lstResultado[contDesc].descSaldoExtranjera = item.saldoExtranjera;

                    lstResultado[contDesc].descConceptoId = item.conceptoId;
                    lstResultado[contDesc].descConceptoNombre = item.conceptoNombre;

                    contDesc++;
                }
                else if (item.conceptoIdTipo.Equals("PA"))
                {
                    lstResultado[contPatr].patrCantidad = item.cantidad;
                    lstResultado[contPatr].patrMonto = item.monto;
                    lstResultado[contPatr].patrSaldo = item.saldo;


                    lstResultado[contPatr].patrCantidadExtranjera = item.cantidadExtranjera;
                    lstResultado[contPatr].patrMontoExtranjera = item.montoExtranjera;
                    lstResultado[contPatr].patrSaldoExtranjera = item.saldoExtranjera;

                    lstResultado[contPatr].patrConceptoId = item.conceptoId;
                    lstResultado[contPatr].patrConceptoNombre = item.conceptoNombre;

                    contPatr++;
                }
                else if (item.conceptoIdTipo.Equals("RE"))
                {
                    lstResultado[contRete].reteCantidad = item.cantidad;
                    lstResultado[contRete].reteMonto = item.monto;
                    lstResultado[contRete].reteSaldo = item.saldo;


                    lstResultado[contRete].reteCantidadExtranjera = item.cantidadExtranjera;
                    lstResultado[contRete].reteMontoExtranjera = item.montoExtranjera;
                    lstResultado[contRete].reteSaldoExtranjera = item.saldoExtranjera;

                    lstResultado[contRete].reteConceptoId = item.conceptoId;
                    lstResultado[contRete].reteConceptoNombre = item.conceptoNombre;

                    contRete++;
                }
            }


            return lstResultado;
        }


        #endregion

        #region Implementación

        /// <summary>
        /// Returns the concept rows in the order of the query's ORDER BY on concept type and
        /// concept, which is the order listarBoletaPorPlanillaEmpleado uses to place concepts down
        /// each column.
        /// </summary>
        public List<DtoPlanillaEmpleadoConcepto> listarPorPlanillaEmpleado(string idCompaniaSocio, int idEmpleado, string idPeriodo, string idTipoProceso )
        {
            List<ParametroPersistenciaGenerico> parametroPersitencia = new List<ParametroPersistenciaGenerico>();
            List<DtoPlanillaEmpleadoConcepto> lstResultado = new List<DtoPlanillaEmpleadoConcepto>();

            // The :p_ placeholders in the SQL below use the same names as these four parameters.
            parametroPersitencia.Add(new ParametroPersistenciaGenerico(
                    "p_id_companiasocio"
                    , ConstanteUtil.TipoDato.STRING
                    , idCompaniaSocio
                ));
            parametroPersitencia.Add(new ParametroPersistenciaGenerico(
                   "p_id_empleado"
                   , ConstanteUtil.TipoDato.INTEGER
                   , idEmpleado
               ));     
            parametroPersitencia.Add(new ParametroPersistenciaGenerico(
                    "p_id_periodo"
                    , ConstanteUtil.TipoDato.STRING
                    , idPeriodo
                ));  
            parametroPersitencia.Add(new ParametroPersistenciaGenerico(
                    "p_id_tipo_proceso"
                    , ConstanteUtil.TipoDato.STRING
                    , idTipoProceso
                ));
            

            

            // pr_concepto is left-joined, so a concept with no match there comes back with a NULL
            // type and name and is later left off the slip. The WHERE test on pem.companiasocio
            // passes only when a pr_planillaempleado row matches on process type, period, employee
            // and payroll type. Amounts are cast to numeric(24, 4) so they can be read with
            // GetDecimal.
            _reader = listarPorSentenciaSQL("SELECT  con.tipoconcepto as conceptoIdTipo" +
                    "  ,pec.concepto as conceptoId" +
                    "  , con.descripcion as conceptoNombre" +
                    "  , cast(pec.monto as numeric(24, 4)) as monto" +
                    "  , cast(pec.cantidad as numeric(24, 4)) as cantidad" +
                    "  , cast(pec.saldo as numeric(24, 4)) as saldo" +
                    
                    
                    "  , cast(pec.MontoExtranjera as numeric(24, 4)) as montoExtranjera" +
                    "  , cast(pec.CantidadExtranjera as numeric(24, 4)) as cantidadExtranjera" +
                    "  , cast(pec.SaldoExtranjera as numeric(24, 4)) as saldoExtranjera" +
                    "  FROM   pr_planillaempleadoconcepto AS pec left JOIN pr_concepto AS con " +
                    "     ON pec.concepto = con.concepto left JOIN pr_planillaempleado AS pem " +
                    "     ON pec.tipoproceso = pem.tipoproceso  AND pec.periodo = pem.periodo     AND pec.empleado = pem.empleado AND pec.tipoplanilla = pem.tipoplanilla" +
                    "  WHERE  pec.periodo = :p_id_periodo AND pec.tipoproceso = :p_id_tipo_proceso     " +
                    " AND pec.empleado = :p_id_empleado AND pem.companiasocio = :p_id_companiasocio " +
                    " order by con.tipoconcepto, con.Concepto", parametroPersitencia);

            // Columns are read by position in SELECT order: type, concept id and name, then
            // amount, quantity and balance, first local and then foreign. A NULL leaves the
            // property at its default.
            while (_reader.Read())
            {

                DtoPlanillaEmpleadoConcepto dtoPlanillaEmpleadoConcepto = new DtoPlanillaEmpleadoConcepto();
                if (!_reader.IsDBNull(0))
                {
                    dtoPlanillaEmpleadoConcepto.conceptoIdTipo = _reader.GetString(0);
                }
                 if (!_reader.IsDBNull(1))
                {
                    dtoPlanillaEmpleadoConcepto.conceptoId = _reader.GetString(1);
                    }
                    if (!_reader.IsDBNull(2))
                {
                    dtoPlanillaEmpleadoConcepto.conceptoNombre = _reader.GetString(2);
                }
                if (!_reader.IsDBNull(3))
                {
                    dtoPlanillaEmpleadoConcepto.monto = _reader.GetDecimal(3);
                }
                if (!_reader.IsDBNull(4))
                {
                    dtoPlanillaEmpleadoConcepto.cantidad = _reader.GetDecimal(4);
                }
                if (!_reader.IsDBNull(5))
                {
                    dtoPlanillaEmpleadoConcepto.saldo = _reader.GetDecimal(5);
                }
                if (!_reader.IsDBNull(6))
                {
                    dtoPlanillaEmpleadoConcepto.montoExtranjera = _reader.GetDecimal(6);
                }
                if (!_reader.IsDBNull(7))
                {
                    dtoPlanillaEmpleadoConcepto.cantidadExtranjera = _reader.GetDecimal(7);
                }
                if (!_reader.IsDBNull(8))
                {
                    dtoPlanillaEmpleadoConcepto.saldoExtranjera = _reader.GetDecimal(8);
                }

                lstResultado.Add(dtoPlanillaEmpleadoConcepto);
            }
            // dispose is called once the reader has been read to the end and before the list is
            // returned.
            this.dispose();
            return lstResultado;
        }

        /// <summary>
        /// Converts the composite key with obtenerArreglo and delegates to the base overload that
        /// takes that array.
        /// </summary>
        public PrPlanillaempleadoconcepto obtenerPorId(PrPlanillaempleadoconceptoPk pk)
        {
            return obtenerPorId(pk.obtenerArreglo());
        }
        #endregion

    }
}
