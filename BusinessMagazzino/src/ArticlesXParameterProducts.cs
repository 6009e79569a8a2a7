/*
 * Wraps the TArticoliXParametriProdotti table, whose rows hold an article id, a parameter id and a
 * parameter-detail id, keyed by the Codice Guid. GetEntry loads or starts one such row.
 * InsertUpdate fills it before the caller saves.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DALMagazzino;

namespace BusinessMagazzino
{
    /// <summary>
    /// Descrizione di ArticlesXParameterProducts.
    /// </summary>
    public class ArticlesXParameterProducts : BusinessTable
    {
        DALMagazzino.SQLDBaseTable m_TableArticlesXParametersProd = new SQLDBaseTable("TArticoliXParametriProdotti");

        protected override DBaseTable DBaseTable
        {
            get { return m_TableArticlesXParametersProd; }
        }

        /// <summary>
        /// Returns the same table object that DBaseTable returns. Anything changed through it, such
        /// as the connection assigned by Set, therefore affects this instance's queries too.
        /// </summary>
        public DALMagazzino.SQLDBaseTable articlesXparameterProductTableSet
        {
            get { return m_TableArticlesXParametersProd; }
        }

        public void InsertUpdate(ManageDataEntry dataEntry, Guid codiceArtXPar, Guid idArt, string IdParProd, Guid IdDettParProd)
        {
            DataRow cEdit = dataEntry.DataEntryDataRow;
            cEdit["Codice"] = codiceArtXPar;
            cEdit["IdArt"] = idArt;
            cEdit["IdParProd"] = IdParProd;
            cEdit["IdDettParProd"] = IdDettParProd;
        }

        public override ManageDataEntry GetEntry(bool lockRecord, SqlTransaction transaction, params object[] valueKeys)
        {
            SQLDBaseTable connection = new SQLDBaseTable("TArticoliXParametriProdotti");
            connection.SetConnection(m_SqlConnection, transaction);
            ManageDataEntry dataEntry = new ManageDataEntry(connection, new string[] { "Codice" }, valueKeys, new object[] { -1 });
            dataEntry.load(lockRecord);
            return dataEntry;
        }
    }
}
