/*
 * Ties BusinessTable to the TDettaglioParametriProdotto table: the overridden DBaseTable property
 * returns one SQLDBaseTable created with each new instance.
 */
using DALMagazzino;

namespace BusinessMagazzino
{
    /// <summary>
    /// Descrizione di DetailsParameterProducts.
    /// </summary>
    public class DetailsParameterProducts : BusinessTable
    {
        DALMagazzino.SQLDBaseTable m_TableDettaglioParametriProdotto = new SQLDBaseTable("TDettaglioParametriProdotto");

        protected override DBaseTable DBaseTable
        {
            get { return m_TableDettaglioParametriProdotto; }
        }
    }
}
