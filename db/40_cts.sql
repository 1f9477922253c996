-- CTS certificates and loans (PrCtsController, PrCuentacorrienteController): the table only their
-- named queries read and the reference rows their jobs need.

-- Detail lines of a CTS deposit (the components of the computable pay), read by prcts.traerCts.
CREATE TABLE pr_ctsdetalle (
    companiasocio varchar(8) NOT NULL,
    empleado integer NOT NULL,
    numerocts integer NOT NULL,
    secuencia integer NOT NULL,
    descripcion varchar(100),
    montolocal numeric(18,2),
    PRIMARY KEY (companiasocio, empleado, numerocts, secuencia)
);

-- The person who signs the CTS certificates (an employee id; a company owner's row wins over '999999').
INSERT INTO parametrosmast (aplicacioncodigo, parametroclave, companyowner, descripcionparametro, numero, tipodatoflag)
VALUES ('PR', 'RESPONSCTS', '999999', 'RESPONSABLE QUE FIRMA EL CERTIFICADO DE CTS', 1003, 'N');

INSERT INTO sy_reporte (aplicacioncodigo, reportecodigo, descripcion, archivo)
VALUES ('SN', 'CTS', 'CERTIFICADO DE DEPOSITO DE CTS', 'cts.html');

-- Loan types and loan states shown in the loan listing.
INSERT INTO ma_miscelaneosdetalle (aplicacioncodigo, codigotabla, codigoelemento, descripcionlocal, estado) VALUES
    ('PR', 'TIPOPREST', 'PE', 'PRESTAMO PERSONAL', 'A'),
    ('PR', 'TIPOPREST', 'AD', 'ADELANTO DE SUELDO', 'A'),
    ('PR', 'ESTPREST', 'P', 'PENDIENTE', 'A'),
    ('PR', 'ESTPREST', 'A', 'APROBADO', 'A'),
    ('PR', 'ESTPREST', 'C', 'CANCELADO', 'A'),
    ('PR', 'ESTPREST', 'R', 'RECHAZADO', 'A');
