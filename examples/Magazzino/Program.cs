/*
 * Drives the library from the command line. It initializes the configuration from a folder, loads
 * the business manager, can insert a user row, logs in, registers one article under a new Guid,
 * and prints the articles whose Annullato is 0. It exits with 2 on too few arguments, 1 on refused
 * access and 0 otherwise.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using BusinessMagazzino;
using CryptoGame;
using DALMagazzino;
using SharedMagazzino;

namespace MagazzinoExample
{
    /// <summary>
    /// Esempio d'uso della libreria: accesso, un articolo registrato, l'elenco degli articoli.
    /// Uso: Magazzino.exe cartella codice password [--nuovo-utente]
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 3)
            {
                Console.WriteLine("Uso: Magazzino.exe cartella codice password [--nuovo-utente]");
                return 2;
            }
            // Trims any trailing slashes and adds exactly one separator, so "dati/" and "dati"
            // both become "dati" followed by the platform separator.
            string folder = args[0].TrimEnd('/', '\\') + Path.DirectorySeparatorChar;
            string code = args[1];
            string password = args[2];

            // The configuration is initialized before BusinessManager.Load runs.
            Common.Config.Init(folder, "Configuration.xml");
            SingleTonInstance.BusinessManager.Load();

            if (args.Length > 3 && args[3] == "--nuovo-utente")
            {
                // The row stores the code in upper case and the password as
                // CryptoOne.Cripto(password, code), where the key is the code exactly as typed.
                SqlHelper.ExecuteNonQuery(SingleTonInstance.BusinessManager.Connection, CommandType.Text,
                    "INSERT INTO TUtenti (cUtentiCode, cUtentiPassw, Configuration, Annullato) VALUES (@code, @passw, '', 0)",
                    new SqlParameter("@code", code.ToUpper()), new SqlParameter("@passw", new CryptoOne().Cripto(password, code)));
                Console.WriteLine("Utente " + code.ToUpper() + " creato");
            }

            LoginClass login = new LoginClass();
            if (!login.autenticazione(code, password))
            {
                Console.WriteLine("Accesso negato per " + code);
                // The manager is closed on the refused path too, before the program returns 1.
                SingleTonInstance.BusinessManager.SaveAndClose();
                return 1;
            }
            SingleTonInstance.LoginClass = login;
            Console.WriteLine("Accesso eseguito: " + login.LogIn);

            Articles articles = SingleTonInstance.BusinessManager.Articles;
            // The new code follows the current count: with 4 articles counted, the article becomes
            // ART5 with the description "Articolo 5".
            int number = articles.GetCountValue() + 1;
            Guid id = Guid.NewGuid();
            // The entry taken here is saved and then unlocked, since DALMagazzino writes with only
            // the keys in its WHERE clause and leaves record locking to ManageDataEntry.
            ManageDataEntry entry = articles.GetEntry(id);
            articles.InsertUpdate(entry, id, "ART" + number, "", "Articolo " + number, "", "", DateTime.Now,
                "PZ", "22", 10, 0, 0, 0, 0, 0, 0, 0, 0, 0, 12.5f, 0, 0, 0, 0, 0, "", true, false);
            entry.save();
            entry.UnlockRecord();
            Console.WriteLine("Registrato l'articolo ART" + number);

            // The filter keeps only rows with Annullato equal to 0, and the loop prints CodArt,
            // Descrizione and Prezzo_Base for each of them.
            DataTable table = articles.GetEntrys("Annullato=0");
            Console.WriteLine("Articoli: " + table.Rows.Count);
            foreach (DataRow row in table.Rows)
                Console.WriteLine("  " + row["CodArt"] + "  " + row["Descrizione"] + "  " + row["Prezzo_Base"]);

            SingleTonInstance.BusinessManager.SaveAndClose();
            return 0;
        }
    }
}
