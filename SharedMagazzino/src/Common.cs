/*
 * Static helpers for the forms: one shared ConfigurationManager, embedded-image loading, dialogs,
 * loose text checks and a SQL date literal. Most of them serve DataGridView. They set grids up,
 * choose which columns show, paint cell text from a CellPainting event, and restore saved column
 * order, widths and sort from the layout that ConfigurationManager.InsertOrUpdateGrid stores. Init
 * must have been called on Config before a layout is loaded, because every lookup reads the
 * document it loads.
 */
using System;
using System.Configuration;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using System.Drawing;

namespace SharedMagazzino
{
    public class Common
    {
        private static ConfigurationManager m_Config;

        /// <summary>
        /// Built on first read and reused afterwards, so all callers share one instance; it holds
        /// no document until Init is called on it.
        /// </summary>
        public static ConfigurationManager Config
        {
            get {
                if (m_Config == null) {
                    m_Config = new ConfigurationManager();
                }
                return m_Config;
            }
        }

        /// <summary>
        /// Looks up an embedded resource by its full manifest name and decodes it. A missing
        /// resource or unreadable data ends in the catch and yields null, so callers must check the
        /// result.
        /// </summary>
        public static Image GetImage(Assembly assembly, string name)
        {
            try
            {
                return Image.FromStream(assembly.GetManifestResourceStream(name));
            }
            catch
            {
                return null;
            }
        }

        public static DialogResult ShowWindow(Form FrmEntryDialog)
        {
            FrmEntryDialog.StartPosition = FormStartPosition.CenterScreen;
            return FrmEntryDialog.ShowDialog();
        }


        /// <summary>
        /// True only if the whole text parses as a 64-bit integer: "42" and " -7 " pass, while
        /// "1.5", null and a twenty-digit number beyond Int64 range return false.
        /// </summary>
        public static bool IsNumeric(string text)
        {
            long retNum;
            return Int64.TryParse(text, out retNum);
        }

        /// <summary>
        /// Only null and the empty string are rejected; any other text, even "abc", returns true.
        /// </summary>
        public static bool IsValidEmailAddress(string sEmail)
        {
            if (sEmail == null || sEmail == string.Empty)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Rejects text containing '@', '.' or ',' and text with no digit; anything else passes, so
        /// "IT12" and "1 2" both return true. A null argument throws NullReferenceException at the
        /// first Contains.
        /// </summary>
        public static bool IsValidPI(string PartitaIva)
        {
            bool hasSpecialChars = PartitaIva.Contains("@") || PartitaIva.Contains(".") || PartitaIva.Contains(",");
            if (hasSpecialChars)
                return false;

            bool hasNumericChars = PartitaIva.Contains("0") || PartitaIva.Contains("1") || PartitaIva.Contains("2") || PartitaIva.Contains("3") || PartitaIva.Contains("4") || PartitaIva.Contains("5") || PartitaIva.Contains("6") || PartitaIva.Contains("7") || PartitaIva.Contains("8") || PartitaIva.Contains("9");
            if (!hasNumericChars)
            {
                return false;
            }
            return true; // metodo non effettua nessun controllo sul checkoutput
        }

        /// <summary>
        /// Uses the same character rules as IsValidPI and then requires a length of exactly 16 or
        /// 11. An 11-digit number passes, a 15-character code fails, and null throws as in
        /// IsValidPI.
        /// </summary>
        public static bool IsValidCF(string code)
        {
            bool hasSpecialChars = code.Contains("@") || code.Contains(".") || code.Contains(",");
            if (hasSpecialChars)
                return false;
       
            bool hasNumericChars = code.Contains("0") || code.Contains("1") || code.Contains("2") || code.Contains("3") || code.Contains("4") || code.Contains("5") || code.Contains("6") || code.Contains("7") || code.Contains("8") || code.Contains("9");
            if (!hasNumericChars)
            {
                return false;
            }
            if (code.Length != 16 && code.Length != 11) return false;

            return true;
        }

        /// <summary>
        /// Paints text in place of a body cell's value and skips header cells (row -1). Link
        /// columns use their link colors and an underline, other columns the style colors, each
        /// switched by row selection. The background is painted first, and e.Handled stops the
        /// default painting from drawing over the text.
        /// </summary>
        public static void DrawStringInCell(DataGridView theGrid, DataGridViewCellPaintingEventArgs e, string text)
        {
            Color foreground;
            Font font = e.CellStyle.Font;

            if (e.RowIndex != -1)
            {
                if (theGrid.Columns[e.ColumnIndex] is DataGridViewLinkColumn)
                {
                    DataGridViewLinkColumn linkColumn = (DataGridViewLinkColumn)theGrid.Columns[e.ColumnIndex];
                    if (theGrid.Rows[e.RowIndex].Selected)
                        foreground = linkColumn.ActiveLinkColor;
                    else
                        foreground = linkColumn.LinkColor;
                    font = new Font(font.FontFamily, font.Size, FontStyle.Underline);
                }
                else
                {

                    if (theGrid.Rows[e.RowIndex].Selected)
                        foreground = e.CellStyle.SelectionForeColor;
                    else
                        foreground = e.CellStyle.ForeColor;
                }

                e.PaintBackground(e.ClipBounds, true);

                // Testo da disegnare
                SizeF sz = e.Graphics.MeasureString(text, e.CellStyle.Font);
                // Height is measured with the style font, not the underlined one. For a cell at Y
                // 40, 22 high, with text 14 high, drawing starts at 40 + (22 - 14) / 2 = 44.
                float centerCellY = e.CellBounds.Y + (e.CellBounds.Height - sz.Height) / 2;

                using (SolidBrush brush = new SolidBrush(foreground))
                using (StringFormat format = new StringFormat(StringFormatFlags.NoWrap))
                    e.Graphics.DrawString(text, font, brush, new RectangleF(e.CellBounds.X, centerCellY, e.CellBounds.Width, e.CellBounds.Height), format);
                // the underlined font made above for a link cell is this call's own
                if (font != e.CellStyle.Font)
                    font.Dispose();
                e.Handled = true;

            }
        }
        /// <summary>
        /// Drops each column X for which a column named XLink exists, so the link version replaces
        /// the plain one ("CodiceLink" removes "Codice"). It then applies the visible set, so a
        /// columnToVis name matching a removed column ends in SetVisibleColumn's error message.
        /// </summary>
        public static void SetVisibleColumnAndRemoveLink(DataGridView theGrid, System.Collections.Generic.IList<string> columnToVis, System.Collections.Generic.IList<string> columnHeader)
        {
            // Count is re-read each pass because removal shrinks the collection; removing a column
            // before the link column steps the index back, so the next column is not skipped.
            for (int i = 0; i < theGrid.Columns.Count; i++)
            {
                if (theGrid.Columns[i].Name.EndsWith("Link"))
                {
                    string parentName = theGrid.Columns[i].Name;
                    parentName = parentName.Substring(0, parentName.Length - "Link".Length);
                    if (theGrid.Columns.Contains(parentName))
                    {
                        int parentIndex = theGrid.Columns[parentName].Index;
                        theGrid.Columns.Remove(parentName);
                        if (parentIndex < i)
                            i--;
                    }
                }
            }

            Common.SetVisibleColumn(theGrid, columnToVis, columnHeader);
        }

        /// <summary>
        /// Hides every column, then shows those named in columnToVis, giving each the header at the
        /// same index in columnHeader. The two lists are read in parallel.
        /// </summary>
        public static void SetVisibleColumn(DataGridView theGrid, System.Collections.Generic.IList<string> columnToVis, System.Collections.Generic.IList<string> columnHeader)
        {
            for (int i = 0; i < theGrid.Columns.Count; i++)
            {
                theGrid.Columns[i].Visible = false;
            }
            try
            {
                for (int i = 0; i < columnToVis.Count; i++)
                {
                    theGrid.Columns[columnToVis[i]].Visible = true;
                    theGrid.Columns[columnToVis[i]].HeaderText = columnHeader[i];
                }
            }
            catch
            {
                // An unknown column name, a null columnToVis or a columnHeader shorter than
                // columnToVis stops the loop here. Columns handled before the failure stay visible
                // and the rest stay hidden.
                MessageBox.Show("Errore colonne");
            }
        }

        /// <summary>
        /// Restores the layout saved under containerUniqueName and the grid's Name. With no saved
        /// node, the grid is left as it is.
        /// </summary>
        public static void LoadPersistentDataGridView(string containerUniqueName, DataGridView theGrid)
        {
            System.Xml.XmlNode node = SharedMagazzino.Common.Config.GetGridNode(containerUniqueName, theGrid.Name);

            if (node != null)
            {
                System.Xml.XmlNode columns = node.SelectSingleNode("Columns");

                // Positions are applied lowest first, so each column moves down from a higher
                // index. That shifts only columns after it, so earlier placements stay where they
                // were put.
                System.Collections.Generic.List<System.Xml.XmlNode> columnsSortedByDisplayIndex = SortColumnsByDisplayIndex(columns);

                foreach (System.Xml.XmlNode column in columnsSortedByDisplayIndex)
                {
                    // Saved columns no longer in the grid are ignored; grid columns missing from
                    // the saved list keep their current visibility and place.
                    if (theGrid.Columns.Contains(column.Attributes["Name"].Value))
                    {
                        theGrid.Columns[column.Attributes["Name"].Value].Visible = true;
                        theGrid.Columns[column.Attributes["Name"].Value].DisplayIndex = Convert.ToInt32(column.Attributes["Position"].Value);
                        theGrid.Columns[column.Attributes["Name"].Value].Width = Convert.ToInt32(column.Attributes["Width"].Value);
                    }
                }

                // A grid saved with no sort stores an empty SortedColumn, which matches no column,
                // so no sort is applied; a saved None sorts ascending.
                if (node.Attributes.GetNamedItem("SortedColumn") != null && theGrid.Columns.Contains(node.Attributes["SortedColumn"].Value))
                {
                    SortOrder sortOrder = (SortOrder)Enum.Parse(typeof(SortOrder), node.Attributes["SortOrder"].Value);
                    System.ComponentModel.ListSortDirection direction;

                    if (sortOrder == SortOrder.Descending)
                        direction = System.ComponentModel.ListSortDirection.Descending;
                    else
                        direction = System.ComponentModel.ListSortDirection.Ascending;

                    theGrid.Sort(theGrid.Columns[node.Attributes["SortedColumn"].Value], direction);
                }
            }
        }

        /// <summary>
        /// Returns the children of nodeColumns in ascending Position, so nodes with Positions 2, 0,
        /// 1 come back in the order 0, 1, 2.
        /// </summary>
        public static System.Collections.Generic.List<System.Xml.XmlNode> SortColumnsByDisplayIndex(System.Xml.XmlNode nodeColumns)
        {
            System.Xml.XmlNode current;
            // Clone copies the node with its children, so removing picked nodes below leaves the
            // configuration document unchanged.
            System.Xml.XmlNode columnsClone = nodeColumns.Clone();
            System.Collections.Generic.List<System.Xml.XmlNode> columnsList = new System.Collections.Generic.List<System.Xml.XmlNode>();

            //find the minimum Position attribut
            for (int i = columnsClone.ChildNodes.Count - 1; i >= 0; --i)
            {
                // Each pass scans the remaining children from the end for the smallest Position,
                // with ties going to the lowest index. It then removes the pick, so the child
                // count shrinks in step with i. Children without Position take no part in
                // comparisons.
                current = columnsClone.ChildNodes[i];
                for (int j = columnsClone.ChildNodes.Count - 1; j >= 0; --j)
                {
                    if (current.Attributes["Position"] != null && columnsClone.ChildNodes[j].Attributes["Position"] != null)
                    {
                        if (!(Convert.ToInt32(columnsClone.ChildNodes[j].Attributes["Position"].Value) > Convert.ToInt32(current.Attributes["Position"].Value)))
                        {
                            current = columnsClone.ChildNodes[j];
                        }
                    }
                }

                if (!columnsList.Contains(current))
                {
                    columnsClone.RemoveChild(current);
                    columnsList.Add(current);
                }
            }

            return columnsList;
        }

        /// <summary>
        /// Sets a grid up for browsing: read-only, no adding or deleting rows, whole-row
        /// multi-selection, and columns the user can drag to reorder.
        /// </summary>
        public static void ApplicationFormatGrid(DataGridView theGrid)
        {
            theGrid.AllowUserToOrderColumns = true;
            theGrid.AllowUserToAddRows = false;
            theGrid.AllowUserToDeleteRows = false;
            theGrid.ReadOnly = true;
            theGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            theGrid.MultiSelect = true;
            theGrid.RowHeadersWidth = 18;
        }

        /// <summary>
        /// Adds a link column bound to DataPropertyName. It is white when selected and DodgerBlue
        /// otherwise, the colors DrawStringInCell reads, and visited tracking is off so clicked
        /// links keep their color.
        /// </summary>
        public static void AddLinkColumn(DataGridView dgv, string columnName, string DataPropertyName, string captionName)
        {
            DataGridViewLinkColumn newColumn = new DataGridViewLinkColumn();
            newColumn.Name = columnName;
            newColumn.HeaderText = captionName;
            newColumn.DataPropertyName = DataPropertyName;
            newColumn.DefaultCellStyle.SelectionForeColor = Color.White;
            newColumn.ActiveLinkColor = Color.White;
            newColumn.LinkColor = Color.DodgerBlue;
            newColumn.TrackVisitedState = false;
            newColumn.DefaultCellStyle.SelectionForeColor = Color.White;
            dgv.Columns.Add(newColumn);
        }

        public static void ApplicationFormatNumericUpDown(NumericUpDown numericUpDown)
        {
            numericUpDown.DecimalPlaces = 3;
        }

        /// <summary>
        /// Builds SQL text, not a parameter: year, month and day unpadded, at midnight, passed to
        /// CONVERT with style 102. The time of day in dtime is dropped.
        /// </summary>
        public static string getSqlDate(DateTime dtime) {
            return "CONVERT(DATETIME, '" + dtime.Year +  "-"
                                         + dtime.Month + "-"
                                         + dtime.Day + " " +"00:00:00', 102)";              
        }
    }
}
