namespace SellaFen.Models
{
    /// <summary>
    /// A one-field request body: { "Name": value }.
    /// </summary>
    public class bb<T>
    {
        public T Name { get; set; }

        public bb(T name)
        {
            Name = name;
        }
    }
}
