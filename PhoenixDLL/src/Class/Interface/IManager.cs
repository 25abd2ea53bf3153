namespace PhoenixDLL.Class.Interface
{
    /// <summary>
    /// What the data managers share: a row of one table, saved through Add, Update and Delete,
    /// and loaded into a new instance by Create. Empty stays true until Create loaded a row.
    /// </summary>
    /// <typeparam name="T">The manager itself.</typeparam>
    public interface IManager<T>
    {
        void Add();
        void Update();
        void Delete();
        T Create();
        bool Empty { get; }
    }
}
