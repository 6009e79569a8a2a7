/*
 * Ties BusinessTable to the TMacas table through the DBaseTable override, which returns one
 * SQLDBaseTable per instance.
 */
using DALMagazzino;

namespace BusinessMagazzino
{
    /// <summary>
    /// Descrizione di Macas.
    /// </summary>
    public class Macas : BusinessTable
    {
        DALMagazzino.SQLDBaseTable m_TableMacas = new SQLDBaseTable("TMacas");

        protected override DBaseTable DBaseTable
        {
            get { return m_TableMacas; }
        }
    }
}
