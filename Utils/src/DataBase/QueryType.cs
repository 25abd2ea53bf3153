namespace Utils.DataBase
{
    /// <summary>
    /// Type d'une requête du fichier XML de requêtes.
    /// </summary>
    public enum QueryType
    {
        NonQuery,
        ErroneousValue,
        Scalar,
        Sql
    }
}
