// Stand-in for the outside report runner (SpringReporter.jar) that JasperServicioImpl starts: it renders no report.
// It reads the one argument "NAME|VALUE|TIPO&NAME|VALUE|TIPO&..." and writes a one-page PDF at P_RUTAESCRITURA
// naming the report (P_REPORTE) and listing every parameter it received. Built by stubs/reporter/build.sh.
import java.io.ByteArrayOutputStream;
import java.io.FileOutputStream;
import java.nio.charset.StandardCharsets;
import java.util.ArrayList;
import java.util.List;

public class SpringReporter {
    public static void main(String[] args) throws Exception {
        String ruta = null, reporte = "";
        List<String> lineas = new ArrayList<>();
        for (String pieza : (args.length > 0 ? args[0] : "").split("&")) {
            if (pieza.isEmpty()) continue;
            String[] p = pieza.split("\\|", 3);
            String valor = p.length > 1 ? p[1] : "";
            if (p[0].equals("P_RUTAESCRITURA")) ruta = valor;
            if (p[0].equals("P_REPORTE")) reporte = valor;
            lineas.add(p[0] + " = " + valor + (p.length > 2 ? " (" + p[2] + ")" : ""));
        }
        if (ruta == null) {
            System.err.println("SpringReporter (stand-in): no P_RUTAESCRITURA");
            System.exit(2);
        }
        lineas.add(0, "Reporte: " + reporte);
        lineas.add(1, "Parametros recibidos:");
        try (FileOutputStream salida = new FileOutputStream(ruta)) {
            salida.write(pdf(lineas));
        }
        System.out.println("SpringReporter (stand-in): " + ruta);
    }

    static byte[] pdf(List<String> lineas) {
        StringBuilder texto = new StringBuilder("BT /F1 9 Tf 12 TL 36 800 Td\n");
        for (String l : lineas) texto.append('(').append(escapar(l)).append(") Tj T*\n");
        texto.append("ET");
        byte[] contenido = texto.toString().getBytes(StandardCharsets.ISO_8859_1);
        String[] objetos = {
            "<< /Type /Catalog /Pages 2 0 R >>",
            "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
            "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 4 0 R >> >> /Contents 5 0 R >>",
            "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>",
            "<< /Length " + contenido.length + " >>\nstream\n" + new String(contenido, StandardCharsets.ISO_8859_1) + "\nendstream"
        };
        ByteArrayOutputStream b = new ByteArrayOutputStream();
        escribir(b, "%PDF-1.4\n");
        int[] offsets = new int[objetos.length];
        for (int i = 0; i < objetos.length; i++) {
            offsets[i] = b.size();
            escribir(b, (i + 1) + " 0 obj\n" + objetos[i] + "\nendobj\n");
        }
        int xref = b.size();
        StringBuilder x = new StringBuilder("xref\n0 " + (objetos.length + 1) + "\n0000000000 65535 f \n");
        for (int o : offsets) x.append(String.format("%010d 00000 n \n", o));
        x.append("trailer\n<< /Size ").append(objetos.length + 1).append(" /Root 1 0 R >>\nstartxref\n").append(xref).append("\n%%EOF\n");
        escribir(b, x.toString());
        return b.toByteArray();
    }

    static String escapar(String s) {
        StringBuilder r = new StringBuilder();
        for (char c : s.toCharArray()) {
            if (c == '\\' || c == '(' || c == ')') r.append('\\');
            r.append(c > 255 ? '?' : c);
        }
        return r.toString();
    }

    static void escribir(ByteArrayOutputStream b, String s) {
        b.writeBytes(s.getBytes(StandardCharsets.ISO_8859_1));
    }
}
