/*
 * Ties BusinessTable to the TDettaglioInventari table: the overridden DBaseTable property returns
 * one SQLDBaseTable created with each instance.
 */
using DALMagazzino;

namespace BusinessMagazzino
{
    /// <summary>
    /// Descrizione di DetailsInventory.
    /// </summary>
    public class DetailsInventory : BusinessTable
    {
        DALMagazzino.SQLDBaseTable m_TableDettaglioInventari = new SQLDBaseTable("TDettaglioInventari");

        protected override DBaseTable DBaseTable
        {
            get { return m_TableDettaglioInventari; }
        }
    }
}
