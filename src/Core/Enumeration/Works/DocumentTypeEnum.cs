/*
 * Tells a document's form: original, reduced or watermarked, with None as the zero default.
 */
namespace Pelrovio.TaldeRel.Core.Enumeration.Works;

/// <summary>
/// گونه سنده
/// </summary>
public enum DocumentTypeEnum
{
    None,
    /// <summary>
    /// وضعیت اورژینال
    /// </summary>
    Original,
    /// <summary>
    ///تصاویر ریز
    /// </summary>
    Minify,
    /// <summary>
    /// تصاویر واترمارک
    /// </summary>
    Watermarked
}
