/*
 * Ties BusinessTable to the TEsercizi table through the DBaseTable override, which returns one
 * SQLDBaseTable per instance.
 */
using DALMagazzino;

namespace BusinessMagazzino
{
    /// <summary>
    /// Descrizione di FinancialYear.
    /// </summary>
    public class FinancialYear : BusinessTable
    {
        DALMagazzino.SQLDBaseTable m_TableEsercizi = new SQLDBaseTable("TEsercizi");

        protected override DBaseTable DBaseTable
        {
            get { return m_TableEsercizi; }
        }
    }
}
