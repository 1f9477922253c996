-- Named queries of PrCtsDaoImpl (prefix "prcts").

-- name: listarPeriodoPagadoPorEmpleado
SELECT CAST(CONCAT(CAST(CAST(c.fechainicio AS date) AS varchar(10)), ' al ', CAST(CAST(c.fechafin AS date) AS varchar(10))) AS varchar(30)),
       c.numerocts
FROM pr_cts c
WHERE c.empleado = :p_id_empleado AND c.companiasocio = :p_id_compania AND c.fechapago IS NOT NULL
ORDER BY c.numerocts DESC

-- name: listarPorEmpleadoContar
SELECT CAST(COUNT(*) AS integer)
FROM pr_cts c
WHERE (CAST(:p_id_empleado AS integer) IS NULL OR c.empleado = :p_id_empleado)
  AND (CAST(:p_numero_cts AS integer) IS NULL OR c.numerocts = :p_numero_cts)
  AND (CAST(:p_id_compania AS varchar(8)) IS NULL OR c.companiasocio = :p_id_compania)

-- name: listarPorEmpleadoPaginacion
SELECT c.numerocts, c.tiempoacancelar, c.fechainicio, c.fechafin,
       c.indemnizacionanual, c.tipocambio, c.montolocal, c.montodolar, c.remuneracion,
       b.descripcion, c.monedacuentacts, c.numerocuentacts,
       (SELECT CAST(COUNT(*) AS integer) FROM pr_ctsdetalle d
        WHERE d.companiasocio = c.companiasocio AND d.empleado = c.empleado AND d.numerocts = c.numerocts)
FROM pr_cts c
LEFT JOIN bancomast b ON b.banco = c.banco
WHERE (CAST(:p_id_empleado AS integer) IS NULL OR c.empleado = :p_id_empleado)
  AND (CAST(:p_numero_cts AS integer) IS NULL OR c.numerocts = :p_numero_cts)
  AND (CAST(:p_id_compania AS varchar(8)) IS NULL OR c.companiasocio = :p_id_compania)
ORDER BY c.numerocts DESC

-- name: traerCts
-- One row per detail line (PR_CTSDETALLE, in sequence order); the header columns repeat on each.
-- Amount to cancel = CTS amount + interest; amount to deposit = that minus the judicial withholding.
SELECT c.empleado, p.nombrecompleto, c.fechapago, e.fechainiciocontrato, c.fechainicio, c.fechafin,
       c.remuneracion, c.iml, c.indemnizacionanual, c.tiempoacancelar, c.tiempovalorizado, c.tipocambio,
       c.montolocal, c.montodolar, d.descripcion, d.montolocal, m.descripcioncorta, c.banco,
       c.numerocts, c.estadocts, c.fechapago, c.fechacalculo, e.fechaingreso, e.unidadnegocioasignada,
       e.fechacese, e.estadoempleado, c.tipocancelacion, c.numerocuentacts, e.centrocostos, pu.descripcion,
       CAST(NULL AS varchar(20)), d.secuencia, b.descripcion, p.documento, co.descripcion, co.ruc,
       co.direccioncomun, e.codigocargo, c.montointeres, c.retencionjudicial,
       COALESCE(c.montolocal, 0) + COALESCE(c.montointeres, 0),
       COALESCE(c.montolocal, 0) + COALESCE(c.montointeres, 0) - COALESCE(c.retencionjudicial, 0),
       m.descripcion
FROM pr_cts c
LEFT JOIN personamast p ON p.persona = c.empleado
LEFT JOIN empleadomast e ON e.empleado = c.empleado AND e.companiasocio = c.companiasocio
LEFT JOIN hr_puestoempresa pu ON pu.codigopuesto = e.codigocargo
LEFT JOIN companiamast co ON co.companiasocio = c.companiasocio
LEFT JOIN bancomast b ON b.banco = c.banco
LEFT JOIN monedamast m ON m.monedacodigo = c.monedacuentacts
LEFT JOIN pr_ctsdetalle d ON d.companiasocio = c.companiasocio AND d.empleado = c.empleado AND d.numerocts = c.numerocts
WHERE (CAST(:p_empleado AS integer) IS NULL OR c.empleado = :p_empleado)
  AND (CAST(:p_numero_cts AS integer) IS NULL OR c.numerocts = :p_numero_cts)
  AND c.companiasocio = :p_compania
ORDER BY c.numerocts, d.secuencia
