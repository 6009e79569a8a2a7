/*
 * Ties BusinessTable to the TMagazzini table through the DBaseTable override, which returns one
 * SQLDBaseTable per instance.
 */
using DALMagazzino;

namespace BusinessMagazzino
{
    /// <summary>
    /// Descrizione di Stores.
    /// </summary>
    public class Stores : BusinessTable
    {
        DALMagazzino.SQLDBaseTable m_TableMagazzini = new SQLDBaseTable("TMagazzini");

        protected override DBaseTable DBaseTable
        {
            get { return m_TableMagazzini; }
        }
    }
}
