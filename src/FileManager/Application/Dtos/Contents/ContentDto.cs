/*
 * Carries one stored file content as returned for reading: identifiers, its URL and physical path,
 * name, extension, media type, optional Alt text and size. The string properties start empty, and
 * Alt is the only one allowed to be null.
 */
namespace Pelrovio.TaldeRel.FileManager.Application.Dtos.Contents
{
    /// <summary>
    /// Dto محتوای فایل
    /// </summary>
    public class ContentDto
    {
        /// <summary>
        /// Has no initializer, so it reads Guid.Empty until assigned.
        /// </summary>
        public Guid Id { get; set; }
        /// <summary>
        /// دسترسی
        /// </summary>
        public string AccessId { get; set; } = string.Empty;
        /// <summary>
        /// آدرس
        /// </summary>
        public string SrcURL { get; set; } = string.Empty;
        /// <summary>
        /// آدرس فیزیکی فایل
        /// </summary>
        public string PhysicalPath { get; set; } = string.Empty;
        /// <summary>
        /// نام فایل
        /// </summary>
        public string FileName { get; set; } = string.Empty;
        /// <summary>
        /// فرمت فایل
        /// </summary>
        public string FileExtension { get; set; } = string.Empty;
        /// <summary>
        /// تایپ مدیا
        /// </summary>
        public string ContentType { get; set; } = string.Empty;
        /// <summary>
        /// اطلاعات تکمیلی
        /// </summary>
        public string? Alt { get; set; }
        /// <summary>
        /// حجم فایل
        /// </summary>
        public long FileSize { get; set; }


    }
}
