/*
 * Ties BusinessTable to the TContattiClienti table: the overridden DBaseTable property returns one
 * SQLDBaseTable created with each instance.
 */
using DALMagazzino;

namespace BusinessMagazzino
{
    /// <summary>
    /// Descrizione di CustomersContacts.
    /// </summary>
    public class CustomersContacts : BusinessTable
    {
        DALMagazzino.SQLDBaseTable m_TableContattiClienti = new SQLDBaseTable("TContattiClienti");

        protected override DBaseTable DBaseTable
        {
            get { return m_TableContattiClienti; }
        }
    }
}
