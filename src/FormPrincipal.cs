using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;


namespace OOMetaExtractor
{
    public partial class FormPrincipal : Form
    {
        /// <summary>
        /// Each entry is used as a Directory.GetFiles search pattern after splitting on ';', so
        /// every extension here also needs a matching case in the extension switches below.
        /// </summary>
        public string extensiones = "*.sxw;*.odt;*.ods;*.odg;*.odp";//extensiones de ficheros aceptados

        /// delegados para poder llamar a funciónes invocadas desde otros hilos
        private delegate void setProgressBar_Maximum_CallBack(ProgressBar pb, int max);
        /// <summary>
        /// These delegates let the worker thread marshal control updates onto the UI thread through
        /// Invoke.
        /// </summary>
        private delegate void setLabel_Text_CallBack(Label l, string text);
        private delegate void setTabPage_Text_CallBack(TabPage t,string text);
        /// <summary>
        /// Used to re-post a RunWorkerCompleted handler onto the UI thread when it is raised on
        /// another thread.
        /// </summary>
        private delegate void backgroundWorker_RunWorkerCompleted_CallBack(object sender, RunWorkerCompletedEventArgs e);

        /// <summary>
        /// lista de rutas de archivos y carpetas para poder interactuar con los controles del interfaz de usuario
        /// </summary>
        public List<string> ficheros = new List<string>();
        /// <summary>
        /// constructor de la clase FormPrincipal
        /// </summary>
        public FormPrincipal()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Evento que se produce cuando se carga el interfaz
        /// Se encarga de comprobar que exista la carpeta DTD, si no existe sale un mensaje diciendo
        /// que puede que los ficheros *sxw no se visualizen correctamente.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormPrincipal_Load(object sender, EventArgs e)
        {
            // The DTD folder is looked for next to the executable, and a missing folder only
            // produces a warning.
            if (!Directory.Exists(Path.GetFullPath(Application.StartupPath) +@"\DTD\"))
                MessageBox.Show("No se encontró la carpeta " + Path.GetFullPath(Application.StartupPath) + @".\DTD\"
                    + ", puede que no se extraigan correctamente los metadatos del los ficheros *.sxw", "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }
        /// <summary>
        /// Evento produce cada vez que se activa el menú 
        /// Activa o desactiva funcionalidades del menú en funciones de las pestañas que esten abiertas.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuStrip_MenuActivate(object sender, EventArgs e)
        {
            ((ToolStripMenuItem)menuStripPrincipal.Items["accionesToolStripMenuItem"]).DropDownItems["borrarEstaPestañaToolStripMenuItem"].Enabled = ((tabControl.TabCount != 0) && (tabControl.SelectedTab != null) && (tabControl.SelectedTab.Controls[0].GetType() == typeof(ListBox)));
            ((ToolStripMenuItem)menuStripPrincipal.Items["pestañasToolStripMenuItem"]).DropDownItems["cerrarPestañaToolStripMenuItem"].Enabled = ((tabControl.TabCount != 0) && (tabControl.SelectedTab != null));
            ((ToolStripMenuItem)menuStripPrincipal.Items["accionesToolStripMenuItem"]).DropDownItems["borrarTodasLasPestañasToolStripMenuItem"].Enabled = (tabControl.TabCount != 0);
            ((ToolStripMenuItem)menuStripPrincipal.Items["pestañasToolStripMenuItem"]).DropDownItems["cerrarTodasLasPestañasToolStripMenuItem"].Enabled = (tabControl.TabCount != 0);
        }
        /// <summary>
        /// Evento que se produce cuando se da click en el menú: Archivo->Abrir archivo
        /// detecta si el dialogo de abrir archivo se ha acabado exitosamente, si es así llama a al función añadirFichero
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void abrirArchivoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                añadirFichero(openFileDialog.FileName, tabControl);
            }
        }
        /// <summary>
        /// Evento que se produce cuando se da click en el menú: Archivo->Abrir Carpeta
        /// detecta si el dialogo de abrir carpeta se ha acabado exitosamente, si es así llama a la función añadirDirectorio
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void abrirCarpetaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                añadirDirectorio(folderBrowserDialog.SelectedPath, tabControl);
            }
        }
        /// <summary>
        /// Evento que se produce cuando se da click en el menú: Archivo->Limpiar Carpeta
        /// detecta si el dialogo de abrir carpeta se ha acabado exitosamente, si es así llama a la función borrarMetadatosCarpeta
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void limpiarCarpetaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                borrarMetadatosCarpeta(folderBrowserDialog.SelectedPath, tabControl);
            }
        }
        /// <summary>
        /// Evento que se produce cuando se da click en el menú: Archivo->Generar resumen de carpeta
        /// detecta si el dialogo de abrir y guardar archivo se han acabado exitosamente, si es así llama a la función resumirMetadatosCarpeta
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void generarResumenDeCarpetaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    string[] paths={folderBrowserDialog.SelectedPath, saveFileDialog.FileName};
                    resumirMetadatosCarpeta(paths, tabControl);
                }
            }
        }
        /// <summary>
        /// Evento que se produce cuando se da click en el menú: Salir
        /// Cierra la aplicación
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cerrarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// Evento que se produce cuando se da click en el menú: Acciones->Borrar esta pestaña
        /// Borra los metadatos de la pestaña de la que se lanza el evento
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void borrarEstaPestañaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The menu item is enabled only when the selected tab holds a ListBox first, which
            // makes it a document tab. Its path sits at the same index in ficheros.
            borrarMetadatosDeFichero(ficheros[tabControl.SelectedIndex], (ListBox)tabControl.SelectedTab.Controls[0]);
        }
        /// <summary>
        /// Evento que se produce cuando se da click en el menú: Acciones->Borrar toda pestaña
        /// Recorre la lista de rutas de los archivos y, en las pestañas que muestran un documento,
        /// borra la información sensible de dicho archivo.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void borrarTodasLasPestañasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // This relies on ficheros having one entry per tab page, in the same order.
            for (int i = 0; i < ficheros.Count; i++)
            {
                // Folder tabs have a ProgressBar at Controls[0], so only document tabs are cleaned
                // here.
                if (tabControl.TabPages[i].Controls[0].GetType() == typeof(ListBox))
                {
                    borrarMetadatosDeFichero(ficheros[i],(ListBox)tabControl.TabPages[i].Controls[0]);
                }
            }
        }
        /// <summary>
        /// Evento que se produce cuando se da click en el menú: Pestañas->Cerrar Pestaña
        /// Elimina la ruta del archivo en el cuadro de texto en la posición del índice de la pestaña y elimina la pestaña de la posición del índice de la pestaña
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cerrarPestañaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (tabControl.SelectedIndex != -1)
            {
                // The path is removed first because removing the tab page changes SelectedIndex.
                ficheros.RemoveAt(tabControl.SelectedIndex);
                tabControl.Focus();
                tabControl.TabPages.RemoveAt(tabControl.SelectedIndex);
            }
        }
        /// <summary>
        /// Evento que se produce cuando se da click en el menú: Pestañas->Cerrar todas las pestañas
        /// Elimina la ruta del archivo en el cuadro de texto y elimina la pestaña
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cerrarTodasLasPestañasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            tabControl.Focus();
            // Tabs and paths are cleared together to keep the two lists aligned by index.
            tabControl.TabPages.Clear();
            ficheros.Clear();
        }
        /// <summary>
        /// Evento que se produce cuando se da click en el menú: Opciones
        /// Abre el un form modal para ver los parametros que puede modificar el usuario.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void opcionesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The shared options instance is shown, so its settings persist between openings and
            // are the ones read when metadata is removed.
            Program.FormOpcionesInstance.ShowDialog();
        }
        /// <summary>
        /// Evento que se produce cuando se da click en el menú: Opciones->Sobre
        /// Abre un form modal que muestra información sobre el Software
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sobreToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AboutBox ab = new AboutBox();
            ab.ShowDialog();
        }
        /// <summary>
        /// evento producido por el backgroundworker cuando se pide un borrado de meta información de una carpeta
        /// </summary>
        /// <param name="sender">objeto que lanza el evento, el backgroundworker</param>
        /// <param name="e"></param>
        private void backgroundWorkerBorrarCarpeta_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;

            // Paso la pestaña al manejador RunWorkerCompleted.
            e.Result = e.Argument;

            // The TabPage passed to RunWorkerAsync carries the progress bar, label and Cancel
            // button at Controls[0], [1] and [2].
            borrarTodosLosMetadatos(worker, (TabPage)e.Argument );
        }
        /// <summary>
        /// evento producido por el backgroundworker cuando acaba su trabajo, muestra si ha ocurrido algun error
        /// </summary>
        /// <param name="sender">usuario que lanza el evento</param>
        /// <param name="e"></param>
        private void backgroundWorkerBorrarCarpeta_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (this.InvokeRequired)
            {
                // The completed handler is re-posted to the UI thread here because it touches the
                // tab's controls.
                this.BeginInvoke(new backgroundWorker_RunWorkerCompleted_CallBack(backgroundWorkerBorrarCarpeta_RunWorkerCompleted), new object[] { sender, e });
                return;
            }
            // First, handle the case where an exception was thrown.
            if (e.Error != null)
            {
                // Error is checked before Result because reading Result throws when DoWork failed.
                MessageBox.Show("Ocurrió un error: " + e.Error.Message, "Error",MessageBoxButtons.OK,MessageBoxIcon.Stop);
            }
            else
            {
                ((Button)((TabPage)e.Result).Controls[2]).Visible = false;
            }
        }
        /// <summary>
        /// función que borra los meta datos a todos los ficheros con extensión aceptadas por el software que estén contenidos en una carpeta
        /// </summary>
        /// <param name="bw">ID del hilo que ha lanzado el evento</param>
        /// <param name="tab">TabPage en el que se realiza en borrado de la meta información</param>
        private void borrarTodosLosMetadatos(BackgroundWorker bw, TabPage tab)
        {
            List<string> lista = new List<string>();
            foreach(string patron in extensiones.Split(';')){
                // The search is not recursive. The folder path is found through the tab's index in
                // ficheros, so the tab must still be in the control.
                lista.AddRange(Directory.GetFiles(ficheros[tabControl.TabPages.IndexOf(tab)],patron));
            }//obtengo la lista de ficheros con extensiones aceptables de el directorio definido en el indice de la pestaña actual
            setProgressBar_Maximum_CallBack pgb_del = new setProgressBar_Maximum_CallBack(setProgressBar_Maximum);
            // Maximum equals the file count and Step is 1, so each PerformStep advances one file.
            // With zero files the loop is skipped and the completion texts are set directly.
            this.Invoke(pgb_del, new object[]{ (ProgressBar)tab.Controls[0], lista.Count});
            for (int i = 0; i < lista.Count; i++) {
                setLabel_Text_CallBack label_del = new setLabel_Text_CallBack(setLabel_Text);
                this.Invoke(label_del,new object[] { (Label)tab.Controls[1], "Borrando metadatos de " + Path.GetFileName(lista[i]) });
                // The bar steps before the file is processed, so with 4 files it shows 4/4 as soon
                // as the fourth file starts.
                this.Invoke(new MethodInvoker(((ProgressBar)tab.Controls[0]).PerformStep));
                
                // Null is passed because files cleaned from a folder have no list box of their
                // own.
                borrarMetadatosDeFichero(lista[i], null);//Borro los metadatos
                // Cancellation is checked only after a file is finished, so i+1 is the count
                // already processed. A cancel during the third file reports 3.
                if (backgroundWorkerBorrarCarpeta.CancellationPending)
                {
                    setTabPage_Text_CallBack tabCancelado_del = new setTabPage_Text_CallBack(setTabPage_Text);
                    this.Invoke(tabCancelado_del, new object[] { tab, "Borrado cancelado" });
                    setLabel_Text_CallBack labelCancelado_del = new setLabel_Text_CallBack(setLabel_Text);
                    this.Invoke(labelCancelado_del, new object[] { (Label)tab.Controls[1], "Se borraron los metadatos de " + (i+1) + " ficheros" });
                    return;
                }
            }
            setLabel_Text_CallBack labelFinal_del = new setLabel_Text_CallBack(setLabel_Text);
            this.Invoke(labelFinal_del, new object[] { (Label)tab.Controls[1], "Se borraron los metadatos de todos los ficheros" });
            setTabPage_Text_CallBack tabFinal_del = new setTabPage_Text_CallBack(setTabPage_Text);
            this.Invoke(tabFinal_del, new object[] { tab, "Metadatos borrados" });
        }
        /// <summary>
        /// evento producido cuando se pulsa el boton cancelar en el TabPage, aborta la tarea actual
        /// </summary>
        /// <param name="sender"> usuario que lanza el evento</param>
        /// <param name="e"></param>
        public void buttonCancel_Click(object sender, EventArgs e) {
            // Any Cancel button requests cancellation of both workers, and each worker checks only
            // its own flag.
            backgroundWorkerBorrarCarpeta.CancelAsync();
            backgroundWorkerResumirCarpeta.CancelAsync();
        }

        /// <summary>
        /// Evento que realiza el hilo al realizar el resumen de los metadatos de todos los archivos contenidos en una carpeta
        /// </summary>
        /// <param name="sender">usuario que lanza el evento</param>
        /// <param name="e"></param>
        private void backgroundWorkerResumirCarpeta_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;

            // Paso los argumentos al manejador RunWorkerCompleted.
            e.Result = e.Argument;

            // Result is set to the argument beforehand, so the completed handler can recover the
            // tab from args[0].
            resumirCarpeta(worker, (object[])e.Argument);
        }

        /// <summary>
        /// evento producido por el backgroundworker cuando acaba su trabajo, muestra si ha ocurrido algun error
        /// </summary>
        /// <param name="sender">usuario que lanza el evento</param>
        /// <param name="e"></param>
        private void backgroundWorkerResumirCarpeta_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new backgroundWorker_RunWorkerCompleted_CallBack(backgroundWorkerResumirCarpeta_RunWorkerCompleted), new object[] { sender, e });
                return;
            }
            // First, handle the case where an exception was thrown.
            if (e.Error != null)
            {
                MessageBox.Show("Ocurrió un error: " + e.Error.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            else
            {
                // DoWork returns normally on cancel, so this branch also runs after a cancellation
                // and hides the button.
                object[] args = ((object[])e.Result);
                TabPage t = (TabPage)args[0];
                ((Button)t.Controls[2]).Visible = false;
            }
        }
        /// <summary>
        /// función que resume los meta datos a todos los ficheros con extensión aceptadas por el software que estén contenidos en una carpeta
        /// </summary>
        /// <param name="bw">ID del hilo que ha lanzado el evento</param>
        /// <param name="args">args[0]: TabPage en el que se muestra el progreso del resumen, args[1]: rutas de la carpeta y del fichero de destino</param>
        private void resumirCarpeta(BackgroundWorker bw, object[] args)
        {
            // args has the shape built in resumirMetadatosCarpeta: the tab first, then the folder
            // and output paths.
            TabPage tab = (TabPage)args[0];
            string[] paths = (string[])args[1];
            string carpeta = paths[0];
            string fichero = paths[1];
            List<string> lista = new List<string>();
            foreach (string patron in extensiones.Split(';'))
            {
                // Files whose extension only starts with a three-letter pattern can also match
                // here. resumeFichero returns an empty line for those.
                lista.AddRange(Directory.GetFiles(carpeta, patron));
            }//obtengo la lista de ficheros con extensiones aceptables de la carpeta elegida
            setProgressBar_Maximum_CallBack pgb_del = new setProgressBar_Maximum_CallBack(setProgressBar_Maximum);
            this.Invoke(pgb_del, new object[] { (ProgressBar)tab.Controls[0], lista.Count });
            FileInfo file = new FileInfo(fichero);
            // CreateText creates or overwrites the output file, so an earlier summary at the same
            // path is replaced.
            StreamWriter sw = file.CreateText(); 
                for (int i = 0; i < lista.Count; i++)
            {
                setLabel_Text_CallBack label_del = new setLabel_Text_CallBack(setLabel_Text);
                this.Invoke(label_del, new object[] { (Label)tab.Controls[1], "Resumiendo metadatos de " + Path.GetFileName(lista[i]) });
                this.Invoke(new MethodInvoker(((ProgressBar)tab.Controls[0]).PerformStep));

                // Each file gives one line, and unsupported extensions give an empty line.
                sw.WriteLine(resumeFichero(lista[i]));//escribo el resumen de los datos del fichero
                if (backgroundWorkerResumirCarpeta.CancellationPending)
                {
                    // The writer is closed before returning, so the lines written before the
                    // cancel stay in the file.
                    sw.Close();
                    setTabPage_Text_CallBack tabCancelado_del = new setTabPage_Text_CallBack(setTabPage_Text);
                    this.Invoke(tabCancelado_del, new object[] { tab, "Resumen cancelado" });
                    setLabel_Text_CallBack labelCancelado_del = new setLabel_Text_CallBack(setLabel_Text);
                    this.Invoke(labelCancelado_del, new object[] { (Label)tab.Controls[1], "Se resumió los metadatos de " + (i + 1) + " ficheros" });
                    return;
                }
            }
            sw.Close();
            setLabel_Text_CallBack labelFinal_del = new setLabel_Text_CallBack(setLabel_Text);
            this.Invoke(labelFinal_del, new object[] { (Label)tab.Controls[1], "Se resumieron los metadatos de todos los ficheros" });
            setTabPage_Text_CallBack tabFinal_del = new setTabPage_Text_CallBack(setTabPage_Text);
            this.Invoke(tabFinal_del, new object[] { tab, "Resumen realizado" });
        }

        /// <summary>
        /// These three setters run on the UI thread through Invoke from the worker methods.
        /// </summary>
        private void setProgressBar_Maximum(ProgressBar pb, int max) {
            pb.Maximum = max;
        }
        private void setLabel_Text(Label l, string text) {
            l.Text = text;
        }
        private void setTabPage_Text(TabPage t, string text)
        {
            t.Text = text;
        }
        private void contextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            // The cast assumes this menu is attached only to ListBox controls.
            contextMenuStripListView.Items["copiarEstaLineaToolStripMenuItem"].Enabled=((((ListBox)contextMenuStripListView.SourceControl).Items.Count != 0)&& (((ListBox)contextMenuStripListView.SourceControl).SelectedItem != null));
            contextMenuStripListView.Items["copiarTodoToolStripMenuItem"].Enabled = (((ListBox)contextMenuStripListView.SourceControl).Items.Count != 0);
        }

        private void copiarEstaLineaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The item is enabled only when a line is selected, so SelectedItem is not null here.
            Clipboard.SetText(((ListBox)contextMenuStripListView.SourceControl).SelectedItem.ToString());
        }

        private void copiarTodoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string copy="";
            for (int i = 0; i < ((ListBox)contextMenuStripListView.SourceControl).Items.Count; i++)
            {
                // The separator is appended after every item, including the last one.
                copy = copy + ((ListBox)contextMenuStripListView.SourceControl).Items[i].ToString() + "\n\r";
            }
            // The menu item is enabled only when the list has items, so the text passed to SetText
            // is never empty.
            Clipboard.SetText(copy);
        }

        private void FormPrincipal_DragEnter(object sender, DragEventArgs e)
        {
            // Only file drops are accepted. Any other data shows the no-drop cursor.
            e.Effect = e.Data.GetDataPresent(DataFormats.FileDrop) ? DragDropEffects.Copy : DragDropEffects.None;
        }

        private void FormPrincipal_DragDrop(object sender, DragEventArgs e)
        {
            string[] paths = (string[])e.Data.GetData(DataFormats.FileDrop);
            foreach (string path in paths)
            {
                // Folders go through the same size prompt as the menu. Unsupported files are
                // ignored by añadirFichero.
                if (Directory.Exists(path) )
                {
                    añadirDirectorio(path,tabControl);
                }
                else {
                    añadirFichero(path,tabControl);
                }
            }
        }


        /// <summary>
        /// Función que comprueba que el fichero sea un documento de OpenOffice, si es así crea una pestaña y un cuadro de texto
        /// en el que apuntar la ubicación de dicho archivo
        /// </summary>
        /// <param name="pathFichero">Ruta absoluta del archivo</param>
        /// <param name="tc">TabControl en el que se va a insertar la pestaña para apuntar a dicho archivo</param>
        public static void añadirFichero(string pathFichero, TabControl tc)
        {
            // The comparison is case-sensitive, so only lower-case extensions reach OODocument.
            switch (Path.GetExtension(pathFichero))
            {
                case ".sxw":
                case ".odt":
                case ".ods":
                case ".odg":
                case ".odp":
                    OODocument.añadirFichero(pathFichero,tc);
                    break;
            }//Switch de extensión del documento
        }

        /// <summary>
        /// Función que resume los metadatos de un fichero de OpenOffice
        /// </summary>
        /// <param name="pathFichero">ruta del fichero</param>
        /// <returns>resumen del fichero metadatos formateado para ser mostrado</returns>
        public static string resumeFichero(string pathFichero)
        {
            switch (Path.GetExtension(pathFichero))
            {
                case ".sxw":
                case ".odt":
                case ".ods":
                case ".odg":
                case ".odp":
                    return OODocument.resumeFichero(pathFichero);
                default:
                    // Unsupported extensions return an empty string, so the summary gets a blank
                    // line instead of an error.
                    return "";
            }//Switch de extensión del documento
        }


        /// <summary>
        /// borrarMetadatosDeFichero borra los metadatos en función del tipo de fichero del que se trate
        /// </summary>
        /// <param name="pathFichero">ruta absoluta del fichero del que se quieren borrar los metadatos</param>
        public static void borrarMetadatosDeFichero(string pathFichero, ListBox lb)
        {
            switch (Path.GetExtension(pathFichero))
            {
                case ".sxw":
                case ".odt":
                case ".ods":
                case ".odg":
                case ".odp":
                    // The template comes from the shared options form, so the current options
                    // apply to every removal.
                    OODocument.borrarMetadatosDeFichero(pathFichero, Program.FormOpcionesInstance.OOPlantilla, lb);
                    break;
            }//Switch de extensión del documento

        }

        /// <summary>
        /// Función que añade los ficheros de una carpeta o borra sus metadatos,
        /// si el número de ficheros de la carpeta es mayor de 10 preguntará al usuario
        /// si quiere realizar la operación de borrar los meta datos de la carpeta en segundo plano
        /// </summary>
        /// <param name="pathDirectorio">ruta absoluta del Directorio</param>
        /// <param name="tc">TabControl que contendrá la información</param>
        public static void añadirDirectorio(string pathDirectorio, TabControl tc)
        {
            List<string> lista = new List<string>();
            foreach (string patron in Program.FormPrincipalInstance.extensiones.Split(';'))
            {
                lista.AddRange(Directory.GetFiles(pathDirectorio, patron));
            }
            // A folder with up to 10 matching files is opened as tabs. With 11 or more the user is
            // asked first.
            if (lista.Count <= 10)
            {
                foreach (string path in lista)
                {
                    switch (Path.GetExtension(path))
                    {
                        case ".sxw":
                        case ".odt":
                        case ".ods":
                        case ".odg":
                        case ".odp":
                            OODocument.añadirFichero(path, tc);
                            break;
                    }//Switch de extensión del documento
                }
            }
            else
            {
                DialogResult resultado = MessageBox.Show("Existen " + lista.Count + " archivos en la carpeta, son demasiados para ser visualizados, ¿desea directamente borrar sus metadatos?"
                    , "Exceso de archivos", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Asterisk);
                // No still opens every file as a tab, Yes cleans the folder in the background, and
                // Cancel does nothing.
                if (resultado == DialogResult.No)
                {
                    foreach (string path in lista)
                    {
                        switch (Path.GetExtension(path))
                        {
                            case ".sxw":
                            case ".odt":
                            case ".ods":
                            case ".odg":
                            case ".odp":
                                OODocument.añadirFichero(path, tc);
                                break;
                        }//Switch de extensión del documento
                    }
                }
                else {
                    if (resultado != DialogResult.Cancel)
                    {
                        borrarMetadatosCarpeta(pathDirectorio, tc);
                    }
                }
            }
        }


        /// <summary>
        /// Borra en segundo plano los metadatos de los archivos de una carpeta, mostrando el progreso en una pestaña nueva
        /// </summary>
        /// <param name="path">ruta absoluta de la carpeta</param>
        public static void borrarMetadatosCarpeta(string path, TabControl tc)
        {
            // Only one folder cleaning can run at a time, and a second request is rejected rather
            // than queued.
            if (Program.FormPrincipalInstance.backgroundWorkerBorrarCarpeta.IsBusy)
            {
                MessageBox.Show("Ya se están borrando los metadatos de una carpeta", "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            // The folder path is added before the tab, so both land at the same index and the
            // worker can find the path.
            Program.FormPrincipalInstance.ficheros.Add(path);
            tc.TabPages.Add("Borrando metadatos...");
            // The new tab is selected so the progress is visible at once.
            tc.SelectedIndex = tc.TabCount-1;
            ProgressBar pb = new ProgressBar();
            pb.Top = 20;
            pb.Left = 10;
            // Width is taken from the tab page, and the anchors keep the bar stretching when the
            // form is resized.
            pb.Width = tc.TabPages[tc.TabCount - 1].Width - 20;
            pb.Height = 20;
            pb.Anchor = AnchorStyles.Top | AnchorStyles.Left |AnchorStyles.Right;
            pb.Step = 1;
            // The add order fixes the indexes the worker and completed handler use: ProgressBar 0,
            // Label 1, Button 2.
            tc.TabPages[tc.TabCount - 1].Controls.Add(pb);
            Label label = new Label();
            label.Top = 50;
            label.Left = 20;
            // This leaves room for the button. On a 400-pixel tab the label spans 20 to 300 and
            // the button starts at 310.
            label.Width = tc.TabPages[tc.TabCount - 1].Width - 120;
            label.Height = 16;
            label.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            label.AutoEllipsis = true;
            tc.TabPages[tc.TabCount - 1].Controls.Add(label);
            Button btn = new Button();
            btn.Top = label.Top;
            btn.Width = 80;
            // This right-aligns the button with the bar. On a 400-pixel tab the bar is 380 wide,
            // so the button Left is 10 + 380 - 80 = 310.
            btn.Left = pb.Left + pb.Width - btn.Width;
            btn.Height = 23;
            btn.Click += new EventHandler(Program.FormPrincipalInstance.buttonCancel_Click);
            btn.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            btn.Text = "Cancelar";
            tc.TabPages[tc.TabCount - 1].Controls.Add(btn);
            // The tab page itself is the worker argument, and DoWork copies it into Result for the
            // completed handler.
            Program.FormPrincipalInstance.backgroundWorkerBorrarCarpeta.RunWorkerAsync(tc.TabPages[tc.TabCount - 1]);

        }
        /// <summary>
        /// Resume los archivos de una carpeta, y vuelca esa información a un documento pasado como parámetro.
        /// </summary>
        /// <param name="paths">paths[0]: ruta absoluta de la carpeta, paths[1]: ruta del fichero de destino</param>
        /// <param name="tc">Tab Control al que se atacará para volcar informacion, creará una pestaña</param>
        public static void resumirMetadatosCarpeta(string[] paths, TabControl tc)
        {
            // Only one summary can run at a time, and a second request is rejected.
            if (Program.FormPrincipalInstance.backgroundWorkerResumirCarpeta.IsBusy)
            {
                MessageBox.Show("Ya se está resumiendo una carpeta", "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            // The summary tab has no document path, so an empty entry keeps ficheros aligned with
            // the tab indexes.
            Program.FormPrincipalInstance.ficheros.Add("");
            tc.TabPages.Add("Resumiendo carpeta...");
            tc.SelectedIndex = tc.TabCount - 1;
            ProgressBar pb = new ProgressBar();
            pb.Top = 20;
            pb.Left = 10;
            pb.Width = tc.TabPages[tc.TabCount - 1].Width - 20;
            pb.Height = 20;
            pb.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            pb.Step = 1;
            // Same layout and order as the cleaning tab: ProgressBar 0, Label 1, Button 2.
            tc.TabPages[tc.TabCount - 1].Controls.Add(pb);
            Label label = new Label();
            label.Top = 50;
            label.Left = 20;
            label.Width = tc.TabPages[tc.TabCount - 1].Width - 120;
            label.Height = 16;
            label.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            label.AutoEllipsis = true;
            tc.TabPages[tc.TabCount - 1].Controls.Add(label);
            Button btn = new Button();
            btn.Top = label.Top;
            btn.Width = 80;
            btn.Left = pb.Left + pb.Width - btn.Width;
            btn.Height = 23;
            btn.Click += new EventHandler(Program.FormPrincipalInstance.buttonCancel_Click);
            btn.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            btn.Text = "Cancelar";
            tc.TabPages[tc.TabCount - 1].Controls.Add(btn);
            // The argument is an object[] of the tab and the paths array, matching what
            // resumirCarpeta unpacks.
            Program.FormPrincipalInstance.backgroundWorkerResumirCarpeta.RunWorkerAsync(new object[] { tc.TabPages[tc.TabCount - 1],paths});

        }
    }
}
