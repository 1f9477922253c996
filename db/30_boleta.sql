-- Pay slips (PrPlanillaempleadoController): the tables only its named queries read and the
-- reference rows its jobs need. Common-table rows go in with ON CONFLICT DO NOTHING.

-- Concepts of the pay slip: tipoconcepto IN income, DE deduction, PA employer contribution,
-- TI time and attendance quantity (0050, FALT, ... read by listarBoletaTiempo).
CREATE TABLE IF NOT EXISTS pr_concepto (
    concepto varchar(4) NOT NULL PRIMARY KEY,
    tipoconcepto varchar(2),
    descripcion varchar(100)
);

-- Week label of a weekly process (prprocesoperiodo.obtenerSemana).
CREATE TABLE pr_procesosemana (
    tipoplanilla varchar(2) NOT NULL,
    periodo varchar(8) NOT NULL,
    tipoproceso varchar(3) NOT NULL,
    semana varchar(60),
    PRIMARY KEY (tipoplanilla, periodo, tipoproceso)
);

INSERT INTO pr_concepto VALUES
    ('0100', 'IN', 'SUELDO BASICO'), ('0110', 'IN', 'ASIGNACION FAMILIAR'), ('0120', 'IN', 'HORAS EXTRAS'),
    ('0500', 'DE', 'APORTE AFP'), ('0510', 'DE', 'IMPUESTO A LA RENTA'), ('0520', 'DE', 'ADELANTO'),
    ('0800', 'PA', 'ESSALUD'), ('0810', 'PA', 'SCTR'),
    ('0050', 'TI', 'HORAS EXTRAS 25%'), ('0060', 'TI', 'HORAS EXTRAS 35%'), ('0080', 'TI', 'HORAS EXTRAS 50%'),
    ('0070', 'TI', 'HORAS EXTRAS 100%'), ('FALT', 'TI', 'FALTAS'), ('SUSP', 'TI', 'SUSPENSION'),
    ('PERM', 'TI', 'PERMISOS'), ('LICE', 'TI', 'LICENCIAS'), ('TARD', 'TI', 'TARDANZAS'),
    ('2950', 'TI', 'BTA'), ('2951', 'TI', 'BTT'), ('2970', 'TI', 'FERIADOS'), ('2905', 'TI', 'DIAS SIN GOCE')
ON CONFLICT DO NOTHING;

INSERT INTO parametrosmast (aplicacioncodigo, parametroclave, companyowner, descripcionparametro, texto, numero, tipodatoflag) VALUES
    ('PR', 'PERINIBOLE', '999999', 'Primer periodo de boletas visible (yyyyMM)', '202001', NULL, 'T'),
    ('PR', 'RESPONSBOL', '999999', 'Empleado que firma las boletas', NULL, 1002, 'N'),
    ('SN', 'CORRE', '999999', 'Correo que recibe las observaciones de boletas', 'boletas@empresademo.pe', NULL, 'T')
ON CONFLICT DO NOTHING;

INSERT INTO ma_miscelaneosdetalle VALUES
    ('PR', 'TIPOCONTRA', '01', 'PLAZO INDETERMINADO', 'A'),
    ('PR', 'TIPOCONTRA', '02', 'PLAZO FIJO', 'A')
ON CONFLICT DO NOTHING;

INSERT INTO sy_reporte VALUES ('SN', 'BOLETA', 'Boleta de pago', 'boleta.html') ON CONFLICT DO NOTHING;
INSERT INTO companyownerrecurso VALUES ('001000', 'FIRBOLETA', 'blanco.png') ON CONFLICT DO NOTHING;
