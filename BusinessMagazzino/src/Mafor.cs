/*
 * Ties BusinessTable to the TMafor table through the DBaseTable override, which returns one
 * SQLDBaseTable per instance.
 */
using DALMagazzino;

namespace BusinessMagazzino
{
    /// <summary>
    /// Descrizione di Mafor.
    /// </summary>
    public class Mafor : BusinessTable
    {
        DALMagazzino.SQLDBaseTable m_TableMafor = new SQLDBaseTable("TMafor");

        protected override DBaseTable DBaseTable
        {
            get { return m_TableMafor; }
        }
    }
}
