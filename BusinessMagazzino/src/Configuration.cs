/*
 * Reads and fills the single settings record in table TConfigurazione, keyed by the integer
 * ID_Config. GetEntry loads the record inside the caller's transaction. InsertUpdate then writes
 * more than fifty values into its row: company details, document texts, folders, email settings
 * and an optional assignee block. The entry must be loaded before InsertUpdate, which only assigns
 * columns in memory.
 */
using System.Data;
using System.Data.SqlClient;
namespace BusinessMagazzino
{
    public class Configuration : BusinessTable
    {
        /// <summary>
        /// Gives the BusinessTable base the shared TConfigurazione table object. GetEntry builds a
        /// separate instance for each call.
        /// </summary>
        protected override DALMagazzino.DBaseTable DBaseTable
        {
            get { return m_TableConfiguration; }
        }
        //---------------------------------------------------------------------
        #region InsertUpdate

        public void InsertUpdate(
								ManageDataEntry dataEntry,
								int ID_Config,
								string SocDenomination,
								string SocCity,
								string SocAddress,
								string SocEmail,
								string SocTelephone,
								string SocSubDenomination,
								string SocCap,
								string SocProv,
								string SocFax,
								string SocLogoStart1,
								string SocLogoStart2,
								string SocLogoReport,
								string SocRiga1,
								string SocRiga2,
								string SocRiga3,
								string SocRiga4,
								string cDocOggetto,
								string cDocIntest,
								string cDocPiede,
								string SocIban,
								bool bScontiFatture,
								string OcrPath,
								string DefaultDocScannerDir,
								string EmailSMTP,
								int EmailPorta,
								string EmailUtente,
								string EmailPassword,
								string EmailDa,
								string EmailSoggetto,
								string EmailTesto,
								bool bBolleSingolaCausale,
								bool bUtilizzaCessionario,
								string	CessionDenomination,
								string	CessionAddress,
								string	CessionCap,
								string	CessionProv,
								string	CessionCity,
								string	CessionTelephone,
								string	CessionFax,
								string	CessionEmail,
								string	CessionSubDenomination,
								string	CessionRiga1,
								string ReportsFolder,
								string DocumentsFolder,
								string AttachmentsFolder,
								string nome,
								string cognome,
								string cf,
								string piva,
								string socRegimeFiscale,
								string socCodCia,
								string numeroAutorizzazione
								)
		{		
			// Every column is overwritten on each call, so a settings screen must pass back every
			// current value, or unchanged fields are replaced by whatever the caller supplies.
			DataRow row = dataEntry.DataEntryDataRow;

			// ID_Config is the key column; writing a different value than the one loaded changes
			// the row's key in memory.
			row["ID_Config"] = ID_Config;
			row["SocDenomination"] = SocDenomination;
			row["SocCity"] = SocCity;
			row["SocAddress"] = SocAddress;
			row["SocEmail"] = SocEmail;
			row["SocTelephone"] = SocTelephone;
			row["SocSubDenomination"] = SocSubDenomination;
			row["SocLogoStart1"] = SocLogoStart1;
			row["SocLogoStart2"] = SocLogoStart2;
			row["SocLogoReport"] = SocLogoReport;
			row["SocCap"] = SocCap;
			row["SocProv"] = SocProv;
			row["SocFax"] = SocFax;
			row["SocRiga1"] = SocRiga1;
			row["SocRiga2"] = SocRiga2;
			row["SocRiga3"] = SocRiga3;
			row["SocRiga4"] = SocRiga4;
            row["cDocOggetto"] = cDocOggetto;
            row["cDocIntest"] = cDocIntest;
            row["cDocPiede"] = cDocPiede;
            row["SocIban"] = SocIban;
            // Flags such as bScontiFatture, bBolleSingolaCausale and bUtilizzaCessionario are
            // stored as plain booleans. The Cession columns that follow are written whether or not
            // bUtilizzaCessionario is set.
            row["bScontiFatture"] = bScontiFatture;
            row["OcrPath"] = OcrPath;
            row["DefaultDocScannerDir"] = DefaultDocScannerDir;
            row["EmailSMTP"] = EmailSMTP;
            // EmailPorta is the one integer among the email settings. EmailPassword is stored
            // exactly as passed, with no transformation in this method.
            row["EmailPorta"] = EmailPorta;
            row["EmailUtente"] = EmailUtente;
            row["EmailPassword"] = EmailPassword;
            row["EmailDa"] = EmailDa;
            row["EmailSoggetto"] = EmailSoggetto;
            row["EmailTesto"] = EmailTesto;
            row["bBolleSingolaCausale"] = bBolleSingolaCausale;
            row["bUtilizzaCessionario"] = bUtilizzaCessionario;
            row["CessionDenomination"] = CessionDenomination;
            row["CessionAddress"] = CessionAddress;
            row["CessionCap"] = CessionCap;
            row["CessionProv"] = CessionProv;
            row["CessionCity"] = CessionCity;
            row["CessionTelephone"] = CessionTelephone;
            row["CessionFax"] = CessionFax;
            row["CessionEmail"] = CessionEmail;
            row["CessionSubDenomination"] = CessionSubDenomination;
            row["CessionRiga1"] = CessionRiga1;
            row["ReportsFolder"] = ReportsFolder;
            row["DocumentsFolder"] = DocumentsFolder;
            row["AttachmentsFolder"] = AttachmentsFolder;
			// These parameter names differ from their columns: piva goes to SocPIva, cf to SocCF,
			// nome and cognome to SocNome and SocCognome, and socCodCia to SocCodiceSia.
			row["SocPIva"] = piva; 
			row["SocCF"] = cf;
			row["SocNome"] = nome;
			row["SocCognome"] = cognome;
			row["SocRegimeFiscale"] = socRegimeFiscale;
			row["SocCodiceSia"] = socCodCia;
			row["SocNumeroAutorizzazione"] = numeroAutorizzazione;
		}

        /// <summary>
        /// The key list is just ID_Config, so valueKeys should hold one integer. lockRecord is
        /// forwarded to load, and the new table object is bound to the given transaction.
        /// </summary>
        public override ManageDataEntry GetEntry(bool lockRecord,
                                                SqlTransaction transaction,
                                                params object[] valueKeys)
        {
            DALMagazzino.SQLDBaseTable dalTable = new DALMagazzino.SQLDBaseTable("TConfigurazione");
            dalTable.SetConnection(m_SqlConnection, transaction);
            ManageDataEntry dataEntry = new ManageDataEntry(dalTable,
                new string[] { "ID_Config" },
                valueKeys,
                new object[] { -1 });
            dataEntry.load(lockRecord);

            return dataEntry;
        }

        #endregion InsertUpdate
        //---------------------------------------------------------------------
        private DALMagazzino.SQLDBaseTable m_TableConfiguration = new DALMagazzino.SQLDBaseTable("TConfigurazione");
    }
}
