/*
 * Ties BusinessTable to the TCarteCredito table: the overridden DBaseTable property returns one
 * SQLDBaseTable created with each instance.
 */
using DALMagazzino;

namespace BusinessMagazzino
{
    /// <summary>
    /// Descrizione di CreditCards.
    /// </summary>
    public class CreditCards : BusinessTable
    {
        DALMagazzino.SQLDBaseTable m_TableCarteCredito = new SQLDBaseTable("TCarteCredito");

        protected override DBaseTable DBaseTable
        {
            get { return m_TableCarteCredito; }
        }
    }
}
