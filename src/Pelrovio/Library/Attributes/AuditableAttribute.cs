/*
 * Marks an entity whose changes are kept as an audit trail.
 */
namespace Pelrovio.Library.Attributes;

[AttributeUsage(AttributeTargets.Class)]
public class AuditableAttribute : Attribute
{
}
