using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Ionic.Zip;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace OOMetaExtractor.Tests
{
    /// <summary>
    /// Ayudas de las pruebas: un único hilo de interfaz, documentos de prueba y acceso a la ventana principal
    /// </summary>
    static class Ayudante
    {
        /// <summary>
        /// Queue of work for the single STA thread; actions run one at a time, in the order they
        /// were added.
        /// </summary>
        private static readonly BlockingCollection<Action> cola = new BlockingCollection<Action>();

        /// <summary>
        /// Todas las pruebas corren en un mismo hilo STA, el que crea las ventanas del programa,
        /// para que los Invoke de los BackgroundWorker lleguen a la cola de mensajes que atiende Esperar.
        /// Bajo dotnet test el programa que corre es el testhost: su carpeta es Application.StartupPath,
        /// así que la carpeta DTD que acompaña al programa se copia a su lado antes de abrir ninguna ventana.
        /// </summary>
        static Ayudante()
        {
            string dtd = Path.Combine(Application.StartupPath, "DTD");
            Directory.CreateDirectory(dtd);
            foreach (string fichero in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DTD")))
                File.Copy(fichero, Path.Combine(dtd, Path.GetFileName(fichero)), true);
            // The loop never ends, because nothing ever calls CompleteAdding, so this thread
            // serves every test in the run.
            Thread hilo = new Thread(() => { foreach (Action accion in cola.GetConsumingEnumerable()) accion(); });
            // Windows Forms needs an STA thread, and the apartment can only be set before Start.
            hilo.SetApartmentState(ApartmentState.STA);
            // A background thread, so the endless loop does not keep the test process alive once
            // the tests finish.
            hilo.IsBackground = true;
            hilo.Start();
        }

        public static void EnHiloUI(Action prueba)
        {
            Exception error = null;
            using (ManualResetEventSlim hecho = new ManualResetEventSlim())
            {
                // The finally always sets the event, so the caller is never left waiting when the
                // test throws.
                cola.Add(() => { try { prueba(); } catch (Exception e) { error = e; } finally { hecho.Set(); } });
                hecho.Wait();
            }
            // The failure is rethrown on the caller's thread with its original stack trace, so
            // xUnit reports the failing assertion.
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
        }

        /// <summary>
        /// Atiende los mensajes de las ventanas hasta que se cumple la condición;
        /// un diálogo que se abra mientras tanto (un error del programa) se cierra y hace fallar la prueba
        /// </summary>
        public static void Esperar(Func<bool> condicion)
        {
            string dialogo = Dialogo(() =>
            {
                DateTime limite = DateTime.Now.AddSeconds(30);
                // The wait ends when the condition holds, after 30 seconds, or once a modal form
                // is found open.
                while (!condicion() && DateTime.Now < limite && Application.OpenForms.Cast<Form>().All(f => !f.Modal))
                {
                    // DoEvents pumps messages so the BackgroundWorker callbacks reach this thread;
                    // the 10 ms sleep keeps the loop from spinning.
                    Application.DoEvents();
                    Thread.Sleep(10);
                }
            }, f => f.Close());
            // A non-null title means a dialog appeared while waiting, which fails the test.
            Assert.Null(dialogo);
            // The condition is checked again here, so a loop that ended by timeout or dialog
            // reports the failure.
            Assert.True(condicion(), "Tiempo de espera agotado");
        }

        /// <summary>
        /// Ejecuta abrir y, si mientras tanto se muestra un diálogo modal, le aplica la acción
        /// (y lo cierra si sigue abierto); devuelve el título del diálogo, o null si no se abrió ninguno
        /// </summary>
        public static string Dialogo(Action abrir, Action<Form> accion)
        {
            string titulo = null;
            Exception error = null;
            using (System.Windows.Forms.Timer vigilante = new System.Windows.Forms.Timer())
            {
                // A Windows Forms timer only ticks while this thread pumps messages, for example
                // inside the modal loop of ShowDialog. It polls every 50 ms.
                vigilante.Interval = 50;
                vigilante.Tick += (s, e) =>
                {
                    Form dialogo = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.Visible);
                    // Only the first dialog is handled; once a title is recorded, later ticks do
                    // nothing.
                    if (dialogo == null || titulo != null) return;
                    titulo = dialogo.Text;
                    // An exception is kept rather than thrown from Tick, where it would unwind
                    // through the message loop. It is rethrown after abrir returns.
                    try { accion(dialogo); } catch (Exception ex) { error = ex; }
                    // Closing here ends ShowDialog, so a dialog that accion left open cannot block
                    // abrir forever.
                    if (dialogo.Visible) dialogo.Close();
                };
                vigilante.Start();
                abrir();
            }
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
            return titulo;
        }

        /// <summary>
        /// La ventana principal del programa, mostrada, sin pestañas y con una plantilla de opciones nueva
        /// </summary>
        public static FormPrincipal Ventana()
        {
            // One main window is reused by every test; its files, tabs and options are reset so no
            // earlier test leaks state.
            FormPrincipal ventana = Program.FormPrincipalInstance;
            if (!ventana.Visible) ventana.Show();
            ventana.ficheros.Clear();
            Pestañas(ventana).TabPages.Clear();
            Program.FormOpcionesInstance = new FormOpciones();
            return ventana;
        }

        public static TabControl Pestañas(FormPrincipal ventana)
        {
            // The control is looked up by its name "tabControl"; the cast fails if it is not a
            // TabControl.
            return (TabControl)ventana.Controls["tabControl"];
        }

        public static ToolStripMenuItem Menu(FormPrincipal ventana, string menu, string elemento)
        {
            return (ToolStripMenuItem)((ToolStripMenuItem)ventana.MainMenuStrip.Items[menu]).DropDownItems[elemento];
        }

        /// activa el menú, como al abrirlo el usuario, y hace clic en el elemento (o en el menú si no se nombra elemento)
        public static void Clic(FormPrincipal ventana, string menu, string elemento = null)
        {
            // The protected handler is raised the way opening the menu would raise it, before the
            // click.
            Evento(ventana.MainMenuStrip, "OnMenuActivate", EventArgs.Empty);
            if (elemento == null) ventana.MainMenuStrip.Items[menu].PerformClick();
            else Menu(ventana, menu, elemento).PerformClick();
        }

        /// lanza un evento de un control como lo hace Windows Forms
        public static void Evento(Control control, string metodo, EventArgs e)
        {
            // Only non-public instance methods are found; a wrong name makes GetMethod return null
            // and Invoke throw.
            control.GetType().GetMethod(metodo, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
        }

        /// líneas de la lista de la pestaña i
        public static string Lista(TabControl tc, int i)
        {
            // Assumes the tab's first control is its ListBox.
            ListBox lb = (ListBox)tc.TabPages[i].Controls[0];
            string[] lineas = new string[lb.Items.Count];
            lb.Items.CopyTo(lineas, 0);
            return string.Join("\n", lineas);
        }

        public static string CarpetaNueva()
        {
            // "N" formats the Guid as 32 hex digits with no hyphens, so each call gets its own new
            // folder.
            string carpeta = Path.Combine(Path.GetTempPath(), "oometa-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(carpeta);
            return carpeta;
        }

        /// <summary>
        /// Declares every prefix the test bodies use, so each part parses as namespaced XML.
        /// </summary>
        private const string EspaciosDeNombres = "xmlns:office=\"urn:oasis:names:tc:opendocument:xmlns:office:1.0\" xmlns:meta=\"urn:oasis:names:tc:opendocument:xmlns:meta:1.0\" xmlns:dc=\"http://purl.org/dc/elements/1.1/\" xmlns:xlink=\"http://www.w3.org/1999/xlink\" xmlns:config=\"urn:oasis:names:tc:opendocument:xmlns:config:1.0\" xmlns:text=\"urn:oasis:names:tc:opendocument:xmlns:text:1.0\"";

        /// <summary>
        /// Escribe un documento de prueba con metadatos conocidos; los .sxw llevan el DOCTYPE que nombra office.dtd
        /// </summary>
        public static string Documento(string carpeta, string nombre)
        {
            // The comparison is case-sensitive: ".SXW" gets the newer generator and no DOCTYPE.
            bool sxw = Path.GetExtension(nombre) == ".sxw";
            string generador = sxw ? "OpenOffice.org 1.1.4 (Linux)" : "OpenOffice.org/3.2$Win32 OpenOffice.org_project/320m12$Build-9483";
            string ruta = Path.Combine(carpeta, nombre);
            using (ZipFile zip = new ZipFile())
            {
                // The same text mimetype is written whatever the extension, including .ods, .odp
                // and .sxw.
                zip.AddEntry("mimetype", "application/vnd.oasis.opendocument.text");
                zip.AddEntry("META-INF/manifest.xml", "<manifest/>");
                zip.AddEntry("meta.xml", Xml(sxw, "office:document-meta", "<office:meta><meta:generator>" + generador + "</meta:generator>"
                    + "<meta:initial-creator>Ana Autora</meta:initial-creator><dc:creator>Luis Editor</dc:creator>"
                    + "<meta:creation-date>2010-03-01T10:20:30</meta:creation-date><meta:printed-by>Pedro Impresor</meta:printed-by>"
                    + "<dc:language>es-ES</dc:language><dc:title>Informe secreto</dc:title><meta:editing-cycles>7</meta:editing-cycles>"
                    + "<meta:user-defined meta:name=\"Proyecto\">Alfa</meta:user-defined>"
                    + "<meta:template xlink:href=\"file:///C:/plantillas/base.ott\"/>"
                    + "<meta:document-statistic meta:page-count=\"3\"/></office:meta>"));
                zip.AddEntry("settings.xml", Xml(sxw, "office:document-settings", "<office:settings>"
                    + "<config:config-item config:name=\"PrinterName\">HP Oficina</config:config-item>"
                    + "<config:config-item config:name=\"PrintFaxName\">Fax Central</config:config-item>"
                    + "<config:config-item config:name=\"CurrentDatabaseDataSource\">BaseClientes</config:config-item></office:settings>"));
                zip.AddEntry("content.xml", Xml(sxw, "office:document-content", "<office:body><text:p>"
                    + "<text:a xlink:href=\"file:///C:/datos/secreto.doc\">a</text:a>"
                    + "<text:a xlink:href=\"mailto:ana@ejemplo.com?subject=hola\">b</text:a>"
                    + "<text:a xlink:href=\"http://www.ejemplo.com/\">c</text:a></text:p></office:body>"));
                zip.Save(ruta);
            }
            return ruta;
        }

        private static string Xml(bool sxw, string raiz, string cuerpo)
        {
            // Only .sxw parts carry the DOCTYPE naming office.dtd, which is resolved from the DTD
            // folder copied in the static constructor.
            return "<?xml version=\"1.0\" encoding=\"UTF-8\"?>"
                + (sxw ? "<!DOCTYPE " + raiz + " PUBLIC \"-//OpenOffice.org//DTD OfficeDocument 1.0//EN\" \"office.dtd\">" : "")
                + "<" + raiz + " " + EspaciosDeNombres + ">" + cuerpo + "</" + raiz + ">";
        }
    }
}
