/*
 * Ties BusinessTable to the TFornitori table through the DBaseTable override, which returns one
 * SQLDBaseTable per instance.
 */
using DALMagazzino;

namespace BusinessMagazzino
{
    /// <summary>
    /// Descrizione di Suppliers.
    /// </summary>
    public class Suppliers : BusinessTable
    {
        DALMagazzino.SQLDBaseTable m_TableFornitori = new SQLDBaseTable("TFornitori");

        protected override DBaseTable DBaseTable
        {
            get { return m_TableFornitori; }
        }
    }
}
