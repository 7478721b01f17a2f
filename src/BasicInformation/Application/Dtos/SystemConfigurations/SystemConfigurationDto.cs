/*
 * A stored system setting: a key and a value identified by an Id, with no content field.
 */
using Pelrovio.TaldeRel.FileManager.Application.Dtos.Contents;

namespace Pelrovio.TaldeRel.BasicInformation.Application.Dtos.SystemConfigurations;
public class SystemConfigurationDto
{
    public Guid Id { get; set; }
    public string Key { get; set; } = string.Empty;
    public string Value { get; set; } = string.Empty;
}
