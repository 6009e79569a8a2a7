/*
 * Ties BusinessTable to the TUtenti table through the DBaseTable override, which returns one
 * SQLDBaseTable per instance.
 */
using DALMagazzino;

namespace BusinessMagazzino
{
    /// <summary>
    /// Descrizione di Users.
    /// </summary>
    public class Users : BusinessTable
    {
        DALMagazzino.SQLDBaseTable m_TableUtenti = new SQLDBaseTable("TUtenti");

        protected override DBaseTable DBaseTable
        {
            get { return m_TableUtenti; }
        }
    }
}
