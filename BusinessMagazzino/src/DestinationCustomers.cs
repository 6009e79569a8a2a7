/*
 * Ties BusinessTable to the TDestinazioniClienti table: the overridden DBaseTable property returns
 * one SQLDBaseTable created with each instance.
 */
using DALMagazzino;

namespace BusinessMagazzino
{
    /// <summary>
    /// Descrizione di DestinationCustomers.
    /// </summary>
    public class DestinationCustomers : BusinessTable
    {
        DALMagazzino.SQLDBaseTable m_TableDestinazioniClienti = new SQLDBaseTable("TDestinazioniClienti");

        protected override DBaseTable DBaseTable
        {
            get { return m_TableDestinazioniClienti; }
        }
    }
}
