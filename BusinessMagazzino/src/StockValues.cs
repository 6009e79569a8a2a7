/*
 * Ties BusinessTable to the TGiacenze table through the DBaseTable override, which returns one
 * SQLDBaseTable per instance.
 */
using DALMagazzino;

namespace BusinessMagazzino
{
    /// <summary>
    /// Descrizione di StockValues.
    /// </summary>
    public class StockValues : BusinessTable
    {
        DALMagazzino.SQLDBaseTable m_TableGiacenze = new SQLDBaseTable("TGiacenze");

        protected override DBaseTable DBaseTable
        {
            get { return m_TableGiacenze; }
        }
    }
}
