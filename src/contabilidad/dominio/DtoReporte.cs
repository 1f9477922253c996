
/*
 * Carries report content as raw bytes, together with an exception text.
 */
namespace net.ralbezo.spring.contabilidad.dominio;
public class DtoReporte {
    public String excepcion{get;set;}
    public byte[] datos{get;set;}
}
