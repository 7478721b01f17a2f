/*
 * Key and value pair for a new system setting, with an optional InsertContentDto attached.
 */
using Pelrovio.TaldeRel.FileManager.Application.Dtos.Contents;

namespace Pelrovio.TaldeRel.BasicInformation.Application.Dtos.SystemConfigurations;
public class InsertSystemConfigurationDto
{
    public string Key { get; set; } = string.Empty;
    public string Value { get; set; } = string.Empty;
    public InsertContentDto? InsertContentDto { get; set; }
}
