/*
 * Ties BusinessTable to the TMapf table through the DBaseTable override, which returns one
 * SQLDBaseTable per instance.
 */
using DALMagazzino;

namespace BusinessMagazzino
{
    /// <summary>
    /// Descrizione di Mapf.
    /// </summary>
    public class Mapf : BusinessTable
    {
        DALMagazzino.SQLDBaseTable m_TableMapf = new SQLDBaseTable("TMapf");

        protected override DBaseTable DBaseTable
        {
            get { return m_TableMapf; }
        }
    }
}
