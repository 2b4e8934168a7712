/*
 * Checks how a single document is read, shown and cleaned. It covers the tab list built from
 * meta.xml, settings.xml and content.xml, and the messages for files that are not usable archives.
 * It also covers cleaning through the menu with the default template, and the .sxw format, whose
 * XML names office.dtd. Each test writes fresh documents with Documento, so the expected strings
 * below match the values written there.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;
using static OOMetaExtractor.Tests.Ayudante;

namespace OOMetaExtractor.Tests
{
    public class DocumentoTests
    {
        [Fact]
        public void AbrirArchivoMuestraSusMetadatosEnUnaPestañaNueva()
        {
            EnHiloUI(() =>
            {
                FormPrincipal ventana = Ventana();
                string ruta = Documento(CarpetaNueva(), "informe.odt");
                FormPrincipal.añadirFichero(ruta, Pestañas(ventana));
                string lista = Lista(Pestañas(ventana), 0);
                Assert.Equal(ruta, ventana.ficheros[0]);
                // A document that was read gets image 0 of the tab control's image list.
                Assert.Equal(0, Pestañas(ventana).TabPages[0].ImageIndex);
                // The generator string is split into product and version, and the operating system
                // is taken from it. The creation date loses its T separator. User-defined fields,
                // the template path and the page count are indented with a tab. Links are listed
                // after two spaces, the mail link as a bare address without scheme or query.
                foreach (string linea in new[] { " Generado con: OpenOffice.org/3.2 Version: OpenOffice.org_project/320m12$Build-9483",
                    " Sistema operativo: Win32", " Inicialmente creado por: Ana Autora", " Creado por: Luis Editor",
                    " Fecha de creación: 2010-03-01 10:20:30", " Imprimido por: Pedro Impresor", " Título: Informe secreto",
                    "\tProyecto: Alfa", "\tRuta: file:///C:/plantillas/base.ott", "\tPáginas: 3", " Nombre de la impresora: HP Oficina",
                    " Fax: Fax Central", " Base de datos actual: BaseClientes", "  file:///C:/datos/secreto.doc", "  ana@ejemplo.com" })
                    Assert.Contains(linea, lista);
                // Web links are left out; only file and mail links are listed.
                Assert.DoesNotContain("www.ejemplo.com", lista);
            });
        }

        [Fact]
        public void UnFicheroQueNoEsZipOQueNoTieneMetadatosLoDiceEnLaLista()
        {
            EnHiloUI(() =>
            {
                FormPrincipal ventana = Ventana();
                string carpeta = CarpetaNueva();
                File.WriteAllText(Path.Combine(carpeta, "falso.odt"), "no soy un zip");
                FormPrincipal.añadirFichero(Path.Combine(carpeta, "falso.odt"), Pestañas(ventana));
                // Lista joins every line, so equality means the error is the only line in the tab.
                Assert.Equal("No es un fichero OpenOffice válido", Lista(Pestañas(ventana), 0));

                string vacio = Path.Combine(carpeta, "vacio.odt");
                // A zip holding only mimetype opens as an archive but has no meta.xml, which gives
                // a different message naming the path.
                using (Ionic.Zip.ZipFile zip = new Ionic.Zip.ZipFile()) { zip.AddEntry("mimetype", "x"); zip.Save(vacio); }
                FormPrincipal.añadirFichero(vacio, Pestañas(ventana));
                Assert.Equal("Error al descomprimir el archivo " + vacio, Lista(Pestañas(ventana), 1));
            });
        }

        [Fact]
        public void BorrarEstaPestañaLimpiaElDocumentoSegunLaPlantilla()
        {
            EnHiloUI(() =>
            {
                FormPrincipal ventana = Ventana();
                string ruta = Documento(CarpetaNueva(), "informe.odt");
                FormPrincipal.añadirFichero(ruta, Pestañas(ventana));
                // The menu click cleans the file on disk and replaces that tab's list with a
                // single confirmation line.
                Clic(ventana, "accionesToolStripMenuItem", "borrarEstaPestañaToolStripMenuItem");
                Assert.Equal("Metadatos borrados !", Lista(Pestañas(ventana), 0));

                // Reopening the same path in a new tab reads what the clean left on disk.
                FormPrincipal.añadirFichero(ruta, Pestañas(ventana));
                string lista = Lista(Pestañas(ventana), 1);
                foreach (string dato in new[] { "Ana Autora", "Luis Editor", "Pedro Impresor", "Informe secreto", "2010-03-01", "Alfa",
                    "base.ott", "HP Oficina", "Fax Central", "BaseClientes", "secreto.doc", "ana@ejemplo.com", "Win32" })
                    Assert.DoesNotContain(dato, lista);
                // The page count statistic is kept but reset to zero rather than removed.
                Assert.Contains("\tPáginas: 0", lista);
            });
        }

        [Fact]
        public void UnDocumentoSxwSeLeeConLaDTDYSeLimpia()
        {
            EnHiloUI(() =>
            {
                FormPrincipal ventana = Ventana();
                string ruta = Documento(CarpetaNueva(), "antiguo.sxw");
                FormPrincipal.añadirFichero(ruta, Pestañas(ventana));
                string lista = Lista(Pestañas(ventana), 0);
                Assert.Contains(" Generado con: OpenOffice.org 1.1.4 ", lista);
                Assert.Contains(" Sistema operativo: Linux", lista);
                Assert.Contains(" Nombre de la impresora: HP Oficina", lista);
                // Reading a .sxw places office.dtd in a temp folder beside the program, where the
                // DOCTYPE reference can be found.
                Assert.True(File.Exists(Path.Combine(Application.StartupPath, "temp", "office.dtd")));

                // Cleaning also works without a tab control, passed as null here.
                FormPrincipal.borrarMetadatosDeFichero(ruta, null);
                Assert.DoesNotContain("Ana Autora", FormPrincipal.resumeFichero(ruta));
                // The DTD used for parsing must not end up inside the rewritten archive.
                using (Ionic.Zip.ZipFile zip = Ionic.Zip.ZipFile.Read(ruta))
                    Assert.Null(zip["office.dtd"]);
            });
        }
    }
}
