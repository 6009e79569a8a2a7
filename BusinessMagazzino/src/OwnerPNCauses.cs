/*
 * Ties BusinessTable to the TIntestatariCausaliPN table: the overridden DBaseTable property
 * returns one SQLDBaseTable created with each instance.
 */
using DALMagazzino;

namespace BusinessMagazzino
{
    /// <summary>
    /// Descrizione di OwnerPNCauses.
    /// </summary>
    public class OwnerPNCauses : BusinessTable
    {
        DALMagazzino.SQLDBaseTable m_TableIntestatariCausaliPN = new SQLDBaseTable("TIntestatariCausaliPN");

        protected override DBaseTable DBaseTable
        {
            get { return m_TableIntestatariCausaliPN; }
        }
    }
}
