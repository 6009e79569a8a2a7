/*
 * Reads and fills employee records in table TDipendenti, keyed by gCodDip. GetEntry loads one
 * record in a transaction, and InsertUpdate writes the personal, hiring and assignment data plus
 * an optional photo into its row.
 */
using System;
using System.Data;
using System.Data.SqlClient;
namespace BusinessMagazzino
{
    public class Employees : BusinessTable
    {
        protected override DALMagazzino.DBaseTable DBaseTable
        {
            get { return m_TableDipendenti; }
        }
        //---------------------------------------------------------------------
        #region InsertUpdate

        public void InsertUpdate(
		ManageDataEntry dataEntry,
		Guid gCodDip,
		string nome,
		string cognome,
		byte[] foto,
		string Cod_Cliente,
		Guid Cod_Destinazione,
		DateTime Data_Assunzione,
		DateTime Data_Nascita,
		string Tipo_Appalto,
		string Autorizzazione)
		{		
			// nome and cognome go to columns Nome and Cognome. Every column except Foto is
			// overwritten on each call.
			DataRow row = dataEntry.DataEntryDataRow;

			row["gCodDip"] = gCodDip;
			row["Nome"] = nome;
			row["Cognome"] = cognome;
			row["Cod_Cliente"] = Cod_Cliente;
			row["Cod_Destinazione"] = Cod_Destinazione;
			row["Data_Assunzione"] = Data_Assunzione;
			row["Data_Nascita"] = Data_Nascita;
			row["Tipo_Appalto"] = Tipo_Appalto;
			row["Autorizzazione"] = Autorizzazione;
			// An empty array leaves Foto unchanged, so an edit without a new picture keeps the
			// stored one. foto must not be null, because its Length is read.
			if (foto.Length > 0) row["Foto"] = foto;
		}

        /// <summary>
        /// One key column, gCodDip, so valueKeys should hold one Guid. lockRecord is forwarded to
        /// load unchanged.
        /// </summary>
        public override ManageDataEntry GetEntry(bool lockRecord,
                                                SqlTransaction transaction,
                                                params object[] valueKeys)
        {
            DALMagazzino.SQLDBaseTable dalTable = new DALMagazzino.SQLDBaseTable("TDipendenti");
            dalTable.SetConnection(m_SqlConnection, transaction);
            ManageDataEntry dataEntry = new ManageDataEntry(dalTable,
                new string[] { "gCodDip" },
                valueKeys,
                new object[] { -1 });
            dataEntry.load(lockRecord);

            return dataEntry;
        }

        #endregion InsertUpdate
        //---------------------------------------------------------------------
        private DALMagazzino.SQLDBaseTable m_TableDipendenti = new DALMagazzino.SQLDBaseTable("TDipendenti");
    }
}
