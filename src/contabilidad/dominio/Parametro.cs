/*
 * Holds a named, typed value. lineal joins the fields with pipes, e.g. "id|5|INTEGER", or
 * "id||INTEGER" when valor is null.
 */
namespace net.ralbezo.spring.contabilidad.dominio;
public class Parametro {
  public enum TIPO{INTEGER, STRING}
  public string nombre{get;set;}
  public object valor{get;set;}
  public TIPO tipo{get;set;}
  public string lineal(){
    return nombre + "|" + valor?.ToString() + "|" + tipo.ToString();
  }
}
