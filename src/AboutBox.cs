using System;
using System.Reflection;
using System.Windows.Forms;

namespace OOMetaExtractor
{
    /// <summary>
    /// Formulario modal que muestra información sobre el Software,
    /// tomada de los atributos del ensamblado
    /// </summary>
    public partial class AboutBox : Form
    {
        /// <summary>
        /// constructor de la clase AboutBox
        /// </summary>
        public AboutBox()
        {
            InitializeComponent();
            Assembly ensamblado = Assembly.GetExecutingAssembly();
            labelNombre.Text = ((AssemblyProductAttribute)Attribute.GetCustomAttribute(ensamblado, typeof(AssemblyProductAttribute))).Product;
            labelVersion.Text = "Versión " + ensamblado.GetName().Version;
            labelDescripcion.Text = ((AssemblyDescriptionAttribute)Attribute.GetCustomAttribute(ensamblado, typeof(AssemblyDescriptionAttribute))).Description;
            this.Text = "Sobre " + labelNombre.Text;
        }
    }
}
