-- Named queries of AsAccesosdiariosDaoImpl (prefix "asaccesosdiarios").

-- name: obtenerValorExplicacion
SELECT explicacion FROM parametrosmast
WHERE aplicacioncodigo = :p_aplicacion AND parametroclave = :p_parametro AND companyowner = '999999'
