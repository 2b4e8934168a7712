using System;
using System.Windows.Forms;

namespace OOMetaExtractor
{
    /// <summary>
    /// Formulario modal en el que el usuario elige qué tipos de metadatos se borran
    /// y los valores que los sustituyen
    /// </summary>
    public partial class FormOpciones : Form
    {
        /// <summary>
        /// plantilla que usan todos los borrados de metadatos
        /// </summary>
        public OOPlantillaDeBorrado OOPlantilla = new OOPlantillaDeBorrado();

        /// casilla de cada tipo (se borra o no) y cuadro de texto con el valor que lo sustituye
        private CheckBox[] casillas = new CheckBox[OOPlantillaDeBorrado.tipos.GetLength(0)];
        private TextBox[] valores = new TextBox[OOPlantillaDeBorrado.tipos.GetLength(0)];

        /// <summary>
        /// constructor de la clase FormOpciones
        /// Todos los tipos empiezan seleccionados y con un valor vacío,
        /// crea una fila por tipo, con cuadro de texto solo en los tipos que se sustituyen por un valor
        /// </summary>
        public FormOpciones()
        {
            InitializeComponent();
            for (int i = 0; i < casillas.Length; i++)
            {
                OOPlantilla.seleccionado[i] = true;
                OOPlantilla.valor[i] = "";
                casillas[i] = new CheckBox();
                casillas[i].Name = "checkBox" + i;
                casillas[i].Text = OOPlantillaDeBorrado.tipos[i, 0];
                casillas[i].Top = 12 + i * 26;
                casillas[i].Left = 12;
                casillas[i].Width = 260;
                Controls.Add(casillas[i]);
                if (OOPlantillaDeBorrado.tipos[i, 1] == "True")
                {
                    valores[i] = new TextBox();
                    valores[i].Name = "textBox" + i;
                    valores[i].Top = casillas[i].Top;
                    valores[i].Left = 280;
                    valores[i].Width = 160;
                    Controls.Add(valores[i]);
                }
            }
        }
        /// <summary>
        /// Evento que se produce cuando se muestra u oculta el formulario
        /// Al mostrarse, las filas enseñan lo que contiene la plantilla
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormOpciones_VisibleChanged(object sender, EventArgs e)
        {
            if (!Visible) return;
            for (int i = 0; i < casillas.Length; i++)
            {
                casillas[i].Checked = OOPlantilla.seleccionado[i];
                if (valores[i] != null) valores[i].Text = OOPlantilla.valor[i];
            }
        }
        /// <summary>
        /// Evento que se produce cuando se da click en Aceptar
        /// Guarda las filas en la plantilla y cierra el formulario
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonAceptar_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < casillas.Length; i++)
            {
                OOPlantilla.seleccionado[i] = casillas[i].Checked;
                if (valores[i] != null) OOPlantilla.valor[i] = valores[i].Text;
            }
            this.Close();
        }
    }
}
