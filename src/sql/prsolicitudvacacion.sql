-- Named queries of the vacation DAOs (prefix "prsolicitudvacacion": PrSolicitudvacacionDaoImpl,
-- PrVacacionperiodoDaoImpl, PrVacacionutilizacionDaoImpl).

-- name: generarHistorial
-- One row per period: number, entitlement, year, pending days, Saturday and Sunday rest flags (S/N).
SELECT v.numeroperiodo, CAST(COALESCE(v.derecho, 0) AS numeric), CAST(v.ano AS integer),
       CAST(COALESCE(v.pendientes, v.derecho, 0) AS numeric),
       COALESCE((SELECT MAX(p.texto) FROM parametrosmast p WHERE p.aplicacioncodigo = 'PR' AND p.parametroclave = 'VACDESCSAB' AND p.companyowner = '999999'), 'N'),
       COALESCE((SELECT MAX(p.texto) FROM parametrosmast p WHERE p.aplicacioncodigo = 'PR' AND p.parametroclave = 'VACDESCDOM' AND p.companyowner = '999999'), 'S')
FROM pr_vacacionperiodo v
WHERE v.empleado = :p_empleado AND v.companiasocio = :p_compania AND COALESCE(v.estado, 'A') <> 'I'

-- name: generarDetalleHistorial
SELECT u.fechainicio, u.fechafin
FROM pr_vacacionutilizacion u
WHERE u.empleado = :p_empleado AND u.companiasocio = :p_compania AND u.numeroperiodo = :p_periodo
  AND u.fechainicio IS NOT NULL AND u.fechafin IS NOT NULL AND COALESCE(u.estado, 'A') <> 'I'

-- name: vacacionesTransito
-- Requests still pending (state S), except the one of the process being checked.
SELECT s.fechainicio, s.fechafin, CAST(COALESCE(s.dias, 0) AS integer)
FROM pr_solicitudvacacion s
WHERE s.empleado = :p_empleado AND s.companyowner = :p_compania AND s.estado = 'S'
  AND s.fechainicio IS NOT NULL AND s.fechafin IS NOT NULL
  AND (CAST(:p_numero AS integer) IS NULL OR COALESCE(s.numeroproceso, 0) <> :p_numero)

-- name: obtenerMiscelaneoDescripcion
SELECT descripcionlocal FROM ma_miscelaneosdetalle
WHERE aplicacioncodigo = :p_codigo AND codigotabla = :p_tabla AND codigoelemento = :p_valor

-- name: solicitudAprobar
-- Records who approved the request and when.
UPDATE pr_solicitudvacacion SET ultimousuario = :p_usuario, ultimafechaactualizacion = CURRENT_TIMESTAMP
WHERE numerosolicitud = :p_numero_solicitud

-- name: listarHistorialHoyContar
SELECT CAST(COUNT(*) AS integer) FROM pr_vacacionperiodo v
WHERE v.empleado = :p_id_empleado AND v.companiasocio = :p_id_compania
  AND (CAST(:p_periodo AS varchar(8)) IS NULL OR v.ano = :p_periodo)

-- name: listarHistorialHoyPaginacion
SELECT CONCAT(v.ano, '-', CAST(CAST(v.ano AS integer) + 1 AS varchar(4))), v.numeroperiodo, v.mes,
       CAST(v.derecho AS real), CAST(v.pendienteperiodoanterior AS real), CAST(v.diasgozados AS double precision),
       CAST(v.pendientes AS real)
FROM pr_vacacionperiodo v
WHERE v.empleado = :p_id_empleado AND v.companiasocio = :p_id_compania
  AND (CAST(:p_periodo AS varchar(8)) IS NULL OR v.ano = :p_periodo)
ORDER BY v.numeroperiodo

-- name: obtenerInformacionPorIdPersonaCompania
SELECT e.companiasocio, c.descripcion, e.empleado, p.nombrecompleto, p.sexo,
       p.documento, e.fechaingreso, p.fechanacimiento, e.codigousuario, CAST(e.codigocargo AS varchar(10)),
       pu.descripcion, e.centrocostos, cc.descripcion, e.sucursal, s.descripcion,
       e.deptoorganizacion, CAST(NULL AS varchar(10)), e.unidadnegocioasignada, CAST(NULL AS varchar(10)), e.tipoplanilla,
       tp.descripcion, e.estadoempleado, CASE e.estadoempleado WHEN 'A' THEN 'ACTIVO' ELSE 'CESADO' END, CAST(e.empleado AS varchar(10)), e.codigocargo,
       pu.descripcion, e.tipocontrato, CAST(NULL AS varchar(10)), e.fechainiciocontrato, e.fechafincontrato,
       e.unidadoperativa, e.tipohorario, CAST(NULL AS varchar(10)), 'N', CAST(e.sueldoactuallocal AS numeric),
       CAST(NULL AS integer), CAST(NULL AS varchar(10))
FROM empleadomast e
JOIN personamast p ON p.persona = e.empleado
LEFT JOIN companiamast c ON c.companiasocio = e.companiasocio
LEFT JOIN hr_puestoempresa pu ON pu.codigopuesto = e.codigocargo
LEFT JOIN centrocostosmast cc ON cc.centrocosto = e.centrocostos
LEFT JOIN sucursalmast s ON s.sucursal = e.sucursal
LEFT JOIN pr_tipoplanilla tp ON tp.tipoplanilla = e.tipoplanilla
WHERE e.empleado = :p_id_persona
  AND (CAST(:p_compania AS varchar(8)) IS NULL OR e.companiasocio = :p_compania)

-- name: obtenerCorreoVacacionesObservacion
-- The company's own address first, then the one for all companies.
SELECT texto FROM parametrosmast
WHERE aplicacioncodigo = 'PR' AND parametroclave = 'CORREOVAC'
  AND companyowner IN (SUBSTRING(COALESCE(CAST(:p_compania AS varchar(8)), ''), 1, 6), '999999')
ORDER BY companyowner

-- name: obtenerValorCadenaParametro
SELECT texto FROM parametrosmast
WHERE parametroclave = :p_parametro AND aplicacioncodigo = :p_aplicacioncodigo AND companyowner = '999999'
