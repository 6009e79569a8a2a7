/*
 * Exercises the warehouse business layer against the shared test database. Records are read,
 * locked, stamped, saved, cancelled and searched through the BusinessManager held by
 * SingleTonInstance, and direct queries check the rows it leaves behind. That manager and the
 * logged-in user are process-wide, so the constructor calls db.Use() and logs in as TEST before
 * every test, and tests switch users through Database.LogIn. Login, database logging and error
 * mail are tested as well, the mail going to a small SMTP listener on loopback that the test
 * starts itself.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using BusinessMagazzino;
using CryptoGame;
using SharedMagazzino;
using Xunit;

namespace Magazzino.Tests
{
    [Collection("Database")]
    public class BusinessTests
    {
        private readonly Database db;
        /// <summary>
        /// The manager is fetched from the singleton on every use, so all tests share one instance
        /// and its connection.
        /// </summary>
        private BusinessManager Manager { get { return SingleTonInstance.BusinessManager; } }

        public BusinessTests(Database db)
        {
            this.db = db;
            db.Use();
            Database.LogIn("TEST");
        }

        /// <summary>
        /// Inserts an uncancelled article whose description equals its code and returns its new
        /// key; totaleFattura sets the invoice total flag.
        /// </summary>
        private Guid NewArticle(string code, bool totaleFattura = false)
        {
            Guid id = Guid.NewGuid();
            db.Execute("INSERT INTO TArticoli (Id_Art, CodArt, Descrizione, Totale_Fattura_Acquisto, Annullato) VALUES (@id, @code, @code, @tot, 0)", "@id", id, "@code", code, "@tot", totaleFattura);
            return id;
        }

        [Fact]
        public void OpenTheDatabase()
        {
            // Load must succeed before any table is used; the detail table is expected empty, and
            // ExecuteSql returns any query's result as a DataTable.
            Assert.True(Manager.Load());
            Assert.Equal("TCommesseClienti", Manager.CommCustomers.TableName);
            Assert.Equal(0, Manager.CommCustomersDetails.GetEntrys("1=1").Rows.Count);
            Assert.Equal("1", Manager.ExecuteSql("SELECT 1 AS Uno").Rows[0]["Uno"].ToString());

            // After SaveAndClose the connection is closed; DataDirectory is then set and must read
            // back unchanged.
            Assert.True(Manager.SaveAndClose());
            Assert.Equal(ConnectionState.Closed, Manager.Connection.State);
            Manager.DataDirectory = db.Folder + "Data";
            Assert.Equal(db.Folder + "Data", Manager.DataDirectory);
        }

        [Fact]
        public void RecordEditingStampsTheAuditColumns()
        {
            Guid id = Guid.NewGuid();
            // GetEntry with only a key returns an entry marked new when no row has that key;
            // InsertUpdate fills it, save writes it and UnlockRecord releases it before it is read
            // back.
            ManageDataEntry entry = Manager.FattSuppliers.GetEntry(id);
            Assert.True(entry.IsNewEntry);
            Manager.FattSuppliers.InsertUpdate(entry, id, new DateTime(2026, 3, 5), "F01", "2026", "A", 7, "nota", 1.5m, 2, 3, 4, 5, 6.25m, Guid.Empty, "", "", "P1", "F");
            entry.save();
            entry.UnlockRecord();

            // The row read back carries the given values, Annullato false, the logged-in user in
            // cQltUtentiCode and a creation time stamped by the save.
            DataRow row = Manager.FattSuppliers.GetEntry(false, id).DataEntryDataRow;
            Assert.Equal(6.25m, row["PrezzoFinale"]);
            Assert.Equal(new DateTime(2026, 3, 5), row["dTFatClDDoc"]);
            Assert.Equal(false, row["Annullato"]);
            Assert.Equal("TEST", row["cQltUtentiCode"]);
            DateTime created = (DateTime)row["DataOraCreazione"];

            // Editing as another user restamps cQltUtentiCode with that user and sets a last
            // change time no earlier than creation, while the creation time stays as it was.
            Database.LogIn("ALTRO");
            entry = Manager.FattSuppliers.GetEntry(id);
            Assert.False(entry.IsNewEntry);
            entry.DataEntryDataRow["Note"] = "modificata";
            entry.save();
            entry.UnlockRecord();
            row = Manager.FattSuppliers.GetEntry(false, id).DataEntryDataRow;
            Assert.Equal("modificata", row["Note"]);
            Assert.Equal("ALTRO", row["cQltUtentiCode"]);
            Assert.Equal(created, row["DataOraCreazione"]);
            Assert.True((DateTime)row["DataOraUltimaVariazione"] >= created);

            // no key: the default key, a new entry
            entry = Manager.Configuration.GetEntry();
            Assert.True(entry.IsNewEntry);
            entry.UnlockRecord();
        }

        [Fact]
        public void RecordsSavedInATransactionAreKeptOnCommitAndDroppedOnRollback()
        {
            Guid invoice = Guid.NewGuid();
            // Entries fetched with a transaction are saved inside it; after the commit, a plain
            // read sees the detail line.
            SqlTransaction transaction = Manager.Connection.BeginTransaction();
            ManageDataEntry entry = Manager.FatSuppliersDetails.GetEntry(transaction, invoice, 1);
            Manager.FatSuppliersDetails.InsertUpdate(entry, 1, invoice, Guid.Empty, 2, "PZ", "22", 10, 9, 0, "", "Riga uno", "A", false);
            entry.save();
            transaction.Commit();
            Assert.Equal("Riga uno", Manager.FatSuppliersDetails.GetEntry(false, invoice, 1).DataEntryDataRow["cDescrizione"]);

            transaction = Manager.Connection.BeginTransaction();
            // Configuration row 5 is visible to a query on the same transaction and gone after the
            // rollback, so GetEntry reports a new entry again.
            entry = Manager.Configuration.GetEntry(transaction, 5);
            entry.DataEntryDataRow["ID_Config"] = 5;
            entry.DataEntryDataRow["AttachmentsFolder"] = "Allegati";
            entry.save();
            Assert.Equal(1, Manager.Configuration.GetEntrys(transaction, "ID_Config=5").Rows.Count);
            transaction.Rollback();
            Assert.True(Manager.Configuration.GetEntry(false, 5).IsNewEntry);
        }

        [Fact]
        public void ARecordOpenedByOneUserIsLockedForTheOthers()
        {
            // Opening an entry with GetEntry locks it by writing the current user into
            // cQltUtentiCodeCorrente; here UNO takes the lock.
            Guid id = NewArticle("LOCK");
            Database.LogIn("UNO");
            ManageDataEntry first = Manager.Articles.GetEntry(id);
            Assert.False(first.IsAlreadyLockedByAnotherUser);
            Assert.Equal("UNO", db.Query("SELECT cQltUtentiCodeCorrente FROM TArticoli WHERE CodArt='LOCK'").Rows[0][0]);

            Database.LogIn("DUE");
            // DUE opening the same record sees it locked, and DUE's UnlockRecord leaves UNO's lock
            // in place.
            ManageDataEntry second = Manager.Articles.GetEntry(id);
            Assert.True(second.IsAlreadyLockedByAnotherUser);
            second.UnlockRecord();
            Assert.Equal("UNO", db.Query("SELECT cQltUtentiCodeCorrente FROM TArticoli WHERE CodArt='LOCK'").Rows[0][0]);

            // UNO is logged back in before unlocking, because the lock is released only by its
            // owner; the column then holds an empty string, and DUE's next open is not locked.
            Database.LogIn("UNO");
            first.UnlockRecord();
            Assert.Equal("", db.Query("SELECT cQltUtentiCodeCorrente FROM TArticoli WHERE CodArt='LOCK'").Rows[0][0]);
            Database.LogIn("DUE");
            ManageDataEntry third = Manager.Articles.GetEntry(id);
            Assert.False(third.IsAlreadyLockedByAnotherUser);
            third.UnlockRecord();
        }

        [Fact]
        public void CancelRestoreAndDelete()
        {
            Guid id = NewArticle("CANC");
            // deleteDataEntry(true) only marks the row cancelled through Annullato, and
            // restoreDataEntry clears the mark. deleteDataEntry(false) removes the row, so a later
            // read returns a new entry.
            ManageDataEntry entry = Manager.Articles.GetEntry(false, id);
            entry.deleteDataEntry(true);
            Assert.Equal(true, Manager.Articles.GetEntry(false, id).DataEntryDataRow["Annullato"]);
            entry.restoreDataEntry();
            Assert.Equal(false, Manager.Articles.GetEntry(false, id).DataEntryDataRow["Annullato"]);
            entry.deleteDataEntry(false);
            Assert.True(Manager.Articles.GetEntry(false, id).IsNewEntry);
        }

        [Fact]
        public void Searches()
        {
            Guid article = NewArticle("CERCA");
            Guid other = NewArticle("ALTRO-ART");
            // Two series B rows have lNmrDocFFo set and the Z row does not. The filter carries its
            // own GROUP BY and the third argument names the columns, so the B rows collapse into
            // one and Z drops out, leaving just B.
            db.Execute("INSERT INTO TbNmrDoc (gCodNmrDoc, cNmrDocAnno, cNmrDocSerie, lNmrDocFFo, Annullato) VALUES (@a, '2030', 'B', 1, 0), (@b, '2030', 'B', 1, 0), (@c, '2030', 'Z', 0, 0)", "@a", Guid.NewGuid(), "@b", Guid.NewGuid(), "@c", Guid.NewGuid());
            DataTable series = Manager.NmrDoc.GetEntrys(null, "Annullato=0 AND cNmrDocAnno='2030' AND lNmrDocFFo=1 GROUP BY cNmrDocSerie,cNmrDocAnno", "cNmrDocSerie,cNmrDocAnno");
            Assert.Equal(new[] { "B" }, series.Rows.Cast<DataRow>().Select(r => (string)r["cNmrDocSerie"]));
            // CERCA is found by CodArt='cerca', so the comparison ignores case here; an unknown
            // column surfaces as a SqlException naming it.
            Assert.Equal(1, Manager.Articles.GetEntrys("CodArt='cerca'").Rows.Count);
            Assert.Contains("Colonna", Assert.Throws<SqlException>(() => Manager.Articles.GetEntrys("Colonna=1")).Message);

            db.Execute("INSERT INTO TClienti (CodCliente, Cognome, RagSoc, Annullato) VALUES ('C1', 'Rossi', ' Srl', 0), ('C2', 'Bianchi', ' Spa', 0)");
            db.Execute("INSERT INTO TFornitori (CodForn, RagSoc, Email, Annullato) VALUES ('F1', 'Forniture Verdi', 'verdi@forn.it', 0)");
            db.Execute("INSERT INTO TMagazzini (CodMagazzino, Descrizione, Annullato) VALUES ('M1', 'Centrale', 0)");
            // Four movements in warehouse M1, owned by customers C1 and C2, supplier F1 and the
            // warehouse itself, typed C, F and W.
            Guid mc = Guid.NewGuid(), mf = Guid.NewGuid(), mw = Guid.NewGuid(), mc2 = Guid.NewGuid();
            string movement = "INSERT INTO TMovimenti (CodMovimento, Id_Magazzino, CodiceIntestatario, TipoIntestatario, Annullato) VALUES (@id, 'M1', @owner, @type, 0)";
            db.Execute(movement, "@id", mc, "@owner", "C1", "@type", "C");
            db.Execute(movement, "@id", mc2, "@owner", "C2", "@type", "C");
            db.Execute(movement, "@id", mf, "@owner", "F1", "@type", "F");
            db.Execute(movement, "@id", mw, "@owner", "M1", "@type", "W");
            // Movement mc has a line for the article and one for the other article; mf's line for
            // the article is cancelled.
            db.Execute("INSERT INTO TDettaglioMovimenti (Id_Movimento, Riga, Id_CodArticolo, Annullato) VALUES (@m, 1, @a, 0), (@m, 2, @o, 0), (@f, 1, @a, 1)", "@m", mc, "@a", article, "@o", other, "@f", mf);

            // Only mc's article line counts; the other article's line and mf's cancelled line are
            // left out, giving one row.
            DataTable lines = Manager.Movements.GetMovementsByArticleAndMagazzino(article, "M1");
            Assert.Equal(1, lines.Rows.Count);
            db.Use();

            // Owner codes are sorted so the assertions do not rest on row order. The calls below
            // use the arguments as customer code, customer name, supplier code, supplier name and
            // warehouse.
            Func<DataTable, string[]> owners = t => t.Rows.Cast<DataRow>().Select(r => (string)r["CodiceIntestatario"]).OrderBy(c => c).ToArray();
            // ssi S matches only C1, whose surname and company part read together contain it.
            // Customer code and name must both match, so C2 with C1's surname finds nothing.
            Assert.Equal(new[] { "C1" }, owners(Manager.Movements.GetMovementsByOwners("", "ssi S", "", "", "")));
            db.Use();
            Assert.Equal(new string[0], owners(Manager.Movements.GetMovementsByOwners("C2", "Rossi", "", "", "")));
            db.Use();
            // Conditions on different owner kinds widen the result. C2, a lowercase part of F1's
            // name and M1 together return C2, F1 and M1, and all-empty arguments return every
            // owner.
            Assert.Equal(new[] { "C2", "F1", "M1" }, owners(Manager.Movements.GetMovementsByOwners("C2", "", "", "verdi", "M1")));
            db.Use();
            Assert.Equal(new[] { "F1" }, owners(Manager.Movements.GetMovementsByOwners("", "", "F1", "Forniture", "")));
            db.Use();
            Assert.Equal(new[] { "C1", "C2", "F1", "M1" }, owners(Manager.Movements.GetMovementsByOwners("", "", "", "", "")));
            db.Use();

            Guid offer = Guid.NewGuid();
            // An offer for C2 with a line for the article, and an order for C2 that points at the
            // offer.
            db.Execute("INSERT INTO TOfferteClienti (gCodOfferta, cClientCode, Annullato) VALUES (@o, 'C2', 0)", "@o", offer);
            db.Execute("INSERT INTO TDettaglioOfferteClienti (gCodOfferta, Riga, Id_CodArticolo, Annullato) VALUES (@o, 1, @a, 0)", "@o", offer, "@a", article);
            db.Execute("INSERT INTO TOrdiniClienti (gCodOrdineCliente, gCodOfferta, cClientCode, Annullato) VALUES (@id, @o, 'C2', 0)", "@id", Guid.NewGuid(), "@o", offer);
            Assert.Equal(1, Manager.Offers.GetOffersByArticleAndMagazzino(article, "M1").Rows.Count);
            db.Use();
            // chi matches part of C2's surname, while C1 has no offers.
            Assert.Equal(1, Manager.Offers.GetOffersByOwners("", "chi").Rows.Count);
            db.Use();
            Assert.Equal(0, Manager.Offers.GetOffersByOwners("C1", "").Rows.Count);
            db.Use();
            // In this data the order has no lines of its own, so its match on the article comes
            // through the offer it points at.
            Assert.Equal(1, Manager.OrdCustomers.GetFattCustomersByArticleAndMagazzino(article, "M1").Rows.Count);
            db.Use();
            Assert.Equal(1, Manager.OrdCustomers.GetFattCustomersByOwners("C2", "Bianchi").Rows.Count);
            db.Use();

            Guid detail = Guid.NewGuid();
            // The link row ties the other article to a parameter detail key, and the search by
            // that key returns that article.
            db.Execute("INSERT INTO TArticoliXParametriProdotti (Codice, IdArt, IdDettParProd) VALUES (@c, @a, @d)", "@c", Guid.NewGuid(), "@a", other, "@d", detail);
            DataTable byParameter = Manager.Articles.GetArticlesByDetailsParameter(detail);
            Assert.Equal("ALTRO-ART", byParameter.Rows[0]["CodArt"]);
        }

        [Fact]
        public void Counters()
        {
            Guid invoice = Guid.NewGuid();
            // Rows 3 and 8 give a maximum of 8 and a count of 2; with no rows the maximum comes
            // back as 0 rather than failing.
            db.Execute("INSERT INTO TDettaglioFattureClienti (gCodFattura, Riga) VALUES (@f, 3), (@f, 8)", "@f", invoice);
            Assert.Equal(8, Manager.FatCustomersDetails.GetMaxValue("Riga"));
            Assert.Equal(2, Manager.FatCustomersDetails.GetCountValue());
            // a table with no rows yet
            Assert.Equal(0, Manager.OffersSuppliersDetails.GetMaxValue("Riga"));
        }

        [Fact]
        public void LogIn()
        {
            // Passwords are stored as Cripto of the password and the lowercase user name; the
            // first user is active and the second is cancelled with Annullato 1.
            db.Execute("INSERT INTO TUtenti (cUtentiCode, cUtentiPassw, Configuration, Annullato) VALUES (@c, @p, '<Config />', 0)", "@c", "MARIO", "@p", new CryptoOne().Cripto("segreta", "mario"));
            db.Execute("INSERT INTO TUtenti (cUtentiCode, cUtentiPassw, Configuration, Annullato) VALUES (@c, @p, '', 1)", "@c", "ANNA", "@p", new CryptoOne().Cripto("segreta", "anna"));

            LoginClass login = new LoginClass();
            // The lowercase name logs in against the stored uppercase code, LogIn keeps the name
            // as typed, and xmlConfig carries the Configuration column. A wrong password and a
            // cancelled user both fail, and the same password encrypts differently for two users.
            Assert.True(login.autenticazione("mario", "segreta"));
            Assert.Equal("mario", login.LogIn);
            Assert.Equal("<Config />", login.xmlConfig);
            Assert.False(new LoginClass().autenticazione("mario", "sbagliata"));
            Assert.False(new LoginClass().autenticazione("anna", "segreta"));
            Assert.NotEqual(new CryptoOne().Cripto("segreta", "mario"), new CryptoOne().Cripto("segreta", "anna"));
        }

        [Fact]
        public void LogToTheDatabase()
        {
            Database.LogIn("LOGGER");
            NotifyLogNet log = SingleTonInstance.NotifyLogNet;
            // Between Init and Close, each Write is expected to become one TLog row holding
            // message and category. Trace.Listeners is process-wide, so the SQL and console
            // listeners are removed afterwards, even when a write throws.
            log.Init();
            try
            {
                log.Write("Avvio", "Info");
                log.Write("Guasto", "Errore");
            }
            finally
            {
                log.Close();
                foreach (TraceListener listener in Trace.Listeners.Cast<TraceListener>().Where(l => l is SqlTraceListener || l is ConsoleTraceListener).ToList())
                    Trace.Listeners.Remove(listener);
            }
            // Filtering by the LOGGER user and ordering by ID returns the rows in write order,
            // uncancelled and timestamped.
            DataTable rows = db.Query("SELECT Messaggio, Categoria, cQltUtentiCode, Annullato, DataOra FROM TLog WHERE cQltUtentiCode='LOGGER' ORDER BY ID");
            Assert.Equal(new[] { "Avvio|Info", "Guasto|Errore" }, rows.Rows.Cast<DataRow>().Select(r => r["Messaggio"] + "|" + r["Categoria"]));
            Assert.Equal(false, rows.Rows[0]["Annullato"]);
            Assert.IsType<DateTime>(rows.Rows[0]["DataOra"]);
        }

        [Fact]
        public void ErrorMailGoesToEveryMailInfo()
        {
            // Port 0 lets the system pick a free port, which is then written into the mail
            // settings. The server runs on a background thread so that it cannot keep the process
            // alive.
            TcpListener smtp = new TcpListener(IPAddress.Loopback, 0);
            smtp.Start();
            int port = ((IPEndPoint)smtp.LocalEndpoint).Port;
            List<string> mails = new List<string>();
            Thread server = new Thread(() => ServeSmtp(smtp, mails)) { IsBackground = true };
            server.Start();
            try
            {
                // One MailInfo template is filled with two recipients and replaces the empty
                // MailInfos element in a copy saved as Mail.xml, which Config.Init then loads. The
                // error is expected to go out once per MailInfo.
                string mailInfo = "<MailInfo From=\"magazzino@ditta.it\" To=\"{0}\" Cc=\"capo@ditta.it\" Subject=\"Errore magazzino\" Body=\"Segnalazione\" SmtpServer=\"127.0.0.1\" SmtpPort=\"" + port + "\" />";
                File.WriteAllText(db.Folder + "Mail.xml", File.ReadAllText(db.Folder + "Configuration.xml").Replace("<MailInfos />",
                    "<MailInfos>" + string.Format(mailInfo, "uno@ditta.it") + string.Format(mailInfo, "due@ditta.it") + "</MailInfos>"));
                Common.Config.Init(db.Folder, "Mail.xml");
                SingleTonInstance.NotifyLogNet.SendErrorMail(new InvalidOperationException("Disco pieno"));
                // Mails are kept in arrival order, so the first dialogue carries the first
                // recipient.
                Assert.Equal(2, mails.Count);
                Assert.Contains("RCPT TO:<uno@ditta.it>", mails[0]);
                Assert.Contains("RCPT TO:<due@ditta.it>", mails[1]);
                Assert.Contains("Subject: Errore magazzino", mails[0]);
                // The body is taken after the base64 marker and decoded to find the exception
                // message.
                string body = mails[0].Substring(mails[0].IndexOf("base64") + 6).Replace("\n.\nQUIT", "");
                Assert.Contains("Disco pieno", Encoding.UTF8.GetString(Convert.FromBase64String(body.Trim())));

                // the shipped settings have no MailInfo: nothing is sent
                db.Use();
                // After db.Use() the shipped settings apply, and the count must stay at two.
                SingleTonInstance.NotifyLogNet.SendErrorMail(new InvalidOperationException("Altro"));
                Assert.Equal(2, mails.Count);
            }
            finally
            {
                // Stopping the listener makes the pending accept fail, which ends the server
                // thread through the catches in ServeSmtp.
                smtp.Stop();
            }
        }

        // a few lines of SMTP on loopback: every mail is kept as its whole dialogue
        private static void ServeSmtp(TcpListener listener, List<string> mails)
        {
            try
            {
                while (true)
                {
                    // Clients are served one at a time; replies flush at once and end in CRLF, as
                    // SMTP requires.
                    using (TcpClient client = listener.AcceptTcpClient())
                    using (StreamReader reader = new StreamReader(client.GetStream(), Encoding.ASCII))
                    using (StreamWriter writer = new StreamWriter(client.GetStream(), Encoding.ASCII) { AutoFlush = true, NewLine = "\r\n" })
                    {
                        // Each client's lines, commands and message text alike, are collected into
                        // one string.
                        StringBuilder mail = new StringBuilder();
                        writer.WriteLine("220 localhost");
                        string line;
                        bool data = false;
                        while ((line = reader.ReadLine()) != null)
                        {
                            mail.AppendLine(line);
                            // Inside DATA every line is message text until a lone dot, which ends
                            // it with 250.
                            if (data)
                            {
                                if (line == ".") { data = false; writer.WriteLine("250 OK"); }
                                continue;
                            }
                            // Commands are matched on their first word in any case. DATA switches
                            // to data mode with 354, QUIT stores the dialogue and closes the
                            // client, and any other command is accepted with 250.
                            string command = line.Split(' ')[0].ToUpperInvariant();
                            if (command == "DATA") { data = true; writer.WriteLine("354 go on"); }
                            else if (command == "QUIT")
                            {
                                // The list is locked because the test thread reads it too; a
                                // client that disconnects without QUIT leaves no mail.
                                lock (mails)
                                    mails.Add(mail.ToString());
                                writer.WriteLine("221 bye");
                                break;
                            }
                            else writer.WriteLine("250 OK");
                        }
                    }
                }
            }
            catch (SocketException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
        }
    }
}
