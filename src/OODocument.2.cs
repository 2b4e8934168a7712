using System;
using System.IO;
using System.Windows.Forms;
using Ionic.Utils.Zip;
using System.Xml;

namespace OOMetaExtractor
{
    class OODocument
    {
        public static void borrarMetadatosDeFichero(string pathFichero, string plantilla,System.Windows.Forms.ListBox lb)
        {
            /* Resumen:
             * unzip file to 'content.xml' ---->>> leer 'content.xml' ---->>> borrar informacion sensible ---->>> save file from 'content.xml' to file 'content.xml' ----->>> zip 'content.xml to origin file
             * descomprimir el archivo 'content.xml' ---->>>> abrir 'content.xml' ----->>> borrar datos sensibles ----->>> guardar archivo de 'content.xml' a el mismo ----->>> comprimir 'content.xml' a archivo original 
            */
            string salida = "";
            StreamWriter output;
            string carpetaTrabajo = Path.GetDirectoryName(Application.ExecutablePath) + "\\TMP\\";
            var file = new ZipFile(pathFichero);
            file.Extract(carpetaTrabajo + "content.xml", Ionic.Utils.Zip.ExtractExistingFileAction.OverwriteSilently);
            file.Extract(carpetaTrabajo + "meta.xml", Ionic.Utils.Zip.ExtractExistingFileAction.OverwriteSilently);                              
            XmlDocument XML_doc_content = new XmlDocument();
            //                Abro el archivo content.xml
            XML_doc_content.Load(@carpetaTrabajo + "content.xml");
            //Borro las anotaciones, optimizacion en nodos
            foreach (XmlNode node in XML_doc_content.SelectNodes("//office:text//text:p//office:annotation", NameTable(XML_doc_content)))
            {
                if (!string.IsNullOrEmpty(node.InnerXml))
                {
                    //Almaceno los valores que quiero para poder setear la longitud del listbox en la interfaz grafica.
                    lb.Invoke(new 
                        Action(
                        delegate{
                            lb.Items.Add(node.SelectSingleNode("//dc:creator", NameTable(XML_doc_content)).InnerText
                                + " --> " + node.SelectSingleNode("//dc:date", NameTable(XML_doc_content)).InnerText
                                + " --> " + Path.GetFileName(pathFichero));                            
                        }));
                }
                //Borro la anotacion
                node.ParentNode.RemoveChild(node);
            }//fin de borra las anotaciones, optimizacion en nodos
            foreach (XmlNode node in XML_doc_content.SelectNodes("//style:master-page//style:header//*", NameTable(XML_doc_content)))
            {
                node.RemoveAll();
            }//fin borrado de estilos de cabeceras
            foreach (XmlNode node in XML_doc_content.SelectNodes("//style:master-page//style:footer//*", NameTable(XML_doc_content)))
            {
                node.RemoveAll();
            }//fin borrado de estilos de pies
            XML_doc_content.SelectSingleNode("//office:document-content//office:text//text:tracked-changes", NameTable(XML_doc_content)).RemoveAll();
            XML_doc_content.Save(@carpetaTrabajo + "content.xml");
            //Ahora leo el archivo original para conservar todos los espacios y las tabulaciones y cambiar en el texto original el encabezado que jode la vida
            StreamReader sr = new StreamReader(@carpetaTrabajo + "content.xml");
            //Modificar el encabezado de content.xml
            salida = sr.ReadToEnd() + "\n";
            sr.Close();
            //recomponer el aspecto del archivo, creando "huecos" y recomponer el "<?xml version='1.0' encoding="UTF-8"?>"
            salida = salida.Replace(@" xmlns:", @"
    xmlns:");
            salida = salida.Replace(@"<?xml version=""1.0"" encoding=""UTF-8""?>", @"<?xml version=""1.0"" encoding=""UTF-8""?>
");
            salida = salida.Replace("> <", ">\n    <");//reemplazo  todas las etiquetas de nodo para despues volver a introducirlas con  menos espaciado
            //Escribir en archivo el resultado de salida;
            output = new StreamWriter(@carpetaTrabajo + "content.xml");
            output.Write(salida);
            output.Close();
            sr = new StreamReader(@carpetaTrabajo + "meta.xml");
            //Modificar el encabezado de meta.xml
            salida = sr.ReadToEnd();
            sr.Close();
            //recomponer el aspecto del archivo, creando "huecos" y recomponer el "<?xml version='1.0' encoding="UTF-8"?>"
            salida = salida.Replace(@" xmlns:", @"
    xmlns:");
            salida = salida.Replace(@"<?xml version=""1.0"" encoding=""UTF-8""?>", @"<?xml version=""1.0"" encoding=""UTF-8""?>
");
            salida = salida.Replace("> <", ">\n    <");//reemplazo  todas las etiquetas de nodo para despues volver a introducirlas con  menos espaciado
            //Escribir en archivo el resultado de salida;
            output = new StreamWriter(@carpetaTrabajo + "meta.xml");
            output.Write(salida);
            output.Close();
            file.AddFile(carpetaTrabajo + "content.xml", "");
            file.AddFile(carpetaTrabajo + "meta.xml", "");
            file.Save();
            file.Dispose();
            if ((Path.GetFileName(@carpetaTrabajo + "content.xml") != Path.GetFileName(pathFichero)))
            {
                File.Move(@carpetaTrabajo + "content.xml", Path.GetDirectoryName(pathFichero) + "\\" + Path.GetFileName(pathFichero).Substring(0, Path.GetFileName(pathFichero).IndexOf('.')) + Path.GetExtension(@carpetaTrabajo + "content.xml"));
                File.Delete(pathFichero);
            }
            if ((Path.GetFileName(@carpetaTrabajo + "meta.xml") != Path.GetFileName(pathFichero)))
            {
                File.Move(@carpetaTrabajo + "meta.xml", Path.GetDirectoryName(pathFichero) + "\\" + Path.GetFileName(pathFichero).Substring(0, Path.GetFileName(pathFichero).IndexOf('.')) + Path.GetExtension(@carpetaTrabajo + "meta.xml"));
                File.Delete(pathFichero);
            }
        }

        public static void añadirFichero(string path,System.Windows.Forms.TabControl tc)
        {
            tc.TabPages.Add(Path.GetFileName(path));
            tc.TabPages[tc.TabCount - 1].ImageIndex = 0;//Abro documentos OpenOffice
            Program.FormPrincipalInstance.ficheros.Add(path);
            tc.SelectedIndex = tc.TabCount - 1;
            //Creo el control listbox
            System.Windows.Forms.ListBox listbox = new System.Windows.Forms.ListBox();
            listbox.Width = tc.TabPages[tc.TabCount - 1].Width - 15;
            listbox.Height = tc.TabPages[tc.TabCount - 1].Height - 15;
            listbox.Left = 10;
            listbox.Top = 10;
            listbox.ContextMenuStrip = Program.FormPrincipalInstance.contextMenuStripListView;
            listbox.ScrollAlwaysVisible = true;
            //Agrego el control al tabPage
            tc.SelectedTab.Controls.Add(listbox);
            System.Windows.Forms.TabPage TPaux=tc.SelectedTab;
            TPaux.Text = "Borrando metadatos...";
            TPaux.Update();
            tc.TabPages[tc.TabCount - 1].Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Top;
            BorrarMetadatosDeFicheroAsync(path, Program.FormOpcionesInstance.OOPlantilla, listbox);
            TPaux.Text = Path.GetFileName(path);
            TPaux.Update();
        }

        public static string resumeFichero(string path)
        {
            string salida = "";
            string carpetaTrabajo = Path.GetDirectoryName(Application.ExecutablePath) + "\\TMP\\";            
            var file = new ZipFile(path);
            file.Extract(carpetaTrabajo + "content.xml", Ionic.Utils.Zip.ExtractExistingFileAction.OverwriteSilently);
            file.Extract(carpetaTrabajo + "meta.xml", Ionic.Utils.Zip.ExtractExistingFileAction.OverwriteSilently);
            XmlDocument XML_doc_content = new XmlDocument();
            //                Abro el archivo content.xml
            XML_doc_content.Load(@carpetaTrabajo + "content.xml");
            //Recorro las anotaciones, optimizacion en nodos
            foreach (XmlNode node in XML_doc_content.SelectNodes("//office:text//text:p//office:annotation", NameTable(XML_doc_content)))
            {
                if (!string.IsNullOrEmpty(node.InnerXml))
                {
                    salida = salida + node.SelectSingleNode("//dc:creator", NameTable(XML_doc_content)).InnerText
                                + " --> " + node.SelectSingleNode("//dc:date", NameTable(XML_doc_content)).InnerText
                                + " --> " + Path.GetFileName(path) + "\n";
                }
                //Borro la anotacion
                node.ParentNode.RemoveChild(node);
            }//fin de recorrer las anotaciones, optimizacion en nodos
            StreamReader sr = new StreamReader(@carpetaTrabajo + "content.xml");
            sr.Close();
            sr = new StreamReader(@carpetaTrabajo + "meta.xml");
            //Añado el contenido de meta.xml al resumen
            salida = salida + sr.ReadToEnd();
            sr.Close();
            if (salida == "")
                salida = Path.GetFileName(path) + " no se encontró ningún resumen";
            else
                salida = Path.GetFileName(path) + "\n" + salida;
            return salida;
        }

        public static void BorrarMetadatosDeFicheroAsync(string pathFichero, string plantilla, System.Windows.Forms.ListBox lb)
        {
            lb.Invoke(new Action(delegate { borrarMetadatosDeFichero(pathFichero, plantilla, lb); }));
        }

        public static XmlNamespaceManager NameTable(XmlDocument doc)
        {
            XmlNamespaceManager nt = new XmlNamespaceManager(doc.NameTable);
            nt.AddNamespace("office", @"urn:oasis:names:tc:opendocument:xmlns:office:1.0");
            nt.AddNamespace("presentation", @"urn:oasis:names:tc:opendocument:xmlns:presentation:1.0");
            nt.AddNamespace("style", @"urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            nt.AddNamespace("text", @"urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            nt.AddNamespace("dc", @"http://purl.org/dc/elements/1.1/");
            nt.AddNamespace("meta", @"urn:oasis:names:tc:opendocument:xmlns:meta:1.0");            
            return nt;
        }
    }
}
