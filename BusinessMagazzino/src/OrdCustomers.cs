/*
 * Reads and edits customer order headers in TOrdiniClienti. The two query methods build SQL text,
 * run it on the inherited connection, close it and return the first result table. GetEntry loads
 * one header by gCodOrdineCliente with the given transaction. InsertUpdate then writes the values
 * into that loaded row without saving.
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
	public class OrdCustomers : BusinessTable
	{
        DBaseTable m_TableOrdiniClienti = new SQLDBaseTable("TOrdiniClienti");

        protected override DBaseTable DBaseTable
        {
            get { return m_TableOrdiniClienti; }
        }

        public DataTable GetFattCustomersByArticleAndMagazzino(Guid idArticolo, string magazzino)
        {
			// Each order is joined to the offer detail lines that share its gCodOfferta, keeping
			// only lines for the given article. An order therefore yields one row per matching
			// line. The Guid is embedded in quotes in its hyphenated text form.
			string szSQL = "SELECT * FROM TOrdiniClienti INNER JOIN TDettaglioOfferteClienti ON TOrdiniClienti.gCodOfferta=TDettaglioOfferteClienti.gCodOfferta " +
				"where TDettaglioOfferteClienti.Id_CodArticolo = \'" + idArticolo.ToString().Trim("{}".ToCharArray()) + "\'";
            
            DataSet ds = SqlHelper.ExecuteDataset(m_SqlConnection, CommandType.Text, szSQL);

            // Closing after the fill is harmless to the result, since the DataSet already holds
            // its rows in memory.
            m_SqlConnection.Close();
            return ds.Tables[0];
        }

        public DataTable GetFattCustomersByOwners(string customerCode , string customerRagSoc)
        {

            // The LEFT JOIN keeps orders whose client code matches no client. These appear only
            // when neither filter is set, because their null client columns fail both tests.
            string szSQL = "Select * from TOrdiniClienti LEFT JOIN TClienti ON TOrdiniClienti.cClientCode=TClienti.CodCliente ";

            string szWhere = "";
            // Empty strings disable a filter. With both set the clause is WHERE ((code term) AND
            // (name LIKE term)). With only the code set it becomes WHERE
            // (TClienti.CodCliente=@customerCode).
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

            // Both parameters are always passed. The name is wrapped as %name%, so it matches
            // anywhere in the concatenated Cognome and RagSoc.
            SqlParameter[] parameters = new SqlParameter[] {
                new SqlParameter("@customerCode", customerCode ?? ""),
                new SqlParameter("@customerRagSoc", "%" + customerRagSoc + "%") };

            DataSet ds = SqlHelper.ExecuteDataset(m_SqlConnection, CommandType.Text, szSQL, parameters);

            m_SqlConnection.Close();
            return ds.Tables[0];
        }

        public void InsertUpdate(ManageDataEntry dataEntry, Guid gCodOrdineCliente, DateTime dTOrdClCData, string customerCode,
												 string cTOrdClAnno, string cTOrdClSerie, int nTOrdClNDoc, 
                                                 string note, decimal discountPerc , decimal discountValue , 
												decimal totQty , decimal grossPrice , decimal netPrice , decimal finalPrice, Guid CodDestination, string Id_Pagamento, 
                                                string cPathAllegato, string cTorderOggetto, string cTorderIntest, string cTorderPiede)
		{
			// Only columns of the loaded row are set. Unlike offers, there is no suspend flag and
			// no confirmation date.
			DataRow editRow = dataEntry.DataEntryDataRow;

			editRow["gCodOrdineCliente"]		= gCodOrdineCliente;
			editRow["dTOrdClCData"]				= dTOrdClCData;
			editRow["cClientCode"]				= customerCode;
            editRow["cTOrdClAnno"]				= cTOrdClAnno;
            editRow["cTOrdClSerie"]				= cTOrdClSerie;
            editRow["nTOrdClNDoc"]				= nTOrdClNDoc;
			editRow["ScontoPerc"]				= discountPerc;
			editRow["ScontoImporto"]	        = discountValue;
			editRow["QtaTotale"]				= totQty;
			editRow["PrezzoTotaleLordo"]        = grossPrice;
			editRow["PrezzoTotaleNetto"]		= netPrice;
			editRow["PrezzoFinale"]	            = finalPrice;
			editRow["Note"]				        = note;
            editRow["CodDestinazione"]          = CodDestination;
            editRow["Id_Pagamento"]             = Id_Pagamento;
            editRow["cPathAllegato"]            = cPathAllegato;
            editRow["cTorderOggetto"]           = cTorderOggetto;
            editRow["cTorderIntest"]            = cTorderIntest;
            editRow["cTorderPiede"]             = cTorderPiede;
        }


        public override ManageDataEntry GetEntry (bool lockRecord, SqlTransaction transaction, params object[] valueKeys)
		{
            DBaseTable editTable = new SQLDBaseTable("TOrdiniClienti");
            // SetConnection comes before load so the read uses the caller's connection and
            // transaction.
            editTable.SetConnection(m_SqlConnection, transaction);
			ManageDataEntry dataEntry = new
				ManageDataEntry(editTable, new string[]{"gCodOrdineCliente"},
                 valueKeys, new object[]{-1});

			dataEntry.load(lockRecord);
			return dataEntry;
		}
	}
}
