/*
 * Ties BusinessTable to the TCausaliPN table through the DBaseTable override, which returns one
 * SQLDBaseTable per instance.
 */
using DALMagazzino;

namespace BusinessMagazzino
{
    /// <summary>
    /// Descrizione di PNCauses.
    /// </summary>
    public class PNCauses : BusinessTable
    {
        DALMagazzino.SQLDBaseTable m_TableCausaliPN = new SQLDBaseTable("TCausaliPN");

        protected override DBaseTable DBaseTable
        {
            get { return m_TableCausaliPN; }
        }
    }
}
