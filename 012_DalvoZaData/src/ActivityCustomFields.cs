/*
 * Holds an activity ID, two custom values and a last-modified time, all kept as strings with no
 * parsing or checks.
 */
using DalvoZa.DataAccess.Core;

namespace DalvoZa.Data
{
    public class ActivityCustomFields
    {
        public string ActivityID
        {
            get; set;
        }

        public string CustomValue_1
        {
            get; set;
        }

        public string CustomValue_2
        {
            get; set;
        }

        public string LastModifiedUtc
        {
            get; set;
        }
    }
}
