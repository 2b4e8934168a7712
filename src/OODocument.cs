/*
 * Reads and scrubs metadata in zip-packaged office documents by unpacking them into one shared
 * temp folder and working on the extracted meta.xml, settings.xml and content.xml with
 * XmlDocument. añadirFichero shows what it finds as lines in a ListBox on a new tab. resumeFichero
 * returns a shorter plain-text summary. borrarMetadatosDeFichero rewrites the selected fields and
 * zips the whole folder back over the source file. All three methods share tempFolder and begin by
 * deleting and recreating it, so each call discards whatever an earlier call left there; for .sxw
 * input, files from a DTD folder beside the executable are copied in first.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Ionic.Zip;
using System.Xml;
using System.IO;

namespace OOMetaExtractor
{
    /// <summary>
    /// Holds no data of its own besides tempFolder; every method re-extracts from the file on disk,
    /// so nothing read by one call is reused by the next.
    /// </summary>
    public static class OODocument
    {
        /// <summary>
        /// Computed once when the class is first used: the full startup directory followed by
        /// \temp\. The trailing backslash matters, since file names are appended by plain
        /// concatenation (tempFolder + "meta.xml"), and the archive rebuild in
        /// borrarMetadatosDeFichero cuts tempFolder.Length characters off each full path to find an
        /// entry's folder.
        /// </summary>
        private static string tempFolder = Path.GetFullPath(Application.StartupPath) + @"\temp\";

        /// <summary>
        /// Registers the file with the main form, opens a tab for it and fills that tab's ListBox
        /// with one line per metadata item found. The work runs in phases, each with its own try:
        /// extract three entries, then read meta.xml, settings.xml and content.xml in that order. A
        /// failure in extraction or in the meta or settings phase writes an error line and returns,
        /// so later phases are skipped; the tab stays open with whatever lines were added before
        /// the failure.
        /// </summary>
        public static void añadirFichero(string pathFichero, TabControl tc)
        {
            // The path is recorded before any check, so a file that later turns out not to be a
            // valid zip is still in ficheros.
            Program.FormPrincipalInstance.ficheros.Add(pathFichero);

            //creamos el directorio temporal
            if (Directory.Exists(tempFolder)) Directory.Delete(tempFolder, true);
            // Together with the recursive delete just above, this leaves the folder empty, so an
            // XML file from an earlier document can never be read as part of this one. Neither
            // call is inside a try, so an I/O error here reaches the caller before any tab is
            // created.
            Directory.CreateDirectory(tempFolder);

            //Si es un archivo OpenOffice 1.1 copiamos las DTD
            if (Path.GetExtension(pathFichero) == ".sxw")
            {
                //copiamos las xml
                DirectoryInfo xmlFolder = new DirectoryInfo(Path.GetFullPath(Application.StartupPath) + @"\DTD\");
                // The extension test above is case-sensitive, so a name ending in .SXW skips this
                // copy. Every file in the DTD folder is copied into the temp folder with overwrite
                // enabled; if that folder does not exist, GetFiles throws outside any try block.
                foreach (FileInfo archivo in xmlFolder.GetFiles())
                {
                    archivo.CopyTo(tempFolder + archivo.Name, true);
                }
            }
            // Names over 20 characters are cut to 17 plus "...", so the tab title is at most 20
            // characters: informe_trimestral_final.odt (28 characters) becomes
            // informe_trimestra... . The full path goes into the tooltip further down.
            if (Path.GetFileName(pathFichero).Length > 20)
            {
                tc.TabPages.Add(Path.GetFileName(pathFichero).Substring(0, 17) + "...");
            }
            else
            {
                tc.TabPages.Add(Path.GetFileName(pathFichero));
            }
            // Placed 6 pixels from the top-left of the tab just added (always the last one, index
            // TabCount - 1) and sized 12 pixels smaller in each dimension, giving a 6-pixel margin
            // on every side; anchoring to all four edges keeps that margin when the tab resizes.
            ListBox lb = new ListBox();
            lb.Top = 6;
            lb.Left = 6;
            lb.Width = tc.TabPages[tc.TabCount - 1].Width - 12;
            lb.Height = tc.TabPages[tc.TabCount - 1].Height - 12;
            lb.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
            lb.HorizontalScrollbar = true;
            // Every list box created here shares the main form's single context menu.
            lb.ContextMenuStrip = Program.FormPrincipalInstance.contextMenuStripListView;
            // Brings the new tab to the front, so the list shown is the one about to be filled.
            tc.SelectedIndex = tc.TabCount - 1;
            // The tooltip carries the untruncated path, which the tab title may have lost.
            tc.TabPages[tc.TabCount - 1].ToolTipText = pathFichero;
            tc.TabPages[tc.TabCount - 1].ImageIndex = 0;
            tc.TabPages[tc.TabCount - 1].Controls.Add(lb);

            ZipFile zf;

            //descomprimimos los archivos importantes
            try
            {
                // A file that is not a zip gets one explanatory line and the method stops; the
                // temp folder then holds nothing but any copied DTD files.
                if (ZipFile.IsZipFile(pathFichero))
                {
                    // Only these three entries are unpacked, each into tempFolder under its entry
                    // name. If any of them is absent or cannot be extracted, control lands in the
                    // catch below and no XML is read.
                    zf = ZipFile.Read(pathFichero);
                    zf["meta.xml"].Extract(tempFolder);
                    zf["settings.xml"].Extract(tempFolder);
                    zf["content.xml"].Extract(tempFolder);
                    zf.Dispose();
                }
                else
                {
                    lb.Items.Add("No es un fichero OpenOffice válido");
                    return;
                }
            }
            catch
            {
                // The bare catch turns every extraction problem into this single message; the
                // exception text itself is not shown.
                lb.Items.Add("Error al descomprimir el archivo " + pathFichero);
                return;
            }

            // One XmlDocument is reused: each Load replaces the previous file's tree, so the later
            // phases cannot rely on nodes from an earlier phase.
            XmlDocument xml = new XmlDocument();
            xml.XmlResolver = null;//no se resuelven entidades externas del documento

            // Everything read from meta.xml sits inside this single try, so one malformed element
            // (for example a meta:user-defined without meta:name) ends the rest of the metadata
            // listing and, through the return in the catch, the settings and content phases too.
            try
            {
                //cargamos en meta.xml
                xml.Load(tempFolder + "meta.xml");
                lb.Items.Add("Metadatos del fichero");
                // GetElementsByTagName matches the qualified name as written, prefix included, so
                // these lookups find elements only when the file uses the meta: and dc: prefixes.
                // For single-valued fields only the first match and its first child's text are
                // used.
                XmlNodeList XMLnodeList = xml.GetElementsByTagName("meta:generator");
                if (XMLnodeList != null && XMLnodeList.Count > 0 && XMLnodeList[0].HasChildNodes)
                {
                    string pathFicheroExtension = Path.GetExtension(pathFichero);
                    // Extensions are compared exactly and case-sensitively; a file with any other
                    // extension gets no generator line at all.
                    if (pathFicheroExtension == ".odt" || pathFicheroExtension == ".ods" || pathFicheroExtension == ".odg" || pathFicheroExtension == ".odp")
                    {
                        // Generator strings with a '$' followed later by a space are split in
                        // three. For "App/1.0$Sys B9", '$' is at 7 and the space at 11: the tool
                        // is Substring(0, 7) = "App/1.0", the version is everything after the
                        // space, Substring(12, 14 - 11 - 1) = "B9", and the system is the text
                        // after '$', Substring(8, 11 - 7) = "Sys " with the space kept. Any other
                        // shape falls back to printing the whole string.
                        if ( XMLnodeList[0].FirstChild.Value.IndexOf('$') != -1 && XMLnodeList[0].FirstChild.Value.IndexOf(' ') != -1 && XMLnodeList[0].FirstChild.Value.IndexOf(' ') > XMLnodeList[0].FirstChild.Value.IndexOf('$') )
                        {
                            lb.Items.Add(" Generado con: " + XMLnodeList[0].FirstChild.Value.Substring(0, XMLnodeList[0].FirstChild.Value.IndexOf('$')) + " Version: " + XMLnodeList[0].FirstChild.Value.Substring(XMLnodeList[0].FirstChild.Value.IndexOf(' ') + 1, XMLnodeList[0].FirstChild.Value.Length - XMLnodeList[0].FirstChild.Value.IndexOf(' ') - 1));
                            lb.Items.Add(" Sistema operativo: " + XMLnodeList[0].FirstChild.Value.Substring(XMLnodeList[0].FirstChild.Value.IndexOf('$') + 1, XMLnodeList[0].FirstChild.Value.IndexOf(' ') - XMLnodeList[0].FirstChild.Value.IndexOf('$')));
                        }
                        else
                        {
                            lb.Items.Add(" Generado con: " + XMLnodeList[0].FirstChild.Value);
                        }
                    }
                    else if (pathFicheroExtension == ".sxw")
                    {
                        // This branch takes the system from between parentheses. For "Tool 1.1
                        // (Sys)", '(' is at 9 and ')' at 13: the tool is Substring(0, 9) = "Tool
                        // 1.1 " and the system is Substring(10, 13 - 9 - 1) = "Sys". The ')' must
                        // come after '(' or the whole string is printed instead.
                        if (XMLnodeList[0].FirstChild.Value.IndexOf(')') != -1 && XMLnodeList[0].FirstChild.Value.IndexOf('(') != -1 && XMLnodeList[0].FirstChild.Value.IndexOf(')') > XMLnodeList[0].FirstChild.Value.IndexOf('(')) 
                        {
                            lb.Items.Add(" Generado con: " + XMLnodeList[0].FirstChild.Value.Substring(0, XMLnodeList[0].FirstChild.Value.IndexOf('(')));
                            lb.Items.Add(" Sistema operativo: " + XMLnodeList[0].FirstChild.Value.Substring(XMLnodeList[0].FirstChild.Value.IndexOf('(') + 1, XMLnodeList[0].FirstChild.Value.IndexOf(')') - XMLnodeList[0].FirstChild.Value.IndexOf('(') - 1));
                        }
                        else
                        {
                            lb.Items.Add(" Generado con: " + XMLnodeList[0].FirstChild.Value);
                        }
                    }
                }

                // The dc: and meta: initial-creator elements are checked separately, so a file
                // holding both shows two lines with the same label.
                XMLnodeList = xml.GetElementsByTagName("dc:initial-creator");
                if (XMLnodeList != null && XMLnodeList.Count > 0 && XMLnodeList[0].HasChildNodes)
                {
                    lb.Items.Add(" Inicialmente creado por: " + XMLnodeList[0].FirstChild.Value);
                }

                XMLnodeList = xml.GetElementsByTagName("meta:initial-creator");
                if (XMLnodeList != null && XMLnodeList.Count > 0 && XMLnodeList[0].HasChildNodes)
                {
                    lb.Items.Add(" Inicialmente creado por: " + XMLnodeList[0].FirstChild.Value);
                }

                XMLnodeList = xml.GetElementsByTagName("dc:creator");
                if (XMLnodeList != null && XMLnodeList.Count > 0 && XMLnodeList[0].HasChildNodes)
                {
                    lb.Items.Add(" Creado por: " + XMLnodeList[0].FirstChild.Value);
                }

                XMLnodeList = xml.GetElementsByTagName("meta:creation-date");
                if (XMLnodeList != null && XMLnodeList.Count > 0 && XMLnodeList[0].HasChildNodes)
                {
                    // Timestamps are split at the first 'T' into date and time:
                    // "YYYY-MM-DDThh:mm:ss" is shown as "YYYY-MM-DD hh:mm:ss". Values without a
                    // 'T' are printed unchanged. The same split is repeated for the modification
                    // and print dates below.
                    if (XMLnodeList[0].FirstChild.Value.IndexOf('T') != -1)
                    {
                        lb.Items.Add(" Fecha de creación: " + XMLnodeList[0].FirstChild.Value.Substring(0, XMLnodeList[0].FirstChild.Value.IndexOf('T')) + " " + XMLnodeList[0].FirstChild.Value.Substring(XMLnodeList[0].FirstChild.Value.IndexOf('T') + 1, XMLnodeList[0].FirstChild.Value.Length - XMLnodeList[0].FirstChild.Value.IndexOf('T') - 1));
                    }
                    else
                    {
                        lb.Items.Add(" Fecha de creación: " + XMLnodeList[0].FirstChild.Value);
                    }
                }

                // meta:date and dc:date share the label Fecha de modificación, so a file carrying
                // both lists two modification lines.
                XMLnodeList = xml.GetElementsByTagName("meta:date");
                if (XMLnodeList != null && XMLnodeList.Count > 0 && XMLnodeList[0].HasChildNodes)
                {
                    if (XMLnodeList[0].FirstChild.Value.IndexOf('T') != -1)
                    {
                        lb.Items.Add(" Fecha de modificación: " + XMLnodeList[0].FirstChild.Value.Substring(0, XMLnodeList[0].FirstChild.Value.IndexOf('T')) + " " + XMLnodeList[0].FirstChild.Value.Substring(XMLnodeList[0].FirstChild.Value.IndexOf('T') + 1, XMLnodeList[0].FirstChild.Value.Length - XMLnodeList[0].FirstChild.Value.IndexOf('T') - 1));
                    }
                    else
                    {
                        lb.Items.Add(" Fecha de modificación: " + XMLnodeList[0].FirstChild.Value);
                    }
                }

                XMLnodeList = xml.GetElementsByTagName("dc:date");
                if (XMLnodeList != null && XMLnodeList.Count > 0 && XMLnodeList[0].HasChildNodes)
                {
                    if (XMLnodeList[0].FirstChild.Value.IndexOf('T') != -1)
                    {
                        lb.Items.Add(" Fecha de modificación: " + XMLnodeList[0].FirstChild.Value.Substring(0, XMLnodeList[0].FirstChild.Value.IndexOf('T')) + " " + XMLnodeList[0].FirstChild.Value.Substring(XMLnodeList[0].FirstChild.Value.IndexOf('T') + 1, XMLnodeList[0].FirstChild.Value.Length - XMLnodeList[0].FirstChild.Value.IndexOf('T') - 1));
                    }
                    else
                    {
                        lb.Items.Add(" Fecha de modificación: " + XMLnodeList[0].FirstChild.Value);
                    }
                }

                XMLnodeList = xml.GetElementsByTagName("meta:printed-by");
                if (XMLnodeList != null && XMLnodeList.Count > 0 && XMLnodeList[0].HasChildNodes)
                {
                    lb.Items.Add(" Imprimido por: " + XMLnodeList[0].FirstChild.Value);
                }

                XMLnodeList = xml.GetElementsByTagName("meta:print-date");
                if (XMLnodeList != null && XMLnodeList.Count > 0 && XMLnodeList[0].HasChildNodes)
                {
                    if (XMLnodeList[0].FirstChild.Value.IndexOf('T') != -1)
                    {
                        lb.Items.Add(" Fecha de impresión: " + XMLnodeList[0].FirstChild.Value.Substring(0, XMLnodeList[0].FirstChild.Value.IndexOf('T')) + " " + XMLnodeList[0].FirstChild.Value.Substring(XMLnodeList[0].FirstChild.Value.IndexOf('T') + 1, XMLnodeList[0].FirstChild.Value.Length - XMLnodeList[0].FirstChild.Value.IndexOf('T') - 1));
                    }
                    else
                    {
                        lb.Items.Add(" Fecha de impresión: " + XMLnodeList[0].FirstChild.Value);
                    }
                }

                XMLnodeList = xml.GetElementsByTagName("dc:language");
                if (XMLnodeList != null && XMLnodeList.Count > 0 && XMLnodeList[0].HasChildNodes)
                {
                    lb.Items.Add(" Lenguaje: " + XMLnodeList[0].FirstChild.Value);
                }

                XMLnodeList = xml.GetElementsByTagName("dc:title");
                if (XMLnodeList != null && XMLnodeList.Count > 0 && XMLnodeList[0].HasChildNodes)
                {
                    lb.Items.Add(" Título: " + XMLnodeList[0].FirstChild.Value);
                }

                XMLnodeList = xml.GetElementsByTagName("dc:subject");
                if (XMLnodeList != null && XMLnodeList.Count > 0 && XMLnodeList[0].HasChildNodes)
                {
                    lb.Items.Add(" Asunto: " + XMLnodeList[0].FirstChild.Value);
                }

                XMLnodeList = xml.GetElementsByTagName("dc:description");
                if (XMLnodeList != null && XMLnodeList.Count > 0 && XMLnodeList[0].HasChildNodes)
                {
                    lb.Items.Add(" Descripcion: " + XMLnodeList[0].FirstChild.Value);
                }

                // Keywords from every meta:keyword element are joined into one line, each followed
                // by a space. The header test only needs a match, so keyword elements that are all
                // empty still produce the label with nothing after it.
                XMLnodeList = xml.GetElementsByTagName("meta:keyword");
                if (XMLnodeList != null && XMLnodeList.Count > 0)
                {
                    string palabrasClave = "";
                    foreach (XmlNode nodo in XMLnodeList)
                    {
                        if (nodo.HasChildNodes) palabrasClave = palabrasClave + nodo.FirstChild.Value + " ";
                    }
                    lb.Items.Add(" Palabras clave: " + palabrasClave);
                }

                XMLnodeList = xml.GetElementsByTagName("meta:editing-cycles");
                if (XMLnodeList != null && XMLnodeList.Count > 0 && XMLnodeList[0].HasChildNodes)
                {
                    lb.Items.Add(" Veces editado: " + XMLnodeList[0].FirstChild.Value);
                }

                XMLnodeList = xml.GetElementsByTagName("meta:editing-duration");
                if (XMLnodeList != null && XMLnodeList.Count > 0 && XMLnodeList[0].HasChildNodes)
                {
                    if (XMLnodeList[0].FirstChild.Value.IndexOf('T') != -1)
                    {
                        // Durations are shown without their first character and with the 'T'
                        // replaced by a space. For "P2DT3H4M", 'T' is at 3: Substring(1, 2) = "2D"
                        // and Substring(4, 8 - 3 - 1) = "3H4M", giving "2D 3H4M". For "PT15M" the
                        // first part is empty, leaving two spaces between the label and 15M.
                        lb.Items.Add(" Tiempo de edición: " + XMLnodeList[0].FirstChild.Value.Substring(1, XMLnodeList[0].FirstChild.Value.IndexOf('T') - 1) + " " + XMLnodeList[0].FirstChild.Value.Substring(XMLnodeList[0].FirstChild.Value.IndexOf('T') + 1, XMLnodeList[0].FirstChild.Value.Length - XMLnodeList[0].FirstChild.Value.IndexOf('T') - 1));
                    }
                    else
                    {
                        lb.Items.Add(" Tiempo de edición: " + XMLnodeList[0].FirstChild.Value);
                    }
                }

                // The header is written once, on the first user-defined element that has text;
                // elements without text are skipped. Each line pairs the element's meta:name
                // attribute with its text; an element lacking that attribute makes GetNamedItem
                // return null, the .Value access throws, and the catch below ends the metadata
                // phase.
                XMLnodeList = xml.GetElementsByTagName("meta:user-defined");
                if (XMLnodeList != null && XMLnodeList.Count > 0)
                {
                    bool encontrado = false;
                    foreach (XmlNode nodo in XMLnodeList)
                    {
                        if (nodo.HasChildNodes)
                        {
                            if (!encontrado)
                            {
                                encontrado = true;
                                lb.Items.Add(" Información definida por el usuario:");
                            }
                            lb.Items.Add("\t" + nodo.Attributes.GetNamedItem("meta:name").Value + ": " + nodo.FirstChild.Value);
                        }
                    }
                }

                // Every meta:template is listed without a child check, and its xlink:href
                // attribute is read unconditionally, so a template element without it ends the
                // phase through the catch.
                XMLnodeList = xml.GetElementsByTagName("meta:template");
                if (XMLnodeList != null && XMLnodeList.Count > 0)
                {
                    lb.Items.Add(" Plantillas:");
                    foreach (XmlNode nodo in XMLnodeList)
                    {
                        lb.Items.Add("\tRuta: " + nodo.Attributes.GetNamedItem("xlink:href").Value);
                    }
                }

                // Only the first document-statistic element is read, and each count is printed
                // only when its attribute is present, so the Estadísticas header can appear with
                // no lines under it.
                XMLnodeList = xml.GetElementsByTagName("meta:document-statistic");
                if (XMLnodeList != null && XMLnodeList.Count > 0)
                {
                    lb.Items.Add(" Estadísticas:");
                    if (XMLnodeList[0].Attributes.GetNamedItem("meta:table-count") != null) lb.Items.Add("\tTablas: " + XMLnodeList[0].Attributes.GetNamedItem("meta:table-count").Value);
                    if (XMLnodeList[0].Attributes.GetNamedItem("meta:cell-count") != null) lb.Items.Add("\tCeldas: " + XMLnodeList[0].Attributes.GetNamedItem("meta:cell-count").Value);
                    if (XMLnodeList[0].Attributes.GetNamedItem("meta:image-count") != null) lb.Items.Add("\tImagenes: " + XMLnodeList[0].Attributes.GetNamedItem("meta:image-count").Value);
                    if (XMLnodeList[0].Attributes.GetNamedItem("meta:object-count") != null) lb.Items.Add("\tObjetos: " + XMLnodeList[0].Attributes.GetNamedItem("meta:object-count").Value);
                    if (XMLnodeList[0].Attributes.GetNamedItem("meta:page-count") != null) lb.Items.Add("\tPáginas: " + XMLnodeList[0].Attributes.GetNamedItem("meta:page-count").Value);
                    if (XMLnodeList[0].Attributes.GetNamedItem("meta:paragraph-count") != null) lb.Items.Add("\tPárrafos: " + XMLnodeList[0].Attributes.GetNamedItem("meta:paragraph-count").Value);
                    if (XMLnodeList[0].Attributes.GetNamedItem("meta:word-count") != null) lb.Items.Add("\tPalabras: " + XMLnodeList[0].Attributes.GetNamedItem("meta:word-count").Value);
                    if (XMLnodeList[0].Attributes.GetNamedItem("meta:character-count") != null) lb.Items.Add("\tCarácteres: " + XMLnodeList[0].Attributes.GetNamedItem("meta:character-count").Value);

                }
                // Reached only when every step above succeeded; after an error the file stays
                // until the next call wipes the folder.
                File.Delete(tempFolder + "meta.xml");
            }
            catch
            {
                // Returning here means settings.xml and content.xml are never read for this file.
                lb.Items.Add("Error procesando XML del archivo " + pathFichero);
                return;
            }

            try
            {
                //cargamos en settings.xml
                xml.Load(tempFolder + "settings.xml");
                // Every config:config-item is scanned, not just the first, so a name that occurs
                // in several items yields one line for each that has text. Each item must carry
                // config:name; one without it throws and the catch below ends the settings phase.
                XmlNodeList XMLnodeList = xml.GetElementsByTagName("config:config-item");
                if (XMLnodeList != null)
                {
                    foreach (XmlNode nodo in XMLnodeList)
                    {
                        if (nodo.Attributes.GetNamedItem("config:name").Value == "PrinterName")
                        {
                            if (nodo.HasChildNodes)
                            {
                                lb.Items.Add(" Nombre de la impresora: " + nodo.FirstChild.Value);
                            }
                        }
                        else if (nodo.Attributes.GetNamedItem("config:name").Value == "CurrentDatabaseDataSource")
                        {
                            if (nodo.HasChildNodes)
                            {
                                lb.Items.Add(" Base de datos actual: " + nodo.FirstChild.Value);
                            }
                        }
                        else if (nodo.Attributes.GetNamedItem("config:name").Value == "PrintFaxName")
                        {
                            if (nodo.HasChildNodes)
                            {
                                lb.Items.Add(" Fax: " + nodo.FirstChild.Value);
                            }
                        }
                        else if (nodo.Attributes.GetNamedItem("config:name").Value == "CurrentDatabaseCommandType")
                        {
                            if (nodo.HasChildNodes)
                            {
                                lb.Items.Add(" Current Database Command Type: " + nodo.FirstChild.Value);
                            }
                        }
                        else if (nodo.Attributes.GetNamedItem("config:name").Value == "CurrentDatabaseCommand")
                        {
                            if (nodo.HasChildNodes)
                            {
                                lb.Items.Add(" Current Database Command: " + nodo.FirstChild.Value);
                            }
                        }
                    }
                }
                File.Delete(tempFolder + "settings.xml");
            }
            catch
            {
                lb.Items.Add("Error procesando XML del archivo " + pathFichero);
                return;
            }

            try
            {
                //cargamos en content.xml
                xml.Load(tempFolder + "content.xml");
                // Only text:a elements are examined; each must carry xlink:href, since its value
                // is read without a null check.
                XmlNodeList XMLnodeList = xml.GetElementsByTagName("text:a");

                //enlaces
                if (XMLnodeList != null)
                {
                    List<string> enlaces = new List<string>();
                    List<string> emails = new List<string>();
                   
                    foreach (XmlNode nodo in XMLnodeList)
                    {
                        string enlace = nodo.Attributes.GetNamedItem("xlink:href").Value;
                        // Empty targets are ignored, so a link whose href is blank, as
                        // borrarMetadatosDeFichero leaves them, is not listed.
                        if (enlace != "")
                        {
                            if (enlace.StartsWith("mailto:"))
                            {
                                // The address runs from just after the 7-character "mailto:"
                                // prefix up to the first '?' or the end:
                                // "mailto:user@host?subject=x" has '?' at 16, so Substring(7, 16 -
                                // 7) = "user@host".
                                emails.Add(enlace.Substring(7, (enlace.Contains("?") ? enlace.IndexOf('?') : enlace.Length) - 7));
                            }
                            else
                            {
                                try
                                {
                                    // Absolute URIs are listed only when their host is not a DNS
                                    // name, which keeps entries such as file URIs with no host or
                                    // hosts written as IP addresses and leaves out links to named
                                    // hosts. Strings the Uri constructor rejects, such as relative
                                    // paths, land in the catch and are listed unless they start
                                    // with '#'.
                                    Uri uri = new Uri(enlace);
                                    if (uri.HostNameType != UriHostNameType.Dns) enlaces.Add(enlace);
                                }
                                catch (UriFormatException )
                                {
                                    if (!enlace.StartsWith("#") ) enlaces.Add(enlace);//enlace a marcador
                                }
                            }
                        }
                    }
                    // Links are listed before emails, each group in document order with duplicates
                    // kept; a group with no entries prints no header.
                    if (enlaces.Count > 0)
                    {
                        lb.Items.Add(" Enlaces:");
                        foreach (string res in enlaces)
                        {
                            lb.Items.Add("  " + res);
                        }
                    }
                    if (emails.Count > 0)
                    {
                        lb.Items.Add(" Emails:");
                        foreach (string res in emails)
                        {
                            lb.Items.Add("  " + res);
                        }
                    }
                }
                // Unlike the earlier phases, the catch below does not return, but nothing follows
                // it, so the effect is the same.
                File.Delete(tempFolder + "content.xml");
            }
            catch
            {
                lb.Items.Add("Error procesando XML del archivo " + pathFichero );
            }
        }

        /// <summary>
        /// Produces a plain-text summary of one file without touching the UI or ficheros: a "File:"
        /// line followed by tab-indented SO, Users, Paths, Servers and Printers sections, each
        /// present only when something was found. An extraction or XML failure appends an error
        /// line to the text gathered so far and returns it instead of throwing.
        /// </summary>
        public static string resumeFichero(string pathFichero)
        {
            string resumen = "File:   " + pathFichero + Environment.NewLine;

            //creamos el directorio temporal
            if (Directory.Exists(tempFolder)) Directory.Delete(tempFolder, true);
            Directory.CreateDirectory(tempFolder);

            //Si es un archivo OpenOffice 1.1 copiamos las DTD
            if (Path.GetExtension(pathFichero) == ".sxw")
            {
                //copiamos las xml
                DirectoryInfo xmlFolder = new DirectoryInfo(Path.GetFullPath(Application.StartupPath) + @"\DTD\");
                foreach (FileInfo archivo in xmlFolder.GetFiles())
                {
                    archivo.CopyTo(tempFolder + archivo.Name, true);
                }
            }

            ZipFile zf;

            //descomprimimos los archivos importantes
            try
            {
                // Same extraction as in añadirFichero; failures become a tab-indented line in the
                // returned text rather than a list entry.
                if (ZipFile.IsZipFile(pathFichero))
                {
                    zf = ZipFile.Read(pathFichero);
                    zf["meta.xml"].Extract(tempFolder);
                    zf["settings.xml"].Extract(tempFolder);
                    zf["content.xml"].Extract(tempFolder);
                    zf.Dispose();
                }
                else
                {
                    resumen = resumen + "\tNo es un fichero OpenOffice válido" + Environment.NewLine;
                    return resumen;
                }
            }
            catch
            {
                resumen = resumen + "\tError al descomprimir el archivo" + Environment.NewLine;
                return resumen;
            }

            XmlDocument xml = new XmlDocument();
            xml.XmlResolver = null;//no se resuelven entidades externas del documento
            
            try
            {
                //cargamos en meta.xml
                xml.Load(tempFolder + "meta.xml");
                

                #region Encontrar información del sistema operativo
                XmlNodeList XMLnodeList = xml.GetElementsByTagName("meta:generator");
                if (XMLnodeList != null && XMLnodeList.Count > 0 && XMLnodeList[0].HasChildNodes)
                {
                    string pathFicheroExtension = Path.GetExtension(pathFichero);
                    if (pathFicheroExtension == ".odt" || pathFicheroExtension == ".ods" || pathFicheroExtension == ".odg" || pathFicheroExtension == ".odp")
                    {
                        // Only the system part of the generator is kept; with "App/1.0$Sys B9" it
                        // adds "Sys ", computed exactly as in the detailed view. Generators
                        // matching neither pattern add no SO line.
                        if (XMLnodeList[0].FirstChild.Value.IndexOf('$') != -1 && XMLnodeList[0].FirstChild.Value.IndexOf(' ') != -1 && XMLnodeList[0].FirstChild.Value.IndexOf(' ') > XMLnodeList[0].FirstChild.Value.IndexOf('$'))
                        {
                            resumen = resumen + "\tSO:      " + XMLnodeList[0].FirstChild.Value.Substring(XMLnodeList[0].FirstChild.Value.IndexOf('$') + 1, XMLnodeList[0].FirstChild.Value.IndexOf(' ') - XMLnodeList[0].FirstChild.Value.IndexOf('$')) + Environment.NewLine;
                        }
                    }
                    else if (pathFicheroExtension == ".sxw")
                    {
                        if (XMLnodeList[0].FirstChild.Value.IndexOf(')') != -1 && XMLnodeList[0].FirstChild.Value.IndexOf('(') != -1 && XMLnodeList[0].FirstChild.Value.IndexOf(')') > XMLnodeList[0].FirstChild.Value.IndexOf('('))
                        {
                            resumen = resumen + "\tSO:      " + XMLnodeList[0].FirstChild.Value.Substring(XMLnodeList[0].FirstChild.Value.IndexOf('(') + 1, XMLnodeList[0].FirstChild.Value.IndexOf(')') - XMLnodeList[0].FirstChild.Value.IndexOf('(') - 1) + Environment.NewLine;
                        }
                    }
                }
                #endregion
                #region Encontar usuarios que han creado, editado o imprimido el archivo
                // Each user line starts with a tab and nine spaces, the width of the
                // nine-character labels ("Users:   ", "Paths:   ", "Servers: ", "Printers:"), so
                // values line up under the label text. Nothing is de-duplicated: a name present as
                // both initial creator and creator appears twice.
                string users = "";
                XMLnodeList = xml.GetElementsByTagName("dc:initial-creator");
                if (XMLnodeList != null && XMLnodeList.Count > 0 && XMLnodeList[0].HasChildNodes)
                {
                    users = users + "\t         " + XMLnodeList[0].FirstChild.Value + Environment.NewLine;
                }

                XMLnodeList = xml.GetElementsByTagName("meta:initial-creator");
                if (XMLnodeList != null && XMLnodeList.Count > 0 && XMLnodeList[0].HasChildNodes)
                {
                    users = users + "\t         " + XMLnodeList[0].FirstChild.Value + Environment.NewLine;
                }

                XMLnodeList = xml.GetElementsByTagName("dc:creator");
                if (XMLnodeList != null && XMLnodeList.Count > 0 && XMLnodeList[0].HasChildNodes)
                {
                    users = users + "\t         " + XMLnodeList[0].FirstChild.Value + Environment.NewLine;
                }

                XMLnodeList = xml.GetElementsByTagName("meta:printed-by");
                if (XMLnodeList != null && XMLnodeList.Count > 0 && XMLnodeList[0].HasChildNodes)
                {
                    users = users + "\t         " + XMLnodeList[0].FirstChild.Value + Environment.NewLine;
                }

                // The label is added after the values are collected, so it appears only when at
                // least one user was found.
                if (users != "")
                {
                    resumen = resumen + "\tUsers:   " + Environment.NewLine + users;
                }
                #endregion
                #region Encontrar rutas
                string paths = "";

                // Every template path is listed; xlink:href is read without a null check, so a
                // template element lacking it sends control to the catch below.
                XMLnodeList = xml.GetElementsByTagName("meta:template");
                if (XMLnodeList != null && XMLnodeList.Count > 0)
                {
                    foreach (XmlNode nodo in XMLnodeList)
                    {
                        paths = paths + "\t         " + nodo.Attributes.GetNamedItem("xlink:href").Value + Environment.NewLine;
                    }
                }

                if (paths != "")
                {
                    resumen = resumen + "\tPaths:   " + Environment.NewLine  + paths ;
                }
                #endregion
            }
            catch
            {
                // Returning here skips the settings section, and the delete below is never
                // reached, so meta.xml stays in the temp folder until the next call clears it.
                resumen = resumen + "Error procesando XML del archivo" + Environment.NewLine;
                return resumen;
            }
            // Outside the try, so reached only when the meta section finished without error.
            File.Delete(tempFolder + "meta.xml");

            try
            {
                //cargamos en settings.xml
                xml.Load(tempFolder + "settings.xml");
                XmlNodeList XMLnodeList = xml.GetElementsByTagName("config:config-item");
                // servers collects both the data-source and the fax-name items, printers only
                // PrinterName; the database command items shown in the detailed view are not
                // summarised.
                string servers = "";
                string printers = "";

                #region Encontar nombres de impresora, fax y servidor
                // Items are matched by config:name; one without that attribute throws and ends the
                // section through the catch.
                if (XMLnodeList != null && XMLnodeList.Count > 0)
                {
                    foreach (XmlNode nodo in XMLnodeList)
                    {
                        if (nodo.Attributes.GetNamedItem("config:name").Value == "PrinterName")
                        {
                            if (nodo.HasChildNodes)
                            {
                                printers = printers + "\t         " + nodo.FirstChild.Value + Environment.NewLine;
                            }
                        }
                        else if (nodo.Attributes.GetNamedItem("config:name").Value == "CurrentDatabaseDataSource")
                        {
                            if (nodo.HasChildNodes)
                            {
                                servers = servers + "\t         " + nodo.FirstChild.Value + Environment.NewLine;
                            }
                        }
                        else if (nodo.Attributes.GetNamedItem("config:name").Value == "PrintFaxName")
                        {
                            if (nodo.HasChildNodes)
                            {
                                servers = servers + "\t         " + nodo.FirstChild.Value + Environment.NewLine;
                            }
                        }
                    }
                }
                // Servers are appended before printers regardless of where the items appear in
                // settings.xml.
                if (servers != "")
                {
                    resumen = resumen + "\tServers: " + Environment.NewLine + servers;

                }
                if (printers != "")
                {
                    resumen = resumen + "\tPrinters:" + Environment.NewLine + printers;

                }
                #endregion
            }
            catch
            {
                resumen = resumen + "\tError procesando XML del archivo " + pathFichero;
                return resumen;
            }
            File.Delete(tempFolder + "settings.xml");

            return resumen;

        }

        /// <summary>
        /// Edits the document in place: unpacks the whole archive, blanks or replaces the fields
        /// the template marks as selected in meta.xml, settings.xml and content.xml, then zips the
        /// folder back over pathFichero. The ListBox is optional; every status line is guarded by a
        /// null check. The source file is written only in the final save, so any return or
        /// exception before it leaves the file as it was.
        /// </summary>
        public static void borrarMetadatosDeFichero(string pathFichero, OOPlantillaDeBorrado plantilla, ListBox lb)
        {
            // Checked first, so the message box appears even when lb is null, and before the list
            // is cleared, so an existing list keeps its contents.
            if (!File.Exists(pathFichero))
            {
                MessageBox.Show("No se encontró el archivo: " + pathFichero, "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }

            if (lb != null) lb.Items.Clear();
            if (Directory.Exists(tempFolder)) Directory.Delete(tempFolder, true);
            Directory.CreateDirectory(tempFolder);

            // Copied files with a .dtd or .mod extension are deleted again just before zipping, so
            // they are not packed into the rebuilt archive.
            if (Path.GetExtension(pathFichero) == ".sxw")
            {
                //copiamos las xml
                DirectoryInfo xmlFolder = new DirectoryInfo(Path.GetFullPath(Application.StartupPath) + @"\DTD\");
                foreach (FileInfo archivo in xmlFolder.GetFiles())
                {
                    archivo.CopyTo(tempFolder + archivo.Name, true);
                }
            }


            //descomprimimos fichero
            try
            {
                if (ZipFile.IsZipFile(pathFichero))
                {
                    ZipFile zf = ZipFile.Read(pathFichero);
                    // Every entry is unpacked, not just the three XML files, because the new
                    // archive is built from the whole folder; anything not in the folder would be
                    // missing from the result.
                    zf.ExtractAll(tempFolder);
                    zf.Dispose();
                }
                else
                {
                    if (lb != null) lb.Items.Add("No es un fichero OpenOffice válido");
                    return;
                }
            }
            catch
            {
                if (lb != null) lb.Items.Add("Error descomprimiendo fichero !");
                return;
            }


            /* QUITAR METADATOS */
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;//no se resuelven entidades externas del documento
            

            //cargamos en meta.xml
            try
            {
                // A failure here returns before anything is written, so the source file is
                // untouched.
                doc.Load(tempFolder + "meta.xml");
            }
            catch
            {
                if (lb != null) lb.Items.Add("Error procesando XML del archivo " + pathFichero);
                return;
            }
            XmlNodeList XMLnodeList;

            // Each selected item gets its replacement from plantilla.obtenerValor under the same
            // literal key used for estaSeleccionado; items that are not selected are saved exactly
            // as read.
            if (plantilla.estaSeleccionado("Aplicacion generadora del documento") )
            {
                XMLnodeList = doc.GetElementsByTagName("meta:generator");
                if (XMLnodeList != null && XMLnodeList.Count > 0 && XMLnodeList[0].HasChildNodes)
                {
                    XMLnodeList[0].FirstChild.Value = plantilla.obtenerValor("Aplicacion generadora del documento");
                }
            }
            // One template value goes into all four user fields: both initial-creator forms,
            // dc:creator and meta:printed-by.
            if ( plantilla.estaSeleccionado("Usuarios") )
            {
                XMLnodeList = doc.GetElementsByTagName("dc:initial-creator");
                if (XMLnodeList != null && XMLnodeList.Count > 0 && XMLnodeList[0].HasChildNodes)
                {
                    XMLnodeList[0].FirstChild.Value = plantilla.obtenerValor("Usuarios");
                }

                XMLnodeList = doc.GetElementsByTagName("meta:initial-creator");
                if (XMLnodeList != null && XMLnodeList.Count > 0 && XMLnodeList[0].HasChildNodes)
                {
                    XMLnodeList[0].FirstChild.Value = plantilla.obtenerValor("Usuarios");
                }

                XMLnodeList = doc.GetElementsByTagName("dc:creator");
                if (XMLnodeList != null && XMLnodeList.Count > 0 && XMLnodeList[0].HasChildNodes)
                {
                    XMLnodeList[0].FirstChild.Value = plantilla.obtenerValor("Usuarios");
                }

                XMLnodeList = doc.GetElementsByTagName("meta:printed-by");
                if (XMLnodeList != null && XMLnodeList.Count > 0 && XMLnodeList[0].HasChildNodes)
                {
                    XMLnodeList[0].FirstChild.Value = plantilla.obtenerValor("Usuarios");
                }
            }
            // Dates are cleared to an empty string rather than taken from the template; only the
            // text changes and the elements themselves stay in place.
            if (plantilla.estaSeleccionado("Fechas"))
            {
                XMLnodeList = doc.GetElementsByTagName("meta:creation-date");
                if (XMLnodeList != null && XMLnodeList.Count > 0 && XMLnodeList[0].HasChildNodes)
                {
                    XMLnodeList[0].FirstChild.Value = "";
                }

                XMLnodeList = doc.GetElementsByTagName("meta:date");
                if (XMLnodeList != null && XMLnodeList.Count > 0 && XMLnodeList[0].HasChildNodes)
                {
                    XMLnodeList[0].FirstChild.Value = "";
                }

                XMLnodeList = doc.GetElementsByTagName("dc:date");
                if (XMLnodeList != null && XMLnodeList.Count > 0 && XMLnodeList[0].HasChildNodes)
                {
                    XMLnodeList[0].FirstChild.Value = "";
                }
                XMLnodeList = doc.GetElementsByTagName("meta:print-date");
                if (XMLnodeList != null && XMLnodeList.Count > 0 && XMLnodeList[0].HasChildNodes)
                {
                    XMLnodeList[0].FirstChild.Value = "";
                }
            }

            // Language is also emptied instead of using a template value.
            if (plantilla.estaSeleccionado("Lenguaje"))
            {
                XMLnodeList = doc.GetElementsByTagName("dc:language");
                if (XMLnodeList != null && XMLnodeList.Count > 0 && XMLnodeList[0].HasChildNodes)
                {
                    XMLnodeList[0].FirstChild.Value = "";
                }
            }

            if (plantilla.estaSeleccionado("Titulo"))
            {
                XMLnodeList = doc.GetElementsByTagName("dc:title");
                if (XMLnodeList != null && XMLnodeList.Count > 0 && XMLnodeList[0].HasChildNodes)
                {
                    XMLnodeList[0].FirstChild.Value = plantilla.obtenerValor("Titulo");
                }
            }
            

            if (plantilla.estaSeleccionado("Asunto"))
            {
                XMLnodeList = doc.GetElementsByTagName("dc:subject");
                if (XMLnodeList != null && XMLnodeList.Count > 0 && XMLnodeList[0].HasChildNodes)
                {
                    XMLnodeList[0].FirstChild.Value = plantilla.obtenerValor("Asunto");
                }
            }

            if (plantilla.estaSeleccionado("Descripcion"))
            {
                XMLnodeList = doc.GetElementsByTagName("dc:description");
                if (XMLnodeList != null && XMLnodeList.Count > 0 && XMLnodeList[0].HasChildNodes)
                {
                    XMLnodeList[0].FirstChild.Value = plantilla.obtenerValor("Descripcion");
                }
            }
            
            // Every keyword element receives the same template value, so a file with three
            // keywords ends up with three identical ones.
            if (plantilla.estaSeleccionado("Palabras clave"))
            {
                XMLnodeList = doc.GetElementsByTagName("meta:keyword");
                if (XMLnodeList != null && XMLnodeList.Count > 0)
                {
                    foreach (XmlNode nodo in XMLnodeList)
                    {
                        if (nodo.HasChildNodes)
                        {
                            nodo.FirstChild.Value = plantilla.obtenerValor("Palabras clave");
                        }
                    }
                }
            }

            // The editing count and the duration below take whatever string the template holds,
            // with no check that it is a number or a duration.
            if (plantilla.estaSeleccionado("Numero de ediciones"))
            {
                XMLnodeList = doc.GetElementsByTagName("meta:editing-cycles");
                if (XMLnodeList != null && XMLnodeList.Count > 0 && XMLnodeList[0].HasChildNodes)
                {
                    XMLnodeList[0].FirstChild.Value = plantilla.obtenerValor("Numero de ediciones");
                }
            }
            if (plantilla.estaSeleccionado("Tiempo de edicion"))
            {
                XMLnodeList = doc.GetElementsByTagName("meta:editing-duration");
                if (XMLnodeList != null && XMLnodeList.Count > 0 && XMLnodeList[0].HasChildNodes)
                {
                    XMLnodeList[0].FirstChild.Value = plantilla.obtenerValor("Tiempo de edicion");
                }
            }
            // Only the values change; each element's meta:name attribute is kept, so the field
            // names remain in the file.
            if (plantilla.estaSeleccionado("Informacion definida por el usuario"))
            {
                XMLnodeList = doc.GetElementsByTagName("meta:user-defined");
                if (XMLnodeList != null && XMLnodeList.Count > 0)
                {
                    foreach (XmlNode nodo in XMLnodeList)
                    {
                        if (nodo.HasChildNodes)
                        {
                            nodo.FirstChild.Value = plantilla.obtenerValor("Informacion definida por el usuario");
                        }
                    }
                }
            }

            // The template path is emptied but the meta:template element stays. xlink:href is read
            // without a null check, so an element lacking it throws outside any try and the
            // exception reaches the caller before anything is saved.
            if (plantilla.estaSeleccionado("Plantillas"))
            {
                XMLnodeList = doc.GetElementsByTagName("meta:template");
                if (XMLnodeList != null && XMLnodeList.Count > 0)
                {
                    foreach (XmlNode nodo in XMLnodeList)
                    {
                        nodo.Attributes.GetNamedItem("xlink:href").Value = "";
                    }
                }
            }

            // Only attributes already present on the first statistics element are set to "0"; none
            // are added.
            if (plantilla.estaSeleccionado("Estadisticas"))
            {
                XMLnodeList = doc.GetElementsByTagName("meta:document-statistic");
                if (XMLnodeList != null && XMLnodeList.Count > 0)
                {
                    if (XMLnodeList[0].Attributes.GetNamedItem("meta:table-count") != null) XMLnodeList[0].Attributes.GetNamedItem("meta:table-count").Value = "0";
                    if (XMLnodeList[0].Attributes.GetNamedItem("meta:cell-count") != null) XMLnodeList[0].Attributes.GetNamedItem("meta:cell-count").Value = "0";
                    if (XMLnodeList[0].Attributes.GetNamedItem("meta:image-count") != null) XMLnodeList[0].Attributes.GetNamedItem("meta:image-count").Value = "0";
                    if (XMLnodeList[0].Attributes.GetNamedItem("meta:object-count") != null) XMLnodeList[0].Attributes.GetNamedItem("meta:object-count").Value = "0";
                    if (XMLnodeList[0].Attributes.GetNamedItem("meta:page-count") != null) XMLnodeList[0].Attributes.GetNamedItem("meta:page-count").Value = "0";
                    if (XMLnodeList[0].Attributes.GetNamedItem("meta:paragraph-count") != null) XMLnodeList[0].Attributes.GetNamedItem("meta:paragraph-count").Value = "0";
                    if (XMLnodeList[0].Attributes.GetNamedItem("meta:word-count") != null) XMLnodeList[0].Attributes.GetNamedItem("meta:word-count").Value = "0";
                    if (XMLnodeList[0].Attributes.GetNamedItem("meta:character-count") != null) XMLnodeList[0].Attributes.GetNamedItem("meta:character-count").Value = "0";
                }
            }

            //guardamos archivo
            doc.Save(tempFolder + "meta.xml");
            /* FIN META */


#region metadatos de archivos no-meta.xml
            
            /*** QUITAR DE SETTINGS.XML ***/

            //cargamos en settings.xml
            try
            {
                doc.Load(tempFolder + "settings.xml");
            }
            catch
            {
                if (lb != null) lb.Items.Add("Error procesando XML del archivo " + pathFichero);
                return;
            }
            // The list is used without a null check, and each item's config:name is read
            // unguarded; an item lacking it throws outside any try, and since nothing has been
            // zipped yet the source file is left unchanged.
            XMLnodeList = doc.GetElementsByTagName("config:config-item");
            foreach (XmlNode nodo in XMLnodeList)
            {
                // Impresoras covers both PrinterName and PrintFaxName, and Bases de datos covers
                // the three database items. When a name matches but its group is not selected, the
                // later branches test other names, so the item is left alone.
                if (nodo.Attributes.GetNamedItem("config:name").Value == "PrinterName" && plantilla.estaSeleccionado("Impresoras"))
                {
                    if (nodo.HasChildNodes)
                    {
                        nodo.FirstChild.Value = "";
                    }
                }
                else if (nodo.Attributes.GetNamedItem("config:name").Value == "PrintFaxName" && plantilla.estaSeleccionado("Impresoras"))
                {
                    if (nodo.HasChildNodes)
                    {
                        nodo.FirstChild.Value = "";
                    }
                }
                else if (nodo.Attributes.GetNamedItem("config:name").Value == "CurrentDatabaseDataSource" && plantilla.estaSeleccionado("Bases de datos"))
                {
                    if (nodo.HasChildNodes)
                    {
                        nodo.FirstChild.Value = "";
                    }
                }
                else if (nodo.Attributes.GetNamedItem("config:name").Value == "CurrentDatabaseCommandType" && plantilla.estaSeleccionado("Bases de datos"))
                {
                    if (nodo.HasChildNodes)
                    {
                        nodo.FirstChild.Value = "";
                    }
                }
                else if (nodo.Attributes.GetNamedItem("config:name").Value == "CurrentDatabaseCommand" && plantilla.estaSeleccionado("Bases de datos"))
                {
                    if (nodo.HasChildNodes)
                    {
                        nodo.FirstChild.Value = "";
                    }
                }
            }
            doc.Save(tempFolder + "settings.xml");


            

            /*** QUITAR EMAILS Y HYPERLINKS DE CONTENT.XML ***/

            //cargamos en content.xml
            try
            {
                doc.Load(tempFolder + "content.xml");
            }
            catch
            {
                if (lb != null) lb.Items.Add("Error procesando XML del archivo " + pathFichero);
                return;
            }
            // Links are classified exactly as in añadirFichero, so the targets listed there under
            // Enlaces and Emails are the ones blanked here. Only the xlink:href attribute is
            // emptied; the link element and its visible text remain.
            XMLnodeList = doc.GetElementsByTagName("text:a");

            //enlaces
            if (XMLnodeList != null)
            {
                string enlace;
                foreach (XmlNode nodo in XMLnodeList)
                {
                    enlace = nodo.Attributes.GetNamedItem("xlink:href").Value;
                    if (enlace != "")
                    {
                        // For email links the whole href is cleared, including any query part
                        // after '?'.
                        if (enlace.StartsWith("mailto:"))
                        {
                            //borrar email
                            if (plantilla.estaSeleccionado("Emails"))
                                nodo.Attributes.GetNamedItem("xlink:href").Value = "";
                        }
                        else
                        {
                            //borrar hyperlink
                            try
                            {
                                // Absolute URIs are blanked only when their host is not a DNS
                                // name; strings that do not parse go to the catch and are blanked
                                // unless they start with '#'.
                                Uri uri = new Uri(enlace);
                                if (uri.HostNameType != UriHostNameType.Dns && plantilla.estaSeleccionado("Enlaces")) 
                                    nodo.Attributes.GetNamedItem("xlink:href").Value = "";
                            }
                            catch (UriFormatException)
                            {
                                if (!enlace.StartsWith("#") && plantilla.estaSeleccionado("Enlaces")) 
                                    nodo.Attributes.GetNamedItem("xlink:href").Value = "";//enlace a marcador
                            }
                        }
                    }
                }
            }
            // This save and the two before it run whenever loading succeeded, even if no field was
            // selected.
            doc.Save(tempFolder + "content.xml");
#endregion


            /* CREAR DE NUEVO EL FICHERO */


            //borramos los archivos xml extra
            DirectoryInfo di = new DirectoryInfo(tempFolder);
            // Only the top level of the temp folder is scanned, matching the extension
            // case-insensitively; any such file at the root is deleted, whether it was copied in
            // or came from the archive.
            foreach (FileInfo fi in di.GetFiles())
            {
                if (fi.Extension.ToLower() == ".dtd" || fi.Extension.ToLower() == ".mod" ) fi.Delete();
            }

            //creamos el nuevo fichero

            try
            {
                // Entries are added in the order Directory.GetFiles returns them, recursing into
                // subfolders. The second AddFile argument is the folder inside the archive: the
                // full path minus tempFolder in front and the file name at the end. With a
                // 12-character tempFolder and Pictures\img.png below it (28 characters in all),
                // the length is 28 - 12 - 7 = 9, giving "Pictures\"; a root file such as meta.xml
                // gets an empty folder and lands at the archive root.
                ZipFile zf = new ZipFile();
                foreach (string fullpath in Directory.GetFiles(tempFolder, "*", SearchOption.AllDirectories))
                {
                    zf.AddFile(fullpath, fullpath.Substring(tempFolder.Length, fullpath.Length - tempFolder.Length - Path.GetFileName(fullpath).Length));

                }
                zf.Save(pathFichero);//sustituye al fichero original solo si se guarda entero
            }
            catch (Exception ex)
            {
                // The message carries the full exception text, stack trace included, since
                // ex.ToString() is used.
                if (lb != null) lb.Items.Add("Error borrando metadatos !" + ex.ToString());
                return;
            }

            // Added only once the save has completed.
            if (lb != null) lb.Items.Add("Metadatos borrados !");


        }

    }
}
