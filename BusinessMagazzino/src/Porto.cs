/*
 * Ties BusinessTable to the TPorto table through the DBaseTable override, which returns one
 * SQLDBaseTable per instance.
 */
using DALMagazzino;

namespace BusinessMagazzino
{
    /// <summary>
    /// Descrizione di Porto.
    /// </summary>
    public class Porto : BusinessTable
    {
        DALMagazzino.SQLDBaseTable m_TablePorto = new SQLDBaseTable("TPorto");

        protected override DBaseTable DBaseTable
        {
            get { return m_TablePorto; }
        }
    }
}
