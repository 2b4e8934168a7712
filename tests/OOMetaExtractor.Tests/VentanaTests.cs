/*
 * Drives the main window as a user would, through menus, drag and drop, the context menu and modal
 * dialogs, always on the shared STA thread from EnHiloUI. Most tests call Ventana to reuse the
 * program's window with no tabs and a fresh options template. The missing-DTD check and the exit
 * check build their own FormPrincipal, because one must fail at startup and the other ends
 * disposed. Dialogo watches for the modal forms that the menus open, acts on them and reports
 * their titles.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using static OOMetaExtractor.Tests.Ayudante;

namespace OOMetaExtractor.Tests
{
    public class VentanaTests
    {
        [Fact]
        public void LaVentanaPrincipalCargaSusMenusEImagenesYAvisaSiFaltaLaCarpetaDTD()
        {
            EnHiloUI(() =>
            {
                FormPrincipal ventana = Ventana();
                Assert.Equal("OOMetaExtractor", ventana.Text);
                Assert.Equal(new[] { "Archivo", "Pestañas", "Acciones", "Opciones", "Sobre" }, ventana.MainMenuStrip.Items.Cast<ToolStripItem>().Select(i => i.Text));
                // Separators in the Archivo menu appear as items with empty text.
                Assert.Equal(new[] { "Abrir archivo", "Abrir carpeta", "", "Limpiar carpeta", "Generar resumen de carpeta", "", "Salir" },
                    ((ToolStripMenuItem)ventana.MainMenuStrip.Items[0]).DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));
                // The tab control's image list holds two icons.
                Assert.Equal(2, Pestañas(ventana).ImageList.Images.Count);

                string dtd = Path.Combine(Application.StartupPath, "DTD");
                // With the DTD folder moved aside, a new window shows an Error dialog when shown.
                // The finally block restores the folder, because later tests share the same
                // startup folder and need it.
                Directory.Move(dtd, dtd + ".aparte");
                try
                {
                    Assert.Equal("Error", Dialogo(() => new FormPrincipal().Show(), f => { }));
                }
                finally
                {
                    Directory.Move(dtd + ".aparte", dtd);
                }
            });
        }

        [Fact]
        public void ArrastrarFicherosYCarpetasLosAbreEnPestañas()
        {
            EnHiloUI(() =>
            {
                FormPrincipal ventana = Ventana();
                string carpeta = CarpetaNueva();
                Documento(carpeta, "a.odt");
                Documento(carpeta, "b.odg");
                DataObject datos = new DataObject(DataFormats.FileDrop, new[] { Documento(CarpetaNueva(), "suelto.sxw"), carpeta });
                // The drag starts with no effect, so seeing Copy after OnDragEnter shows that the
                // window accepts file drops.
                DragEventArgs arrastre = new DragEventArgs(datos, 0, 0, 0, DragDropEffects.All, DragDropEffects.None);
                Evento(ventana, "OnDragEnter", arrastre);
                Assert.Equal(DragDropEffects.Copy, arrastre.Effect);
                // The drop goes to the tab control: the loose file opens first, then each document
                // in the folder, one tab each.
                Evento(Pestañas(ventana), "OnDragDrop", arrastre);
                Assert.Equal(new[] { "suelto.sxw", "a.odt", "b.odg" }, ventana.ficheros.Select(Path.GetFileName));
                Assert.Equal(3, Pestañas(ventana).TabCount);
            });
        }

        [Fact]
        public void BorrarTodasLasPestañasLimpiaCadaDocumentoAbierto()
        {
            EnHiloUI(() =>
            {
                FormPrincipal ventana = Ventana();
                string carpeta = CarpetaNueva();
                FormPrincipal.añadirFichero(Documento(carpeta, "a.odt"), Pestañas(ventana));
                FormPrincipal.añadirFichero(Documento(carpeta, "b.ods"), Pestañas(ventana));
                Clic(ventana, "accionesToolStripMenuItem", "borrarTodasLasPestañasToolStripMenuItem");
                Assert.Equal("Metadatos borrados !", Lista(Pestañas(ventana), 0));
                Assert.Equal("Metadatos borrados !", Lista(Pestañas(ventana), 1));
                // Beyond the confirmation lines, the second document on disk no longer holds the
                // creator.
                Assert.DoesNotContain("Ana Autora", FormPrincipal.resumeFichero(ventana.ficheros[1]));
            });
        }

        [Fact]
        public void CerrarPestañasYMenusActivosSoloCuandoHayPestañas()
        {
            EnHiloUI(() =>
            {
                FormPrincipal ventana = Ventana();
                Func<bool[]> activos = () => new[] {
                    Menu(ventana, "accionesToolStripMenuItem", "borrarEstaPestañaToolStripMenuItem").Enabled,
                    Menu(ventana, "accionesToolStripMenuItem", "borrarTodasLasPestañasToolStripMenuItem").Enabled,
                    Menu(ventana, "pestañasToolStripMenuItem", "cerrarPestañaToolStripMenuItem").Enabled,
                    Menu(ventana, "pestañasToolStripMenuItem", "cerrarTodasLasPestañasToolStripMenuItem").Enabled };
                // Activates the strip as a user opening it would; with no tabs, all four tab
                // actions come out disabled.
                Evento(ventana.MainMenuStrip, "OnMenuActivate", EventArgs.Empty);
                Assert.Equal(new[] { false, false, false, false }, activos());

                string carpeta = CarpetaNueva();
                FormPrincipal.añadirFichero(Documento(carpeta, "a.odt"), Pestañas(ventana));
                FormPrincipal.añadirFichero(Documento(carpeta, "b.odt"), Pestañas(ventana));
                FormPrincipal.añadirFichero(Documento(carpeta, "c.odt"), Pestañas(ventana));
                Pestañas(ventana).SelectedIndex = 2;
                // Focus goes to the list in the selected tab before closing, as when the user is
                // working inside that tab.
                ventana.ActiveControl = Pestañas(ventana).TabPages[2].Controls[0];
                Clic(ventana, "pestañasToolStripMenuItem", "cerrarPestañaToolStripMenuItem");
                // Clic activates the menu before clicking, so with tabs present the four actions
                // are enabled.
                Assert.Equal(new[] { true, true, true, true }, activos());
                Assert.Equal(new[] { "a.odt", "b.odt" }, ventana.ficheros.Select(Path.GetFileName));
                // Closing the third tab also removes its file from ficheros, keeping both in step;
                // tab titles are the file names.
                Assert.Equal(new[] { "a.odt", "b.odt" }, Pestañas(ventana).TabPages.Cast<TabPage>().Select(t => t.Text));

                ventana.ActiveControl = Pestañas(ventana).TabPages[1].Controls[0];
                Clic(ventana, "pestañasToolStripMenuItem", "cerrarTodasLasPestañasToolStripMenuItem");
                // Closing all tabs empties both the file list and the tab control.
                Assert.Empty(ventana.ficheros);
                Assert.Equal(0, Pestañas(ventana).TabCount);
            });
        }

        [Fact]
        public void OpcionesDecideQueSeBorraYConQueSeSustituye()
        {
            EnHiloUI(() =>
            {
                FormPrincipal ventana = Ventana();
                // Clic with no element clicks the Opciones menu itself, which opens the options
                // dialog. Row 16's text box and row 7's check box are changed, then saved with
                // Aceptar.
                Assert.Equal("Opciones de borrado", Dialogo(() => Clic(ventana, "opcionesToolStripMenuItem"), f =>
                {
                    f.Controls["textBox16"].Text = "Anónimo";
                    ((CheckBox)f.Controls["checkBox7"]).Checked = false;
                    ((Button)f.AcceptButton).PerformClick();
                }));
                // Reopening shows the saved rows because the form reloads them from the template
                // when it becomes visible. The edit made here is dropped by Cancelar.
                bool fechasMarcada = true;
                string usuarios = null;
                Dialogo(() => Clic(ventana, "opcionesToolStripMenuItem"), f =>
                {
                    fechasMarcada = ((CheckBox)f.Controls["checkBox7"]).Checked;
                    usuarios = f.Controls["textBox16"].Text;
                    f.Controls["textBox16"].Text = "Otro";
                    ((Button)f.CancelButton).PerformClick();
                });
                Assert.False(fechasMarcada);
                Assert.Equal("Anónimo", usuarios);
                // The template entry named Usuarios holds the text typed into row 16, and Cancelar
                // did not overwrite it.
                Assert.Equal("Anónimo", Program.FormOpcionesInstance.OOPlantilla.obtenerValor("Usuarios"));

                string ruta = Documento(CarpetaNueva(), "informe.odt");
                // Cleaning uses the edited template. The creator becomes the substitute, and the
                // creation date survives because its row was unchecked. The title is still
                // removed.
                FormPrincipal.borrarMetadatosDeFichero(ruta, null);
                FormPrincipal.añadirFichero(ruta, Pestañas(ventana));
                string lista = Lista(Pestañas(ventana), 0);
                Assert.Contains(" Creado por: Anónimo", lista);
                Assert.Contains(" Fecha de creación: 2010-03-01 10:20:30", lista);
                Assert.DoesNotContain("Informe secreto", lista);
            });
        }

        [Fact]
        public void SobreMuestraNombreVersionYDescripcion()
        {
            EnHiloUI(() =>
            {
                FormPrincipal ventana = Ventana();
                string[] textos = null;
                // The About box title is Sobre followed by the product name from the assembly
                // attributes; its Aceptar button closes it with OK.
                Assert.Equal("Sobre OOMetaExtractor", Dialogo(() => Clic(ventana, "sobreToolStripMenuItem"), f =>
                {
                    textos = new[] { f.Controls["labelNombre"].Text, f.Controls["labelVersion"].Text, f.Controls["labelDescripcion"].Text };
                    ((Button)f.AcceptButton).PerformClick();
                }));
                Assert.Equal("OOMetaExtractor", textos[0]);
                // The version label shows the assembly version after the word Versión.
                Assert.Equal("Versión 1.0.0.0", textos[1]);
                Assert.Contains("metadatos", textos[2]);
            });
        }

        [Fact]
        public void ElMenuContextualCopiaUnaLineaOTodaLaLista()
        {
            EnHiloUI(() =>
            {
                FormPrincipal ventana = Ventana();
                FormPrincipal.añadirFichero(Documento(CarpetaNueva(), "a.odt"), Pestañas(ventana));
                ListBox lista = (ListBox)Pestañas(ventana).TabPages[0].Controls[0];
                ContextMenuStrip menu = ventana.contextMenuStripListView;
                // WM_CONTEXTMENU is sent straight to the list's WndProc. An lParam of -1 marks a
                // keyboard-invoked menu, so no mouse position is needed.
                Action clicDerecho = () => typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(lista, new object[] { Message.Create(lista.Handle, 0x7B, lista.Handle, new IntPtr(-1)) });//WM_CONTEXTMENU
                clicDerecho();
                // With no line selected, only copying the whole list is offered.
                Assert.False(menu.Items["copiarEstaLineaToolStripMenuItem"].Enabled);
                Assert.True(menu.Items["copiarTodoToolStripMenuItem"].Enabled);
                menu.Close();

                lista.SelectedIndex = 2;
                clicDerecho();
                menu.Items["copiarEstaLineaToolStripMenuItem"].PerformClick();
                // Copying a line puts exactly that item's text on the clipboard; clipboard access
                // works here because the shared thread is STA.
                Assert.Equal(lista.Items[2].ToString(), Clipboard.GetText());
                clicDerecho();
                menu.Items["copiarTodoToolStripMenuItem"].PerformClick();
                // Copying everything starts with a heading line and contains one carriage return
                // per list item, counted by splitting on it.
                Assert.StartsWith("Metadatos del fichero\n\r Generado con: ", Clipboard.GetText());
                Assert.Equal(lista.Items.Count, Clipboard.GetText().Split('\r').Length - 1);
            });
        }

        [Fact]
        public void SalirCierraLaVentana()
        {
            EnHiloUI(() =>
            {
                // A separate window is used because Salir closes and disposes it, which would
                // break the shared instance that the other tests reuse.
                FormPrincipal ventana = new FormPrincipal();
                ventana.Show();
                Clic(ventana, "archivoToolStripMenuItem", "cerrarToolStripMenuItem");
                Assert.True(ventana.IsDisposed);
            });
        }
    }
}
