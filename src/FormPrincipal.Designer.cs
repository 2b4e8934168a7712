namespace OOMetaExtractor
{
    partial class FormPrincipal
    {
        /// <summary>
        /// Contenedor de componentes del formulario
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Libera los recursos que se estén usando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben liberar</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPrincipal));
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.menuStripPrincipal = new System.Windows.Forms.MenuStrip();
            this.archivoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.abrirArchivoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.abrirCarpetaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.limpiarCarpetaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.generarResumenDeCarpetaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.cerrarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pestañasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cerrarPestañaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cerrarTodasLasPestañasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.accionesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.borrarEstaPestañaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.borrarTodasLasPestañasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.opcionesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sobreToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.backgroundWorkerBorrarCarpeta = new System.ComponentModel.BackgroundWorker();
            this.contextMenuStripListView = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.copiarEstaLineaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copiarTodoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.backgroundWorkerResumirCarpeta = new System.ComponentModel.BackgroundWorker();
            this.menuStripPrincipal.SuspendLayout();
            this.contextMenuStripListView.SuspendLayout();
            this.SuspendLayout();
            // 
            // openFileDialog
            // 
            resources.ApplyResources(this.openFileDialog, "openFileDialog");
            // 
            // tabControl
            // 
            this.tabControl.AllowDrop = true;
            resources.ApplyResources(this.tabControl, "tabControl");
            this.tabControl.ImageList = this.imageList;
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.DragDrop += new System.Windows.Forms.DragEventHandler(this.FormPrincipal_DragDrop);
            this.tabControl.DragEnter += new System.Windows.Forms.DragEventHandler(this.FormPrincipal_DragEnter);
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "openoffice.png");
            this.imageList.Images.SetKeyName(1, "Microsoft office.png");
            // 
            // menuStripPrincipal
            // 
            this.menuStripPrincipal.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.archivoToolStripMenuItem,
            this.pestañasToolStripMenuItem,
            this.accionesToolStripMenuItem,
            this.opcionesToolStripMenuItem,
            this.sobreToolStripMenuItem});
            resources.ApplyResources(this.menuStripPrincipal, "menuStripPrincipal");
            this.menuStripPrincipal.Name = "menuStripPrincipal";
            this.menuStripPrincipal.MenuActivate += new System.EventHandler(this.menuStrip_MenuActivate);
            // 
            // archivoToolStripMenuItem
            // 
            this.archivoToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.abrirArchivoToolStripMenuItem,
            this.abrirCarpetaToolStripMenuItem,
            this.toolStripSeparator1,
            this.limpiarCarpetaToolStripMenuItem,
            this.generarResumenDeCarpetaToolStripMenuItem,
            this.toolStripSeparator2,
            this.cerrarToolStripMenuItem});
            this.archivoToolStripMenuItem.Name = "archivoToolStripMenuItem";
            resources.ApplyResources(this.archivoToolStripMenuItem, "archivoToolStripMenuItem");
            // 
            // abrirArchivoToolStripMenuItem
            // 
            this.abrirArchivoToolStripMenuItem.Name = "abrirArchivoToolStripMenuItem";
            resources.ApplyResources(this.abrirArchivoToolStripMenuItem, "abrirArchivoToolStripMenuItem");
            this.abrirArchivoToolStripMenuItem.Click += new System.EventHandler(this.abrirArchivoToolStripMenuItem_Click);
            // 
            // abrirCarpetaToolStripMenuItem
            // 
            this.abrirCarpetaToolStripMenuItem.Name = "abrirCarpetaToolStripMenuItem";
            resources.ApplyResources(this.abrirCarpetaToolStripMenuItem, "abrirCarpetaToolStripMenuItem");
            this.abrirCarpetaToolStripMenuItem.Click += new System.EventHandler(this.abrirCarpetaToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // limpiarCarpetaToolStripMenuItem
            // 
            this.limpiarCarpetaToolStripMenuItem.Name = "limpiarCarpetaToolStripMenuItem";
            resources.ApplyResources(this.limpiarCarpetaToolStripMenuItem, "limpiarCarpetaToolStripMenuItem");
            this.limpiarCarpetaToolStripMenuItem.Click += new System.EventHandler(this.limpiarCarpetaToolStripMenuItem_Click);
            // 
            // generarResumenDeCarpetaToolStripMenuItem
            // 
            this.generarResumenDeCarpetaToolStripMenuItem.Name = "generarResumenDeCarpetaToolStripMenuItem";
            resources.ApplyResources(this.generarResumenDeCarpetaToolStripMenuItem, "generarResumenDeCarpetaToolStripMenuItem");
            this.generarResumenDeCarpetaToolStripMenuItem.Click += new System.EventHandler(this.generarResumenDeCarpetaToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // cerrarToolStripMenuItem
            // 
            this.cerrarToolStripMenuItem.Name = "cerrarToolStripMenuItem";
            resources.ApplyResources(this.cerrarToolStripMenuItem, "cerrarToolStripMenuItem");
            this.cerrarToolStripMenuItem.Click += new System.EventHandler(this.cerrarToolStripMenuItem_Click);
            // 
            // pestañasToolStripMenuItem
            // 
            this.pestañasToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cerrarPestañaToolStripMenuItem,
            this.cerrarTodasLasPestañasToolStripMenuItem});
            this.pestañasToolStripMenuItem.Name = "pestañasToolStripMenuItem";
            resources.ApplyResources(this.pestañasToolStripMenuItem, "pestañasToolStripMenuItem");
            // 
            // cerrarPestañaToolStripMenuItem
            // 
            this.cerrarPestañaToolStripMenuItem.Name = "cerrarPestañaToolStripMenuItem";
            resources.ApplyResources(this.cerrarPestañaToolStripMenuItem, "cerrarPestañaToolStripMenuItem");
            this.cerrarPestañaToolStripMenuItem.Click += new System.EventHandler(this.cerrarPestañaToolStripMenuItem_Click);
            // 
            // cerrarTodasLasPestañasToolStripMenuItem
            // 
            this.cerrarTodasLasPestañasToolStripMenuItem.Name = "cerrarTodasLasPestañasToolStripMenuItem";
            resources.ApplyResources(this.cerrarTodasLasPestañasToolStripMenuItem, "cerrarTodasLasPestañasToolStripMenuItem");
            this.cerrarTodasLasPestañasToolStripMenuItem.Click += new System.EventHandler(this.cerrarTodasLasPestañasToolStripMenuItem_Click);
            // 
            // accionesToolStripMenuItem
            // 
            this.accionesToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.borrarEstaPestañaToolStripMenuItem,
            this.borrarTodasLasPestañasToolStripMenuItem});
            this.accionesToolStripMenuItem.Name = "accionesToolStripMenuItem";
            resources.ApplyResources(this.accionesToolStripMenuItem, "accionesToolStripMenuItem");
            // 
            // borrarEstaPestañaToolStripMenuItem
            // 
            this.borrarEstaPestañaToolStripMenuItem.Name = "borrarEstaPestañaToolStripMenuItem";
            resources.ApplyResources(this.borrarEstaPestañaToolStripMenuItem, "borrarEstaPestañaToolStripMenuItem");
            this.borrarEstaPestañaToolStripMenuItem.Click += new System.EventHandler(this.borrarEstaPestañaToolStripMenuItem_Click);
            // 
            // borrarTodasLasPestañasToolStripMenuItem
            // 
            this.borrarTodasLasPestañasToolStripMenuItem.Name = "borrarTodasLasPestañasToolStripMenuItem";
            resources.ApplyResources(this.borrarTodasLasPestañasToolStripMenuItem, "borrarTodasLasPestañasToolStripMenuItem");
            this.borrarTodasLasPestañasToolStripMenuItem.Click += new System.EventHandler(this.borrarTodasLasPestañasToolStripMenuItem_Click);
            // 
            // opcionesToolStripMenuItem
            // 
            this.opcionesToolStripMenuItem.Name = "opcionesToolStripMenuItem";
            resources.ApplyResources(this.opcionesToolStripMenuItem, "opcionesToolStripMenuItem");
            this.opcionesToolStripMenuItem.Click += new System.EventHandler(this.opcionesToolStripMenuItem_Click);
            // 
            // sobreToolStripMenuItem
            // 
            this.sobreToolStripMenuItem.Name = "sobreToolStripMenuItem";
            resources.ApplyResources(this.sobreToolStripMenuItem, "sobreToolStripMenuItem");
            this.sobreToolStripMenuItem.Click += new System.EventHandler(this.sobreToolStripMenuItem_Click);
            // 
            // folderBrowserDialog
            // 
            resources.ApplyResources(this.folderBrowserDialog, "folderBrowserDialog");
            this.folderBrowserDialog.ShowNewFolderButton = false;
            // 
            // backgroundWorkerBorrarCarpeta
            // 
            this.backgroundWorkerBorrarCarpeta.WorkerSupportsCancellation = true;
            this.backgroundWorkerBorrarCarpeta.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerBorrarCarpeta_DoWork);
            this.backgroundWorkerBorrarCarpeta.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerBorrarCarpeta_RunWorkerCompleted);
            // 
            // contextMenuStripListView
            // 
            this.contextMenuStripListView.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copiarEstaLineaToolStripMenuItem,
            this.copiarTodoToolStripMenuItem});
            this.contextMenuStripListView.Name = "contextMenuStripListView";
            resources.ApplyResources(this.contextMenuStripListView, "contextMenuStripListView");
            this.contextMenuStripListView.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip_Opening);
            // 
            // copiarEstaLineaToolStripMenuItem
            // 
            this.copiarEstaLineaToolStripMenuItem.Name = "copiarEstaLineaToolStripMenuItem";
            resources.ApplyResources(this.copiarEstaLineaToolStripMenuItem, "copiarEstaLineaToolStripMenuItem");
            this.copiarEstaLineaToolStripMenuItem.Click += new System.EventHandler(this.copiarEstaLineaToolStripMenuItem_Click);
            // 
            // copiarTodoToolStripMenuItem
            // 
            this.copiarTodoToolStripMenuItem.Name = "copiarTodoToolStripMenuItem";
            resources.ApplyResources(this.copiarTodoToolStripMenuItem, "copiarTodoToolStripMenuItem");
            this.copiarTodoToolStripMenuItem.Click += new System.EventHandler(this.copiarTodoToolStripMenuItem_Click);
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.DefaultExt = "txt";
            // 
            // backgroundWorkerResumirCarpeta
            // 
            this.backgroundWorkerResumirCarpeta.WorkerSupportsCancellation = true;
            this.backgroundWorkerResumirCarpeta.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerResumirCarpeta_DoWork);
            this.backgroundWorkerResumirCarpeta.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerResumirCarpeta_RunWorkerCompleted);
            // 
            // FormPrincipal
            // 
            this.AllowDrop = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.menuStripPrincipal);
            this.Controls.Add(this.tabControl);
            this.MainMenuStrip = this.menuStripPrincipal;
            this.Name = "FormPrincipal";
            this.Load += new System.EventHandler(this.FormPrincipal_Load);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.FormPrincipal_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.FormPrincipal_DragEnter);
            this.menuStripPrincipal.ResumeLayout(false);
            this.menuStripPrincipal.PerformLayout();
            this.contextMenuStripListView.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.MenuStrip menuStripPrincipal;
        private System.Windows.Forms.ToolStripMenuItem archivoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pestañasToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sobreToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem abrirArchivoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem abrirCarpetaToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem cerrarToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cerrarPestañaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cerrarTodasLasPestañasToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem accionesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem borrarEstaPestañaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem borrarTodasLasPestañasToolStripMenuItem;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        private System.Windows.Forms.ToolStripMenuItem limpiarCarpetaToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem copiarEstaLineaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copiarTodoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem generarResumenDeCarpetaToolStripMenuItem;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.ImageList imageList;
        public System.Windows.Forms.ContextMenuStrip contextMenuStripListView;
        public System.ComponentModel.BackgroundWorker backgroundWorkerBorrarCarpeta;
        private System.Windows.Forms.ToolStripMenuItem opcionesToolStripMenuItem;
        public System.ComponentModel.BackgroundWorker backgroundWorkerResumirCarpeta;
    }
}
