namespace SellaFen.Models
{
    /// <summary>
    /// A one-field request body: { "Name": value }.
    /// </summary>
    public class NameRequest<T>
    {
        public T Name { get; set; }

        public NameRequest(T name)
        {
            Name = name;
        }
    }
}
