/*
 * Exercises the main window's folder operations on the shared interface thread. Opening a folder
 * adds one tab per accepted document, while the folder clean and folder summary jobs each run in
 * the background behind their own tab. Each job test starts a run, presses that tab's cancel
 * button, and checks that starting again while busy only raises an Error dialog. It then waits for
 * the cancelled state, runs the job again to completion and checks the files on disk. The second
 * run must come after the first one stops, because it needs the worker to be idle.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;
using static OOMetaExtractor.Tests.Ayudante;

namespace OOMetaExtractor.Tests
{
    public class CarpetaTests
    {
        [Fact]
        public void AbrirCarpetaAbreUnaPestañaPorDocumentoAceptado()
        {
            EnHiloUI(() =>
            {
                FormPrincipal ventana = Ventana();
                string carpeta = CarpetaNueva();
                Documento(carpeta, "uno.odt");
                Documento(carpeta, "dos.ods");
                // A text file sits beside the two documents to show that only the office documents
                // get tabs and entries in ficheros.
                File.WriteAllText(Path.Combine(carpeta, "notas.txt"), "no es un documento");
                FormPrincipal.añadirDirectorio(carpeta, Pestañas(ventana));
                Assert.Equal(2, Pestañas(ventana).TabCount);
                // Tab index 1 belongs to the second document, so its list must show the initial
                // creator written by Documento.
                Assert.Equal(new[] { "uno.odt", "dos.ods" }, ventana.ficheros.ConvertAll(Path.GetFileName).ToArray());
                Assert.Contains("Ana Autora", Lista(Pestañas(ventana), 1));
            });
        }

        [Fact]
        public void LimpiarCarpetaTrasCerrarUnaPestañaLimpiaLaCarpetaDeSuPestañaYCancelarLoDetiene()
        {
            EnHiloUI(() =>
            {
                FormPrincipal ventana = Ventana();
                TabControl tc = Pestañas(ventana);
                string abierta = CarpetaNueva();
                FormPrincipal.añadirFichero(Documento(abierta, "primero.odt"), tc);
                FormPrincipal.añadirFichero(Documento(abierta, "segundo.odt"), tc);
                // Closing tab 0 leaves the second document at index 0, so the folder job's tab is
                // created at index 1 after an earlier close has shifted the indices.
                tc.SelectedIndex = 0;
                Clic(ventana, "pestañasToolStripMenuItem", "cerrarPestañaToolStripMenuItem");
                string carpeta = CarpetaNueva();
                string[] rutas = { Documento(carpeta, "a.odt"), Documento(carpeta, "b.odp") };
                // Starts the background clean; control 2 of its new tab is the button pressed next
                // to cancel it.
                FormPrincipal.borrarMetadatosCarpeta(carpeta, tc);
                ((Button)tc.TabPages[1].Controls[2]).PerformClick();
                // While the worker is busy, a second start shows a modal Error dialog, which
                // Dialogo closes, and adds neither a tab nor an entry to ficheros.
                Assert.Equal("Error", Dialogo(() => FormPrincipal.borrarMetadatosCarpeta(carpeta, tc), f => { }));
                Assert.Equal(2, tc.TabCount);
                Assert.Equal(2, ventana.ficheros.Count);
                // The dialog loop and Esperar pump messages, letting the worker reach its
                // cancelled state after one of the two documents.
                Esperar(() => tc.TabPages[1].Text == "Borrado cancelado" && !ventana.backgroundWorkerBorrarCarpeta.IsBusy);
                Assert.Equal("Se borraron los metadatos de 1 ficheros", tc.TabPages[1].Controls[1].Text);
                // The measured height of the text must fit inside the label, so the final message
                // is not cut off vertically.
                Assert.InRange(TextRenderer.MeasureText(tc.TabPages[1].Controls[1].Text, tc.TabPages[1].Controls[1].Font).Height, 0, tc.TabPages[1].Controls[1].Height);

                // A second run now finds the worker idle and opens a third tab at index 2.
                FormPrincipal.borrarMetadatosCarpeta(carpeta, tc);
                Esperar(() => tc.TabPages[2].Text == "Metadatos borrados" && !ventana.backgroundWorkerBorrarCarpeta.IsBusy);
                Assert.Equal("Se borraron los metadatos de todos los ficheros", tc.TabPages[2].Controls[1].Text);
                foreach (string ruta in rutas)
                    Assert.DoesNotContain("Ana Autora", FormPrincipal.resumeFichero(ruta));
                // The document in the other folder keeps its metadata, so the job touched only the
                // folder it was given.
                Assert.Contains("Ana Autora", FormPrincipal.resumeFichero(Path.Combine(abierta, "segundo.odt")));
            });
        }

        [Fact]
        public void ResumenDeCarpetaEscribeUnResumenPorDocumentoYCancelarLoDetiene()
        {
            EnHiloUI(() =>
            {
                FormPrincipal ventana = Ventana();
                TabControl tc = Pestañas(ventana);
                string carpeta = CarpetaNueva();
                Documento(carpeta, "a.odt");
                Documento(carpeta, "b.sxw");
                string resumen = Path.Combine(CarpetaNueva(), "resumen.txt");

                // The argument array holds the folder to read and the path of the summary file to
                // write.
                FormPrincipal.resumirMetadatosCarpeta(new[] { carpeta, resumen }, tc);
                ((Button)tc.TabPages[0].Controls[2]).PerformClick();
                // Starting again while busy raises the Error dialog and adds neither a tab nor an
                // entry to ficheros.
                Assert.Equal("Error", Dialogo(() => FormPrincipal.resumirMetadatosCarpeta(new[] { carpeta, resumen }, tc), f => { }));
                Assert.Equal(1, tc.TabCount);
                Assert.Equal(1, ventana.ficheros.Count);
                Esperar(() => tc.TabPages[0].Text == "Resumen cancelado" && !ventana.backgroundWorkerResumirCarpeta.IsBusy);
                Assert.Equal("Se resumió los metadatos de 1 ficheros", tc.TabPages[0].Controls[1].Text);
                Assert.InRange(TextRenderer.MeasureText(tc.TabPages[0].Controls[1].Text, tc.TabPages[0].Controls[1].Font).Height, 0, tc.TabPages[0].Controls[1].Height);

                FormPrincipal.resumirMetadatosCarpeta(new[] { carpeta, resumen }, tc);
                Esperar(() => tc.TabPages[1].Text == "Resumen realizado" && !ventana.backgroundWorkerResumirCarpeta.IsBusy);
                string texto = File.ReadAllText(resumen);
                // The summary names each document by its full path, for the .odt and the .sxw
                // alike.
                Assert.Contains("File:   " + Path.Combine(carpeta, "a.odt"), texto);
                Assert.Contains("File:   " + Path.Combine(carpeta, "b.sxw"), texto);
                // The .odt generator yields Win32 and the .sxw one Linux; users, the template
                // path, the fax and the printer come from meta.xml and settings.xml.
                foreach (string linea in new[] { "\tSO:      Win32 ", "\tSO:      Linux", "\tUsers:   ", "\t         Ana Autora", "\t         Pedro Impresor",
                    "\tPaths:   ", "\t         file:///C:/plantillas/base.ott", "\tServers: ", "\t         Fax Central", "\tPrinters:", "\t         HP Oficina" })
                    Assert.Contains(linea, texto);
            });
        }
    }
}
