-- Named queries of PrPlanillaempleadoDaoImpl (prefix "prplanillaempleado").

-- name: parametroObtenerExplicacion
SELECT explicacion FROM parametrosmast
WHERE aplicacioncodigo = :p_aplicacion AND parametroclave = :p_parametro
ORDER BY CASE WHEN companyowner = '999999' THEN 0 ELSE 1 END

-- name: parametroObtenerValorInteger
SELECT CAST(numero AS numeric) FROM parametrosmast
WHERE aplicacioncodigo = :p_aplicacion AND parametroclave = :p_parametro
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
