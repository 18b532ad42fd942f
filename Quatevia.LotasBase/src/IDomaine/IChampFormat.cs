/*
 * Contract for one upload-format field description. ChampFormat implements it and Format holds a
 * list of it.
 */
using System.Data;

namespace Quatevia.LotasBase.IDomaine
{
    public interface IChampFormat
    {
        string Nom { get; set; }
        int Position { get; set; }
        int Longueur { get; set; }
        DbType TypeDonnees { get; set; }
        string Controle { get; set; }
        object Valeur { get; set; }
    }
}
