/*
 * Male is zero, so an unset gender field reads as Male.
 */
namespace Pelrovio.TaldeRel.Enumeration.Users;

public enum GenderEnum
{
    Male,
    Female
}
