-- Named queries of PrCuentacorrienteDaoImpl (prefix "prcuentacorriente").

-- name: listarCuentaCorrienteContar
SELECT CAST(COUNT(*) AS integer)
FROM pr_prestamo p
WHERE p.empleado = :p_id_empleado

-- name: listarCuentaCorrientePaginacion
SELECT p.companiasocio, p.nroprestamo, p.tipoprestamo, t.descripcionlocal, p.fechasolicitud, p.fechaaprobacion,
       p.monedapago, m.descripcioncorta, p.montoprestamo, p.montopagado, p.saldodeuda,
       p.estado, s.descripcionlocal, p.preparadopor, ps.nombrecompleto
FROM pr_prestamo p
LEFT JOIN ma_miscelaneosdetalle t ON t.aplicacioncodigo = 'PR' AND t.codigotabla = 'TIPOPREST' AND t.codigoelemento = p.tipoprestamo
LEFT JOIN ma_miscelaneosdetalle s ON s.aplicacioncodigo = 'PR' AND s.codigotabla = 'ESTPREST' AND s.codigoelemento = p.estado
LEFT JOIN monedamast m ON m.monedacodigo = p.monedapago
LEFT JOIN personamast ps ON ps.persona = p.preparadopor
WHERE p.empleado = :p_id_empleado
ORDER BY p.fechasolicitud DESC, p.companiasocio, p.tipoprestamo, p.nroprestamo DESC
