/*
 * Reads and fills accompanying invoice headers in table TFattureAccompagnatorieClienti, keyed by
 * gCodFatturaCliente. GetEntry loads one header in the caller's transaction. InsertUpdate writes
 * document, pricing, destination and transport data into its row.
 */
using System;
using System.Data;
using System.Data.SqlClient;
namespace BusinessMagazzino
{
    public class FattAccompagnatorieCustomers : BusinessTable
    {
        protected override DALMagazzino.DBaseTable DBaseTable
        {
            get { return m_TableFattureAccompagnatorieClienti; }
        }
        //---------------------------------------------------------------------
        #region InsertUpdate

        public void InsertUpdate(
		ManageDataEntry dataEntry,
		Guid gCodFatturaCliente,
		DateTime dTFatClDDoc,
		string cTFatClTipo, string customerCode,
		string cTFatClAnno, string cTFatClSerie, int nTFatClNDoc, 
		string note, decimal discountPerc, decimal discountValue, 
			decimal totQty, decimal grossPrice, decimal netPrice, decimal finalPrice,
		Guid CodDestination, string Id_Pagamento,
		string cPathAllegato, 
		string cTOggetto, string cTIntest, 
		string cTPiede, string Destinazione_Manuale,
		Guid codiceVettore, DateTime Data_Trasporto, decimal Colli, decimal Peso_Kg, Guid Porto,
		Guid AspettoBeni, int TrasportoACuraDel)
		{		
			// customerCode maps to cClientCode and the discount and total parameters map to
			// ScontoPerc, ScontoImporto, QtaTotale, PrezzoTotaleLordo, PrezzoTotaleNetto and
			// PrezzoFinale, all stored without recalculation.
			DataRow row = dataEntry.DataEntryDataRow;

			row["gCodFatturaCliente"] = gCodFatturaCliente;
			row["dTFatClDDoc"] = dTFatClDDoc;
			row["cClientCode"] = customerCode;
			row["cTFatClAnno"] = cTFatClAnno;
			row["cTFatClTipo"] = cTFatClTipo;
			row["cTFatClSerie"] = cTFatClSerie;
			row["nTFatClNDoc"] = nTFatClNDoc;
			row["ScontoPerc"] = discountPerc;
			row["ScontoImporto"] = discountValue;
			row["QtaTotale"] = totQty;
			row["PrezzoTotaleLordo"] = grossPrice;
			row["PrezzoTotaleNetto"] = netPrice;
			row["PrezzoFinale"] = finalPrice;
			row["Note"] = note;
            // CodDestination goes to CodDestinazione; Destinazione_Manuale is stored separately
            // further down, so both can be filled at once.
            row["CodDestinazione"] = CodDestination;
            row["Id_Pagamento"] = Id_Pagamento;
			row["cPathAllegato"] = cPathAllegato;
            row["cTOggetto"] = cTOggetto;
            row["cTIntest"] = cTIntest;
            row["cTPiede"] = cTPiede;
            // Transport fields follow: codiceVettore goes to CodVettore. Porto and AspettoBeni are
            // Guid references, Colli and Peso_Kg are decimals, and TrasportoACuraDel is an integer
            // code stored as passed. The assignments run in a different order from the parameters,
            // which has no effect.
            row["CodVettore"] = codiceVettore;
            row["Data_Trasporto"] = Data_Trasporto;
            row["Peso_Kg"] = Peso_Kg;
            row["Colli"] = Colli;
            row["Porto"] = Porto;
            row["AspettoBeni"] = AspettoBeni;
            row["Destinazione_Manuale"] = Destinazione_Manuale;
            row["TrasportoACuraDel"] = TrasportoACuraDel;
        }

        /// <summary>
        /// One key column, gCodFatturaCliente, so valueKeys should hold one Guid. The table object
        /// is created per call and bound to the given transaction before loading.
        /// </summary>
        public override ManageDataEntry GetEntry(bool lockRecord,
                                                SqlTransaction transaction,
                                                params object[] valueKeys)
        {
            DALMagazzino.SQLDBaseTable dalTable = new DALMagazzino.SQLDBaseTable("TFattureAccompagnatorieClienti");
            dalTable.SetConnection(m_SqlConnection, transaction);
            ManageDataEntry dataEntry = new ManageDataEntry(dalTable,
                new string[] { "gCodFatturaCliente" },
                valueKeys,
                new object[] { -1 });
            dataEntry.load(lockRecord);

            return dataEntry;
        }

        #endregion InsertUpdate
        //---------------------------------------------------------------------
        private DALMagazzino.SQLDBaseTable m_TableFattureAccompagnatorieClienti = new DALMagazzino.SQLDBaseTable("TFattureAccompagnatorieClienti");
    }
}
