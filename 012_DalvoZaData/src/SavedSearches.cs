/*
 * Links a numbered saved search and its name to a user and a session.
 */
using System;

namespace DalvoZa.Data
{
    public class SavedSearches
    {
        public Int32 SearchID { get; set; }
        public Guid UserID { get; set; }
        public String SearchName { get; set; }
        public Guid SessionID { get; set; }
    }
}
