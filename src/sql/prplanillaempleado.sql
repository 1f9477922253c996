-- Named queries of PrPlanillaempleadoDaoImpl (prefix "prplanillaempleado").
-- Columns are read by position; each is cast to the type its reader call expects.
-- PR_PLANILLAEMPLEADO(CONCEPTO) amounts are float8: cast to numeric where GetDecimal reads them.

-- name: listarPeriodoParaBoleta
SELECT pe.periodo FROM pr_planillaempleado pe
WHERE pe.empleado = :p_empleado
GROUP BY pe.periodo
ORDER BY pe.periodo DESC

-- name: listarPlanilla
SELECT pe.companiasocio, pe.empleado, pe.periodo,
       CONCAT(SUBSTRING(pe.periodo, 1, 4), '-', SUBSTRING(pe.periodo, 5, 2)),
       pe.tipoplanilla, tp.descripcion, pe.tipoproceso, tr.descripcion,
       CAST(pe.totalingresos AS numeric), CAST(pe.totalegresos AS numeric),
       CAST(pe.totalneto AS numeric), CAST(pe.totalpatronales AS numeric)
FROM pr_planillaempleado pe
LEFT JOIN pr_tipoplanilla tp ON tp.tipoplanilla = pe.tipoplanilla
LEFT JOIN pr_tipoproceso tr ON tr.tipoproceso = pe.tipoproceso
WHERE (CAST(:p_id_empleado AS integer) IS NULL OR pe.empleado = :p_id_empleado)
  AND (CAST(:p_id_periodo AS varchar(8)) IS NULL OR pe.periodo = :p_id_periodo)
  AND (CAST(:p_id_tipo_planilla AS varchar(2)) IS NULL OR pe.tipoplanilla = :p_id_tipo_planilla)
  AND (CAST(:p_id_tipo_proceso AS varchar(3)) IS NULL OR pe.tipoproceso = :p_id_tipo_proceso)
  AND (CAST(:p_id_companiasocio AS varchar(8)) IS NULL OR pe.companiasocio = :p_id_companiasocio)
ORDER BY pe.periodo DESC, pe.tipoplanilla, pe.tipoproceso

-- name: listarBoletaGeneral
SELECT e.monedapago, e.fechaingreso, e.fechacese, e.estadoempleado, e.codigocargo,
       pu.descripcion, e.deptoorganizacion, e.numeroafp, e.gradosalario, e.tipotrabajador,
       p.apellidopaterno, p.apellidomaterno, p.nombres, p.documentoidentidad, p.documento,
       p.direccion, COALESCE(pe.codigoafp, e.codigoafp), c.descripcion,
       CAST(pe.totalingresos AS numeric), CAST(pe.totalegresos AS numeric),
       CAST(pe.totalpatronales AS numeric), CAST(COALESCE(pe.totalneto, 0) AS numeric),
       pe.vacaciondesde, pe.vacacionhasta, pe.centrocosto, cc.descripcion, e.afe, pe.empleado,
       CAST(pe.sueldobasicolocal AS numeric), CAST(pe.sueldobasicodolar AS numeric), pe.diastrabajados,
       CAST(NULL AS integer), CAST(pe.tipocambio AS numeric), pe.locaciondepago, e.departamentooperacional,
       p.nombrecompleto, CAST(NULL AS varchar(20)), CAST(NULL AS varchar(25)), CAST(NULL AS varchar(3)),
       CAST(NULL AS varchar(2)), a.descripcion, pe.tipocontrato, e.flagdeconfianza, c.ruc,
       c.direccionadicional, c.direccioncomun, pe.tipoplanilla, CAST(NULL AS varchar(100)),
       CAST(NULL AS numeric), CAST(NULL AS numeric), CAST(NULL AS numeric), CAST(NULL AS numeric),
       s.descripcion, tp.descripcion, tc.descripcionlocal, CAST(NULL AS varchar(200)), CAST(NULL AS varchar(200)),
       m.descripcion, c.departamento, c.provincia, c.distrito, p.nacionalidad, pe.diassubsidiados,
       CAST(NULL AS numeric), CAST(NULL AS numeric), CAST(NULL AS integer), CAST(NULL AS varchar(100)),
       CAST(NULL AS varchar(20)), CAST(NULL AS varchar(20))
FROM pr_planillaempleado pe
LEFT JOIN empleadomast e ON e.empleado = pe.empleado AND e.companiasocio = pe.companiasocio
LEFT JOIN personamast p ON p.persona = pe.empleado
LEFT JOIN companiamast c ON c.companiasocio = pe.companiasocio
LEFT JOIN hr_puestoempresa pu ON pu.codigopuesto = e.codigocargo
LEFT JOIN centrocostosmast cc ON cc.centrocosto = pe.centrocosto
LEFT JOIN sucursalmast s ON s.sucursal = e.sucursal
LEFT JOIN pr_tipoplanilla tp ON tp.tipoplanilla = pe.tipoplanilla
LEFT JOIN monedamast m ON m.monedacodigo = e.monedapago
LEFT JOIN afpmast a ON a.codigoafp = COALESCE(pe.codigoafp, e.codigoafp)
LEFT JOIN ma_miscelaneosdetalle tc ON tc.aplicacioncodigo = 'PR' AND tc.codigotabla = 'TIPOCONTRA' AND tc.codigoelemento = pe.tipocontrato
WHERE pe.periodo = :p_periodo AND pe.empleado = :p_empleado AND pe.tipoplanilla = :p_tipo_planilla
  AND pe.tipoproceso = :p_tipo_proceso AND pe.companiasocio = :p_compania

-- name: listarBoletaDetalle
SELECT c.concepto,
       CAST(CASE WHEN CAST(:p_moneda_pago AS varchar(2)) = 'EX' THEN c.montoextranjera ELSE c.monto END AS numeric),
       CAST(CASE WHEN CAST(:p_moneda_pago AS varchar(2)) = 'EX' THEN c.cantidadextranjera ELSE c.cantidad END AS numeric),
       CAST(CASE WHEN CAST(:p_moneda_pago AS varchar(2)) = 'EX' THEN c.saldoextranjera ELSE c.saldo END AS numeric),
       con.tipoconcepto, con.descripcion
FROM pr_planillaempleadoconcepto c
JOIN pr_concepto con ON con.concepto = c.concepto
WHERE c.periodo = :p_periodo AND c.empleado = :p_empleado AND c.tipoplanilla = :p_tipo_planilla
  AND c.tipoproceso = :p_tipo_proceso AND c.companiasocio = :p_compania
  AND con.tipoconcepto IN ('IN', 'DE', 'PA')
ORDER BY CASE con.tipoconcepto WHEN 'IN' THEN 1 WHEN 'DE' THEN 2 ELSE 3 END, c.concepto

-- name: listarBoletaTiempo
SELECT c.concepto, c.cantidad, c.saldo
FROM pr_planillaempleadoconcepto c
JOIN pr_concepto con ON con.concepto = c.concepto
WHERE c.periodo = :p_periodo AND c.empleado = :p_empleado AND c.tipoplanilla = :p_tipo_planilla
  AND c.tipoproceso = :p_tipo_proceso AND c.companiasocio = :p_compania
  AND con.tipoconcepto = 'TI'
ORDER BY c.concepto

-- name: listarDetalle
WITH lineas AS (
    SELECT con.tipoconcepto, c.concepto, con.descripcion, c.monto, c.cantidad, CAST(c.saldo AS double precision) AS saldo,
           ROW_NUMBER() OVER (PARTITION BY con.tipoconcepto ORDER BY c.concepto) AS fila
    FROM pr_planillaempleadoconcepto c
    JOIN pr_concepto con ON con.concepto = c.concepto
    WHERE c.periodo = :p_periodo AND c.empleado = :p_empleado AND c.tipoproceso = :p_tipo_proceso
      AND c.companiasocio = :p_compania AND c.tipoplanilla = :p_tipo_planilla
      AND con.tipoconcepto IN ('IN', 'DE', 'PA')
), filas AS (SELECT DISTINCT fila FROM lineas)
SELECT CAST(:p_empleado AS numeric), f.fila,
       i.tipoconcepto, i.concepto, i.descripcion, i.monto, i.cantidad, i.saldo,
       d.tipoconcepto, d.concepto, d.descripcion, d.monto, d.cantidad, d.saldo,
       a.tipoconcepto, a.concepto, a.descripcion, a.monto, a.cantidad, a.saldo,
       pe.tipocambio
FROM filas f
LEFT JOIN lineas i ON i.fila = f.fila AND i.tipoconcepto = 'IN'
LEFT JOIN lineas d ON d.fila = f.fila AND d.tipoconcepto = 'DE'
LEFT JOIN lineas a ON a.fila = f.fila AND a.tipoconcepto = 'PA'
LEFT JOIN pr_planillaempleado pe ON pe.periodo = :p_periodo AND pe.empleado = :p_empleado AND pe.tipoproceso = :p_tipo_proceso
     AND pe.companiasocio = :p_compania AND pe.tipoplanilla = :p_tipo_planilla
ORDER BY f.fila

-- name: parametroObtenerValorCadena
SELECT texto FROM parametrosmast
WHERE parametroclave = :p_parametro AND aplicacioncodigo = :p_aplicacion
ORDER BY CASE WHEN companyowner = '999999' THEN 1 ELSE 0 END

-- name: parametroObtenerTipoDatoFlag
SELECT tipodatoflag FROM parametrosmast
WHERE parametroclave = :p_parametro AND aplicacioncodigo = :p_aplicacion
ORDER BY CASE WHEN companyowner = '999999' THEN 1 ELSE 0 END

-- name: parametroObtenerExplicacion
SELECT explicacion FROM parametrosmast
WHERE parametroclave = :p_parametro AND aplicacioncodigo = :p_aplicacion
ORDER BY CASE WHEN companyowner = '999999' THEN 1 ELSE 0 END

-- name: parametroObtenerValorInteger
SELECT CAST(numero AS numeric) FROM parametrosmast
WHERE parametroclave = :p_parametro AND aplicacioncodigo = :p_aplicacion
  AND companyowner IN (:p_compania, '999999')
ORDER BY CASE WHEN companyowner = '999999' THEN 0 ELSE 1 END

-- name: obtenerDatosBasicosDelResponsable
SELECT e.companiasocio, c.descripcion, e.empleado, p.nombrecompleto, e.codigousuario,
       e.codigocargo, pu.descripcion, p.documento
FROM empleadomast e
JOIN personamast p ON p.persona = e.empleado
LEFT JOIN companiamast c ON c.companiasocio = e.companiasocio
LEFT JOIN hr_puestoempresa pu ON pu.codigopuesto = e.codigocargo
WHERE e.empleado = :p_empleado AND e.companiasocio = :p_compania

-- name: listarConceptosPorBoleta
SELECT con.tipoconcepto, c.concepto, con.descripcion, c.monto
FROM pr_planillaempleadoconcepto c
JOIN pr_concepto con ON con.concepto = c.concepto
WHERE c.empleado = :p_empleado AND c.companiasocio = :p_compania AND c.tipoproceso = :p_tipoproceso
  AND (CAST(:p_periodo AS varchar(8)) IS NULL OR c.periodo = :p_periodo)
  AND (CAST(:p_tipoplanilla AS varchar(2)) IS NULL OR c.tipoplanilla = :p_tipoplanilla)
  AND con.tipoconcepto IN ('IN', 'DE', 'PA')
ORDER BY CASE con.tipoconcepto WHEN 'IN' THEN 1 WHEN 'DE' THEN 2 ELSE 3 END, c.concepto

-- name: listarProcesosPorPeriodo
SELECT pe.tipoproceso, tr.descripcion
FROM pr_planillaempleado pe
LEFT JOIN pr_tipoproceso tr ON tr.tipoproceso = pe.tipoproceso
WHERE pe.empleado = :p_empleado AND pe.companiasocio = :p_compania
  AND pe.tipoplanilla = :p_tipo_planilla AND pe.periodo = :p_periodo
ORDER BY pe.tipoproceso

-- name: listarProcesadosPorPeriodo
SELECT pe.tipoproceso, tr.descripcion,
       CASE WHEN pp.flagprocesado = 'S' AND pp.flagaprobado = 'S' THEN 'S' ELSE 'N' END
FROM pr_planillaempleado pe
LEFT JOIN pr_tipoproceso tr ON tr.tipoproceso = pe.tipoproceso
LEFT JOIN pr_procesoperiodo pp ON pp.companiasocio = pe.companiasocio AND pp.periodo = pe.periodo
     AND pp.tipoplanilla = pe.tipoplanilla AND pp.tipoproceso = pe.tipoproceso
WHERE pe.empleado = :p_empleado AND pe.companiasocio = :p_compania
  AND pe.tipoplanilla = :p_tipo_planilla AND pe.periodo = :p_periodo
ORDER BY pe.tipoproceso

-- name: listarProcesoParaBoleta
SELECT pe.tipoproceso, tr.descripcion
FROM pr_planillaempleado pe
LEFT JOIN pr_tipoproceso tr ON tr.tipoproceso = pe.tipoproceso
WHERE pe.empleado = :p_empleado AND pe.companiasocio = :p_compania
GROUP BY pe.tipoproceso, tr.descripcion
ORDER BY pe.tipoproceso

-- name: listarPlanillasActivas
SELECT tipoplanilla, descripcion FROM pr_tipoplanilla
WHERE estado = 'A'
ORDER BY tipoplanilla

-- name: listarCumpleaniosContar
SELECT CAST(COUNT(*) AS integer)
FROM empleadomast e
JOIN personamast p ON p.persona = e.empleado
WHERE e.estadoempleado = 'A' AND p.fechanacimiento IS NOT NULL
  AND e.companiasocio = :p_compania
  AND (CAST(:p_id_persona AS integer) IS NULL OR e.empleado = :p_id_persona)
  AND (CAST(:p_id_centro_costos AS varchar(10)) IS NULL OR e.centrocostos = :p_id_centro_costos)
  AND (CAST(:p_fecha_inicio AS timestamp) IS NULL
       OR EXTRACT(MONTH FROM p.fechanacimiento) * 100 + EXTRACT(DAY FROM p.fechanacimiento)
          BETWEEN EXTRACT(MONTH FROM CAST(:p_fecha_inicio AS timestamp)) * 100 + EXTRACT(DAY FROM CAST(:p_fecha_inicio AS timestamp))
              AND EXTRACT(MONTH FROM CAST(:p_fecha_fin AS timestamp)) * 100 + EXTRACT(DAY FROM CAST(:p_fecha_fin AS timestamp)))

-- name: listarCumpleaniosPaginacion
SELECT e.empleado, p.nombrecompleto, e.centrocostos, cc.descripcion, to_char(p.fechanacimiento, 'DD/MM'),
       e.fechaingreso, e.correointerno, p.anexo, p.documento,
       CAST(EXTRACT(YEAR FROM CURRENT_DATE) - EXTRACT(YEAR FROM p.fechanacimiento) AS integer)
FROM empleadomast e
JOIN personamast p ON p.persona = e.empleado
LEFT JOIN centrocostosmast cc ON cc.centrocosto = e.centrocostos
WHERE e.estadoempleado = 'A' AND p.fechanacimiento IS NOT NULL
  AND e.companiasocio = :p_compania
  AND (CAST(:p_id_persona AS integer) IS NULL OR e.empleado = :p_id_persona)
  AND (CAST(:p_id_centro_costos AS varchar(10)) IS NULL OR e.centrocostos = :p_id_centro_costos)
  AND (CAST(:p_fecha_inicio AS timestamp) IS NULL
       OR EXTRACT(MONTH FROM p.fechanacimiento) * 100 + EXTRACT(DAY FROM p.fechanacimiento)
          BETWEEN EXTRACT(MONTH FROM CAST(:p_fecha_inicio AS timestamp)) * 100 + EXTRACT(DAY FROM CAST(:p_fecha_inicio AS timestamp))
              AND EXTRACT(MONTH FROM CAST(:p_fecha_fin AS timestamp)) * 100 + EXTRACT(DAY FROM CAST(:p_fecha_fin AS timestamp)))
ORDER BY EXTRACT(MONTH FROM p.fechanacimiento), EXTRACT(DAY FROM p.fechanacimiento), p.nombrecompleto, e.empleado

-- name: listarAniversariosContarDividido
SELECT CAST(COUNT(*) AS integer)
FROM (SELECT e.empleado, e.centrocostos,
             CAST(EXTRACT(MONTH FROM e.fechaingreso) AS integer) AS mes,
             CAST(EXTRACT(DAY FROM e.fechaingreso) AS integer) AS dia,
             CAST(EXTRACT(YEAR FROM CURRENT_DATE) - EXTRACT(YEAR FROM e.fechaingreso) AS integer) AS anios
      FROM empleadomast e
      JOIN personamast p ON p.persona = e.empleado
      WHERE e.estadoempleado = 'A' AND e.fechaingreso IS NOT NULL AND e.companiasocio = :p_compania) a
WHERE (CAST(:p_id_persona AS integer) IS NULL OR a.empleado = :p_id_persona)
  AND (CAST(:p_id_centro_costos AS varchar(10)) IS NULL OR a.centrocostos = :p_id_centro_costos)
  AND (CAST(:p_mes AS integer) IS NULL OR a.mes = :p_mes)
  AND (CAST(:p_dia AS integer) IS NULL OR a.dia = :p_dia)
  AND (CAST(:p_anios AS integer) IS NULL
       OR (:p_s_menor_igual = 0 AND :p_s_mayor_igual = 0 AND :p_s_igual = 0 AND :p_s_menor = 0 AND :p_s_mayor = 0)
       OR (:p_s_menor_igual = 1 AND a.anios <= :p_anios) OR (:p_s_mayor_igual = 1 AND a.anios >= :p_anios)
       OR (:p_s_igual = 1 AND a.anios = :p_anios) OR (:p_s_menor = 1 AND a.anios < :p_anios)
       OR (:p_s_mayor = 1 AND a.anios > :p_anios))

-- name: listarAniversariosPaginacionDividido
SELECT a.empleado, a.nombrecompleto, a.centrocostos, a.centrocostosnombre, a.fechanacimiento, a.fechaingreso,
       a.correointerno, a.anexo, a.documento, a.dia,
       CASE a.mes WHEN 1 THEN 'ENERO' WHEN 2 THEN 'FEBRERO' WHEN 3 THEN 'MARZO' WHEN 4 THEN 'ABRIL'
                  WHEN 5 THEN 'MAYO' WHEN 6 THEN 'JUNIO' WHEN 7 THEN 'JULIO' WHEN 8 THEN 'AGOSTO'
                  WHEN 9 THEN 'SETIEMBRE' WHEN 10 THEN 'OCTUBRE' WHEN 11 THEN 'NOVIEMBRE' ELSE 'DICIEMBRE' END,
       CONCAT(CAST(a.anios AS varchar(10)), ' Años')
FROM (SELECT e.empleado, p.nombrecompleto, e.centrocostos, cc.descripcion AS centrocostosnombre,
             p.fechanacimiento, e.fechaingreso, e.correointerno, p.anexo, p.documento,
             CAST(EXTRACT(MONTH FROM e.fechaingreso) AS integer) AS mes,
             CAST(EXTRACT(DAY FROM e.fechaingreso) AS integer) AS dia,
             CAST(EXTRACT(YEAR FROM CURRENT_DATE) - EXTRACT(YEAR FROM e.fechaingreso) AS integer) AS anios
      FROM empleadomast e
      JOIN personamast p ON p.persona = e.empleado
      LEFT JOIN centrocostosmast cc ON cc.centrocosto = e.centrocostos
      WHERE e.estadoempleado = 'A' AND e.fechaingreso IS NOT NULL AND e.companiasocio = :p_compania) a
WHERE (CAST(:p_id_persona AS integer) IS NULL OR a.empleado = :p_id_persona)
  AND (CAST(:p_id_centro_costos AS varchar(10)) IS NULL OR a.centrocostos = :p_id_centro_costos)
  AND (CAST(:p_mes AS integer) IS NULL OR a.mes = :p_mes)
  AND (CAST(:p_dia AS integer) IS NULL OR a.dia = :p_dia)
  AND (CAST(:p_anios AS integer) IS NULL
       OR (:p_s_menor_igual = 0 AND :p_s_mayor_igual = 0 AND :p_s_igual = 0 AND :p_s_menor = 0 AND :p_s_mayor = 0)
       OR (:p_s_menor_igual = 1 AND a.anios <= :p_anios) OR (:p_s_mayor_igual = 1 AND a.anios >= :p_anios)
       OR (:p_s_igual = 1 AND a.anios = :p_anios) OR (:p_s_menor = 1 AND a.anios < :p_anios)
       OR (:p_s_mayor = 1 AND a.anios > :p_anios))
ORDER BY a.mes, a.dia, a.nombrecompleto, a.empleado
