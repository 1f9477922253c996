-- Named queries of BpAuditoriaDaoImpl (prefix "bpauditoria"). Every filter is optional: a null
-- parameter does not narrow the result.

-- name: listarContar
SELECT CAST(COUNT(*) AS integer)
FROM bp_auditoria a
WHERE (CAST(:p_compania AS varchar(8)) IS NULL OR a.id_companiasocio = :p_compania)
  AND (CAST(:p_proceso AS varchar(15)) IS NULL OR a.id_proceso = :p_proceso)
  AND (CAST(:p_funcionalidad AS varchar(50)) IS NULL OR a.id_funcionalidad = :p_funcionalidad)
  AND (CAST(:p_persona AS integer) IS NULL OR a.id_persona = :p_persona)
  AND (CAST(:p_periodo AS varchar(8)) IS NULL OR a.id_periodo = :p_periodo)
  AND (CAST(:p_tipoplanilla AS varchar(2)) IS NULL OR a.id_tipoplanilla = :p_tipoplanilla)
  AND (CAST(:p_sucursal AS varchar(4)) IS NULL OR a.id_sucursal = :p_sucursal)
  AND (CAST(:p_fecha_inicio AS timestamp) IS NULL OR a.creacion_fecha >= :p_fecha_inicio)
  AND (CAST(:p_fecha_fin AS timestamp) IS NULL OR a.creacion_fecha <= :p_fecha_fin)

-- name: listarPaginacion
SELECT CAST(COALESCE(c.descripcion, a.id_companiasocio) AS varchar(200)),
       CAST(COALESCE(pr.descripcion, a.id_proceso) AS varchar(100)),
       CAST(COALESCE(f.descripcion, a.id_funcionalidad) AS varchar(100)),
       CAST(a.id_periodo AS varchar(8)),
       CAST(COALESCE(tp.descripcion, a.id_tipoplanilla) AS varchar(100)),
       CAST(COALESCE(p.nombrecompleto, CAST(a.id_persona AS varchar(10))) AS varchar(200)),
       a.creacion_fecha
FROM bp_auditoria a
LEFT JOIN companiamast c ON c.companiasocio = a.id_companiasocio
LEFT JOIN bp_proceso pr ON pr.id_proceso = a.id_proceso
LEFT JOIN bp_funcionalidad f ON f.id_proceso = a.id_proceso AND f.id_funcionalidad = a.id_funcionalidad
LEFT JOIN pr_tipoplanilla tp ON tp.tipoplanilla = a.id_tipoplanilla
LEFT JOIN personamast p ON p.persona = a.id_persona
WHERE (CAST(:p_compania AS varchar(8)) IS NULL OR a.id_companiasocio = :p_compania)
  AND (CAST(:p_proceso AS varchar(15)) IS NULL OR a.id_proceso = :p_proceso)
  AND (CAST(:p_funcionalidad AS varchar(50)) IS NULL OR a.id_funcionalidad = :p_funcionalidad)
  AND (CAST(:p_persona AS integer) IS NULL OR a.id_persona = :p_persona)
  AND (CAST(:p_periodo AS varchar(8)) IS NULL OR a.id_periodo = :p_periodo)
  AND (CAST(:p_tipoplanilla AS varchar(2)) IS NULL OR a.id_tipoplanilla = :p_tipoplanilla)
  AND (CAST(:p_sucursal AS varchar(4)) IS NULL OR a.id_sucursal = :p_sucursal)
  AND (CAST(:p_fecha_inicio AS timestamp) IS NULL OR a.creacion_fecha >= :p_fecha_inicio)
  AND (CAST(:p_fecha_fin AS timestamp) IS NULL OR a.creacion_fecha <= :p_fecha_fin)
ORDER BY a.creacion_fecha DESC, a.id_proceso, a.id_funcionalidad, a.id_persona, a.id_secuencia DESC

-- name: listarVacacionesContar
-- Approved requests (estado 'A'); the approval date is the request's last update. The dates filter
-- the vacation start. A request is an advance ('SI') when its days were charged to the employee's
-- latest vacation period, the one still being earned.
SELECT CAST(COUNT(*) AS integer)
FROM pr_solicitudvacacion s
LEFT JOIN empleadomast e ON e.empleado = s.empleado AND e.companiasocio = s.companyowner
WHERE s.estado = 'A'
  AND (CAST(:p_compania AS varchar(8)) IS NULL OR s.companyowner = :p_compania)
  AND (CAST(:p_persona AS integer) IS NULL OR s.empleado = :p_persona)
  AND (CAST(:p_tipoplanilla AS varchar(2)) IS NULL OR e.tipoplanilla = :p_tipoplanilla)
  AND (CAST(:p_sucursal AS varchar(4)) IS NULL OR e.sucursal = :p_sucursal)
  AND (CAST(:p_fecha_inicio AS timestamp) IS NULL OR s.fechainicio >= :p_fecha_inicio)
  AND (CAST(:p_fecha_fin AS timestamp) IS NULL OR s.fechainicio <= :p_fecha_fin)

-- name: listarVacacionesPaginacion
SELECT CAST(COALESCE(c.descripcion, s.companyowner) AS varchar(200)),
       CAST(COALESCE(p.nombrecompleto, CAST(s.empleado AS varchar(10))) AS varchar(200)),
       CAST(COALESCE(tp.descripcion, e.tipoplanilla) AS varchar(100)),
       s.ultimafechaactualizacion,
       s.fechainicio,
       s.fechafin,
       CAST(CASE WHEN EXISTS (SELECT 1 FROM pr_vacacionutilizacion u
                              WHERE u.numerosolicitud = s.numerosolicitud AND u.empleado = s.empleado
                                AND u.companiasocio = s.companyowner
                                AND u.numeroperiodo = (SELECT MAX(vp.numeroperiodo) FROM pr_vacacionperiodo vp
                                                       WHERE vp.empleado = s.empleado AND vp.companiasocio = s.companyowner))
                 THEN 'SI' ELSE 'NO' END AS varchar(2))
FROM pr_solicitudvacacion s
LEFT JOIN empleadomast e ON e.empleado = s.empleado AND e.companiasocio = s.companyowner
LEFT JOIN personamast p ON p.persona = s.empleado
LEFT JOIN companiamast c ON c.companiasocio = s.companyowner
LEFT JOIN pr_tipoplanilla tp ON tp.tipoplanilla = e.tipoplanilla
WHERE s.estado = 'A'
  AND (CAST(:p_compania AS varchar(8)) IS NULL OR s.companyowner = :p_compania)
  AND (CAST(:p_persona AS integer) IS NULL OR s.empleado = :p_persona)
  AND (CAST(:p_tipoplanilla AS varchar(2)) IS NULL OR e.tipoplanilla = :p_tipoplanilla)
  AND (CAST(:p_sucursal AS varchar(4)) IS NULL OR e.sucursal = :p_sucursal)
  AND (CAST(:p_fecha_inicio AS timestamp) IS NULL OR s.fechainicio >= :p_fecha_inicio)
  AND (CAST(:p_fecha_fin AS timestamp) IS NULL OR s.fechainicio <= :p_fecha_fin)
ORDER BY s.ultimafechaactualizacion DESC, s.numerosolicitud DESC

-- name: listarPeriodoBoleta
SELECT DISTINCT CAST(periodo AS varchar(8)), CAST(periodo AS varchar(8))
FROM pr_procesoperiodo
ORDER BY 1 DESC

-- name: listarCompaniasActivas
SELECT CAST(companiasocio AS varchar(8)), CAST(descripcion AS varchar(200))
FROM companiamast
WHERE estado = 'A'
ORDER BY descripcion

-- name: listarPlanillas
SELECT CAST(tipoplanilla AS varchar(2)), CAST(descripcion AS varchar(100))
FROM pr_tipoplanilla
WHERE estado = 'A'
ORDER BY tipoplanilla

-- name: listarSucursales
SELECT CAST(sucursal AS varchar(4)), CAST(descripcion AS varchar(100))
FROM sucursalmast
WHERE estado = 'A'
ORDER BY sucursal
