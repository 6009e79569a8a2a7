/*
 * Reads and writes the application's XML configuration through one XmlParser: connection strings,
 * the lock option, video and mail entries, and saved form positions and grid layouts. Init must
 * run first, since it loads the file and remembers its path; the lookups throw if nothing was
 * loaded. The InsertOrUpdate methods and SetIsLocked change only the in-memory document, and Save
 * writes it back to the file Init read.
 */
using System;
using System.Xml;
using System.Windows.Forms;
using System.IO;

namespace SharedMagazzino
{
    public class ConfigurationManager
    {
        private XmlParser document = new XmlParser();

        private string m_DirPath;
        private string m_fileName = "";

        /// <summary>
        /// DirPath and fileName are joined by plain concatenation, so DirPath needs its trailing
        /// separator. A missing file throws before anything is loaded or remembered.
        /// </summary>
        public void Init(string DirPath, string fileName)
        {
            if (!File.Exists(DirPath + fileName))
                throw new Exception("File di configurazione mancante! Impossibile avviare il progetto. Contattare il venditore");

            document.LoadDocument(DirPath + fileName);

            m_DirPath = DirPath;
            m_fileName = fileName;
        }

        public string GetConnectionString()
        {
            // Takes the first AppData element anywhere in the document; if it or its attribute is
            // missing, the access throws.
            XmlNode node = document.GetSingleNode("//AppData");
            return node.Attributes["ConnectionString"].Value;
        }

        /// <summary>
        /// Records the grid's sort state and its visible columns' positions and widths under the
        /// Grid node matching formName and the grid's Name. The node is created on first save, and
        /// LoadPersistentDataGridView reads the result.
        /// </summary>
        public XmlNode InsertOrUpdateGrid(string formName, DataGridView theGrid)
        {
            XmlNode node = GetGridNode(formName, theGrid.Name);

            if (node == null)
            {
                XmlNode parent = document.GetSingleNode("//Persistence//Grids");

                node = document.AppendNode("Grid", parent);
                node.Attributes.Append(document.CreateAttribute("Name", theGrid.Name));
                node.Attributes.Append(document.CreateAttribute("FormName", formName));
                // No sort is stored as an empty name.
                node.Attributes.Append(document.CreateAttribute("SortedColumn", theGrid.SortedColumn == null ? "" : theGrid.SortedColumn.Name));
                node.Attributes.Append(document.CreateAttribute("SortOrder", theGrid.SortOrder.ToString()));

                XmlNode columns = document.AppendNode("Columns", node);

                // Only visible columns are written, so hidden columns are absent from a new
                // layout.
                foreach (DataGridViewColumn column in theGrid.Columns)
                {
                    if (column.Visible)
                    {
                        XmlNode columnNode = document.AppendNode("Column", columns);
                        columnNode.Attributes.Append(document.CreateAttribute("Name", column.Name));
                        columnNode.Attributes.Append(document.CreateAttribute("Position", column.DisplayIndex.ToString()));
                        columnNode.Attributes.Append(document.CreateAttribute("Width", column.Width.ToString()));
                    }
                }
            }
            else
            {
                node.Attributes["Name"].Value = theGrid.Name;
                node.Attributes["FormName"].Value = formName;
                node.Attributes["SortedColumn"].Value = theGrid.SortedColumn == null ? "" : theGrid.SortedColumn.Name;
                node.Attributes["SortOrder"].Value = theGrid.SortOrder.ToString();

                // Keeps the stored list in step with the grid: visible columns are updated or
                // appended, and a column now hidden loses its node.
                foreach (DataGridViewColumn column in theGrid.Columns)
                {
                    XmlNode columnNode = node.SelectSingleNode("Columns//Column[@Name='" + column.Name + "']");
                    if (column.Visible)
                    {
                        if (columnNode != null)
                        {
                            columnNode.Attributes["Position"].Value = column.DisplayIndex.ToString();
                            columnNode.Attributes["Width"].Value = column.Width.ToString();
                        }
                        else
                        {
                            XmlNode parent = node.SelectSingleNode("Columns");
                            columnNode = document.AppendNode("Column", parent);
                            columnNode.Attributes.Append(document.CreateAttribute("Name", column.Name));
                            columnNode.Attributes.Append(document.CreateAttribute("Position", column.DisplayIndex.ToString()));
                            columnNode.Attributes.Append(document.CreateAttribute("Width", column.Width.ToString()));
                        }
                    }
                    else
                    {
                        if (columnNode != null)
                        {
                            columnNode.ParentNode.RemoveChild(columnNode);
                        }
                    }
                }
            }

            return node;
        }

        /// <summary>
        /// Stores the form's X and Y under a Form node named formName, creating it the first time;
        /// only the location is written.
        /// </summary>
        public XmlNode InsertOrUpdateForm(string formName, System.Drawing.Point location, System.Drawing.Size size)
        {
            XmlNode node = GetFormNode(formName);

            if (node == null)
            {
                XmlNode formsRootNode = document.GetSingleNode("//Persistence//Forms");

                node = document.AppendNode("Form", formsRootNode);
                node.Attributes.Append(document.CreateAttribute("Name", formName));
                node.Attributes.Append(document.CreateAttribute("X", location.X.ToString()));
                node.Attributes.Append(document.CreateAttribute("Y", location.Y.ToString()));
            }
            else
            {
                node.Attributes["X"].Value = location.X.ToString();
                node.Attributes["Y"].Value = location.Y.ToString();
            }

            return node;
        }

        /// <summary>
        /// Both names go inside quoted XPath literals; the result is null when no grid matches.
        /// </summary>
        public XmlNode GetGridNode(string formName, string gridName)
        {
            return document.GetSingleNode("//Persistence//Grids//Grid[@FormName='" + formName + "' and  @Name='" + gridName + "']");
        }

        public XmlNodeList GetVideoNodes()
        {
            return document.GetNodes("//AppData//Videos//Video");
        }

        public XmlNode GetFormNode(string formName)
        {
            return document.GetSingleNode("//Persistence//Forms//Form[@Name='" + formName + "']");
        }

        /// <summary>
        /// A missing isLocked attribute counts as locked.
        /// </summary>
        public bool GetIsLocked()
        {
            XmlNode node = document.GetSingleNode("//AppData//Options");
            if (node.Attributes["isLocked"] != null)
                return Convert.ToBoolean(node.Attributes["isLocked"].Value);

            return true;
        }

        public void SetIsLocked(bool isLocked)
        {
            XmlNode node = document.GetSingleNode("//AppData//Options");

            if (node.Attributes["isLocked"] == null)
            {
                node.Attributes.Append(node.OwnerDocument.CreateAttribute("isLocked"));
            }
            // bool.ToString writes "True" or "False", which Convert.ToBoolean in GetIsLocked reads
            // back.
            node.Attributes["isLocked"].Value = isLocked.ToString();
        }

        public string GetSqlTraceConnectionString()
        {
            XmlNode node = document.GetSingleNode("//Logger//Traces//SqlTrace");
            return node.Attributes["ConnectionString"].Value;
        }

        public XmlNodeList GetMailInfosNodes()
        {
            return document.GetNodes("//Logger//MailInfos//MailInfo");
        }

        /// <summary>
        /// Returns the whole current document as text without writing it to disk.
        /// </summary>
        public string SaveContent()
        {
            return document.OuterXml();
        }

        /// <summary>
        /// Writes to the path given to Init, replacing that file's content with the in-memory
        /// document.
        /// </summary>
        public void Save()
        {
            document.SaveDocument(m_DirPath + m_fileName);
        }

    }
}
