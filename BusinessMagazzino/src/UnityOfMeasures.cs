/*
 * Ties BusinessTable to the TUnitaMisura table: the overridden DBaseTable property returns one
 * SQLDBaseTable created with each instance.
 */
using DALMagazzino;

namespace BusinessMagazzino
{
    /// <summary>
    /// Descrizione di UnityOfMeasures.
    /// </summary>
    public class UnityOfMeasures : BusinessTable
    {
        DALMagazzino.SQLDBaseTable m_TableUnitaMisura = new SQLDBaseTable("TUnitaMisura");

        protected override DBaseTable DBaseTable
        {
            get { return m_TableUnitaMisura; }
        }
    }
}
