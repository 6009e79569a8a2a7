/*
 * Ties BusinessTable to the TDestinazioniFornitori table: the overridden DBaseTable property
 * returns one SQLDBaseTable created with each instance.
 */
using DALMagazzino;

namespace BusinessMagazzino
{
    /// <summary>
    /// Descrizione di DestinationSuppliers.
    /// </summary>
    public class DestinationSuppliers : BusinessTable
    {
        DALMagazzino.SQLDBaseTable m_TableDestinazioniFornitori = new SQLDBaseTable("TDestinazioniFornitori");

        protected override DBaseTable DBaseTable
        {
            get { return m_TableDestinazioniFornitori; }
        }
    }
}
