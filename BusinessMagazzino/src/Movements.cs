/*
 * Reads and writes stock movement headers in TMovimenti. Two inquiry methods each build their own
 * SELECT on the shared m_SqlConnection, fill a DataSet, close the connection and return its first
 * table. GetEntry and InsertUpdate follow the entry pattern of the other business tables: load a
 * row by CodMovimento, then overwrite its columns. movementTableSet exposes the same table object
 * that DBaseTable returns.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DALMagazzino;
using SharedMagazzino;

namespace BusinessMagazzino
{
    public class Movements : BusinessTable
    {
        /// <summary>
        /// Shared by DBaseTable and movementTableSet; GetEntry builds a separate instance.
        /// </summary>
        SQLDBaseTable m_TableMovimenti = new SQLDBaseTable("TMovimenti");
                
        protected override DALMagazzino.DBaseTable DBaseTable
        {
            get 
            {
                return m_TableMovimenti; 
            }
        }

        /// <summary>
        /// Returns the very object DBaseTable returns, so both refer to one table instance.
        /// </summary>
        public SQLDBaseTable movementTableSet
        {
            get 
            { 
                return m_TableMovimenti; 
            }
        }

        #region INQUIRY

        /// <summary>
        /// Joins each header to its detail lines and keeps only lines of one article in one
        /// warehouse where neither header nor line has Annullato set. A header with three matching
        /// lines yields three rows, each carrying the columns of both tables.
        /// </summary>
        public DataTable GetMovementsByArticleAndMagazzino(Guid idArticolo, string magazzino)
        {
            string Query = @"SELECT * FROM TMOVIMENTI INNER JOIN TDETTAGLIOMOVIMENTI ON TMOVIMENTI.CodMovimento=TDETTAGLIOMOVIMENTI.Id_Movimento where";
            Query += @" TDETTAGLIOMOVIMENTI.Annullato=0 AND TMOVIMENTI.Annullato=0 AND TDETTAGLIOMOVIMENTI.Id_CodArticolo = @idArticolo";
            Query += @" And TMOVIMENTI.Id_magazzino = @magazzino";

            SqlCommand command = new SqlCommand(Query, m_SqlConnection);
            // The article id is sent as text with any braces trimmed, and a null warehouse is
            // bound as the empty string rather than a null value.
            command.Parameters.AddWithValue("@idArticolo", idArticolo.ToString().Trim("{}".ToCharArray()));
            command.Parameters.AddWithValue("@magazzino", magazzino ?? "");

            DataSet retDataset = new DataSet();
            new SqlDataAdapter(command).Fill(retDataset);
            // Closes the shared connection after the fill, leaving it closed for later callers
            // whatever its state before.
            m_SqlConnection.Close();

            // Fill creates the result table for the SELECT, so Tables[0] exists even when no row
            // matches.
            return retDataset.Tables[0];
        }

        public DataTable GetMovementsByOwners(string customerCode, string customerRagSoc, string supplierCode, string supplierRagSoc, string warehouseCode)
        {
            string Query = @"Select * from TMovimenti";
            // Each LEFT JOIN also tests TipoIntestatario, so a movement joins only the table of
            // its own owner kind. The other two tables give NULL columns for that movement, and
            // their filter groups cannot match it.
            Query += @" LEFT JOIN TClienti ON TMovimenti.CodiceIntestatario=TClienti.CodCliente AND TMovimenti.TipoIntestatario='" + SharedMagazzino.DocumentOwner.C_INTCUSTOMER.GetDescription() + "'";

            Query += @" LEFT JOIN TFornitori ON TMovimenti.CodiceIntestatario=TFornitori.CodForn AND TMovimenti.TipoIntestatario='" + SharedMagazzino.DocumentOwner.C_INTSUPPLIER.GetDescription() + "'";

            Query += @" LEFT JOIN TMagazzini ON TMovimenti.CodiceIntestatario=TMagazzini.CodMagazzino AND TMovimenti.TipoIntestatario='" + SharedMagazzino.DocumentOwner.C_INTWAREHOUSE.GetDescription() + "'";

            string customerWhere = "";
            string supplierWhere = "";
            string warehouseWhere = "";

            // Arguments are compared with the empty string only, so a null counts as a filter and
            // is then bound as the empty string.
            if (customerCode != "" || customerRagSoc != "")
            {
                if (customerCode != "")
                    customerWhere += "(TClienti.CodCliente=@customerCode)";
                if (customerCode != "" && customerRagSoc != "")
                    customerWhere += " AND ";
                if (customerRagSoc != "")
                    customerWhere += "(TClienti.Cognome + TClienti.RagSoc LIKE '%' + @customerRagSoc + '%')";

                // When both conditions are present, the AND pair is wrapped as one unit before it
                // is combined with the other groups.
                if (customerCode != "" && customerRagSoc != "")
                    customerWhere = "(" + customerWhere + ")";
            }
            if (supplierCode != "" || supplierRagSoc != "")
            {
                if (supplierCode != "")
                    supplierWhere += "(TFornitori.CodForn=@supplierCode)";
                if (supplierCode != "" && supplierRagSoc != "")
                    supplierWhere += " AND ";
                if (supplierRagSoc != "")
                    supplierWhere += "(TFornitori.RagSoc LIKE '%' + @supplierRagSoc + '%')";

                if (supplierCode != "" && supplierRagSoc != "")
                    supplierWhere = "(" + supplierWhere + ")";
            }

            // The warehouse group has a single condition, so it needs no AND or extra parentheses.
            if (warehouseCode != "")
                warehouseWhere += "(TMagazzini.CodMagazzino=@warehouseCode)";

            // Groups are appended in customer, supplier, warehouse order, with OR placed only
            // between groups that are present.
            string allCondition = "";

            if(customerWhere != "")
                allCondition += customerWhere;
            if(supplierWhere != "")
            {
                if (allCondition != "")
                    allCondition += " OR " + supplierWhere;
                else
                    allCondition += supplierWhere;
            }
            if (warehouseWhere != "")
            {
                if (allCondition != "")
                    allCondition += " OR " + warehouseWhere;
                else
                    allCondition += warehouseWhere;
            }
			
            // Only fixed SQL fragments are concatenated. User values reach the query solely
            // through the parameters below. With every filter empty there is no WHERE and all
            // movements come back.
            if (allCondition != "")
                Query += @" WHERE " + allCondition;
            // All five parameters are added on every call, whether or not their condition appears
            // in the query text.
            SqlCommand command = new SqlCommand(Query, m_SqlConnection);
            command.Parameters.AddWithValue("@customerCode", customerCode ?? "");
            command.Parameters.AddWithValue("@customerRagSoc", customerRagSoc ?? "");
            command.Parameters.AddWithValue("@supplierCode", supplierCode ?? "");
            command.Parameters.AddWithValue("@supplierRagSoc", supplierRagSoc ?? "");
            command.Parameters.AddWithValue("@warehouseCode", warehouseCode ?? "");

            DataSet retDataset = new DataSet();
            new SqlDataAdapter(command).Fill(retDataset);
            m_SqlConnection.Close();

            return retDataset.Tables[0];
        }

        /// <summary>
        /// Copies the header values into the loaded entry's DataRow without saving. The Guid key
        /// goes to CodMovimento, while the Numero_Movimento number is stored in column
        /// Id_Movimento.
        /// </summary>
        public void InsertUpdate(ManageDataEntry dataEntry, Guid codiceMovimento, DateTime dataInserimento, string causale, int segno, string magazzino, string ownerCode, string ownerType, 
            decimal discountPerc, decimal discountValue, decimal totQty, decimal grossPrice, decimal netPrice, decimal finalPrice,                               
            string note, bool suspend, bool newRcd, string cTMovMaAnno, string cTMovMaSerie, int Numero_Movimento, Guid CodDestination,
                                        string Destinazione_Manuale, string Id_Pagamento, string cTOggetto, string cTIntest, string cTPiede, Guid codiceVettore,
                                        DateTime Data_Trasporto, bool bFatturata, decimal Colli, decimal Peso_Kg, Guid Porto, Guid AspettoBeni, int TrasportoACuraDel,
                                        bool bVisualizzaPrezziInStampa)
        {
            DataRow row = dataEntry.DataEntryDataRow;

            row["CodMovimento"] = codiceMovimento;
            row["Data_Inserimento"] = dataInserimento;
            row["Id_Causale"] = causale;     
            row["Segno"] = segno;
            row["Id_Magazzino"] = magazzino; 
            row["CodiceIntestatario"] = ownerCode;
            row["TipoIntestatario"] = ownerType;
            row["ScontoPerc"] = discountPerc;
            row["ScontoImporto"] = discountValue;            
            row["QtaTotale"] = totQty;
            row["PrezzoTotaleLordo"] = grossPrice;
            row["PrezzoTotaleNetto"] = netPrice;
            row["PrezzoFinale"] = finalPrice;
            row["Note"] = note;

            // Chiuso mirrors the suspend flag.
            row["Chiuso"] = suspend;
            
            // Only a movement that is not suspended gets DataConferma set to the local time of
            // this call; a suspended one keeps the DataConferma the loaded row already had.
            if (!suspend)
                row["DataConferma"] = DateTime.Now;

            row["cTMovMaAnno"] = cTMovMaAnno;
            row["cTMovMaSerie"] = cTMovMaSerie;
            row["Id_Movimento"] = Numero_Movimento;
            row["CodDestinazione"] = CodDestination;
            row["Id_Pagamento"] = Id_Pagamento;
            row["cTOggetto"] = cTOggetto;
            row["cTIntest"] = cTIntest;
            row["cTPiede"] = cTPiede;
            row["CodVettore"] = codiceVettore;
            row["Data_Trasporto"] = Data_Trasporto;
            row["bFatturata"] = bFatturata;
            row["Peso_Kg"] = Peso_Kg;
            row["Colli"] = Colli;
            row["Porto"] = Porto;
            row["AspettoBeni"] = AspettoBeni;
            row["Destinazione_Manuale"] = Destinazione_Manuale;
            row["TrasportoACuraDel"] = TrasportoACuraDel;
            row["bVisualizzaPrezziInStampa"] = bVisualizzaPrezziInStampa;
           
        }

        /// <summary>
        /// Uses its own TMovimenti object bound to the caller's connection and transaction, keyed
        /// by CodMovimento with -1 as the default.
        /// </summary>
        public override ManageDataEntry GetEntry(bool lockRecord, SqlTransaction transaction, params object[] valueKeys)
        {
            SQLDBaseTable m_TableMovimenti = new SQLDBaseTable("TMovimenti");
            m_TableMovimenti.SetConnection(m_SqlConnection, transaction);
            ManageDataEntry dataEntry = new ManageDataEntry(m_TableMovimenti, new string[] { "CodMovimento" }, valueKeys, new object[] { -1 });

            dataEntry.load(lockRecord);
            return dataEntry;
        }
                
        #endregion     
    }
}
