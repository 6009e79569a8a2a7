/*
 * Ties BusinessTable to the TCausaliMagazzino table: the overridden DBaseTable property returns
 * one SQLDBaseTable created with each instance.
 */
using DALMagazzino;

namespace BusinessMagazzino
{
    /// <summary>
    /// Descrizione di WarehouseCauses.
    /// </summary>
    public class WarehouseCauses : BusinessTable
    {
        DALMagazzino.SQLDBaseTable m_TableCausaliMagazzino = new SQLDBaseTable("TCausaliMagazzino");

        protected override DBaseTable DBaseTable
        {
            get { return m_TableCausaliMagazzino; }
        }
    }
}
