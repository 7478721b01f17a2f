/*
 * Keys for sorting users by name, user name or insert time.
 */
namespace Pelrovio.TaldeRel.Enumeration.Users;

public enum UserSortEnum
{
    Name,
    UserName,
    InsertTime
    
}
