namespace PhoenixDLL.Class
{
    /// <summary>
    /// Sexe du patient. Homme, Male and Man are one value (the patient table stores it as "M").
    /// </summary>
    public enum Sex
    {
        Femme,
        Homme,
        Male = Homme,
        Man = Homme
    }
}
