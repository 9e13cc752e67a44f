/*
 * Lists user types; None is first, so it is the default.
 */
namespace MelsaZo.Models
{
    public enum UserType
    {
        None,
        Inner,
        Customs,
        Vendor,
        Customer
    }
}
