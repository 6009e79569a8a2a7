/*
 * Drives the Outlook add-in end to end. Each test opens a mail window through the Outlook
 * application object and presses the ribbon toggle through reflection. It then reads the task
 * pane's controls by name and checks the rows and files the add-in writes into the shared
 * database. The constructor seeds the configuration, supplier, numbering and invoice-total article
 * rows and writes the registry folder before it starts the add-in. Dispose closes the open mail
 * windows before stopping it, and every test builds and starts its own add-in.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MagaworldOutlook2010AddIn1;
using Microsoft.Office.Tools;
using Microsoft.Win32;
using Xunit;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace Magazzino.Tests
{
    // the add-in hosted by the Outlook stand-in, as Outlook loads and drives it
    [Collection("Database")]
    public class AddInTests : IDisposable
    {
        private readonly Database db;
        /// <summary>
        /// xUnit builds a new instance of this class for each test, so each test gets its own
        /// Outlook application and add-in.
        /// </summary>
        private readonly Outlook.Application outlook = new Outlook.Application();
        private readonly ThisAddIn addIn = new ThisAddIn();
        /// <summary>
        /// The seeded configuration names the attachments folder only as Allegati; this is that
        /// folder joined to the database folder, where the Conferma test expects saved files.
        /// </summary>
        private readonly string attachments;

        public AddInTests(Database db)
        {
            this.db = db;
            attachments = db.Folder + "Allegati";
            Directory.CreateDirectory(attachments);
            // The seed runs only when configuration row 0 is absent, so a database that already
            // holds these rows gets no duplicates. The numbering row gives series FF its counter
            // at 0 and lNmrDocFFo set, for the year that Open gives every mail. The TOTFAT article
            // carries the invoice total flag.
            if (db.Query("SELECT COUNT(*) FROM TConfigurazione WHERE ID_Config=0").Rows[0][0].Equals(0))
            {
                db.Execute("INSERT INTO TConfigurazione (ID_Config, AttachmentsFolder, Annullato) VALUES (0, 'Allegati', 0)");
                db.Execute("INSERT INTO TFornitori (CodForn, RagSoc, Email, Annullato) VALUES ('F9', 'Carta e Penne Srl', 'fatture@cartaepenne.it', 0)");
                db.Execute("INSERT INTO TbNmrDoc (gCodNmrDoc, cNmrDocAnno, cNmrDocSerie, nNmrDocPKeyword, lNmrDocFFo, Annullato) VALUES (@id, '2026', 'FF', 0, 1, 0)", "@id", Guid.NewGuid());
                db.Execute("INSERT INTO TArticoli (Id_Art, CodArt, Totale_Fattura_Acquisto, Annullato) VALUES (@id, 'TOTFAT', 1, 0)", "@id", Guid.NewGuid());
            }
            // The add-in takes its product folder from this value, as the first test shows by
            // deleting the key; it is written again for every test, and Start comes only after it
            // and the seed.
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\Pelvator"))
                key.SetValue("Directory", db.Folder.TrimEnd(Path.DirectorySeparatorChar));
            addIn.Start(outlook);
        }

        public void Dispose()
        {
            // The inspectors are copied to a list first, because closing a window may change the
            // collection being walked; inspectors without a window are skipped.
            foreach (Outlook.Inspector inspector in outlook.Inspectors.Cast<Outlook.Inspector>().ToList())
                if (inspector.Window != null)
                    inspector.Window.Close();
            addIn.Stop(outlook);
            db.Use();
        }

        private Outlook.Inspector Open(string sender, string subject, params string[] attachmentNames)
        {
            // Every mail gets the same received date, in the year of the seeded series, and each
            // attachment carries the three bytes the Conferma test expects back in the saved file.
            Outlook.MailItem mail = new Outlook.MailItem { SenderEmailAddress = sender, Subject = subject, ReceivedTime = new DateTime(2026, 12, 10) };
            foreach (string name in attachmentNames)
                mail.Attachments.Add(name, new byte[] { 1, 2, 3 });
            Outlook.Inspector inspector = outlook.Inspectors.Add(mail);
            inspector.Display();
            return inspector;
        }

        private static T Find<T>(Control parent, string name) where T : Control
        {
            // Searches all nested controls; Single throws when the name matches no control or more
            // than one, so a renamed or duplicated control fails the test at once.
            return (T)parent.Controls.Find(name, true).Single();
        }

        // presses the ribbon's toggle in the mail window, as a person would
        private static void PressToggle(Outlook.Inspector inspector)
        {
            CheckBox toggle = Find<CheckBox>(inspector.Window, "toggleButton_VisualizzaBarra");
            // OnClick is protected, so it is called through reflection; the call dispatches to the
            // CheckBox override, which flips the check and raises Click as a real click would.
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(toggle, new object[] { EventArgs.Empty });
        }

        private CustomTaskPane OpenPane(Outlook.Inspector inspector)
        {
            PressToggle(inspector);
            // The indexer throws when the add-in built no wrapper for this inspector, so the
            // lookup also checks that one exists.
            return addIn.InspectorWrappers[inspector].CustomTaskPane;
        }

        private int Invoices()
        {
            return (int)db.Query("SELECT COUNT(*) FROM TFattureFornitori").Rows[0][0];
        }

        [Fact]
        public void RibbonLoadWantsTheProductFolderInTheRegistry()
        {
            // With the registry key removed, merely opening a mail must raise a modal naming the
            // missing application; its text is looked for in what CloseModals returns.
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\Pelvator");
            Outlook.Inspector inspector = null;
            Assert.Contains(Dialogs.CloseModals(() => inspector = Open("fatture@cartaepenne.it", "Fattura 5")), s => s.Contains("Applicativo magaworld non trovato"));
        }

        [Fact]
        public void TheToggleOpensThePaneFilledFromTheMail()
        {
            // The subject's number part is 12/3 and the pane is expected to show it as 123, with
            // the trailing date left out. The supplier name should come from the sender and both
            // attachments should be listed in their order.
            Outlook.Inspector inspector = Open("fatture@cartaepenne.it", "Fattura n. 12/3 del 10/12", "fattura.pdf", "ddt.pdf");
            CustomTaskPane pane = OpenPane(inspector);
            Assert.True(pane.Visible);
            Assert.Equal(242, pane.Width);
            Assert.True(Find<CheckBox>(inspector.Window, "toggleButton_VisualizzaBarra").Checked);

            Control control = pane.Control;
            Assert.Equal("Carta e Penne Srl", Find<Label>(control, "lblFattInt").Text);
            Assert.Equal("123", Find<TextBox>(control, "txtNumero").Text);
            Assert.Equal("FF", Find<ComboBox>(control, "cboSerie").SelectedValue);
            Assert.Equal(new DateTime(2026, 12, 10), Find<DateTimePicker>(control, "dtpDataMovimento").Value.Date);
            Assert.Equal(new object[] { "fattura.pdf", "ddt.pdf" }, Find<ComboBox>(control, "cboAllegato").Items.Cast<object>());

            // a mail of a year with no series: the pane opens with no series chosen
            inspector = Open("fatture@cartaepenne.it", "Fattura 4");
            ((Outlook.MailItem)inspector.CurrentItem).ReceivedTime = new DateTime(2019, 5, 2);
            // The date is changed after the window shows but before the toggle, and the pane still
            // sees it, so it reads the mail when it opens; with no numbering row for that earlier
            // year, no series is selected.
            control = OpenPane(inspector).Control;
            Assert.Equal("Carta e Penne Srl", Find<Label>(control, "lblFattInt").Text);
            Assert.Equal(-1, Find<ComboBox>(control, "cboSerie").SelectedIndex);
        }

        [Fact]
        public void ConfermaRecordsTheSupplierInvoice()
        {
            Outlook.Inspector inspector = Open("fatture@cartaepenne.it", "Fattura 77", "fattura.pdf");
            Control control = OpenPane(inspector).Control;
            Find<TextBox>(control, "txtSinglePrice").Text = "250";
            // The series counter is read before confirming so that its step can be checked
            // afterwards.
            int counter = (int)db.Query("SELECT nNmrDocPKeyword FROM TbNmrDoc WHERE cNmrDocSerie='FF'").Rows[0][0];

            Assert.Contains(Dialogs.CloseModals(() => Find<Button>(control, "btnOk").PerformClick()), s => s.Contains("Inserimento fattura completato"));

            // The saved name joins Forn, the supplier code, Num, the number from the subject and
            // All with the attachment name: F9, 77 and fattura.pdf give FornF9Num77Allfattura.pdf.
            string saved = Path.Combine(attachments, "FornF9Num77Allfattura.pdf");
            Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(saved));
            DataRow invoice = db.Query("SELECT * FROM TFattureFornitori WHERE nTFatClNDoc=77").Rows[0];
            Assert.Equal("F9", invoice["cFornCode"]);
            Assert.Equal("FF", invoice["cTFatClSerie"]);
            Assert.Equal(250m, invoice["PrezzoTotaleNetto"]);
            Assert.Equal(saved, invoice["cPathAllegato"]);
            // The invoice gets a detail line described as Totale Fattura that carries the whole
            // net price of 250.
            DataRow line = db.Query("SELECT * FROM TDettaglioFattureFornitori WHERE gCodFattura='" + invoice["gCodFatturaFornitore"] + "'").Rows[0];
            Assert.Equal("Totale Fattura", line["cDescrizione"]);
            Assert.Equal(250m, line["Prezzo_Netto"]);
            // Recording one invoice moves the FF counter forward by exactly one.
            Assert.Equal(counter + 1, (int)db.Query("SELECT nNmrDocPKeyword FROM TbNmrDoc WHERE cNmrDocSerie='FF'").Rows[0][0]);
        }

        [Fact]
        public void ConfermaRefusesWhatItCannotRecord()
        {
            // None of the refused cases below may change the invoice count.
            int invoices = Invoices();

            // no number in the subject: a balloon, and nothing saved
            Control control = OpenPane(Open("fatture@cartaepenne.it", "Fattura", "fattura.pdf")).Control;
            // An empty result means the refusal raised no modal dialog at all.
            Assert.Empty(Dialogs.CloseModals(() => Find<Button>(control, "btnOk").PerformClick()));

            // a sender that is no supplier
            control = OpenPane(Open("ignoto@altrove.it", "Fattura 8", "fattura.pdf")).Control;
            Assert.Contains(Dialogs.CloseModals(() => Find<Button>(control, "btnOk").PerformClick()), s => s.Contains("Fornitore non trovato in anagrafica del gestionale"));

            // an attachment name that leaves the attachments folder
            control = OpenPane(Open("fatture@cartaepenne.it", "Fattura 9", "../../../fuori.pdf")).Control;
            // A name with parent steps makes confirming throw InvalidOperationException. No file
            // ending in fuori.pdf may then exist at the resolved target or anywhere under the
            // database folder.
            Assert.Throws<InvalidOperationException>(() => Dialogs.CloseModals(() => Find<Button>(control, "btnOk").PerformClick()));
            Assert.False(File.Exists(db.Folder + "fuori.pdf"));
            Assert.Empty(Directory.GetFiles(db.Folder, "*fuori.pdf", SearchOption.AllDirectories));

            Assert.Equal(invoices, Invoices());
        }

        [Fact]
        public void ThePaneFollowsTheToggleAndTheMail()
        {
            Outlook.Inspector inspector = Open("fatture@cartaepenne.it", "Fattura 10");
            CustomTaskPane pane = OpenPane(inspector);
            CheckBox toggle = Find<CheckBox>(inspector.Window, "toggleButton_VisualizzaBarra");

            // Hiding the pane from code unchecks the toggle, and pressing the toggle shows it
            // again, so the two stay in step both ways.
            pane.Visible = false;
            Assert.False(toggle.Checked);
            PressToggle(inspector);
            Assert.True(pane.Visible);

            // Closing the window must drop the wrapper for its inspector and remove exactly one
            // task pane from the add-in's collection.
            int panes = addIn.CustomTaskPanes.Count;
            inspector.Window.Close();
            Assert.False(addIn.InspectorWrappers.ContainsKey(inspector));
            Assert.Equal(panes - 1, addIn.CustomTaskPanes.Count);
        }
    }
}
