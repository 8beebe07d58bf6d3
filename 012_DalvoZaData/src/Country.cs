/*
 * Plain pair of an integer country ID and its display name.
 */
namespace DalvoZa.Data
{
    public class Country
    {
        public int CountryID { get; set; }
        public string CountryName { get; set; }
    }
}
