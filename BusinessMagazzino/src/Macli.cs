/*
 * Ties BusinessTable to the TMacli table through the DBaseTable override, which returns one
 * SQLDBaseTable per instance.
 */
using DALMagazzino;

namespace BusinessMagazzino
{
    /// <summary>
    /// Descrizione di Macli.
    /// </summary>
    public class Macli : BusinessTable
    {
        DALMagazzino.SQLDBaseTable m_TableMacli = new SQLDBaseTable("TMacli");

        protected override DBaseTable DBaseTable
        {
            get { return m_TableMacli; }
        }
    }
}
