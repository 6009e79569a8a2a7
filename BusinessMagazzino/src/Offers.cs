/*
 * Reads and edits customer offer headers stored in TOfferteClienti. The two query methods build
 * SQL text, run it through SqlHelper on the inherited m_SqlConnection, close that connection and
 * return the first result table. Editing is two steps. GetEntry loads one header by gCodOfferta
 * with the given transaction, then InsertUpdate writes the screen values into that loaded row;
 * neither step saves anything on its own.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using CryptoGame;
using DALMagazzino;
using SharedMagazzino;

namespace BusinessMagazzino
{
	public class Offers : BusinessTable
	{
        /// <summary>
        /// Handed to the base class through the DBaseTable property. GetEntry does not reuse it and
        /// builds its own instance.
        /// </summary>
        DBaseTable m_TableOfferte = new SQLDBaseTable("TOfferteClienti");

        protected override DBaseTable DBaseTable
        {
            get { return m_TableOfferte; }
        }

        public DataTable GetOffersByArticleAndMagazzino(Guid idArticolo, string magazzino)
        {
            // The join yields one row per detail line that references the article, with the header
            // columns alongside. An offer holding the article on two lines therefore appears
            // twice. The Guid goes into the text in quotes, in its hyphenated form.
            string szSQL = "SELECT * FROM TOfferteClienti INNER JOIN TDettaglioOfferteClienti ON TOfferteClienti.gCodOfferta=TDettaglioOfferteClienti.gCodOfferta " +
                            "where TDettaglioOfferteClienti.Id_CodArticolo = \'" + idArticolo.ToString().Trim("{}".ToCharArray()) + "\'";
            
            DataSet ds = SqlHelper.ExecuteDataset(m_SqlConnection, CommandType.Text, szSQL);

            // The connection is closed once the DataSet is filled; the returned table stays usable
            // because the DataSet keeps its rows in memory.
            m_SqlConnection.Close();
            return ds.Tables[0];
        }

        public DataTable GetOffersByOwners(string customerCode , string customerRagSoc)
        {

            // The LEFT JOIN keeps offers whose cClientCode matches no client, with null client
            // columns. They drop out as soon as either filter is applied.
            string szSQL = "Select * from TOfferteClienti LEFT JOIN TClienti ON TOfferteClienti.cClientCode=TClienti.CodCliente ";

            string szWhere = "";
            // An empty string switches a filter off. With code "C01" and name "abc" the clause is
            // WHERE ((TClienti.CodCliente=@customerCode) AND (TClienti.Cognome + TClienti.RagSoc
            // LIKE @customerRagSoc)). With only the name set, just the LIKE term remains.
            if (customerCode != "" || customerRagSoc != "")
            {
                if (customerCode != "")
                    szWhere = szWhere + "(TClienti.CodCliente=@customerCode)";

                if (customerCode != "" && customerRagSoc != "")
                    szWhere += " AND ";

                if (customerRagSoc != "")
                    szWhere = szWhere + "(TClienti.Cognome + TClienti.RagSoc LIKE @customerRagSoc)";

                if (customerCode != "" && customerRagSoc != "")
                    szWhere = "(" + szWhere + ")";

            }

            if (szWhere != "")
                szSQL += " WHERE " + szWhere;

            // Both parameters are always sent, even when the clause uses one or neither. The name
            // becomes %abc%, so it matches anywhere in surname plus company name.
            SqlParameter[] parameters = new SqlParameter[] {
                new SqlParameter("@customerCode", customerCode ?? ""),
                new SqlParameter("@customerRagSoc", "%" + customerRagSoc + "%") };

            DataSet ds = SqlHelper.ExecuteDataset(m_SqlConnection, CommandType.Text, szSQL, parameters);

            m_SqlConnection.Close();
            return ds.Tables[0];
        }

        public void InsertUpdate (ManageDataEntry dataEntry, Guid gCodOfferta, DateTime dData_Inserimento,
												string cTofferOggetto, string cTofferIntest, string cTofferPiede, string customerCode, int discountPerc , decimal discountValue , 
												decimal totQty , decimal grossPrice , decimal netPrice , decimal finalPrice , string note , 
                                                bool suspend, string cTOffClAnno, string cTOffClSerie, int nId_Offerta, Guid CodDestination, string Id_Pagamento, string cPathAllegato)
		{
			// Only the in-memory row is changed. Each column is looked up by name, so a name
			// missing from the row's table makes the DataRow indexer throw.
			DataRow editRow = dataEntry.DataEntryDataRow;

			editRow["gCodOfferta"]		    = gCodOfferta;
			editRow["dData_Inserimento"]	= dData_Inserimento;
			editRow["cClientCode"]			= customerCode;
			editRow["ScontoPerc"]			= discountPerc;
			editRow["ScontoImporto"]	    = discountValue;
			editRow["QtaTotale"]			= totQty;
			editRow["PrezzoTotaleLordo"]    = grossPrice;
			editRow["PrezzoTotaleNetto"]	= netPrice;
			editRow["PrezzoFinale"]	        = finalPrice;
			editRow["Note"]				    = note;
            editRow["Suspend"]				=suspend;
            editRow["cTOffClSerie"]         = cTOffClSerie;
            editRow["cTOffClAnno"]          = cTOffClAnno;
            editRow["nId_Offerta"]          = nId_Offerta;
            editRow["CodDestinazione"]      = CodDestination;
            editRow["Id_Pagamento"]         = Id_Pagamento;

            editRow["cTofferOggetto"]       = cTofferOggetto;
            editRow["cTofferIntest"]        = cTofferIntest;
            editRow["cTofferPiede"]         = cTofferPiede;
            editRow["cPathAllegato"]        = cPathAllegato;
            
            // A non-suspended offer gets the local current time on every call. A suspended one
            // keeps whatever dDataConferma the row already held.
            if(!suspend)
                editRow["dDataConferma"]        = DateTime.Now;
        }


        public override ManageDataEntry GetEntry (bool lockRecord, SqlTransaction transaction, params object[] valueKeys)
		{
            DBaseTable editTable = new SQLDBaseTable("TOfferteClienti");
            // The fresh table object is bound to the connection and transaction before load, so
            // the load uses them.
            editTable.SetConnection(m_SqlConnection, transaction);
			ManageDataEntry dataEntry = new
				ManageDataEntry(editTable, new string[]{"gCodOfferta"},
                 valueKeys, new object[]{-1});

			dataEntry.load(lockRecord);
			return dataEntry;
		}
	}
}
