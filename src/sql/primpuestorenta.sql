-- Named queries of PrImpuestorentaDaoImpl (prefix "primpuestorenta").

-- name: listarPeriodoPorEmpleado
SELECT ir.companiasocio, ir.empleado, ir.ejerciciofiscal,
       CAST(CONCAT('EJERCICIO ', ir.ejerciciofiscal) AS varchar(20))
FROM pr_impuestorenta ir
WHERE ir.empleado = :p_id_empleado AND ir.companiasocio = :p_id_compania
ORDER BY ir.ejerciciofiscal DESC

-- name: listarCertificado
SELECT c.descripcion, pr.nombrecompleto, p.documento, c.ruc, c.direccioncomun,
       p.direccion, c.distrito, p.nombrecompleto, CAST(ir.estimadorentatrabajo AS numeric),
       CAST(ir.sueldoactual AS numeric), CAST(ir.estimadoimpuestomensual AS numeric),
       CAST(ir.acumuladoretencion AS numeric), CAST(NULL AS numeric),
       CAST(ir.acumuladosueldo AS numeric), CAST(NULL AS numeric),
       CAST(ir.estimadoimpuestoanual AS numeric),
       CAST(COALESCE(ir.acumuladoretencion, 0) - COALESCE(ir.estimadoimpuestoanual, 0) AS numeric),
       ir.empleado, p.documentoidentidad, CAST(NULL AS numeric), ir.ejerciciofiscal,
       e.fechacese, e.estadoempleado, e.fechaingreso, pu.descripcion, pu.descripcion,
       e.centrocostos,
       CAST(COALESCE(ir.acumuladoretencion, 0) - COALESCE(ir.estimadoimpuestoanual, 0) AS numeric),
       e.flagdomiciliado, md.descripcionlocal, p.nacionalidad
FROM pr_impuestorenta ir
JOIN empleadomast e ON e.empleado = ir.empleado AND e.companiasocio = ir.companiasocio
JOIN personamast p ON p.persona = ir.empleado
LEFT JOIN companiamast c ON c.companiasocio = ir.companiasocio
LEFT JOIN hr_puestoempresa pu ON pu.codigopuesto = e.codigocargo
LEFT JOIN ma_miscelaneosdetalle md ON md.aplicacioncodigo = 'PR' AND md.codigotabla = 'DOMICILIO'
     AND md.codigoelemento = e.flagdomiciliado
LEFT JOIN parametrosmast pm ON pm.aplicacioncodigo = 'PR' AND pm.parametroclave = 'RESPONSIR'
     AND pm.companyowner = SUBSTRING(ir.companiasocio, 1, 6)
LEFT JOIN personamast pr ON pr.persona = pm.numero
WHERE ir.empleado = :p_empleado AND ir.companiasocio = :p_compania
  AND ir.ejerciciofiscal = :p_ejercicio_fiscal

-- name: listarCertificadoUIT
SELECT CAST(t.montotope AS numeric),
       CAST(CASE WHEN b.base <= t.montodesde THEN 0
                 WHEN t.montotope IS NULL OR b.base < t.montotope THEN (b.base - t.montodesde) * t.tasa / 100
                 ELSE (t.montotope - t.montodesde) * t.tasa / 100 END AS numeric)
FROM (SELECT ir.ejerciciofiscal,
             COALESCE(ir.acumuladosueldo, 0) - COALESCE(ir.estimadorentatrabajo, 0) AS base
      FROM pr_impuestorenta ir
      WHERE ir.empleado = :p_empleado AND ir.companiasocio = :p_compania
        AND ir.ejerciciofiscal = :p_ejercicio_fiscal) b
JOIN pr_impuestorentatramo t ON t.ejerciciofiscal = b.ejerciciofiscal
ORDER BY t.tramo
