/*
 * Reads and fills instalment and due-date records in table TRatePN, keyed by gCodScadenzeDocPag.
 * GetEntry loads one record on the caller's connection and transaction. InsertUpdate writes the
 * amount, a cancellation flag and the instalment details into the loaded entry's row.
 */
using System;
using System.Data;
using System.Data.SqlClient;
namespace BusinessMagazzino
{
    public class ExpiryDocPaymentsPN : BusinessTable
    {
        protected override DALMagazzino.DBaseTable DBaseTable
        {
            get { return m_TableExpiryDocPaymentsPN; }
        }
        //---------------------------------------------------------------------
        #region InsertUpdate

        public void InsertUpdate(
			ManageDataEntry dataEntry,
			Guid gCodScadenzeDocPag, 
			decimal nImporto, bool annullato, 

		Guid 		regcia, 
		DateTime 	ratdtscad, 
		DateTime 	ratdtpag, 
		string		ratnumdoc, 
		string 		ratdescr, 
		int 		ratnumrata, 
		int 		rattotrate, 
		decimal 	ratacconto, 
		decimal 	ratresiduo, 
		bool 		ratscaduta, 
		bool 		ratpagata, 
		bool 		ratchiusura)
		{		
			// There is no separate document-date parameter: dDataDocPag receives the same value as
			// ratdtscad.
			DataRow row = dataEntry.DataEntryDataRow;

            row["gCodScadenzeDocPag"] = gCodScadenzeDocPag;
            row["dDataDocPag"]  = ratdtscad; 
            // nImporto is stored alongside ratacconto and ratresiduo without being derived from
            // them. A 500 total with a 200 advance still needs the caller to pass 300 as
            // ratresiduo.
            row["nImporto"]     = nImporto; 
            row["Annullato"]    = annullato;  
                
            row["regcia"]       = regcia; 
            row["ratdtscad"]    = ratdtscad; 
            row["ratdtpag"]     = ratdtpag; 
            row["ratnumdoc"]    = ratnumdoc; 
            row["ratdescr"]     = ratdescr; 
            // ratnumrata and rattotrate are stored as given, so a value such as 2 of 3 is not
            // checked for the instalment number being within the total.
            row["ratnumrata"]   = ratnumrata; 
            row["rattotrate"]   = rattotrate; 
            row["ratacconto"]   = ratacconto; 
            row["ratresiduo"]   = ratresiduo; 
            row["ratscaduta"]   = ratscaduta; 
            row["ratpagata"]    = ratpagata; 
            row["ratchiusura"]  = ratchiusura; 
        }

        /// <summary>
        /// The table opened is TRatePN, with gCodScadenzeDocPag as the only key column, so
        /// valueKeys should hold one Guid.
        /// </summary>
        public override ManageDataEntry GetEntry(bool lockRecord,
                                                SqlTransaction transaction,
                                                params object[] valueKeys)
        {
            DALMagazzino.SQLDBaseTable dalTable = new DALMagazzino.SQLDBaseTable("TRatePN");
            dalTable.SetConnection(m_SqlConnection, transaction);
            ManageDataEntry dataEntry = new ManageDataEntry(dalTable,
                new string[] { "gCodScadenzeDocPag" },
                valueKeys,
                new object[] { -1 });
            dataEntry.load(lockRecord);

            return dataEntry;
        }

        #endregion InsertUpdate
        //---------------------------------------------------------------------
        private DALMagazzino.SQLDBaseTable m_TableExpiryDocPaymentsPN = new DALMagazzino.SQLDBaseTable("TRatePN");
    }
}
