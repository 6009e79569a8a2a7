/*
 * Ties BusinessTable to the TContattiFornitori table: the overridden DBaseTable property returns
 * one SQLDBaseTable created with each instance.
 */
using DALMagazzino;

namespace BusinessMagazzino
{
    /// <summary>
    /// Descrizione di SuppliersContacts.
    /// </summary>
    public class SuppliersContacts : BusinessTable
    {
        DALMagazzino.SQLDBaseTable m_TableContattiFornitori = new SQLDBaseTable("TContattiFornitori");

        protected override DBaseTable DBaseTable
        {
            get { return m_TableContattiFornitori; }
        }
    }
}
