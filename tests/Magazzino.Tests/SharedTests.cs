/*
 * Tests the shared helpers. Each test gets a fresh temporary folder with a small
 * Configuration.xml, and Common.Config is initialised on it; Dispose deletes the folder. The tests
 * cover reading, changing and saving the settings, keeping grid and form layout across a reload,
 * input checks, grid and window helpers, enum codes, SQL date text and the XML builder.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using SharedMagazzino;
using Xunit;

namespace Magazzino.Tests
{
    public class SharedTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "shared-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;

        public SharedTests()
        {
            Directory.CreateDirectory(folder);
            // Holds one of each element the tests read: the connection string, isLocked False, two
            // Video nodes, empty Persistence containers, a SqlTrace and one MailInfo.
            File.WriteAllText(folder + "Configuration.xml",
                "<Configuration><AppData ConnectionString=\"Data Source=db\"><Options isLocked=\"False\" /><Videos><Video Name=\"V1\" /><Video Name=\"V2\" /></Videos></AppData>" +
                "<Persistence><Grids /><Forms /></Persistence>" +
                "<Logger><Traces><SqlTrace ConnectionString=\"Data Source=trace\" /></Traces><MailInfos><MailInfo To=\"a@b.it\" /></MailInfos></Logger></Configuration>");
            Common.Config.Init(folder, "Configuration.xml");
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        [Fact]
        public void SettingsFileIsReadChangedAndSaved()
        {
            ConfigurationManager config = Common.Config;
            Assert.Equal("Data Source=db", config.GetConnectionString());
            Assert.Equal("Data Source=trace", config.GetSqlTraceConnectionString());
            Assert.Equal(2, config.GetVideoNodes().Count);
            Assert.Equal("a@b.it", config.GetMailInfosNodes()[0].Attributes["To"].Value);
            Assert.False(config.GetIsLocked());

            config.SetIsLocked(true);
            // SetIsLocked changes only the document in memory: SaveContent shows True, but the
            // file lacks it until Save.
            Assert.Contains("isLocked=\"True\"", config.SaveContent());
            Assert.DoesNotContain("True", File.ReadAllText(folder + "Configuration.xml"));
            config.Save();

            // A new manager re-reads the file, which shows that Save wrote the flag.
            ConfigurationManager reloaded = new ConfigurationManager();
            reloaded.Init(folder, "Configuration.xml");
            Assert.True(reloaded.GetIsLocked());
        }

        [Fact]
        public void MissingLockFlagCountsAsLockedAndIsCreatedBySet()
        {
            // The Options element has no isLocked attribute; GetIsLocked treats that as locked,
            // and SetIsLocked(false) then adds the attribute.
            File.WriteAllText(folder + "Other.xml", "<Configuration><AppData><Options /></AppData></Configuration>");
            ConfigurationManager config = new ConfigurationManager();
            config.Init(folder, "Other.xml");
            Assert.True(config.GetIsLocked());
            config.SetIsLocked(false);
            Assert.False(config.GetIsLocked());
        }

        [Fact]
        public void MissingSettingsFileStopsInit()
        {
            // Assert.Throws requires exactly Exception, not a subclass, carrying this message.
            Exception error = Assert.Throws<Exception>(() => new ConfigurationManager().Init(folder, "None.xml"));
            Assert.Contains("File di configurazione mancante", error.Message);
        }

        /// <summary>
        /// Builds text columns A, B and C with two rows and no new-row line, then shows the form so
        /// the grid is created and laid out before the tests change it.
        /// </summary>
        private static DataGridView NewGrid(Form form)
        {
            DataGridView grid = new DataGridView { Name = "grdArticoli", Dock = DockStyle.Fill, AllowUserToAddRows = false };
            form.Controls.Add(grid);
            foreach (string name in new[] { "A", "B", "C" })
                grid.Columns.Add(name, name);
            grid.Rows.Add("1", "z", "x");
            grid.Rows.Add("2", "y", "w");
            form.Show();
            return grid;
        }

        [Fact]
        public void GridAndFormLayoutIsKeptBetweenRuns()
        {
            using (Form form = new Form())
            {
                DataGridView grid = NewGrid(form);
                grid.Columns["C"].Visible = false;
                grid.Sort(grid.Columns["B"], System.ComponentModel.ListSortDirection.Descending);
                grid.Columns["A"].DisplayIndex = 5;
                grid.Columns["B"].Width = 140;
                Common.Config.InsertOrUpdateGrid("FrmArticoli", grid);
                Common.Config.InsertOrUpdateForm("FrmArticoli", new Point(30, 40), new Size(300, 200));
                Common.Config.Save();
            }

            Common.Config.Init(folder, "Configuration.xml");
            Assert.Equal("40", Common.Config.GetFormNode("FrmArticoli").Attributes["Y"].Value);
            XmlNode gridNode = Common.Config.GetGridNode("FrmArticoli", "grdArticoli");
            // The hidden C is not stored, and A's moved DisplayIndex puts it after B.
            Assert.Equal(new[] { "B", "A" }, Common.SortColumnsByDisplayIndex(gridNode.SelectSingleNode("Columns")).Select(c => c.Attributes["Name"].Value));

            using (Form form = new Form())
            {
                DataGridView grid = NewGrid(form);
                // Restores order, width and the descending sort on B onto a fresh grid built the
                // same way.
                Common.LoadPersistentDataGridView("FrmArticoli", grid);
                Assert.True(grid.Columns["B"].DisplayIndex < grid.Columns["A"].DisplayIndex);
                Assert.Equal(140, grid.Columns["B"].Width);
                Assert.Equal("B", grid.SortedColumn.Name);
                Assert.Equal(SortOrder.Descending, grid.SortOrder);

                // a column hidden since the last save loses its stored entry
                grid.Columns["A"].Visible = false;
                Common.Config.InsertOrUpdateGrid("FrmArticoli", grid);
                // gridNode was read before this update, so the check passes only if the update
                // edits that same node in place.
                Assert.Null(gridNode.SelectSingleNode("Columns/Column[@Name='A']"));
            }
        }

        [Fact]
        public void SortColumnsByDisplayIndexOrdersByPositionAndKeepsTheStoredXml()
        {
            XmlDocument document = new XmlDocument();
            document.LoadXml("<Columns><Column Name=\"c\" Position=\"2\" /><Column Name=\"a\" Position=\"0\" /><Column Name=\"b\" Position=\"1\" /></Columns>");
            // Positions 2, 0 and 1 give a, b, c; the child count shows the document keeps all
            // three nodes.
            List<XmlNode> sorted = Common.SortColumnsByDisplayIndex(document.DocumentElement);
            Assert.Equal(new[] { "a", "b", "c" }, sorted.Select(c => c.Attributes["Name"].Value));
            Assert.Equal(3, document.DocumentElement.ChildNodes.Count);
        }

        [Fact]
        public void InputChecks()
        {
            // Signed integers pass; a decimal point fails, and so does a 20-digit value even
            // though it holds only digits.
            Assert.True(Common.IsNumeric("-42"));
            Assert.False(Common.IsNumeric("1.5"));
            Assert.False(Common.IsNumeric("12345678901234567890"));

            Assert.False(Common.IsValidEmailAddress(null));
            Assert.False(Common.IsValidEmailAddress(""));
            // Any non-empty text passes, even without an @.
            Assert.True(Common.IsValidEmailAddress("fornitore"));

            // The IT prefix with 11 digits passes; a dot or letters only fail.
            Assert.True(Common.IsValidPI("IT01234567890"));
            Assert.False(Common.IsValidPI("0123.456"));
            Assert.False(Common.IsValidPI("ABCDEF"));

            // Both a 16-character personal code and 11 digits pass; text that is too short, a
            // comma, or letters where digits belong fail.
            Assert.True(Common.IsValidCF("RSSMRA80A01H501U"));
            Assert.True(Common.IsValidCF("01234567890"));
            Assert.False(Common.IsValidCF("RSSMRA80A0"));
            Assert.False(Common.IsValidCF("RSSMRA,0A01H501U"));
            Assert.False(Common.IsValidCF("RSSMRAXXAXXHXXXU"));
        }

        [Fact]
        public void GridHelpers()
        {
            using (Form form = new Form())
            {
                DataGridView grid = NewGrid(form);
                Common.ApplicationFormatGrid(grid);
                Assert.True(grid.ReadOnly);
                Assert.Equal(DataGridViewSelectionMode.FullRowSelect, grid.SelectionMode);

                // DataPropertyName "B" matches the name of the plain column B.
                grid.Columns.Add(new DataGridViewLinkColumn { Name = "BLink", DataPropertyName = "B" });

                // The listed columns get the given headers and stay visible, others are hidden,
                // and B is removed because the link column BLink shows the same data.
                Common.SetVisibleColumnAndRemoveLink(grid, new[] { "A", "BLink" }, new[] { "Numero", "Codice" });
                Assert.False(grid.Columns.Contains("B"));
                Assert.True(grid.Columns["BLink"].Visible);
                Assert.False(grid.Columns["C"].Visible);
                Assert.Equal("Numero", grid.Columns["A"].HeaderText);

                bool handled = false;
                // Column index -1 is the row header, so it is skipped; handled records whether any
                // call set Handled.
                grid.CellPainting += (s, e) => { if (e.ColumnIndex >= 0) Common.DrawStringInCell(grid, e, "testo"); handled |= e.Handled; };
                // Drawing to a bitmap forces CellPainting to run for the cells.
                grid.DrawToBitmap(new Bitmap(grid.Width, grid.Height), new Rectangle(0, 0, grid.Width, grid.Height));
                Assert.True(handled);

                // The unknown column "Nessuna" makes SetVisibleColumn open a modal window
                // mentioning "Errore colonne", which CloseModals closes and records.
                List<string> shown = Dialogs.CloseModals(() => Common.SetVisibleColumn(grid, new[] { "A", "Nessuna" }, new[] { "Numero", "?" }));
                Assert.Contains(shown, s => s.Contains("Errore colonne"));
            }

            NumericUpDown number = new NumericUpDown();
            Common.ApplicationFormatNumericUpDown(number);
            Assert.Equal(3, number.DecimalPlaces);
        }

        [Fact]
        public void WindowHelpers()
        {
            using (Form dialog = new Form())
            {
                // Setting DialogResult once shown closes the modal at once, so ShowWindow returns
                // OK.
                dialog.Shown += delegate { dialog.DialogResult = DialogResult.OK; };
                Assert.Equal(DialogResult.OK, Common.ShowWindow(dialog));
                Assert.Equal(FormStartPosition.CenterScreen, dialog.StartPosition);
            }
            using (Form window = new Form())
            {
                // The window is visible right after the call, so it was shown without blocking.
                new Common2().ShowWindow(window);
                Assert.True(window.Visible);
            }
            Assert.Null(Common.GetImage(typeof(SharedTests).Assembly, "nessuna.png"));
        }

        [Fact]
        public void CodesAndSqlText()
        {
            Assert.Equal("W", DocumentOwner.C_INTWAREHOUSE.GetDescription());
            Assert.Equal(DocumentOwner.C_INTCUSTOMER, "C".GetEnumFromCode<DocumentOwner>());
            // An empty code maps to C_INTNOBODY, not to the default.
            Assert.Equal(DocumentOwner.C_INTNOBODY, "".GetEnumFromCode<DocumentOwner>());
            // an unknown code gives the enum's default
            Assert.Equal(DocumentOwner.C_INTSUPPLIER, "X".GetEnumFromCode<DocumentOwner>());

            // The time is dropped and month and day have no leading zeros: 5 March 2021 at 17:30
            // gives '2021-3-5 00:00:00' with style 102.
            Assert.Equal("CONVERT(DATETIME, '2021-3-5 00:00:00', 102)", Common.getSqlDate(new DateTime(2021, 3, 5, 17, 30, 0)));

            XmlParser parser = new XmlParser();
            // A missing file gives false, and the parser can still build a new document.
            Assert.False(parser.LoadDocument(Path.Combine(Path.GetTempPath(), "nessuno.xml")));
            XmlElement root = parser.CreateRootElement("Radice");
            parser.SetDeclaration();
            XmlNode child = parser.AppendNode("Nodo", root);
            child.Attributes.Append(parser.CreateAttribute("Nome", "uno"));
            Assert.Equal("uno", parser.GetSingleNode("//Nodo").Attributes["Nome"].Value);
            Assert.Equal(1, parser.GetNodes("//Nodo").Count);
            // SetDeclaration ran after the root was created, yet the declaration comes first, so
            // it is placed before the root.
            Assert.StartsWith("<?xml version=\"1.0\" encoding=\"utf-8\"?><Radice>", parser.OuterXml());
        }
    }
}
