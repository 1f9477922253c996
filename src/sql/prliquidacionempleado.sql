-- Named queries of PrLiquidacionempleadoDaoImpl (prefix "prliquidacionempleado").
-- A null filter means no filter.

-- name: listarContar
SELECT CAST(COUNT(*) AS integer)
FROM pr_liquidacionempleado l
WHERE (:p_id_empleado IS NULL OR l.empleado = :p_id_empleado)
  AND (:p_id_companiasocio IS NULL OR l.companiasocio = :p_id_companiasocio)
  AND (:p_id_tipo_planilla IS NULL OR l.tipoplanilla = :p_id_tipo_planilla)
  AND (:p_fecha_liquidacion_inicio IS NULL OR l.fechaliquidacion >= :p_fecha_liquidacion_inicio)
  AND (:p_fecha_liquidacion_fin IS NULL OR l.fechaliquidacion <= :p_fecha_liquidacion_fin)

-- name: listarPaginacion
SELECT l.empleado, p.nombrecompleto, l.fechaingreso, l.fechacese, l.fechaliquidacion,
       CAST(l.totalingresos AS numeric), CAST(l.totaldescuentos AS numeric),
       CAST(l.montoliquidacion AS numeric), l.companiasocio
FROM pr_liquidacionempleado l
LEFT JOIN personamast p ON p.persona = l.empleado
WHERE (:p_id_empleado IS NULL OR l.empleado = :p_id_empleado)
  AND (:p_id_companiasocio IS NULL OR l.companiasocio = :p_id_companiasocio)
  AND (:p_id_tipo_planilla IS NULL OR l.tipoplanilla = :p_id_tipo_planilla)
  AND (:p_fecha_liquidacion_inicio IS NULL OR l.fechaliquidacion >= :p_fecha_liquidacion_inicio)
  AND (:p_fecha_liquidacion_fin IS NULL OR l.fechaliquidacion <= :p_fecha_liquidacion_fin)
ORDER BY l.fechaliquidacion DESC, l.empleado, l.companiasocio

-- name: listarReporte
SELECT r.texto
FROM pr_liquidacionreporte r
WHERE r.empleado = :p_empleado AND r.companiasocio = :p_compania
  AND r.fechaliquidacion = :p_fecha_liquidacion
ORDER BY r.linea

-- name: utilidad
SELECT p.nombrecompleto, p.documento, CAST(u.rentaneta AS numeric),
       CAST(u.totalremuneracion AS double precision), CAST(u.totaldias AS double precision),
       CAST(u.porcentaje AS double precision), CAST(u.montodistribuido AS double precision),
       CAST(ue.remuneracion AS double precision), CAST(ue.diastrabajados AS double precision),
       CAST(ue.montoremuneracion AS double precision), CAST(ue.montodias AS numeric),
       CAST(ue.montototal AS double precision), u.encargado,
       c.descripcion, c.direccioncomun, c.ruc
FROM pr_utilidadempleado ue
JOIN pr_utilidad u ON u.companiasocio = ue.companiasocio AND u.periodo = ue.periodo
LEFT JOIN personamast p ON p.persona = ue.empleado
LEFT JOIN companiamast c ON c.companiasocio = ue.companiasocio
WHERE ue.companiasocio = :p_compania AND ue.empleado = :p_empleado AND ue.periodo = :p_periodo

-- name: utilidadPeriodo
SELECT DISTINCT ue.periodo
FROM pr_utilidadempleado ue
WHERE ue.empleado = :p_empleado
ORDER BY ue.periodo DESC
