/*
 * Ties BusinessTable to the TRegistrazioniPN table: the overridden DBaseTable property returns one
 * SQLDBaseTable created with each instance.
 */
using DALMagazzino;

namespace BusinessMagazzino
{
    /// <summary>
    /// Descrizione di RegistrationsPN.
    /// </summary>
    public class RegistrationsPN : BusinessTable
    {
        DALMagazzino.SQLDBaseTable m_TableRegistrazioniPN = new SQLDBaseTable("TRegistrazioniPN");

        protected override DBaseTable DBaseTable
        {
            get { return m_TableRegistrazioniPN; }
        }
    }
}
