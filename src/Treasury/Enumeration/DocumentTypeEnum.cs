/*
 * Same members, order and numbers as the works document type: None is 0 through Watermarked at 3.
 */
namespace Pelrovio.TaldeRel.Treasury.Enumeration;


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
