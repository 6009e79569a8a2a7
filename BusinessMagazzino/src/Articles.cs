/*
 * Gives the business layer access to the TArticoli article table. GetArticlesByDetailsParameter
 * returns the articles whose link rows in TArticoliXParametriProdotti point to one
 * parameter-detail Guid. GetEntry loads a single article by Id_Art into a ManageDataEntry.
 * InsertUpdate writes every editable column into that entry's row, and the caller then persists it
 * with save().
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DALMagazzino;

namespace BusinessMagazzino
{
    /// <summary>
    /// Descrizione di Articles.
    /// </summary>
    public class Articles : BusinessTable
    {
        DALMagazzino.SQLDBaseTable m_TableArticoli = new SQLDBaseTable("TArticoli");

        protected override DBaseTable DBaseTable
        {
            get { return m_TableArticoli; }
        }

        public DataTable GetArticlesByDetailsParameter(Guid detailsParameter)
        {
            // The Guid is rendered without braces before it is quoted. The WHERE on the joined
            // table keeps only articles that have a matching link row. DISTINCT drops only rows
            // that are identical in every column of both tables.
            DataSet table = SqlHelper.ExecuteDataset(this.m_SqlConnection, CommandType.Text, "Select distinct * from TArticoli left join dbo.TArticoliXParametriProdotti on TArticoli.Id_Art = TArticoliXParametriProdotti.IdArt where TArticoliXParametriProdotti.IdDettParProd = '" + detailsParameter.ToString().Trim('{','}') + "'");
            // Closes the shared connection once the rows are in the DataSet, which does not need
            // it to be read.
            this.m_SqlConnection.Close();
            return table.Tables[0];
       }
        /// <summary>
        /// Copies the values into the loaded row without saving them. The five cost, markup and
        /// base-price arguments go in order to Costo..Costo4, Ricarico..Ricarico4 and
        /// Prezzo_Base..Prezzo_Base4. For example, costoAcquisto0 lands in Costo and costoAcquisto4
        /// in Costo4.
        /// </summary>
        public void InsertUpdate(ManageDataEntry dataEntry, Guid Id_Art, string codiceArticolo, string CodiceABarre,
           string descrizione, string idFornitore, string codiceArticoloFornitore, DateTime dataInserimento,
           string idUnitaMisura, string idCodIva, float costoAcquisto0, float costoAcquisto1, float costoAcquisto2, float costoAcquisto3,
           float costoAcquisto4, float ricarico0, float ricarico1, float ricarico2, float ricarico3, float ricarico4,
           float prezzo_Base0, float prezzo_Base1, float prezzo_Base2, float prezzo_Base3, float prezzo_Base4, float scortaMinima, string note, bool beneMateriale, bool Totale_Fattura_Acquisto)
        {
            DataRow cEdit = dataEntry.DataEntryDataRow;
            cEdit["Id_Art"] = Id_Art;
            cEdit["CodArt"] = codiceArticolo;
            cEdit["CodiceABarre"] = CodiceABarre;
            cEdit["Descrizione"] = descrizione;
            cEdit["Id_Fornitore"] = idFornitore;
            cEdit["Codice_Articolo_Fornitore"] = codiceArticoloFornitore;
            cEdit["Data_Inserimento"] = dataInserimento;
            cEdit["Id_Unita_Misura"] = idUnitaMisura;
            cEdit["Costo"] = costoAcquisto0;
            cEdit["Costo1"] = costoAcquisto1;
            cEdit["Costo2"] = costoAcquisto2;
            cEdit["Costo3"] = costoAcquisto3;
            cEdit["Costo4"] = costoAcquisto4;
            cEdit["Ricarico"] = ricarico0;
            cEdit["Ricarico1"] = ricarico1;
            cEdit["Ricarico2"] = ricarico2;
            cEdit["Ricarico3"] = ricarico3;
            cEdit["Ricarico4"] = ricarico4;
            cEdit["Note"] = note;
            cEdit["Id_CodiceIva"] = idCodIva;
            cEdit["ScortaMinima"] = scortaMinima;
            cEdit["Prezzo_Base"] = prezzo_Base0;
            cEdit["Prezzo_Base1"] = prezzo_Base1;
            cEdit["Prezzo_Base2"] = prezzo_Base2;
            cEdit["Prezzo_Base3"] = prezzo_Base3;
            cEdit["Prezzo_Base4"] = prezzo_Base4;
            cEdit["BeneMateriale"] = beneMateriale;
            cEdit["Totale_Fattura_Acquisto"] = Totale_Fattura_Acquisto;
        }

        /// <summary>
        /// Builds a separate table object bound to the current connection and to the optional
        /// transaction. If no keys are passed, the entry looks up Id_Art = '-1'. When no row
        /// matches, load starts a new detached row and IsNewEntry reports true.
        /// </summary>
        public override ManageDataEntry GetEntry(bool lockRecord, SqlTransaction transaction, params object[] valueKeys)
        {
            SQLDBaseTable connection = new SQLDBaseTable("TArticoli");
            connection.SetConnection(m_SqlConnection, transaction);
            ManageDataEntry dataEntry = new ManageDataEntry(connection, new string[] { "Id_Art" }, valueKeys, new object[] { -1 });
            dataEntry.load(lockRecord);
            return dataEntry;
        }
    }
}
