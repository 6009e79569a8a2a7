/*
 * Ties BusinessTable to the TMaban table through the DBaseTable override, which returns one
 * SQLDBaseTable per instance.
 */
using DALMagazzino;

namespace BusinessMagazzino
{
    /// <summary>
    /// Descrizione di Maban.
    /// </summary>
    public class Maban : BusinessTable
    {
        DALMagazzino.SQLDBaseTable m_TableMaban = new SQLDBaseTable("TMaban");

        protected override DBaseTable DBaseTable
        {
            get { return m_TableMaban; }
        }
    }
}
