/*
 * Bundles the owner and photographer codes with a work's frame and file numbers; nothing here
 * checks them.
 */
namespace Pelrovio.TaldeRel.Core.Application.Dtos.Works;
public class ValidateWorkTitleDto
{
    public string OwnerCode { get; set; }
    public string PhotographerCode { get; set; }
    public string FrameNumber { get; set; }
    public string FileNumber { get; set; }
}
