/*
 * Holds a record's CreateUser, which the SameAuthor check compares against user ids.
 */
namespace MelsaZo.Models
{
    public class BaseTable
    {
        public string? CreateUser { get; set; }
    }
}
