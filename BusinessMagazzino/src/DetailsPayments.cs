/*
 * Ties BusinessTable to the TDettaglioPagamenti table: the overridden DBaseTable property returns
 * one SQLDBaseTable created with each instance.
 */
using DALMagazzino;

namespace BusinessMagazzino
{
    /// <summary>
    /// Descrizione di DetailsPayments.
    /// </summary>
    public class DetailsPayments : BusinessTable
    {
        DALMagazzino.SQLDBaseTable m_TableDettaglioPagamenti = new SQLDBaseTable("TDettaglioPagamenti");

        protected override DBaseTable DBaseTable
        {
            get { return m_TableDettaglioPagamenti; }
        }
    }
}
