/*
 * Ties BusinessTable to the TClienti table through the DBaseTable override, which returns one
 * SQLDBaseTable per instance.
 */
using DALMagazzino;

namespace BusinessMagazzino
{
    /// <summary>
    /// Descrizione di Customers.
    /// </summary>
    public class Customers : BusinessTable
    {
        DALMagazzino.SQLDBaseTable m_TableClienti = new SQLDBaseTable("TClienti");

        protected override DBaseTable DBaseTable
        {
            get { return m_TableClienti; }
        }
    }
}
