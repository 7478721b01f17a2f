/*
 * Filter for contacts by name, national code, mobile, landline or code; each may be left null.
 */
using Pelrovio.TaldeRel.Enumeration.Photographers;

namespace Pelrovio.TaldeRel.BasicInformation.Application.Dtos.Contacts;

public class ContactSearchDto
{
    public string? Name { get; set; }
    public string? NationalCode { get; set; }
    public string? PhoneNumber { get; set; }
    public string? TelNumber { get; set; }
    public string? Code { get; set; }
}
